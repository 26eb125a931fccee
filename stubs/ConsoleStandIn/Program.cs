// Stands in for the management console, a host program that can't be had. For one run it sets the
// node selected in the console's tree and the operator from its command line, gives the add-in the
// database (VELDEREL_DB), prints each message and log line the add-in sends (the field separator,
// character 11, shown as ¦), opens the dialog of the chosen command and ends when it closes.
using System;
using System.Collections.Generic;
using VeldeRel;

static class Program
{
    [STAThread]
    static int Main(string[] args)
    {
        if (args.Length == 0)
        {
            Console.Error.WriteLine("usage: ConsoleStandIn COMMAND [--group-id N] [--object-id N] [--parent-id N] [--object-name S]");
            Console.Error.WriteLine("       [--parent-name S] [--group-type N] [--image-index N] [--operator-id N] [--operator-role N] [--permissions S]");
            Console.Error.WriteLine("       [--schedule-id N]");
            return 2;
        }
        Dictionary<string, string> options = new Dictionary<string, string>();
        for (int i = 1; i + 1 < args.Length; i += 2)
        {
            options[args[i]] = args[i + 1];
        }
        string value;
        BCAddin.intConsoleGroupId = options.TryGetValue("--group-id", out value) ? int.Parse(value) : 1;
        BCAddin.intConsoleObjectId = options.TryGetValue("--object-id", out value) ? int.Parse(value) : BCAddin.intConsoleGroupId;
        BCAddin.intConsoleParentId = options.TryGetValue("--parent-id", out value) ? int.Parse(value) : 0;
        BCAddin.strConsoleObjectName = options.TryGetValue("--object-name", out value) ? value : "";
        BCAddin.strConsoleParentName = options.TryGetValue("--parent-name", out value) ? value : "";
        BCAddin.intConsoleGroupType = options.TryGetValue("--group-type", out value) ? int.Parse(value) : 1;
        BCAddin.intConsoleImageIndex = options.TryGetValue("--image-index", out value) ? int.Parse(value) : 1;
        BCAddin.intBCOperatorId = options.TryGetValue("--operator-id", out value) ? int.Parse(value) : 0;
        BCAddin.intBCOperatorRole = options.TryGetValue("--operator-role", out value) ? int.Parse(value) : 0;
        BCAddin.strBCPermissions = options.TryGetValue("--permissions", out value) ? value : "";
        BCAddin.intConsoleScheduleId = options.TryGetValue("--schedule-id", out value) ? int.Parse(value) : 0;

        BCAddin.strConnectionString = Environment.GetEnvironmentVariable("VELDEREL_DB");
        BCAddin.ConsoleMessageHandler = strMessage => Console.WriteLine("MESSAGE " + strMessage.Replace('\u000B', '¦'));
        BCAddin.ConsoleLogHandler = (strLog, intLevel, blnWrite) => Console.WriteLine("LOG " + intLevel + " " + blnWrite + " " + strLog);

        BCAddin.ShowCommand(args[0]);
        return 0;
    }
}

using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using FirebirdSql.Data.FirebirdClient;
using VeldeRel;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Plays the console for the tests: sets the node, opens a command's dialog through BCAddin as the
/// console does, runs the steps on the open dialog, and keeps what the add-in sends.
/// </summary>
public static class Console
{
    public static readonly List<string> Messages = new List<string>();
    public static readonly List<string> Boxes = new List<string>();

    static Console()
    {
        BCAddin.strConnectionString = Environment.GetEnvironmentVariable("VELDEREL_DB");
        BCAddin.ConsoleMessageHandler = strMessage => Messages.Add(strMessage.Replace('\u000B', '|'));
        BCAddin.ConsoleLogHandler = (strLog, intLevel, blnWrite) => System.Console.WriteLine("LOG " + strLog);
    }

    /// <summary>Selects a group node in the console's tree.</summary>
    public static void Group(int intGroupId, string strName = "Group", int intGroupType = 1)
    {
        BCAddin.intConsoleGroupId = intGroupId;
        BCAddin.intConsoleObjectId = intGroupId;
        BCAddin.intConsoleParentId = 0;
        BCAddin.strConsoleObjectName = strName;
        BCAddin.strConsoleParentName = "";
        BCAddin.intConsoleGroupType = intGroupType;
        BCAddin.intConsoleImageIndex = 1;
    }

    /// <summary>
    /// Opens the command's dialog and runs each step, on the dialog or message box in front, when
    /// the program is idle. A step that leaves the dialog open must be followed by one that closes it.
    /// </summary>
    public static void Run(string strCommand, params Action<Form>[] steps)
    {
        Messages.Clear();
        Boxes.Clear();
        Queue<Action<Form>> queue = new Queue<Action<Form>>(steps);
        Exception failure = null;
        // The forms on which steps are running: a step whose form is still in front waits, so the
        // step after a message box runs when the code behind that box has gone on.
        Stack<Form> running = new Stack<Form>();
        Form last = null;
        EventHandler idle = (sender, e) =>
        {
            Form front = Application.OpenForms.Cast<Form>().LastOrDefault(f => f.Visible);
            // A modal box or dialog that the last step closed or answered runs its loop on until
            // its Show returns: the next step waits for that.
            if (queue.Count == 0 || front == null || running.Contains(front) || last != null && last.Modal
                && (last.DialogResult != DialogResult.None || !Application.OpenForms.Cast<Form>().Contains(last)))
            {
                return;
            }
            Action<Form> step = queue.Dequeue();
            running.Push(front);
            last = front;
            try
            {
                step(front);
            }
            catch (Exception ex)
            {
                failure = failure ?? ex;
                foreach (Form f in Application.OpenForms.Cast<Form>().Reverse().ToList())
                {
                    f.Close();
                }
            }
            finally
            {
                running.Pop();
            }
        };
        Application.Idle += idle;
        try
        {
            BCAddin.ShowCommand(strCommand);
        }
        finally
        {
            Application.Idle -= idle;
            Connected(true);
        }
        if (failure != null)
        {
            throw new Exception("A step failed", failure);
        }
        Assert.Empty(queue);
    }

    /// <summary>
    /// Points the add-in at a database that can't be reached, as when the connection is lost, or
    /// back at the test database. Run points it back when it ends.
    /// </summary>
    public static void Connected(bool blnConnected)
    {
        string strDb = Environment.GetEnvironmentVariable("VELDEREL_DB");
        BCAddin.strConnectionString = blnConnected ? strDb : strDb.Replace(".fdb", ".lost.fdb");
    }

    /// <summary>Runs the step while the database can't be reached.</summary>
    public static Action<Form> Offline(Action<Form> step)
    {
        return f =>
        {
            Connected(false);
            try
            {
                step(f);
            }
            finally
            {
                Connected(true);
            }
        };
    }

    public static T Get<T>(Form form, string strName) where T : Control
    {
        return (T)form.Controls.Find(strName, true).Single();
    }

    public static void Click(Form form, string strButton)
    {
        Get<Button>(form, strButton).PerformClick();
    }

    public static void ClickColumn(ListView lv, int intColumn)
    {
        typeof(ListView).GetMethod("OnColumnClick", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(lv, new object[] { new ColumnClickEventArgs(intColumn) });
    }

    public static void ClickLink(Form form, string strLink)
    {
        LinkLabel link = Get<LinkLabel>(form, strLink);
        typeof(LinkLabel).GetMethod("OnLinkClicked", BindingFlags.NonPublic | BindingFlags.Instance)
            .Invoke(link, new object[] { new LinkLabelLinkClickedEventArgs(link.Links[0]) });
    }

    /// <summary>A step that keeps the text of the message box in front and closes it.</summary>
    public static void CloseBox(Form box)
    {
        // Mono's message box draws its text itself and keeps it in a private field.
        Assert.Equal("MessageBoxForm", box.GetType().Name);
        Boxes.Add((string)box.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(box));
        box.Close();
    }

    /// <summary>A step that keeps the text of the message box in front and answers Yes.</summary>
    public static void Yes(Form box)
    {
        box.DialogResult = DialogResult.Yes;
        CloseBox(box);
    }

    /// <summary>The first value of a query on the test database.</summary>
    public static object Query(string strSql, params object[] values)
    {
        using (FbConnection connection = new FbConnection(BCAddin.strConnectionString))
        {
            connection.Open();
            FbCommand command = new FbCommand(strSql, connection);
            for (int i = 0; i < values.Length; i++)
            {
                command.Parameters.AddWithValue("@P" + i, values[i]);
            }
            return command.ExecuteScalar();
        }
    }
}

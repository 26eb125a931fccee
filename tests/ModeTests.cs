/*
 * Checks that the mode dialog starts in PC mode, stores the user mode chosen, reports it to the
 * console and shows it again when reopened.
 */
using System.Windows.Forms;
using Xunit;
using static Console;

public class ModeTests
{
    [Fact]
    public void ChoosingUserModeStoresItAndTellsTheConsole()
    {
        Group(1);
        Run("Mode", f =>
        {
            Assert.True(Get<RadioButton>(f, "rbtnPCMode").Checked);
            Get<RadioButton>(f, "rbtnUserMode").Checked = true;
            Click(f, "btnApply");
            // Apply turns itself off once it has saved.
            Assert.False(Get<Button>(f, "btnApply").Enabled);
            Click(f, "btnOk");
        });
        Assert.Equal(1, System.Convert.ToInt32(Query("SELECT APP_MODE FROM SETTINGS")));
        Assert.Equal(new[] { "|CWRE|REF|0|0||1|", "REF" }, Messages);
        Run("Mode", f =>
        {
            Assert.True(Get<RadioButton>(f, "rbtnUserMode").Checked);
            Click(f, "btnCancel");
        });
    }
}

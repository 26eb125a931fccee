/*
 * Drives three dialogs through Console.Run: the warning shown for blocked pages, the client
 * settings and the expiry notice. The first two store through OK or Apply, and a later run reads
 * the values back. The console messages carry the group's id, type and name as Group set them.
 */
using System.Windows.Forms;
using Xunit;
using static Console;

public class MessagesTests
{
    [Fact]
    public void UrlWarningStoresTheWebPageAndTellsTheConsole()
    {
        Group(701, "Sales");
        Run("DisplayWarningMessage", f =>
        {
            Assert.False(Get<RadioButton>(f, "rbWeb").Checked);
            Get<RadioButton>(f, "rbWeb").Checked = true;
            Assert.Equal("http://", Get<TextBox>(f, "txtURL").Text);
            Get<TextBox>(f, "txtURL").Text = "http://blocked.example/page";
            Get<TextBox>(f, "txtBlockedMessage").Text = "Not allowed";
            Click(f, "btnOk");
        });
        Assert.Equal(new[] { "|CWBC|DWM|701|0|1|Sales|" }, Messages);
        // 4 is the value the test expects stored for the web-page choice.
        Assert.Equal(4, System.Convert.ToInt32(Query("SELECT ENABLE_URL_MESSAGE FROM GROUP_MESSAGES WHERE GROUP_ID = 701")));
        Run("DisplayWarningMessage", f =>
        {
            Assert.True(Get<RadioButton>(f, "rbWeb").Checked);
            Assert.Equal("http://blocked.example/page", Get<TextBox>(f, "txtURL").Text);
            Assert.Equal("Not allowed", Get<TextBox>(f, "txtBlockedMessage").Text);
            // Apply stays off while nothing has changed since loading.
            Assert.False(Get<Button>(f, "btnApply").Enabled);
            Click(f, "btnCancel");
        });

        // A save that fails, the database being out of reach, keeps the dialog open with Apply
        // enabled: OK saves on the next press.
        Run("DisplayWarningMessage", f =>
        {
            Get<RadioButton>(f, "rbNone").Checked = true;
            // Offline restores the connection as soon as this click returns, before the second OK
            // runs.
            Offline(x => Click(x, "btnOk"))(f);
        }, CloseBox, f => Click(f, "btnOk"));
        // The None choice from the third run is stored as 0.
        Assert.Equal(0, System.Convert.ToInt32(Query("SELECT ENABLE_URL_MESSAGE FROM GROUP_MESSAGES WHERE GROUP_ID = @P0", 701)));
    }

    [Fact]
    public void ClientSettingsStoreFullInternetAndAppBlockerAndTellTheConsole()
    {
        // Group type 2 appears as the message's fourth field.
        Group(702, "Lab", 2);
        Run("BCClientSettings", f =>
        {
            Get<CheckBox>(f, "chkInternet").Checked = true;
            // Checking chkInternet leaves rbApply chosen.
            Assert.True(Get<RadioButton>(f, "rbApply").Checked);
            Get<RadioButton>(f, "rbFull").Checked = true;
            Get<CheckBox>(f, "chkApp").Checked = true;
            Click(f, "btnOk");
        });
        Assert.Equal(new[] { "|CWBC|OST|702|2|1|1|" }, Messages);
        Assert.Equal(1, System.Convert.ToInt32(Query("SELECT INTERNET_STATUS FROM GROUP_CLIENT_SETTINGS WHERE GROUP_ID = 702")));
        Run("BCClientSettings", f =>
        {
            Assert.True(Get<RadioButton>(f, "rbFull").Checked);
            Assert.True(Get<CheckBox>(f, "chkApp").Checked);
            Get<CheckBox>(f, "chkInternet").Checked = false;
            Get<CheckBox>(f, "chkApp").Checked = false;
            Click(f, "btnApply");
            Click(f, "btnCancel");
        });
        // Both last fields drop to 0 with the two boxes unchecked.
        Assert.Equal(new[] { "|CWBC|OST|702|2|0|0|" }, Messages);

        // With the database out of reach the dialog still opens, and Cancel closes it.
        Connected(false);
        // When Run ends, it points the add-in back at the test database, so later tests connect.
        Run("BCClientSettings", f => Click(f, "btnCancel"));
    }

    [Fact]
    public void ExpiryNoticeLinksHandTheirAddressOnAndOkCloses()
    {
        // The notice is opened without selecting a group node.
        Run("ExpireMessage", f =>
        {
            foreach (string strLink in new[] { "lnkOrder", "lnkContactUs" })
            {
                ClickLink(f, strLink);
                Assert.True(Get<LinkLabel>(f, strLink).LinkVisited);
            }
            // The links leave the notice open, and OK in its own step closes it.
            Assert.True(f.Visible);
        }, f => Click(f, "btnOK"));
    }
}

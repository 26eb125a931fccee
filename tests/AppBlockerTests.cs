/*
 * Drives the App Blocker dialog through its controls and checks what ends up in the database
 * tables, in Messages and in Boxes. Messages holds what was sent to the console, and Boxes holds
 * message-box texts in the order they appeared. Each test creates its own group with a distinct
 * id, so rows from one test do not affect the counts in another. A run passes a chain of steps,
 * each acting on the window open at that point: the main form, a dialog, or a message box answered
 * with CloseBox or Yes.
 */
using System.Linq;
using System.Windows.Forms;
using Xunit;
using static Console;

public class AppBlockerTests
{
    static void Select(Form f, string strList, string strApp)
    {
        // Single throws unless exactly one item has that text, so a missing or repeated
        // application fails the step. Earlier selections are not cleared.
        Get<ListView>(f, strList).Items.Cast<ListViewItem>().Single(i => i.Text == strApp).Selected = true;
    }

    static string[] Apps(Form f, string strList)
    {
        // The texts come back in list order, so comparing them with an array checks the order as
        // well.
        return Get<ListView>(f, strList).Items.Cast<ListViewItem>().Select(i => i.Text).ToArray();
    }

    /// <summary>
    /// Clicks a button that closes a dialog opened from the App Blocker. Under Mono a modal loop
    /// ends on the next X event, which a user's click brings; a step's click brings none, so the
    /// dialog is given one.
    /// </summary>
    static void Answer(Form d, string strButton)
    {
        // Matching with Contains lets a caption such as "&Open" match; Single fails if no button
        // matches or more than one does.
        d.Controls.OfType<Button>().Single(b => b.Text.Contains(strButton)).PerformClick();
        d.Width++;
    }

    static int Count(string strSql, params object[] values)
    {
        // Converting the queried value to an int lets COUNT(*) results and flag columns be
        // compared with int literals.
        return System.Convert.ToInt32(Query(strSql, values));
    }

    [Fact]
    public void EnablingAndBlockingIsStoredOnApplyAndTellsTheConsole()
    {
        Group(801, "Sales");
        Run("AppBlocker", f =>
        {
            Get<ComboBox>(f, "cmbCategory").Text = "Games";
            Get<CheckBox>(f, "chkEnable").Checked = true;
            Select(f, "lvwEXE", "chess.exe");
            Click(f, "btnBlock");
            Assert.Equal(new[] { "chess.exe" }, Apps(f, "lvwBlocked"));
            Click(f, "btnOk");
        });
        Assert.Equal(new[] { "|CWBC|ABL|801|0|1|Sales|" }, Messages);
        Assert.Equal(1, Count("SELECT ENABLE_APP_BLOCKER FROM GROUP_APP_BLOCKER WHERE GROUP_ID = @P0", 801));
        Run("AppBlocker", f =>
        {
            Get<ComboBox>(f, "cmbCategory").Text = "Games";
            Assert.True(Get<CheckBox>(f, "chkEnable").Checked);
            Assert.Equal(new[] { "chess.exe" }, Apps(f, "lvwBlocked"));
            // A blocked application appears only in lvwBlocked and no longer in lvwEXE.
            Assert.DoesNotContain("chess.exe", Apps(f, "lvwEXE"));
            Select(f, "lvwBlocked", "chess.exe");
            Click(f, "btnUnblock");
            Get<CheckBox>(f, "chkEnable").Checked = false;
            // Leaving the category applies its pending changes first.
            Get<ComboBox>(f, "cmbCategory").Text = "Chat";
            // Apply is already disabled here, before Cancel, so the unblock and disable were
            // stored when the category changed.
            Assert.False(Get<Button>(f, "btnApply").Enabled);
            Click(f, "btnCancel");
        });
        // The second run ended with Cancel, yet both the block and the enable flag are gone from
        // the tables.
        Assert.Equal(0, Count("SELECT COUNT(*) FROM GROUP_EXE WHERE GROUP_ID = @P0", 801));
        Assert.Equal(0, Count("SELECT ENABLE_APP_BLOCKER FROM GROUP_APP_BLOCKER WHERE GROUP_ID = @P0", 801));
    }

    [Fact]
    public void ApplicationsAreAddedTypedOrBrowsedMovedAndRemoved()
    {
        Group(802);
        string strFile = typeof(AppBlockerTests).Assembly.Location;
        // The first three Adds are refused in turn: an empty name, a name containing "?", and a
        // description containing "%". The third leaves typed.exe in the box, so the fourth step
        // adds it with the corrected description. PLAYER.EXE then draws the already-exists box
        // while player.exe remains listed.
        Run("AppBlocker",
            f => { Get<ComboBox>(f, "cmbCategory").Text = "Media"; Click(f, "btnAdd"); }, CloseBox,
            f => { Get<TextBox>(f, "txtApp").Text = "bad?.exe"; Click(f, "btnAdd"); }, CloseBox,
            f => { Get<TextBox>(f, "txtApp").Text = "typed.exe"; Get<TextBox>(f, "txtDesc").Text = "50%"; Click(f, "btnAdd"); }, CloseBox,
            f => { Get<TextBox>(f, "txtDesc").Text = "Typed one"; Click(f, "btnAdd"); },
            f => { Get<TextBox>(f, "txtApp").Text = "PLAYER.EXE"; Click(f, "btnAdd"); }, CloseBox,
            f => Click(f, "btnBrowse"),
            d =>
            {
                // The file dialog's editable combo box is given this test assembly's path, so the
                // browsed entry is listed as VeldeRel.Tests.dll.
                d.Controls.OfType<ComboBox>().Single(c => c.DropDownStyle == ComboBoxStyle.DropDown).Text = strFile;
                Answer(d, "Open");
            },
            f =>
            {
                Assert.Equal(new[] { "player.exe", "typed.exe", "VeldeRel.Tests.dll" }, Apps(f, "lvwEXE"));
                Select(f, "lvwEXE", "typed.exe");
                // typed.exe is moved to Chat. The browsed DLL is then removed, which needs the Yes
                // step, and the last query shows its EXE_TABLE row is deleted.
                Get<ComboBox>(f, "cmbChangeCategory").Text = "Chat";
                Click(f, "btnChangeCategory");
                Select(f, "lvwEXE", "VeldeRel.Tests.dll");
                Click(f, "btnRemove");
            },
            Yes,
            f =>
            {
                Assert.Equal(new[] { "player.exe" }, Apps(f, "lvwEXE"));
                Click(f, "btnCancel");
            });
        Assert.Equal("Please enter the Original File name of the application", Boxes[0]);
        Assert.StartsWith("Original File name contains characters", Boxes[1]);
        Assert.StartsWith("Description contains characters", Boxes[2]);
        Assert.Equal("The application already exists.", Boxes[3]);
        // EXE_TABLE keeps the category by id, so the move is checked through the join on
        // EXE_CATEGORY_ID.
        Assert.Equal("Chat", Query("SELECT C.CATEGORY_NAME FROM EXE_TABLE E JOIN EXE_CATEGORY C ON C.EXE_CATEGORY_ID = E.EXE_CATEGORY_ID WHERE E.EXE_NAME = @P0", "typed.exe"));
        Assert.Equal("Typed one", Query("SELECT EXE_DESC FROM EXE_TABLE WHERE EXE_NAME = @P0", "typed.exe"));
        Assert.Equal(0, Count("SELECT COUNT(*) FROM EXE_TABLE WHERE EXE_NAME = @P0", "VeldeRel.Tests.dll"));
    }

    [Fact]
    public void WarningMessageIsStoredWithItsCodesAndLeavesTheUrlMessage()
    {
        Group(803);
        // The URL message is seeded first so the test can show that saving the application warning
        // leaves the seeded URL text and flag unchanged.
        Query("EXECUTE PROCEDURE GROUP_SET_MESSAGES_BC(@P0, @P1, @P2, @P3)", 803, "URL text", 4, "http://x.example");
        Run("AppBlocker", f => Click(f, "btnWarning"),
            w =>
            {
                Get<TextBox>(w, "txtappMessage").Text = "No games";
                // rbAppNone is stored as ENABLE_APP_MESSAGE 0; rbAppPrompt, further down, as 1.
                Get<RadioButton>(w, "rbAppNone").Checked = true;
                Answer(w, "OK");
            },
            f =>
            {
                // Closing the warning dialog with OK enables Apply, and OK on the main form still
                // sends exactly one console message.
                Assert.True(Get<Button>(f, "btnApply").Enabled);
                Click(f, "btnOk");
            });
        Assert.Equal(new[] { "|CWBC|ABL|803|0|1|Group|" }, Messages);
        Assert.Equal(0, Count("SELECT ENABLE_APP_MESSAGE FROM GROUP_MESSAGES WHERE GROUP_ID = @P0", 803));
        Assert.Equal(4, Count("SELECT ENABLE_URL_MESSAGE FROM GROUP_MESSAGES WHERE GROUP_ID = @P0", 803));
        Assert.Equal("URL text", Query("SELECT URL_FILTER_MESSAGE FROM GROUP_MESSAGES WHERE GROUP_ID = @P0", 803));
        // A save that fails, the database being out of reach, keeps the dialog open: OK saves on
        // the next press.
        Run("AppBlocker", f => Click(f, "btnWarning"),
            w =>
            {
                Assert.True(Get<RadioButton>(w, "rbAppNone").Checked);
                Assert.Equal("No games", Get<TextBox>(w, "txtappMessage").Text);
                Get<RadioButton>(w, "rbAppPrompt").Checked = true;
                // Only this OK press runs offline; its error box is closed, and the next step
                // presses OK in the same dialog with the database reachable.
                Offline(x => Answer(x, "OK"))(w);
            },
            CloseBox,
            w => Answer(w, "OK"),
            f => Click(f, "btnWarning"),
            w =>
            {
                // Reopening shows the prompt choice, which proves the second OK stored it; Cancel
                // then leaves it as it is.
                Assert.True(Get<RadioButton>(w, "rbAppPrompt").Checked);
                Answer(w, "Cancel");
            },
            f => Click(f, "btnCancel"));
        Assert.Equal(1, Count("SELECT ENABLE_APP_MESSAGE FROM GROUP_MESSAGES WHERE GROUP_ID = @P0", 803));
    }

    [Fact]
    public void HelpLinkShowsTheTipsForAddingApplications()
    {
        Group(805);
        Run("AppBlocker",
            f => ClickLink(f, "lnkHelp"),
            h =>
            {
                // The text is compared exactly, including its leading space.
                Assert.Equal(" Tips for Adding New Applications", Get<Label>(h, "lblHelpTitle").Text);
                Assert.StartsWith("Use 'Browse' button", Get<Label>(h, "lblHelp").Text);
                h.Close();
            },
            f => Click(f, "btnCancel"));
    }

    [Fact]
    public void BlockingMoreThan200InACategoryStoresTheFirst200AndSaysSo()
    {
        Group(804);
        // Category 899 gets 201 applications, one more than can be blocked, and all of them are
        // selected and blocked before Apply.
        Query("INSERT INTO EXE_CATEGORY (EXE_CATEGORY_ID, CATEGORY_NAME) VALUES (@P0, @P1)", 899, "Limit");
        for (int i = 0; i < 201; i++)
        {
            Query("INSERT INTO EXE_TABLE (EXE_CATEGORY_ID, EXE_NAME) VALUES (@P0, @P1)", 899, "limit" + i + ".exe");
        }
        Run("AppBlocker",
            f =>
            {
                Get<ComboBox>(f, "cmbCategory").Text = "Limit";
                foreach (ListViewItem i in Get<ListView>(f, "lvwEXE").Items) i.Selected = true;
                Click(f, "btnBlock");
                Click(f, "btnApply");
            }, CloseBox,
            f =>
            {
                // Apply stays enabled after the limit warning, while the table receives exactly
                // 200 rows for the group.
                Assert.True(Get<Button>(f, "btnApply").Enabled);
                Click(f, "btnCancel");
            });
        Assert.Equal(new[] { "Maximum no. of applications which can be blocked in a category is 200" }, Boxes);
        Assert.Equal(200, Count("SELECT COUNT(*) FROM GROUP_EXE WHERE GROUP_ID = @P0", 804));
    }
}

/*
 * Drives the URL filter window, its Copy window and the custom-list variants through the shared
 * Console helpers, seeding URLs, group lists and settings with Query before each Run. Loads are
 * awaited through the state of the controls. Moves, deletes and imports are awaited through the
 * worker thread in the form's private threadUser field. Every wait pumps the message loop while it
 * polls. File dialogs are driven by presetting the private OFD or SFD field and pressing a dialog
 * button, and protected event methods are raised by reflection. Each test then reads back
 * URL_TABLE, GROUP_URL_LIST or CUSTOM_URL_LIST together with Boxes and Messages.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using VeldeRel;
using Xunit;
using static Console;

/// <summary>
/// The URL filter (groups 300-399 and schedules 310-311), its custom lists and Copy settings.
/// The form loads, moves, deletes and imports on worker threads, so steps wait for them.
/// </summary>
public class UrlFilterTests
{
    /// <summary>
    /// Covers both the private fields, threadUser, OFD and SFD, and the protected On… methods
    /// reached by reflection.
    /// </summary>
    const BindingFlags Private = BindingFlags.NonPublic | BindingFlags.Instance;

    /// <summary>
    /// Polls cond every 10 ms for up to 30 seconds, calling Application.DoEvents so the form's
    /// handlers run meanwhile. The final assert checks cond once more, so a condition met right at
    /// the deadline still passes.
    /// </summary>
    static void Until(Func<bool> cond)
    {
        DateTime end = DateTime.Now.AddSeconds(30);
        while (!cond() && DateTime.Now < end)
        {
            Application.DoEvents();
            Thread.Sleep(10);
        }
        Assert.True(cond(), "timed out");
    }

    /// <summary>Waits until the list shows the URL and the load has given the controls back.</summary>
    static void Loaded(Form f, string strList, string strUrl)
    {
        // All three must hold, so no step acts while the list is filled but the load still holds
        // the controls.
        Until(() => Items(f, strList).Contains(strUrl) && !Get<Panel>(f, "PnlLoading").Visible && Get<ComboBox>(f, "cmbCategory").Enabled);
        // Settle then lets events queued by the end of the load run before the step goes on.
        Settle();
    }

    static void Settle()
    {
        // 30 rounds about 10 ms apart, roughly 300 ms of pumping for work the form queues after
        // its visible state has changed.
        for (int i = 0; i < 30; i++)
        {
            Application.DoEvents();
            Thread.Sleep(10);
        }
    }

    /// <summary>
    /// Waits for the move, delete or import the form started. A message box that the worker
    /// shows meanwhile is kept and closed by a timer, since its loop runs inside this wait.
    /// </summary>
    static void Done(Form f)
    {
        // The timer ticks on the UI thread during the DoEvents calls inside Until. That is how a
        // box the worker raises gets closed while this method is still waiting.
        using (System.Windows.Forms.Timer tmrBox = new System.Windows.Forms.Timer { Interval = 50 })
        {
            tmrBox.Tick += (sender, e) =>
            {
                // LastOrDefault takes the most recently opened visible box, matched by type name.
                Form box = Application.OpenForms.Cast<Form>().LastOrDefault(b => b.Visible && b.GetType().Name == "MessageBoxForm");
                if (box != null)
                {
                    CloseBox(box);
                }
            };
            tmrBox.Start();
            // Mono's Thread.Start may return before the thread leaves Unstarted.
            Until(() =>
            {
                // The thread is read afresh from the form held in Config.g_frmURLFilter on every
                // poll.
                Thread t = (Thread)typeof(frmURLfilter).GetField("threadUser", Private).GetValue(Config.g_frmURLFilter);
                // Finished means no thread was set, or the thread has ended and is past Unstarted.
                // Without the Unstarted test, a thread that has not begun yet would look finished.
                return t == null || !t.IsAlive && (t.ThreadState & ThreadState.Unstarted) == 0;
            });
            Settle();
        }
    }

    static string[] Items(Form f, string strList)
    {
        // Texts in current display order, so asserts against a fixed array depend on that order.
        return Get<ListView>(f, strList).Items.Cast<ListViewItem>().Select(i => i.Text).ToArray();
    }

    static void Select(Form f, string strList, string strUrl)
    {
        // Single throws when the URL is missing or listed twice, which fails the step.
        Get<ListView>(f, strList).Items.Cast<ListViewItem>().Single(i => i.Text == strUrl).Selected = true;
    }

    static void Raise(Control c, string strMethod, EventArgs e)
    {
        // The overload is looked up by e's exact runtime type, so a KeyEventArgs finds
        // OnKeyDown(KeyEventArgs). Calling the protected method raises the control's event and
        // runs its handlers.
        c.GetType().GetMethod(strMethod, Private, null, new[] { e.GetType() }, null).Invoke(c, new object[] { e });
    }

    /// <summary>A step that waits for the worker, or closes the message box it shows at its end.</summary>
    static void Finish(Form f)
    {
        // The worker may show its completion box before this step runs, and then that box is the
        // step's window.
        if (f.GetType().Name == "MessageBoxForm")
        {
            CloseBox(f);
        }
        else
        {
            Done(f);
        }
    }

    /// <summary>Clicks the button that opens the form's file dialog, which starts at the file.</summary>
    static void Pick(Form f, string strButton, string strDialog, string strPath)
    {
        ((FileDialog)typeof(frmURLfilter).GetField(strDialog, Private).GetValue(f)).FileName = strPath;
        // The field is looked up on frmURLfilter, so f must be that form. Presetting FileName
        // makes the dialog open on strPath.
        Click(f, strButton);
    }

    /// <summary>A step on a file dialog: presses Open, Save or Cancel.</summary>
    static Action<Form> Press(string strButton)
    {
        // Single fails if no button, or more than one, carries that text.
        return d => d.Controls.OfType<Button>().Single(b => b.Text == strButton).PerformClick();
    }

    /// <summary>
    /// Adds the URL under a category and, only when intBlocked is 0 or more, lists it for intGroup:
    /// 0 puts it in the allowed list and 1 in the blocked list. The default -1 leaves it unlisted,
    /// and it then shows in lvwURL as u300.test does.
    /// </summary>
    static void Url(string strUrl, int intCategory = 1, int intGroup = 0, int intBlocked = -1)
    {
        Query("INSERT INTO URL_TABLE VALUES (@P0, @P1)", strUrl, intCategory);
        if (intBlocked >= 0)
        {
            Query("INSERT INTO GROUP_URL_LIST VALUES (@P0, @P1, @P2)", intGroup, strUrl, intBlocked);
        }
    }

    static int Count(string strSql, params object[] values)
    {
        // Reads a single scalar, a COUNT(*) or one stored id, as an int.
        return Convert.ToInt32(Query(strSql, values));
    }

    /// <summary>
    /// URL_FILTER_SET_BC with 1 shows as a checked chkEnable. Index 1 of the category box is News,
    /// so switching reloads for category 2: nw300.test is allowed, nothing is blocked, and
    /// u300.test from category 1 drops out of lvwURL.
    /// </summary>
    [Fact]
    public void OpeningShowsTheStateAndAnotherCategoryReplacesTheLists()
    {
        Url("u300.test");
        Url("w300.test", 1, 300, 0);
        Url("b300.test", 1, 300, 1);
        Url("n300.test", 2);
        Url("nw300.test", 2, 300, 0);
        Query("EXECUTE PROCEDURE URL_FILTER_SET_BC(@P0, @P1)", 300, 1);
        Group(300, "Sales");
        Run("URLFilter", f =>
        {
            Loaded(f, "lvwWhite", "w300.test");
            Assert.True(Get<CheckBox>(f, "chkEnable").Checked);
            Assert.Equal("Sales", Get<TextBox>(f, "txtGroupName").Text);
            Assert.Equal(new[] { "General", "News", "Shopping", "Social Networking" }, Get<ComboBox>(f, "cmbCategory").Items.Cast<object>().Select(o => o.ToString()));
            Assert.Contains("u300.test", Items(f, "lvwURL"));
            Assert.Equal(new[] { "b300.test" }, Items(f, "lvwBlack"));
            Get<ComboBox>(f, "cmbCategory").SelectedIndex = 1;
            Loaded(f, "lvwWhite", "nw300.test");
            Assert.Equal(new[] { "nw300.test" }, Items(f, "lvwWhite"));
            Assert.Empty(Items(f, "lvwBlack"));
            Assert.Contains("n300.test", Items(f, "lvwURL"));
            Assert.DoesNotContain("u300.test", Items(f, "lvwURL"));
            // Ctrl+A in lvwURL selects every item.
            Raise(Get<ListView>(f, "lvwURL"), "OnKeyDown", new KeyEventArgs(Keys.Control | Keys.A));
            Assert.Equal(Items(f, "lvwURL").Length, Get<ListView>(f, "lvwURL").SelectedItems.Count);
            f.Close();
        });
        // Opening and closing without Apply sends no notice.
        Assert.Empty(Messages);
    }

    [Fact]
    public void AddingAUrlChecksItAndFilesItUnderTheCategory()
    {
        Url("w301.test", 1, 301, 0);
        Group(301);
        Action<Form> add(string strUrl) => f =>
        {
            Get<TextBox>(f, "txtURL").Text = strUrl;
            Click(f, "btnAdd");
        };
        Run("URLFilter", f => { Loaded(f, "lvwWhite", "w301.test"); add("  ")(f); }, CloseBox,
            add("http://"), CloseBox,
            add("a'b.test"), CloseBox,
            add(new string('x', 96) + ".test"), CloseBox,
            f =>
            {
                add("HTTP://Www.Add301.test")(f);
                Assert.Contains("www.add301.test", Items(f, "lvwURL"));
                add("www.add301.test")(f);
            }, CloseBox,
            f => f.Close());
        Assert.Equal(new[] { "Please type in URL that you want to add to the list.", "Please enter a valid URL.", "Please enter a valid URL.",
            "URL length should be less than 100.", "This URL already exists." }, Boxes);
        // Count reads back the stored URL_CATEGORY_ID here: 1 is the first category, General, the
        // one selected on opening.
        Assert.Equal(1, Count("SELECT URL_CATEGORY_ID FROM URL_TABLE WHERE URL = @P0", "www.add301.test"));
    }

    /// <summary>
    /// d302.test is listed only for group 398, yet removing it from group 302's window deletes it
    /// from URL_TABLE and from every group's list.
    /// </summary>
    [Fact]
    public void DeletingAUrlRemovesItForEveryGroup()
    {
        Url("w302.test", 1, 302, 0);
        Url("d302.test", 1, 398, 1);
        Group(302);
        Run("URLFilter", f =>
        {
            Loaded(f, "lvwWhite", "w302.test");
            Select(f, "lvwURL", "d302.test");
            Click(f, "btnRemove");
        }, Yes, f =>
        {
            // Done waits for the delete thread before the list is checked.
            Done(f);
            Assert.DoesNotContain("d302.test", Items(f, "lvwURL"));
            f.Close();
        });
        Assert.Equal(0, Count("SELECT COUNT(*) FROM URL_TABLE WHERE URL = @P0", "d302.test"));
        Assert.Equal(0, Count("SELECT COUNT(*) FROM GROUP_URL_LIST WHERE URL = @P0", "d302.test"));
    }

    /// <summary>
    /// Tab 0 of TabBW sends the selected URL to the allowed list and tab 1 to the blocked list.
    /// Apply sends one notice and disables itself. Moving m303b.test back returns it to lvwURL, and
    /// OK sends the second notice, leaving two allowed rows and no blocked row.
    /// </summary>
    [Fact]
    public void MovingUrlsFilesThemAndApplyAndCloseTellTheConsole()
    {
        Url("w303.test", 1, 303, 0);
        Url("m303a.test");
        Url("m303b.test");
        Group(303);
        Run("URLFilter", f =>
        {
            Loaded(f, "lvwWhite", "w303.test");
            Select(f, "lvwURL", "m303a.test");
            Click(f, "btnMoveTo");
            Done(f);
            Get<TabControl>(f, "TabBW").SelectedIndex = 1;
            Select(f, "lvwURL", "m303b.test");
            Click(f, "btnMoveTo");
            Done(f);
            Assert.Equal(new[] { "m303a.test", "w303.test" }, Items(f, "lvwWhite"));
            Assert.Equal(new[] { "m303b.test" }, Items(f, "lvwBlack"));
            Assert.DoesNotContain("m303a.test", Items(f, "lvwURL"));
            Click(f, "btnApply");
            Assert.False(Get<Button>(f, "btnApply").Enabled);
            Select(f, "lvwBlack", "m303b.test");
            Click(f, "btnMoveBack");
            Done(f);
            Assert.Empty(Items(f, "lvwBlack"));
            Assert.Contains("m303b.test", Items(f, "lvwURL"));
            Click(f, "btnOk");
        });
        Assert.Equal(2, Count("SELECT COUNT(*) FROM GROUP_URL_LIST WHERE GROUP_ID = @P0 AND BLOCKED = @P1", 303, 0));
        Assert.Equal(0, Count("SELECT COUNT(*) FROM GROUP_URL_LIST WHERE GROUP_ID = @P0 AND BLOCKED = @P1", 303, 1));
        Assert.Equal(new[] { "|CWBC|URL|1|303|0|Group|", "|CWBC|URL|1|303|0|Group|" }, Messages);
    }

    /// <summary>
    /// The allowed file holds 11 URLs: two split at a comma, two split at a space with I304C.test
    /// lowercased, and seven on a third line of 110 characters (seven 14-character names joined by
    /// six ", "). That line is still split rather than refused. With w304.test, this makes 12
    /// allowed rows.
    /// </summary>
    [Fact]
    public void ImportingSplitsTheLinesAndExportWritesOnlyWhenAFileIsChosen()
    {
        Url("w304.test", 1, 304, 0);
        string strDir = Path.Combine(Path.GetTempPath(), "urlfilter304-" + DateTime.Now.Ticks);
        Directory.CreateDirectory(strDir);
        string strAllowed = Path.Combine(strDir, "allowed.txt"), strBlocked = Path.Combine(strDir, "blocked.txt");
        // Ticks in the names keep separate runs from reusing a file.
        string strOut = Path.Combine(strDir, "out" + DateTime.Now.Ticks + ".txt"), strOutBlocked = strOut.Replace("out", "outb");
        // The third line is longer than 100 characters.
        File.WriteAllText(strAllowed, "i304a.test, i304b.test\nI304C.test i304d.test\n" + string.Join(", ", Enumerable.Range(0, 7).Select(i => "long304-" + i + ".test")) + "\n");
        File.WriteAllText(strBlocked, "k304.test\n");
        Group(304);
        Run("URLFilter", f => { Loaded(f, "lvwWhite", "w304.test"); Pick(f, "btnImpWhite", "OFD", strAllowed); }, Press("Open"), Finish,
            f => { Done(f); Pick(f, "btnExpWhite", "SFD", strOut); }, Press("Save"),
            f =>
            {
                // Export writes one URL per line, in the list's order.
                Assert.Equal(Items(f, "lvwWhite"), File.ReadAllLines(strOut));
                File.WriteAllText(strOut, "kept");
                // Cancel in the save dialog leaves the existing file as it was.
                Click(f, "btnExpWhite");
            }, Press("Cancel"),
            f =>
            {
                Assert.Equal("kept", File.ReadAllText(strOut));
                Get<TabControl>(f, "TabBW").SelectedIndex = 1;
                Pick(f, "btnImpBlack", "OFD", strBlocked);
            }, Press("Open"), Finish,
            f => { Done(f); Pick(f, "btnExpBlack", "SFD", strOutBlocked); }, Press("Save"),
            f =>
            {
                Assert.Equal(new[] { "k304.test" }, File.ReadAllLines(strOutBlocked));
                // The file is deleted right after Open is pressed, so the import finds it missing
                // and its box names the path.
                Pick(f, "btnImpBlack", "OFD", strBlocked);
            }, d => { Press("Open")(d); File.Delete(strBlocked); }, Finish,
            f =>
            {
                // A file gone once chosen gives the controls back and says why.
                Done(f);
                Assert.False(Get<Panel>(f, "PnlLoading").Visible);
                Assert.True(Get<Button>(f, "btnImpBlack").Enabled);
                f.Close();
            });
        // Removed before the asserts, so a failing assert does not leave the folder behind.
        Directory.Delete(strDir, true);
        // Boxes keeps the order they were shown: the two success boxes, then the missing-file box.
        Assert.Equal(new[] { "Successfully imported Allowed List.", "Successfully imported Blocked list." }, Boxes.Take(2));
        Assert.Contains(strBlocked, Boxes[2]);
        Assert.Equal(12, Count("SELECT COUNT(*) FROM GROUP_URL_LIST WHERE GROUP_ID = @P0 AND BLOCKED = @P1", 304, 0));
        Assert.Equal(1, Count("SELECT COUNT(*) FROM GROUP_URL_LIST WHERE GROUP_ID = @P0 AND URL = @P1", 304, "i304c.test"));
        Assert.Equal(1, Count("SELECT COUNT(*) FROM GROUP_URL_LIST WHERE GROUP_ID = @P0 AND URL = @P1", 304, "long304-6.test"));
        Assert.Equal(1, Count("SELECT COUNT(*) FROM GROUP_URL_LIST WHERE GROUP_ID = @P0 AND BLOCKED = @P1", 304, 1));
    }

    [Fact]
    public void EnablingTheFilterAsksAndStoresIt()
    {
        Url("w305.test", 1, 305, 0);
        Group(305);
        Run("URLFilter", f =>
        {
            Loaded(f, "lvwWhite", "w305.test");
            Raise(Get<CheckBox>(f, "chkEnable"), "OnClick", EventArgs.Empty);
        }, Yes, f =>
        {
            Assert.Equal(1, Count("SELECT ENABLE_URL_FILTER FROM GROUP_URL_FILTER WHERE GROUP_ID = @P0", 305));
            Click(f, "btnApply");
            Raise(Get<CheckBox>(f, "chkEnable"), "OnClick", EventArgs.Empty);
        }, box => { box.DialogResult = DialogResult.No; CloseBox(box); }, f =>
        {
            Assert.True(Get<CheckBox>(f, "chkEnable").Checked);
            f.Close();
        });
        Assert.Equal(new[] { "Are you sure you want to enable the URL filter?", "Are you sure you want to disable the URL filter?" }, Boxes);
        Assert.Equal(1, Count("SELECT ENABLE_URL_FILTER FROM GROUP_URL_FILTER WHERE GROUP_ID = @P0", 305));
        Assert.Equal(new[] { "|CWBC|URL|1|305|0|Group|" }, Messages);
    }

    /// <summary>
    /// 1000 lines keep the import running long enough to cancel once the loading panel shows. The
    /// group's count includes w306.test, so ending between 1 and 999 means the cancel stopped it at
    /// least two lines short.
    /// </summary>
    [Fact]
    public void CancelStopsARunningImport()
    {
        Url("w306.test", 1, 306, 0);
        string strFile = Path.Combine(Path.GetTempPath(), "urlfilter306-" + DateTime.Now.Ticks + ".txt");
        File.WriteAllLines(strFile, Enumerable.Range(0, 1000).Select(i => "s306-" + i + ".test"));
        Group(306);
        Run("URLFilter", f => { Loaded(f, "lvwWhite", "w306.test"); Pick(f, "btnImpWhite", "OFD", strFile); }, Press("Open"), f =>
        {
            Until(() => Get<Panel>(f, "PnlLoading").Visible);
            Click(f, "btnCancel");
            Done(f);
            Assert.False(Get<Panel>(f, "PnlLoading").Visible);
            Assert.True(Get<Button>(f, "btnImpWhite").Enabled);
            f.Close();
        });
        File.Delete(strFile);
        Assert.InRange(Count("SELECT COUNT(*) FROM GROUP_URL_LIST WHERE GROUP_ID = @P0", 306), 1, 999);
    }

    /// <summary>
    /// Groups 307 and 308 are inserted directly so the Copy window lists them by name. With every
    /// setting box checked, group 308's own old308.test is replaced by 307's two URLs with their
    /// allowed and blocked flags, the enabled flag is copied, and each of the nine other tables
    /// gets one row for 308.
    /// </summary>
    [Fact]
    public void CopyCopiesTheUrlFilterToTheChosenGroups()
    {
        Query("INSERT INTO GROUPS VALUES (@P0, @P1)", 307, "Copy from");
        Query("INSERT INTO GROUPS VALUES (@P0, @P1)", 308, "Copy to");
        Url("c307a.test", 1, 307, 0);
        Url("c307b.test", 1, 307, 1);
        Url("old308.test", 1, 308, 0);
        Query("EXECUTE PROCEDURE URL_FILTER_SET_BC(@P0, @P1)", 307, 1);
        // One row of each other kind of setting for the source group.
        string[] tables = { "QUOTA", "INTERNET_TIMER", "GROUP_PORTS", "GROUP_BYPASS_EXES", "GROUP_CATEGORY", "GROUP_MESSAGES", "GROUP_CLIENT_SETTINGS", "GROUP_APP_BLOCKER", "GROUP_EXE" };
        Query("INSERT INTO QUOTA (GROUP_ID, OBJECT_ID, OBJECT_TYPE, QUOTA) VALUES (@P0, @P1, @P2, @P3)", 307, 0, 0, 3600);
        Query("INSERT INTO INTERNET_TIMER (GROUP_ID, OBJECT_ID, OBJECT_TYPE, TIMER_PERIOD) VALUES (@P0, @P1, @P2, @P3)", 307, 0, 0, "01:00");
        Query("INSERT INTO GROUP_PORTS VALUES (@P0, @P1, @P2, @P3)", 307, 21, "FTP", 4);
        Query("INSERT INTO GROUP_BYPASS_EXES (GROUP_ID, EXE_NAME) VALUES (@P0, @P1)", 307, "a.exe");
        Query("INSERT INTO GROUP_CATEGORY VALUES (@P0, @P1, @P2)", 307, 1, 1);
        Query("INSERT INTO GROUP_MESSAGES (GROUP_ID, URL_FILTER_MESSAGE) VALUES (@P0, @P1)", 307, "No");
        Query("INSERT INTO GROUP_CLIENT_SETTINGS (GROUP_ID, INTERNET_STATUS, APP_BLOCKER_STATUS) VALUES (@P0, @P1, @P2)", 307, 2, 1);
        Query("INSERT INTO GROUP_APP_BLOCKER VALUES (@P0, @P1)", 307, 1);
        Query("INSERT INTO GROUP_EXE (GROUP_ID, EXE_ID) VALUES (@P0, @P1)", 307, 1);
        Group(307);
        Run("URLFilter", f => { Loaded(f, "lvwWhite", "c307a.test"); Click(f, "btnCopy"); }, c =>
        {
            Assert.Equal("frmCopy", c.Name);
            Assert.Equal("Copy from", Get<ComboBox>(c, "cmbSource").Text);
            CheckedListBox lst = Get<CheckedListBox>(c, "chkLstDestination");
            // The destination is found by its text, so its position in the list does not matter.
            lst.SetItemChecked(lst.Items.Cast<object>().Select(o => o.ToString()).ToList().IndexOf("Copy to"), true);
            foreach (CheckBox chk in c.Controls.Find("gboxSettings", true).Single().Controls.OfType<CheckBox>())
            {
                chk.Checked = true;
            }
            Click(c, "btnCopy");
        }, CloseBox, c => Click(c, "btnClose"), f => f.Close());
        Assert.Equal(new[] { "The selected settings have been copied." }, Boxes);
        Assert.Equal(1, Count("SELECT COUNT(*) FROM GROUP_URL_LIST WHERE GROUP_ID = @P0 AND URL = @P1 AND BLOCKED = @P2", 308, "c307a.test", 0));
        Assert.Equal(1, Count("SELECT COUNT(*) FROM GROUP_URL_LIST WHERE GROUP_ID = @P0 AND URL = @P1 AND BLOCKED = @P2", 308, "c307b.test", 1));
        Assert.Equal(2, Count("SELECT COUNT(*) FROM GROUP_URL_LIST WHERE GROUP_ID = @P0", 308));
        Assert.Equal(1, Count("SELECT ENABLE_URL_FILTER FROM GROUP_URL_FILTER WHERE GROUP_ID = @P0", 308));
        Assert.All(tables, t => Assert.Equal(1, Count("SELECT COUNT(*) FROM " + t + " WHERE GROUP_ID = @P0", 308)));
    }

    /// <summary>
    /// intConsoleScheduleId picks the schedule whose custom list the window edits. The allowed
    /// variant hides the blocked list and Copy, and its Apply sends no notice. Its help window is
    /// owned by the list window and names the limit of 50.
    /// </summary>
    [Fact]
    public void TheCustomListsOfASchedule()
    {
        Url("c310.test");
        Url("cw310.test");
        Query("INSERT INTO CUSTOM_URL_LIST VALUES (@P0, @P1)", 310, "cw310.test");
        Group(310);
        BCAddin.intConsoleScheduleId = 310;
        Run("CustomAllowedList", f =>
        {
            Loaded(f, "lvwWhite", "cw310.test");
            Assert.Equal("Custom Allowed List", f.Text);
            Assert.Empty(f.Controls.Find("lvwBlack", true));
            Assert.False(Get<Button>(f, "btnCopy").Visible);
            Select(f, "lvwURL", "c310.test");
            Click(f, "btnMoveTo");
            Done(f);
            Click(f, "btnApply");
            Assert.Empty(Messages);
            Raise(Get<LinkLabel>(f, "lnkHelp"), "OnLinkClicked", new LinkLabelLinkClickedEventArgs(null));
            Assert.Same(f, Config.g_frmHelpform.Owner);
            Assert.Contains("Custom Allowed List is 50", Get<Label>(Config.g_frmHelpform, "lblHelp").Text);
        }, h => h.Close(), f => f.Close());
        Assert.Equal(2, Count("SELECT COUNT(*) FROM CUSTOM_URL_LIST WHERE GROUP_SCHEDULER_ID = @P0", 310));

        // A custom list takes at most 50 URLs.
        Url("f311.test");
        // Schedule 311's blocked list is filled to 50, so moving f311.test in is refused with a
        // box, the URL stays in lvwURL and the count stays at 50.
        for (int i = 0; i < 50; i++)
        {
            Query("INSERT INTO CUSTOM_URL_LIST VALUES (@P0, @P1)", 311, "cb311-" + i + ".test");
        }
        BCAddin.intConsoleScheduleId = 311;
        Run("CustomBlockedList", f =>
        {
            Loaded(f, "lvwBlack", "cb311-49.test");
            Assert.True(Get<ListView>(f, "lvwBlack").Visible);
            Assert.Equal("URLs in the Custom Blocked List will be blocked during the specified schedule time.", Get<Label>(f, "lblUrl").Text);
            Select(f, "lvwURL", "f311.test");
            Click(f, "btnMoveTo");
            Done(f);
            Assert.Contains("f311.test", Items(f, "lvwURL"));
            f.Close();
        });
        Assert.Equal(new[] { "Maximum no. of URLs can be added to the Custom Blocked List is 50." }, Boxes);
        Assert.Equal(50, Count("SELECT COUNT(*) FROM CUSTOM_URL_LIST WHERE GROUP_SCHEDULER_ID = @P0", 311));
    }

    /// <summary>
    /// Operator settings are static console state, so the finally block resets them even when an
    /// assert fails.
    /// </summary>
    [Fact]
    public void AnOperatorsPermissionsDecideTheButtons()
    {
        Url("w309.test", 1, 309, 0);
        Url("d309.test");
        string strFile = Path.Combine(Path.GetTempPath(), "urlfilter309-" + DateTime.Now.Ticks + ".txt");
        File.WriteAllText(strFile, "i309a.test\ni309b.test\n");
        Group(309);
        try
        {
            // An admin operator (role 1) may add and import, not delete or export, from the
            // opening on, before the category loads, and also after an import.
            BCAddin.intBCOperatorId = 1;
            BCAddin.intBCOperatorRole = 1;
            BCAddin.strBCPermissions = "00000001010";
            Run("URLFilter", f =>
            {
                // This first check runs before Loaded, while the category may still be loading, so
                // the rule has to hold from the moment the window opens.
                Assert.Equal(new[] { false, false }, new[] { "btnRemove", "btnExpWhite" }.Select(b => Get<Button>(f, b).Enabled));
                Loaded(f, "lvwWhite", "w309.test");
                Assert.Equal(new[] { false, true, false }, new[] { "btnRemove", "btnImpWhite", "btnExpWhite" }.Select(b => Get<Button>(f, b).Enabled));
                Get<TextBox>(f, "txtURL").Text = "x";
                Assert.True(Get<Button>(f, "btnAdd").Enabled);
                Pick(f, "btnImpWhite", "OFD", strFile);
            }, Press("Open"), Finish, f =>
            {
                Done(f);
                Assert.Contains("i309b.test", Items(f, "lvwWhite"));
                Assert.Equal(new[] { false, false }, new[] { "btnRemove", "btnExpWhite" }.Select(b => Get<Button>(f, b).Enabled));
                f.Close();
            });
            File.Delete(strFile);

            // Operator 2's operation flags deny adding once a delete has finished.
            BCAddin.intBCOperatorId = 2;
            BCAddin.intBCOperatorRole = 2;
            Run("URLFilter", f =>
            {
                Loaded(f, "lvwWhite", "w309.test");
                Select(f, "lvwURL", "d309.test");
                Click(f, "btnRemove");
            }, Yes, f =>
            {
                Done(f);
                // The delete itself succeeds, and afterwards only Add is off while import stays
                // on.
                Assert.False(Get<Button>(f, "btnAdd").Enabled);
                Assert.True(Get<Button>(f, "btnImpWhite").Enabled);
                f.Close();
            });
        }
        finally
        {
            BCAddin.intBCOperatorId = 0;
            BCAddin.intBCOperatorRole = 0;
            BCAddin.strBCPermissions = "";
        }
    }
}

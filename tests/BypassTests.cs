/*
 * Drives the application-bypass dialog through Console.Run, which applies each step in turn to
 * whichever form is in front. A step that opens a dialog or message box is therefore followed by a
 * step for that form, and that step runs while the opening click is still in progress. FocusRow
 * and ClickRow act out a keyboard move and a mouse click on lvwApplication, and Desc reads back a
 * stored description for group 510. The tests check added, browsed, edited and deleted rows
 * against the database, the messages sent to the console, and the text of each refusal box.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Xunit;
using static Console;

public class BypassTests
{
    /// <summary>
    /// Returns a step that fills the name and description boxes and presses Add, with an empty
    /// description by default; a refusal box it raises is left for the next step to close.
    /// </summary>
    static Action<Form> Add(string strApp, string strDesc = "")
    {
        return f =>
        {
            Get<TextBox>(f, "txtApp").Text = strApp;
            Get<TextBox>(f, "txtDesc").Text = strDesc;
            Click(f, "btnBypassAdd");
        };
    }

    // A keyboard move to the row: it alone is selected, and focused, with no click.
    static ListView FocusRow(Form f, string strApp)
    {
        ListView lvw = Get<ListView>(f, "lvwApplication");
        // Clearing first leaves this row as the only selection.
        lvw.SelectedItems.Clear();
        // Single throws unless exactly one row has this name.
        ListViewItem item = lvw.Items.Cast<ListViewItem>().Single(i => i.Text == strApp);
        item.Selected = true;
        item.Focused = true;
        return lvw;
    }

    // A mouse click on the row: lvwApplication_Click finds the row under the cursor.
    static void ClickRow(Form f, string strApp)
    {
        ListView lvw = FocusRow(f, strApp);
        ListViewItem item = lvw.FocusedItem;
        // Five pixels in from the row's left edge and halfway down lies inside the row's bounds;
        // the point is turned into screen coordinates because Cursor.Position takes them.
        Cursor.Position = lvw.PointToScreen(new Point(item.Bounds.X + 5, item.Bounds.Y + item.Bounds.Height / 2));
        // OnClick is protected, so reflection raises the list's Click event as a mouse click
        // would.
        typeof(Control).GetMethod("OnClick", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(lvw, new object[] { EventArgs.Empty });
    }

    // A mouse click on blank space below the rows, raised as a row's click is: Click, then MouseUp.
    static void ClickBlank(Form f)
    {
        ListView lvw = Get<ListView>(f, "lvwApplication");
        // Five pixels above the bottom of the client area lies below both rows the test adds, so
        // no row is under the cursor.
        Point pt = new Point(5, lvw.ClientSize.Height - 5);
        Cursor.Position = lvw.PointToScreen(pt);
        typeof(Control).GetMethod("OnClick", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(lvw, new object[] { EventArgs.Empty });
        // The point given to MouseUp stays in client coordinates, unlike the cursor position set
        // above.
        typeof(Control).GetMethod("OnMouseUp", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(lvw, new object[] { new MouseEventArgs(MouseButtons.Left, 1, pt.X, pt.Y, 0) });
    }

    static object Desc(string strApp)
    {
        // ExecuteScalar gives null when no row matches, so a missing app fails the Equal asserts
        // that use this.
        return Query("SELECT EXE_DESC FROM GROUP_BYPASS_EXES WHERE GROUP_ID = 510 AND EXE_NAME = @P0", strApp);
    }

    [Fact]
    public void AppsAreAddedBrowsedEditedAndRemoved()
    {
        // The test assembly's own file serves as a real file for the open-file dialog to pick.
        string strFile = typeof(BypassTests).Assembly.Location;
        Group(510, "Bypass");
        // The Browse click opens a modal open-file dialog, and the third step runs on it while
        // that click is still in progress; Apply and OK run only once it closes.
        Run("BypassApplication", Add("notepad.exe", "Editor"), f =>
        {
            Click(f, "btnBrowse");
            Click(f, "btnApply");
            Click(f, "btnOk");
        }, d =>
        {
            // The file-name box is the still-empty ComboBox whose type is exactly ComboBox and not
            // a subclass; the Open button then accepts the path typed into it.
            d.Controls.OfType<ComboBox>().Single(c => c.GetType() == typeof(ComboBox) && c.Text == "").Text = strFile;
            d.Controls.OfType<Button>().Single(b => b.Text == "Open").PerformClick();
        });
        Assert.Equal("Editor", Desc("notepad.exe"));
        Assert.Equal("VeldeRel.Tests", Desc("VeldeRel.Tests.dll"));
        // One message comes for the run, though both Apply and OK were pressed; its fields carry
        // group 510 and the name Bypass set by Group.
        Assert.Equal(new[] { "|CWBC|BYE|510|0|1|Bypass|" }, Messages);

        Run("BypassApplication", f =>
        {
            Assert.Equal(2, Get<ListView>(f, "lvwApplication").Items.Count);
            // A row click followed by a click on blank space checks that the blank click takes
            // away what the row click enabled.
            ClickRow(f, "VeldeRel.Tests.dll");
            // A click on blank space leaves no row to edit.
            ClickBlank(f);
            Assert.False(Get<Button>(f, "btnEdit").Enabled);
            ClickRow(f, "VeldeRel.Tests.dll");
            // Edit must act on this row, reached by keyboard, and not on the row last clicked; the
            // next step's first assert checks that.
            FocusRow(f, "notepad.exe");
            Click(f, "btnEdit");
            Click(f, "btnApply");
            ClickRow(f, "VeldeRel.Tests.dll");
            // The Yes step further on answers the box this Delete raises; the row count checked
            // after the run shows the delete went through.
            Click(f, "btnDelete");
        }, d =>
        {
            Assert.Equal("notepad.exe Editor", Get<TextBox>(d, "txtApp").Text + " " + Get<TextBox>(d, "txtDesc").Text);
            Get<TextBox>(d, "txtApp").Text = "notepad2.exe";
            Get<TextBox>(d, "txtDesc").Text = "Text editor";
            // The offline update fails, and the CloseBox step closes its error box while this
            // click is still waiting; the step after that presses Update again on the same dialog,
            // now connected.
            Offline(g => Click(g, "btnUpdate"))(d);
        }, CloseBox, d => Click(d, "btnUpdate"), Yes, Offline(f => Click(f, "btnOk")), CloseBox, f => Click(f, "btnOk"));
        // A failed update, and a failed save, are shown and keep the dialog open with the changes.
        Assert.Equal(2, Boxes.Count(b => b.StartsWith("-2147467259: ")));
        Assert.Equal("Text editor", Desc("notepad2.exe"));
        // Only notepad2.exe is left: the deleted row is gone, and the edit replaced notepad.exe
        // instead of adding a row.
        Assert.Equal(1, Convert.ToInt32(Query("SELECT COUNT(*) FROM GROUP_BYPASS_EXES WHERE GROUP_ID = 510")));
        Assert.Equal(new[] { "|CWBC|BYE|510|0|1|Bypass|", "|CWBC|BYE|510|0|1|Bypass|" }, Messages);
    }

    [Fact]
    public void RefusedAppsShowTheirMessages()
    {
        Group(511);
        // A CloseBox follows each Add expected to be refused; a.exe raises no box but A.EXE does,
        // so the duplicate check ignores case.
        Run("BypassApplication", Add(" "), CloseBox, Add("a<b"), CloseBox, Add("b.exe", "a_b"), CloseBox, Add("a.exe"), Add("A.EXE"), CloseBox,
            f =>
            {
                // These ninety-nine names and a.exe fill the list to 100, so y.exe is the one
                // refused by the maximum.
                for (int i = 1; i < 100; i++)
                {
                    Add("x" + i + ".exe")(f);
                }
            },
            Add("y.exe"), CloseBox,
            f =>
            {
                // The Edit click opens the edit dialog, and the next steps run on it; the Cancel
                // below runs on the main form once that dialog closes.
                ClickRow(f, "a.exe");
                Click(f, "btnEdit");
                Click(f, "btnCancel");
            },
            d =>
            {
                // x1.exe is taken and a_b has a refused character, yet the box that comes is the
                // description's, so that check is made first.
                Get<TextBox>(d, "txtApp").Text = "x1.exe";
                Get<TextBox>(d, "txtDesc").Text = "a_b";
                Click(d, "btnUpdate");
            }, CloseBox,
            // A name refused once is checked again: after a fix of the description alone, and after
            // an edit that gives the same name.
            d =>
            {
                Get<TextBox>(d, "txtDesc").Text = "ab";
                Click(d, "btnUpdate");
            }, CloseBox,
            d =>
            {
                // The trailing space still matches x1.exe, so the comparison ignores it.
                Get<TextBox>(d, "txtApp").Text = "x1.exe ";
                Click(d, "btnUpdate");
            }, CloseBox, d => Click(d, "btnCancel"));
        Assert.Equal(new[] {
            "Please enter the Application Name/Checksum to be bypassed",
            "Application Name/Checksum contains characters which are not allowed. Characters which are not allowed include `~!@#$%^&()=+[]©{}®\\|;:'<>/?,\"",
            "Description contains characters which are not allowed. Characters which are not allowed include `~!@#$%^&*()=+[]©{}®\\|;:'<>/?,_\"",
            "The application is already bypassed.",
            "Maximum no. of Exes can be bypassed is 100",
            "Description contains characters which are not allowed. Characters which are not allowed include `~!@#$%^&*()=+[]©{}®\\|;:'<>/?,_\"",
            "Application already exists.",
            "Application already exists." }, Boxes);
    }

    [Fact]
    public void DescriptionsSortAsNumbersBeyondTheIntegerRange()
    {
        Group(512);
        Run("BypassApplication", Add("a.exe", "3000000000"), Add("b.exe", "20"), f =>
        {
            // Column 1 holds the descriptions; 3000000000 is beyond Int32's 2147483647, and b.exe
            // with 20 must still come first.
            ClickColumn(Get<ListView>(f, "lvwApplication"), 1);
        }, f =>
        {
            Assert.Equal(new[] { "b.exe", "a.exe" }, Get<ListView>(f, "lvwApplication").Items.Cast<ListViewItem>().Select(i => i.Text));
            Click(f, "btnCancel");
        });
    }
}

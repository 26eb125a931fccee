/*
 * Drives the download-filter dialog, whose grid dgvDownloadFilter lists file categories with the
 * name in column 0 and the group's permission in column 2, while a click on column 1 opens that
 * category's file types. The tests set permissions and check what OK and Apply store and send to
 * the console. They also add and remove categories and file types, collect the refusal boxes, and
 * open the help. Row, ClickCell, Type and FileTypes are shortcuts the steps share, and a click
 * that opens a dialog or box is followed by a step that Console.Run applies to it while the click
 * is still in progress.
 */
using System;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Xunit;
using static Console;

public class DownloadFilterTests
{
    [Fact]
    public void PermissionsAreShownStoredAndSentOnApply()
    {
        Group(600, "Sales");
        Run("DownloadFilter", f =>
        {
            DataGridView g = Get<DataGridView>(f, "dgvDownloadFilter");
            // A category with no setting for the group shows None.
            Assert.Equal("None", g[2, Row(g, "Programs")].FormattedValue);
            // The cell is clicked first, as a user's click would come, before its value is set.
            ClickCell(g, 2, Row(g, "Programs"));
            // Cell values 2 and 3 show as Allowed and Blocked when the dialog is reopened, and the
            // query below finds them stored as FILTER_STATUS 0 and 1.
            g[2, Row(g, "Programs")].Value = 2;
            g[2, Row(g, "Archives")].Value = 3;
            Click(f, "btnOk");
        });
        // The last field is 2 here and 1 after the second run, matching the group's stored
        // category rows.
        Assert.Equal(new[] { "|CWBC|BEL|600|0|1|Sales|2|" }, Messages);
        Assert.Equal(2, Convert.ToInt32(Query("SELECT COUNT(*) FROM GROUP_CATEGORY G JOIN FILE_CATEGORY C ON C.CATEGORY_ID = G.CATEGORY_ID " +
            "WHERE GROUP_ID = 600 AND (CATEGORY_NAME = 'Programs' AND FILTER_STATUS = 0 OR CATEGORY_NAME = 'Archives' AND FILTER_STATUS = 1)")));
        Run("DownloadFilter", f =>
        {
            DataGridView g = Get<DataGridView>(f, "dgvDownloadFilter");
            Assert.Equal("Allowed", g[2, Row(g, "Programs")].FormattedValue);
            Assert.Equal("Blocked", g[2, Row(g, "Archives")].FormattedValue);
            ClickCell(g, 2, Row(g, "Archives"));
            // Value 1, shown as None at the start, removes the category's row, so one row remains
            // for the group.
            g[2, Row(g, "Archives")].Value = 1;
            Click(f, "btnApply");
            // Cancel after Apply keeps what Apply stored and sent.
            Click(f, "btnCancel");
        });
        Assert.Equal(new[] { "|CWBC|BEL|600|0|1|Sales|1|" }, Messages);
        Assert.Equal(1, Convert.ToInt32(Query("SELECT COUNT(*) FROM GROUP_CATEGORY WHERE GROUP_ID = 600")));
    }

    [Fact]
    public void ACategoryIsAddedAndRemoved()
    {
        Group(601);
        Run("DownloadFilter", f =>
        {
            DataGridView g = Get<DataGridView>(f, "dgvDownloadFilter");
            // A permission not yet applied stays through the Add and the Remove.
            g[2, Row(g, "Programs")].Value = 3;
            // Add writes the new category to the database at once, before OK or Cancel, as the
            // count inside this step shows.
            Type(f, "txtCategoryName", "btnAdd", "Fonts");
            Assert.Equal(1, Convert.ToInt32(Query("SELECT COUNT(*) FROM FILE_CATEGORY WHERE CATEGORY_NAME = 'Fonts'")));
            Assert.Equal("Blocked", g[2, Row(g, "Programs")].FormattedValue);
            // Making a cell of the Fonts row current is what points Remove at it; the Yes step
            // answers the confirmation.
            g.CurrentCell = g[0, Row(g, "Fonts")];
            Click(f, "btnRemove");
        }, Yes, f =>
        {
            DataGridView g = Get<DataGridView>(f, "dgvDownloadFilter");
            Assert.DoesNotContain(g.Rows.Cast<DataGridViewRow>(), r => (string)r.Cells[0].Value == "Fonts");
            Assert.Equal("Blocked", g[2, Row(g, "Programs")].FormattedValue);
            Click(f, "btnCancel");
        });
        // Cancel sends nothing, and the add and removal, already written, leave no Fonts row.
        Assert.Empty(Messages);
        Assert.Equal(0, Convert.ToInt32(Query("SELECT COUNT(*) FROM FILE_CATEGORY WHERE CATEGORY_NAME = 'Fonts'")));
    }

    [Fact]
    public void CategoryNamesWithForbiddenCharactersBlankOrTakenAreRefused()
    {
        Group(602);
        // The names are refused in turn for a slash, for being only spaces, and for matching the
        // existing Archives in another case.
        Run("DownloadFilter",
            f => Type(f, "txtCategoryName", "btnAdd", "Fonts/Old"), CloseBox,
            f => Type(f, "txtCategoryName", "btnAdd", "   "), CloseBox,
            f => Type(f, "txtCategoryName", "btnAdd", "archives"), CloseBox,
            f => Click(f, "btnCancel"));
        // Only the start of the first box is checked.
        Assert.StartsWith("Category Name contains characters which are not allowed.", Boxes[0]);
        Assert.Equal(new[] { "Please type in Category name that you want to add to the list.", "Category is already existing in the list." }, Boxes.Skip(1));
        Assert.Equal(0, Convert.ToInt32(Query("SELECT COUNT(*) FROM FILE_CATEGORY WHERE CATEGORY_NAME IN ('Fonts/Old', '   ', 'archives')")));
    }

    [Fact]
    public void FileTypesOfACategoryAreListedAddedAndRemoved()
    {
        Group(603);
        Run("DownloadFilter",
            f =>
            {
                DataGridView g = Get<DataGridView>(f, "dgvDownloadFilter");
                // A click on column 1 opens the category's file-types dialog, and the next steps
                // run on it.
                ClickCell(g, 1, Row(g, "Audio and video"));
            },
            f =>
            {
                Assert.Equal("Audio and video", Get<Label>(f, "lblCategoryValue").Text);
                Assert.Equal(new[] { ".mp3", ".mp4" }, FileTypes(f));
                // *.ogg is refused for its characters; the next two steps have spaces refused as
                // empty and .MP3 as a duplicate of .mp3.
                Type(f, "txtFileType", "btnAdd", "*.ogg");
            }, CloseBox,
            f => Type(f, "txtFileType", "btnAdd", "  "), CloseBox,
            f => Type(f, "txtFileType", "btnAdd", ".MP3"), CloseBox,
            f =>
            {
                Type(f, "txtFileType", "btnAdd", ".ogg");
                Assert.Equal(new[] { ".mp3", ".mp4", ".ogg" }, FileTypes(f));
                // The new type is written at once, while the dialog is still open.
                Assert.Equal(1, Convert.ToInt32(Query("SELECT COUNT(*) FROM FILE_EXT WHERE FILE_EXT_NAME = '.ogg'")));
                // Index 2 is .ogg, in the order the assert above shows.
                Get<ListView>(f, "lvwFileTypes").Items[2].Selected = true;
                Click(f, "btnRemove");
            }, Yes,
            f =>
            {
                Assert.Equal(new[] { ".mp3", ".mp4" }, FileTypes(f));
                // btnClose ends the file-types dialog, and the last step then cancels the main
                // one.
                Click(f, "btnClose");
            },
            f => Click(f, "btnCancel"));
        Assert.StartsWith("File Type contains characters which are not allowed.", Boxes[0]);
        // Yes keeps the confirmation's text as well, so it is the last box.
        Assert.Equal(new[] { "Please type in the file type that you want to add to the list.", "File type is already existing in the list.",
            "Are you sure you want to delete the file type(s)?" }, Boxes.Skip(1));
        Assert.Equal(0, Convert.ToInt32(Query("SELECT COUNT(*) FROM FILE_EXT WHERE FILE_EXT_NAME = '.ogg'")));
    }

    [Fact]
    public void HelpShowsTheDownloadFilterTips()
    {
        Group(604);
        Run("DownloadFilter",
            f => ClickLink(f, "lnkHelp"),
            help =>
            {
                Assert.Equal("Tips for the Download Filter Options", Get<Label>(help, "lblHelpTitle").Text);
                // The help form is closed directly, since no button is used for it.
                help.Close();
            },
            f => Click(f, "btnCancel"));
    }

    static int Row(DataGridView g, string strCategory)
    {
        // First throws if no row has the name; when several do, the first is used.
        return g.Rows.Cast<DataGridViewRow>().First(r => (string)r.Cells[0].Value == strCategory).Index;
    }

    /// <summary>A click on a grid cell, as the grid raises it.</summary>
    static void ClickCell(DataGridView g, int intColumn, int intRow)
    {
        g.CurrentCell = g[intColumn, intRow];
        // OnCellClick is protected, so reflection raises the event after CurrentCell has moved, as
        // a click would.
        typeof(DataGridView).GetMethod("OnCellClick", BindingFlags.NonPublic | BindingFlags.Instance)
            .Invoke(g, new object[] { new DataGridViewCellEventArgs(intColumn, intRow) });
    }

    static void Type(Form f, string strBox, string strButton, string strText)
    {
        Get<TextBox>(f, strBox).Text = strText;
        Click(f, strButton);
    }

    static string[] FileTypes(Form f)
    {
        // Item texts in the list's current order, so the list can be compared with arrays.
        return Get<ListView>(f, "lvwFileTypes").Items.Cast<ListViewItem>().Select(i => i.Text).ToArray();
    }
}

/*
 * Drives the Block Ports dialog to check how ports are added, sorted, stored on OK and deleted for
 * a group, and which warning each refused port number brings. Stored rows are read back from
 * GROUP_PORTS, console messages from Messages, and warning texts from Boxes.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using Xunit;
using static Console;

public class BlockPortsTests
{
    static Action<Form> Add(string strPort)
    {
        return f =>
        {
            // Setting "9" first makes the text really change, so TextChanged fires even when
            // strPort is empty or already in the box.
            Get<TextBox>(f, "txtPortNo").Text = "9";
            Get<TextBox>(f, "txtPortNo").Text = strPort;
            Click(f, "btnAdd");
        };
    }

    [Fact]
    public void PortsAreAddedSortedStoredAndRemoved()
    {
        Group(501, "Ports");
        Run("BlockPorts", f =>
        {
            Get<ComboBox>(f, "cmbPortType").SelectedItem = "FTP";
            // Choosing FTP fills in its port, 21.
            Assert.Equal("21", Get<TextBox>(f, "txtPortNo").Text);
            Get<ComboBox>(f, "CmbFilterType").SelectedItem = "HTTPS Filter";
            Click(f, "btnAdd");
            Get<ComboBox>(f, "cmbPortType").Text = "Alpha";
            Get<ComboBox>(f, "CmbFilterType").SelectedItem = "Blocked";
            Add("8080")(f);
            ListView lvwPorts = Get<ListView>(f, "lvwPorts");
            // Column 1 holds the port type, and "Alpha" sorts before "FTP", so 8080 moves to the
            // top.
            ClickColumn(lvwPorts, 1);
            Assert.Equal("8080", lvwPorts.Items[0].Text);
            // A refused Add leaves the ports added before it to be stored on OK.
            Add("")(f);
        }, CloseBox, f => Click(f, "btnOk"));
        // HTTPS Filter is stored as FILTER_TYPE 5, and Blocked as 4.
        Assert.Equal(5, Convert.ToInt32(Query("SELECT FILTER_TYPE FROM GROUP_PORTS WHERE GROUP_ID = 501 AND PORT_NUMBER = 21")));
        Assert.Equal("Alpha", Query("SELECT PORT_TYPE FROM GROUP_PORTS WHERE GROUP_ID = 501 AND FILTER_TYPE = 4 AND PORT_NUMBER = 8080"));
        Assert.Equal(new[] { "|CWBC|BPL|501|0|1|Ports|" }, Messages);

        Run("BlockPorts", f =>
        {
            ListView lvwPorts = Get<ListView>(f, "lvwPorts");
            Assert.Equal(new[] { "21 FTP HTTPS Filter", "8080 Alpha Blocked" },
                lvwPorts.Items.Cast<ListViewItem>().Select(i => string.Join(" ", i.SubItems.Cast<ListViewItem.ListViewSubItem>().Select(s => s.Text))));
            lvwPorts.Items[0].Selected = true;
            // Yes confirms the deletion. The first OK runs offline and fails, its box is closed,
            // and the second OK stores the deletion.
            Click(f, "btnDelete");
        }, Yes, Offline(f => Click(f, "btnOk")), CloseBox, f => Click(f, "btnOk"));
        // A failed save is shown and keeps the form open, so OK saves the removal again.
        Assert.StartsWith("-2147467259: ", Boxes.Last());
        // Of the two ports only 8080 is left, and no second console message was sent.
        Assert.Equal(1, Convert.ToInt32(Query("SELECT COUNT(*) FROM GROUP_PORTS WHERE GROUP_ID = 501")));
        Assert.Equal(new[] { "|CWBC|BPL|501|0|1|Ports|" }, Messages);
    }

    [Fact]
    public void RefusedPortsShowTheirMessages()
    {
        Group(502);
        // The second Add("1") is the duplicate. Ports 2 to 20 then bring the count to 20, so 21 is
        // refused by the limit.
        Run("BlockPorts", Add(""), CloseBox, Add("8@"), CloseBox, Add("70000"), CloseBox, Add("1"), Add("1"), CloseBox,
            f =>
            {
                for (int i = 2; i <= 20; i++)
                {
                    Add(i.ToString())(f);
                }
            },
            Add("21"), CloseBox, f => Click(f, "btnCancel"));
        Assert.Equal(new[] {
            "Please enter the port number to blocked!",
            "Port No contains characters which are not allowed. Characters which are not allowed include `~!@#$%^&*()=+[]©{}®\\|;:'<>/?,_\"",
            "Port Number should be in the range 1 and 65535.",
            "The Port Number is already blocked.",
            "Maximum no. of ports can be filtered is 20" }, Boxes);
        // The form was cancelled, so none of the 20 accepted ports is stored.
        Assert.Equal(0, Convert.ToInt32(Query("SELECT COUNT(*) FROM GROUP_PORTS WHERE GROUP_ID = 502")));
    }
}

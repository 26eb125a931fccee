/*
 * Drives the Quota and Timer windows through the shared Console helpers. Each test seeds rows with
 * Query and selects a group or computer in the console state. Run then opens the named window and
 * hands each step the next window or message box in turn. Afterwards the tests read back the QUOTA
 * and INTERNET_TIMER rows, the message box texts collected in Boxes and the notices in Messages.
 * Connected switches the database link off and on between steps, so a failed save can be seen
 * leaving the window open.
 */
using System;
using System.Windows.Forms;
using VeldeRel;
using Xunit;
using static Console;

public class QuotaTimerTests
{
    /// <summary>Selects a computer (image index 3) under its group in the console's tree.</summary>
    static void Computer(int intParentId, int intId, string strName, int intGroupType)
    {
        // Group records the parent first, and the four assignments after it then describe the
        // computer, so they have to stay after the call.
        Group(intParentId, "Parent", intGroupType);
        BCAddin.intConsoleObjectId = intId;
        BCAddin.intConsoleParentId = intParentId;
        BCAddin.strConsoleObjectName = strName;
        BCAddin.intConsoleImageIndex = 3;
    }

    /// <summary>
    /// Both values are seconds as strings: "7200" with "1800" is a 2.5-hour limit, which the first
    /// test reads back as 9000.
    /// </summary>
    static void SetQuota(Form form, string strHour, string strMinute)
    {
        Get<ComboBox>(form, "cmbHourQuota").SelectedValue = strHour;
        Get<ComboBox>(form, "cmbMinQuota").SelectedValue = strMinute;
    }

    static string QuotaRow(string strKey, params object[] values)
    {
        return (string)Query("SELECT QUOTA || ' ' || QUOTA_ON || ' ' || TEMP_QUOTA || ' ' || TEMP_QUOTA_DATE FROM QUOTA WHERE " + strKey, values);
    }

    /// <summary>
    /// 0 h + 0 min is refused before any question is asked. 7200 + 1800 = 9000 seconds is then
    /// confirmed twice: the first Yes runs while disconnected, so the window stays open, and the
    /// second, connected try is the one stored and announced.
    /// </summary>
    [Fact]
    public void EnablingAQuotaOnAGroupRefusesZeroThenStoresItAndShowsItOnReopening()
    {
        Group(401, "Sales401");
        Run("Quota", f =>
        {
            SetQuota(f, "0", "0");
            Click(f, "btnEnable");
        }, CloseBox, f =>
        {
            SetQuota(f, "7200", "1800");
            Click(f, "btnEnable");
        }, box =>
        {
            Connected(false);
            Yes(box);
        }, f =>
        {
            Connected(true);
            Click(f, "btnEnable");
        }, Yes);
        Assert.Equal(new[] { "Please select a valid time for quota limit.", "Are you sure you want to enable the quota limit?", "Are you sure you want to enable the quota limit?" }, Boxes);
        Assert.Equal("9000 1 0 0001-01-01", QuotaRow("GROUP_ID = @P0 AND OBJECT_ID = @P1 AND OBJECT_TYPE = @P2", 401, 0, 0));
        // A single notice, since the disconnected attempt sent none.
        Assert.Equal(new[] { "|CWBC|ISH|401|0|1|0|Sales401|0|" }, Messages);
        // Reopening splits the stored 9000 back into the hour and minute boxes, and btnDisable is
        // live because QUOTA_ON is 1.
        Run("Quota", f =>
        {
            Assert.Equal("7200", Get<ComboBox>(f, "cmbHourQuota").SelectedValue);
            Assert.Equal("1800", Get<ComboBox>(f, "cmbMinQuota").SelectedValue);
            Assert.True(Get<Button>(f, "btnDisable").Enabled);
            Click(f, "btnCancel");
        });
    }

    /// <summary>
    /// Disabling removes the group's row outright, message included, so COUNT(*) is 0 rather than a
    /// row with QUOTA_ON 0.
    /// </summary>
    [Fact]
    public void DisablingClearsTheGroupsQuota()
    {
        Group(402, "Sales402");
        Query("INSERT INTO QUOTA (GROUP_ID, OBJECT_ID, OBJECT_TYPE, QUOTA, QUOTA_ON, QUOTA_MESSAGE) VALUES (@P0, @P1, @P2, @P3, @P4, @P5)", 402, 0, 0, 3600, 1, "Bye");
        Run("Quota", f => Click(f, "btnDisable"), Yes);
        Assert.Equal(0, Convert.ToInt32(Query("SELECT COUNT(*) FROM QUOTA WHERE GROUP_ID = @P0", 402)));
        Assert.Equal(new[] { "|CWBC|ISH|402|0|1|0|Sales402|0|" }, Messages);
    }

    /// <summary>
    /// With a quota of 7200 already on, entering 3600 and enabling brings up a choice window.
    /// btnAddAdditional keeps QUOTA at 7200 and files the 3600 as TEMP_QUOTA dated today.
    /// </summary>
    [Fact]
    public void ExtraTimeForTodayOnAComputerIsAddedShownAndCleared()
    {
        Computer(410, 411, "PC411", 0);
        Query("INSERT INTO QUOTA (GROUP_ID, OBJECT_ID, OBJECT_TYPE, QUOTA, QUOTA_ON) VALUES (@P0, @P1, @P2, @P3, @P4)", 0, 411, 1, 7200, 1);
        Run("Quota", f =>
        {
            SetQuota(f, "3600", "0");
            Click(f, "btnEnable");
        }, f => Click(f, "btnAddAdditional"), Yes);
        Assert.Equal("7200 1 3600 " + DateTime.Today.ToString("yyyy-MM-dd"), QuotaRow("OBJECT_ID = @P0", 411));
        Assert.Equal(new[] { "|CWBC|ISH|0|411|0|1||0|" }, Messages);
        // The label shows the temporary 3600 seconds as 01 hr(s) 00 min(s). lnkClear then zeroes
        // TEMP_QUOTA but keeps today's date, and the notice list still holds one entry.
        Run("Quota", f =>
        {
            Assert.Equal("Temporary quota limit for the day: 01 hr(s) 00 min(s) ", Get<Label>(f, "lblNotificationMessage").Text);
            ClickLink(f, "lnkClear");
        }, Yes, f => Click(f, "btnCancel"));
        Assert.Equal("7200 1 0 " + DateTime.Today.ToString("yyyy-MM-dd"), QuotaRow("OBJECT_ID = @P0", 411));
        Assert.Equal(new[] { "|CWBC|ISH|0|411|0|1||0|" }, Messages);
    }

    /// <summary>
    /// The stored 57300 seconds and an extra 54000 together pass 24 hours, so Add is refused. Both
    /// cancels leave the row untouched, TEMP_QUOTA 600 included, and send no notice. btnOverride
    /// then replaces the quota with 14400 and clears the temporary part.
    /// </summary>
    [Fact]
    public void OnAComputerADayOver24HoursIsRefusedCancelKeepsTheQuotaAndOverwriteReplacesIt()
    {
        Computer(410, 412, "PC412", 1);
        Query("INSERT INTO QUOTA (GROUP_ID, OBJECT_ID, OBJECT_TYPE, QUOTA, QUOTA_ON, TEMP_QUOTA, TEMP_QUOTA_DATE) VALUES (@P0, @P1, @P2, @P3, @P4, @P5, CURRENT_DATE)", 0, 412, 2, 57300, 1, 600);
        Run("Quota", f =>
        {
            SetQuota(f, "54000", "0");
            Click(f, "btnEnable");
        }, f => Click(f, "btnAddAdditional"), CloseBox, f => Click(f, "btnCancel"), f => Click(f, "btnCancel"));
        Assert.Equal(new[] { "The quota limit exceeds 24 hr(s). Please apply a valid time." }, Boxes);
        Assert.Equal("57300 1 600 " + DateTime.Today.ToString("yyyy-MM-dd"), QuotaRow("OBJECT_ID = @P0", 412));
        Assert.Empty(Messages);
        Run("Quota", f =>
        {
            SetQuota(f, "14400", "0");
            Click(f, "btnEnable");
        }, f => Click(f, "btnOverride"), Yes);
        Assert.Equal("14400 1 0 0001-01-01", QuotaRow("OBJECT_ID = @P0", 412));
        // With group type 1 the notice carries the computer's name, where type 0 in the previous
        // test left that field empty.
        Assert.Equal(new[] { "|CWBC|ISH|0|412|1|2|PC412|1|" }, Messages);
    }

    /// <summary>
    /// A quota of 0 h + 300 s makes a 300-second default session too long, because the session must
    /// be strictly shorter, and 240 passes. The text is stored trimmed, and QUOTA_ON stays 0
    /// because the quota itself was never enabled.
    /// </summary>
    [Fact]
    public void AdvancedOptionsRefuseASessionNotShorterThanTheQuotaThenSaveWithTheirHelpTip()
    {
        Group(405, "Sales405");
        Run("Quota", f =>
        {
            SetQuota(f, "0", "300");
            ClickLink(f, "lnkAdvanced");
        }, f =>
        {
            Get<ComboBox>(f, "cmbDefaultSession").SelectedValue = "300";
            Click(f, "btnOk");
        }, CloseBox, f =>
        {
            Get<ComboBox>(f, "cmbDefaultSession").SelectedValue = "240";
            Get<TextBox>(f, "txtQuotaMessage").Text = " Time is up ";
            Get<CheckBox>(f, "chkNotification").Checked = true;
            Get<ComboBox>(f, "cmbNotifyTime").SelectedValue = "600";
            // The help link opens a tip window as the next step, and closing it returns to the
            // options window.
            ClickLink(f, "lnkHelp");
        }, f =>
        {
            Assert.Equal("Tips for Quota Limit", Get<Label>(f, "lblHelpTitle").Text);
            f.Close();
        }, f =>
        {
            // The disconnected OK keeps the window open and sends nothing, so OK is clicked again
            // once connected.
            Connected(false);
            Click(f, "btnOk");
            Connected(true);
            Assert.Empty(Messages);
            Click(f, "btnOk");
        }, f => Click(f, "btnCancel"));
        Assert.Equal(new[] { "Default session period should be less than the quota limit." }, Boxes);
        Assert.Equal("Time is up 240 1 600 0", Query("SELECT QUOTA_MESSAGE || ' ' || QUOTA_SESSION || ' ' || USER_NOTIFICATION || ' ' || NOTIFY_TIME || ' ' || QUOTA_ON FROM QUOTA WHERE GROUP_ID = @P0 AND OBJECT_ID = @P1", 405, 0));
        Assert.Equal(new[] { "|CWBC|AQO|405|0|1|0|Sales405|" }, Messages);
        // Reopening the advanced options with any quota shows the values saved above.
        Run("Quota", f =>
        {
            SetQuota(f, "3600", "0");
            ClickLink(f, "lnkAdvanced");
        }, f =>
        {
            Assert.Equal("Time is up", Get<TextBox>(f, "txtQuotaMessage").Text);
            Assert.Equal("240", Get<ComboBox>(f, "cmbDefaultSession").SelectedValue);
            Assert.True(Get<CheckBox>(f, "chkNotification").Checked);
            Assert.Equal("600", Get<ComboBox>(f, "cmbNotifyTime").SelectedValue);
            Click(f, "btnCancel");
        }, f => Click(f, "btnCancel"));
    }

    /// <summary>
    /// A fresh group has neither radio button checked. A period of midnight, zero length, is
    /// refused. 90 minutes saved while disconnected shows an error box beginning with the code
    /// checked below, and the save succeeds once connected, stored as TIMER_TYPE 0 with period
    /// 01:30.
    /// </summary>
    [Fact]
    public void AnOffTimerOnAGroupRefusesNoPeriodThenIsStoredAndShownOnReopening()
    {
        Group(420, "Sales420");
        Run("Timer", f =>
        {
            Assert.False(Get<RadioButton>(f, "rboON").Checked || Get<RadioButton>(f, "rboOFF").Checked);
            Get<RadioButton>(f, "rboOFF").Checked = true;
            Get<DateTimePicker>(f, "DTPTimer").Value = DateTime.Today;
            Click(f, "btnApply");
        }, CloseBox, f =>
        {
            Get<DateTimePicker>(f, "DTPTimer").Value = DateTime.Today.AddMinutes(90);
            Connected(false);
            Click(f, "btnOK");
        }, CloseBox, f =>
        {
            Connected(true);
            Click(f, "btnOK");
        });
        Assert.Equal("Enter a valid timer period!", Boxes[0]);
        Assert.StartsWith("-2147467259: ", Boxes[1]);
        Assert.Equal("3 0 01:30", Query("SELECT SCHEDULE_TYPE || ' ' || TIMER_TYPE || ' ' || TIMER_PERIOD FROM INTERNET_TIMER WHERE GROUP_ID = @P0 AND OBJECT_ID = @P1 AND OBJECT_TYPE = @P2", 420, 0, 0));
        Assert.Equal(new[] { "|CWBC|ISH|420|0|1|0|Sales420|0|" }, Messages);
        // Once an OFF timer is stored, ON is disabled on reopening.
        Run("Timer", f =>
        {
            Assert.True(Get<RadioButton>(f, "rboOFF").Checked);
            Assert.False(Get<RadioButton>(f, "rboON").Enabled);
            Assert.Equal("01:30", Get<DateTimePicker>(f, "DTPTimer").Value.ToString("HH:mm"));
            Click(f, "btnCancel");
        });
        // Opening the window while disconnected only shows the error box.
        Connected(false);
        Run("Timer", CloseBox);
        Assert.StartsWith("-2147467259: ", Boxes[0]);
    }

    /// <summary>
    /// A computer's timer row carries the parent group's id, its own id and OBJECT_TYPE 1, and ON
    /// stores TIMER_TYPE 1.
    /// </summary>
    [Fact]
    public void AnOnTimerOnAComputerIsStoredUnderItsGroup()
    {
        Computer(421, 422, "PC422", 0);
        Run("Timer", f =>
        {
            Get<RadioButton>(f, "rboON").Checked = true;
            Get<DateTimePicker>(f, "DTPTimer").Value = DateTime.Today.AddHours(2);
            Click(f, "btnOK");
        });
        Assert.Equal("3 1 02:00", Query("SELECT SCHEDULE_TYPE || ' ' || TIMER_TYPE || ' ' || TIMER_PERIOD FROM INTERNET_TIMER WHERE GROUP_ID = @P0 AND OBJECT_ID = @P1 AND OBJECT_TYPE = @P2", 421, 422, 1));
        Assert.Equal(new[] { "|CWBC|ISH|421|422|0|1||0|" }, Messages);
    }

    /// <summary>
    /// A scheduler row from 00:00 to 23:59 puts group 423's schedule on at nearly any time of day,
    /// so the window opens with OFF checked and ON disabled.
    /// </summary>
    [Fact]
    public void AGroupWhoseScheduleIsOnNowIsOfferedOnlyAnOffTimer()
    {
        Group(423);
        Query("INSERT INTO INTERNET_TIMER (GROUP_ID, OBJECT_ID, OBJECT_TYPE, SCHEDULE_TYPE) VALUES (@P0, @P1, @P2, @P3)", 423, 0, 0, 2);
        Query("INSERT INTO GROUP_SCHEDULER (GROUP_ID, SCH_TYPE, DAILY_WEEKLY_MONTHLY, MONTHS, START_TIME, STOP_TIME) VALUES (@P0, @P1, @P2, @P3, @P4, @P5)",
            423, 1, 3, 4095, new DateTime(2000, 1, 1, 0, 0, 0), new DateTime(2000, 1, 1, 23, 59, 0));
        Run("Timer", f =>
        {
            Assert.True(Get<RadioButton>(f, "rboOFF").Checked);
            Assert.False(Get<RadioButton>(f, "rboON").Enabled);
            Click(f, "btnCancel");
        });
    }
}

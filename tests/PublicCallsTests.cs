/*
 * Calls the add-in's schedule, offline, operator, app-blocker and encryption classes directly,
 * with a group node set by Group, and checks their answers against the test database. Setup rows
 * are inserted with Query, whose ExecuteScalar returns null for an INSERT. Row reads one record of
 * a returned reader as space-joined text.
 */
using System;
using System.Threading;
using FirebirdSql.Data.FirebirdClient;
using VeldeRel;
using Xunit;
using static Console;

/// <summary>The add-in's public calls that no dialog makes, made as the console makes them.</summary>
public class PublicCallsTests
{
    static string Row(FbDataReader reader, params string[] columns)
    {
        // The reader is disposed once read; the assert fails if there is no row, and only the
        // first row is used.
        using (reader)
        {
            Assert.True(reader.Read());
            return string.Join(" ", Array.ConvertAll(columns, c => reader[c].ToString()));
        }
    }

    [Fact]
    public void SchedulesAreAddedUpdatedCountedAndRemoved()
    {
        Group(900);
        schSettings objSch = new schSettings();
        // The returned id is what the later calls pass.
        int intId = objSch.addSchedule("900", 1, 0, 0, "09:00", "17:00", 1, 1, 1);
        Assert.True(objSch.updateSchedule(intId, 900, 2, 42, 0, "08:00", "12:30", 1, 0, 1));
        // With group 901 the same id is refused, so an update must name the schedule's own group.
        Assert.False(objSch.updateSchedule(intId, 901, 2, 42, 0, "08:00", "12:30", 1, 0, 1));
        // The query joins the stored fields, with the times cut to HH:mm, so they compare as one
        // string.
        Assert.Equal("2 42 0 08:00 12:30 1", Query("SELECT DAILY_WEEKLY_MONTHLY || ' ' || WEEKDAYS || ' ' || INTERNET_STATE || ' ' || "
            + "SUBSTRING(CAST(START_TIME AS TIME) FROM 1 FOR 5) || ' ' || SUBSTRING(CAST(STOP_TIME AS TIME) FROM 1 FOR 5) || ' ' || GROUP_TYPE "
            + "FROM GROUP_SCHEDULER WHERE GROUP_SCHEDULER_ID = @P0", intId));
        Assert.Equal(1, objSch.getCustomSchedulCount(900));
        Assert.True(objSch.removeSchedule(intId, 900, 1));
        // A second removal finds nothing and returns false.
        Assert.False(objSch.removeSchedule(intId, 900, 1));
        Assert.Equal(0, objSch.getCustomSchedulCount(900));
    }

    [Theory]
    [InlineData(951, 1, true)]
    [InlineData(952, 1, false)]
    [InlineData(953, 2, true)]
    [InlineData(954, 2, false)]
    [InlineData(955, 3, true)]
    [InlineData(956, 3, false)]
    public void TheCurrentScheduleIsOnInsideItsWindowOnly(int intGroup, short intKind, bool blnInside)
    {
        // A window ends before its stop minute, so none holds 23:59.
        while (DateTime.Now.ToString("HH:mm") == "23:59")
        {
            Thread.Sleep(1000);
        }
        Group(intGroup);
        DateTime dtNow = func.getCurDate();
        // Subtraction binds tighter than <<, so the month bit is 1 << (Month - 1): March gives 4
        // and December 2048. The day bit for Wednesday, DayOfWeek 3, is 8.
        short intDay = (short)(1 << (int)dtNow.DayOfWeek), intMonth = (short)(1 << dtNow.Month - 1);
        schSettings objSch = new schSettings();
        if (blnInside)
        {
            // Inside: a window on today's day and month, from this minute to 23:59.
            objSch.addSchedule(intGroup.ToString(), intKind, intDay, intMonth, dtNow.ToString("HH:mm"), "23:59", 1, 1, 0);
        }
        else if (intKind == 1)
        {
            // Outside for kind 1: the window stops at the current minute, so it ends just before
            // now.
            objSch.addSchedule(intGroup.ToString(), intKind, 0, 0, "00:00", dtNow.ToString("HH:mm"), 1, 1, 0);
        }
        else
        {
            // Outside for kinds 2 and 3: every day but today out of the seven bits in 127, and
            // every month but this one out of the twelve bits in 4095; on a Wednesday the days
            // come to 119.
            objSch.addSchedule(intGroup.ToString(), intKind, (short)(127 - intDay), (short)(4095 - intMonth), "00:00", "23:59", 1, 1, 0);
        }
        // The status is 1 only for the windows that hold now.
        Assert.Equal(blnInside ? 1 : 0, objSch.checkCurScheduleStatus(intGroup));
    }

    [Fact]
    public void InternetOnOffScheduleTypeAndTheGroupsComputers()
    {
        Group(910);
        schSettings objSch = new schSettings();
        Assert.True(objSch.InternetOnOff(910, 0, 0));
        // Turning the group's internet on returns true and leaves schedule 0 and status 1; the
        // scheduler-type update then gives 1 and 2.
        Assert.Equal("0 1", $"{objSch.getSchedule(0, 0, 910)} {objSch.getInternetStatus(0, 0, 910)}");
        objSch.UpdateSchedulerType("910", 0, 2);
        Assert.Equal("1 2", $"{objSch.getSchedule(0, 0, 910)} {objSch.getInternetStatus(0, 0, 910)}");

        // The group's computer takes the group's setting, and drops its own.
        Query("INSERT INTO INTERNET_TIMER (GROUP_ID, OBJECT_ID, OBJECT_TYPE, TIMER_TYPE, TIMER_PERIOD) VALUES (@P0, @P1, @P2, @P3, @P4)", 910, 911, 1, 1, "01:00");
        // The computer row inserted above is first set on for itself.
        Assert.True(objSch.InternetOnOff(911, 1, 1));
        Assert.Equal(1, objSch.getInternetStatus(911, 1, 910));
        objSch.setInternetSettingsToChilds(910, 1);
        // After the copy to children, the computer's row has schedule type 2, internet off, and
        // its timer type cleared to 0.
        Assert.Equal("2 0 0", Query("SELECT SCHEDULE_TYPE || ' ' || INTERNET_ON || ' ' || TIMER_TYPE FROM INTERNET_TIMER WHERE OBJECT_ID = @P0", 911));
        objSch.InternetOnOff(911, 1, 1);
        objSch.UpdateGroupSettings("910");
        // UpdateGroupSettings brings the group's status 2 back to the computer after its own
        // change.
        Assert.Equal(2, objSch.getInternetStatus(911, 1, 910));
        objSch.clearInternetSettings(910, 911, 1);
        Assert.Equal(0, objSch.getInternetStatus(911, 1, 910));
    }

    [Fact]
    public void GroupSettingsQuotaAppSchedulerAndDownloadCategories()
    {
        Group(920);
        schSettings objSch = new schSettings();
        // The quota row is inserted directly, as none of these calls writes one.
        Query("INSERT INTO QUOTA (GROUP_ID, OBJECT_ID, OBJECT_TYPE, QUOTA_ON) VALUES (@P0, @P1, @P2, @P3)", 920, 0, 0, 1);
        Assert.Equal(1, objSch.getQuotaStatus(0, 0, 920));
        Assert.Equal(0, objSch.getAppSchedulerState(920));
        objSch.UpdateAppScheduler(920, 1);
        Assert.Equal(1, objSch.getAppSchedulerState(920));

        Query("INSERT INTO GROUP_CATEGORY (GROUP_ID, CATEGORY_ID, FILTER_STATUS) VALUES (@P0, (SELECT CATEGORY_ID FROM FILE_CATEGORY WHERE CATEGORY_NAME = @P1), @P2)",
            920, "Archives", 1);
        Assert.Equal("Archives 1", Row(objSch.getGroupFilterCategory(920), "CATEGORY_NAME", "FILTER_STATUS"));
        Assert.Equal(1, objSch.GetCategoryCount("920"));
        // getCategory returns one row for every category in FILE_CATEGORY.
        Assert.Equal(Convert.ToInt32(Query("SELECT COUNT(*) FROM FILE_CATEGORY")), objSch.getCategory().Tables[0].Rows.Count);
    }

    [Fact]
    public void OfflineSettingsAreStoredAndReadBack()
    {
        Group(930);
        clsOffline objOffline = new clsOffline();
        objOffline.UpdateOfflineSettings(930, 2, 1, 1);
        Assert.Equal("2 1 1", Row(objOffline.GetOfflineSettings(930), "OFFLINE_INTERNET", "OFFLINE_URL_FILTER", "OFFLINE_APP_BLOCKER"));
        // The client-settings read returns the same internet and app-blocker values, 2 and 1,
        // after only the offline update.
        Assert.Equal("2 1", Row(objOffline.GetBCClientSettings(930), "INTERNET_STATUS", "APP_BLOCKER_STATUS"));
    }

    [Fact]
    public void AnOperatorsOperationsAndWhetherItIsThere()
    {
        Group(935);
        operations objOp = new operations();
        string strOperations = objOp.getUserOperations(2);
        // Twelve flags, one per operation: index 0 is 1 and index 11 is 0.
        Assert.Equal("111111111110", strOperations);
        Assert.True(objOp.allowedOperation(ref strOperations, 0));
        Assert.False(objOp.allowedOperation(ref strOperations, 11));
        Assert.True(objOp.UserExists(1));
        Assert.False(objOp.UserExists(999));
        // No operations, but the operator is there: refused, and the console goes on.
        // The operator checked is the one the console sets, with no dialog opened before.
        BCAddin.intBCOperatorId = 1;
        string strNone = objOp.getUserOperations(999);
        bool blnAllowed = objOp.allowedOperation(ref strNone, 0);
        // The operator id is reset before the assert, so a failing assert cannot leave it set for
        // later tests.
        BCAddin.intBCOperatorId = 0;
        Assert.False(blnAllowed);
        // The same for one operation asked of an operator who is there with none.
        Query("INSERT INTO OPERATORS (OPERATOR_ID, OPERATIONS) VALUES (@P0, @P1)", 936, "");
        // An operator row with an empty operations string is refused operation 11.
        Assert.False(objOp.allowOperation(936, 11));
    }

    [Fact]
    public void AGroupsBlockedApplicationsAreCounted()
    {
        Group(940);
        Query("INSERT INTO GROUP_EXE (GROUP_ID, EXE_ID) VALUES (@P0, (SELECT EXE_ID FROM EXE_TABLE WHERE EXE_NAME = @P1))", 940, "chess.exe");
        // The blocked app is linked to the group directly, and the count comes back as 1.
        Assert.Equal(1, new appBlocker().getEXEcount(940));
    }

    [Fact]
    public void WhatIsEncryptedDecryptsBack()
    {
        Group(945);
        bcCrypto objCrypto = new bcCrypto();
        string strSecret = objCrypto.EncryptString("Server=db1; Port 8990!");
        // The encrypted text differs from the input and decrypts back to it.
        Assert.NotEqual("Server=db1; Port 8990!", strSecret);
        Assert.Equal("Server=db1; Port 8990!", objCrypto.DecryptString(strSecret));
    }
}

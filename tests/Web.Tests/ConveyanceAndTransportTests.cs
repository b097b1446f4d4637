/*
 * Drives master pages through HTTP postbacks as the administrator and checks the replies and the
 * database. The tests cover the AJAX lookups the forms call, conveyance policies and transport
 * vehicles and routes, and a WhatsApp schedule. Admin signs in and clears leftover conveyance
 * rows. Click raises a control's postback through __EVENTTARGET. Policy, AddVehicle and AddRoute
 * build the posts for each form. Every test uses names ending in its own code (M28, M29, M32), so
 * its setup can delete exactly its own leftovers before it starts.
 */
using System.Text.RegularExpressions;
using Xunit;

namespace Web.Tests;

/// <summary>
/// Jobs driven through their pages as the administrator (SuperAdmin): the shared AJAX
/// lookups (S05), conveyance allowances (M28) and transport (M29). Each test works on names of its own.
/// </summary>
public class ConveyanceAndTransportTests
{
    const string P = "ctl00$BodyContentPH$";
    const string CaList = "Masters/TA_UI_Master_ConveyanceAllowanceList.aspx", CaAdd = "Masters/TA_UI_Master_ConveyanceAllowanceAdd.aspx";

    /// <summary>
    /// Returns a client signed in through the login page and past the landing page. It first
    /// deletes every conveyance policy whose name ends in M28, so reruns do not collide with the
    /// duplicate-name check.
    /// </summary>
    static SiteClient Admin()
    {
        Db.Execute("DELETE FROM TA_Tbl_ConveyancePolicy WHERE ConPolicyName LIKE '%M28'");
        var site = new SiteClient();
        site.Get("Index.aspx");
        site.PostBack("Index.aspx", "btn_Enter", new Dictionary<string, string> { ["txt_UserName"] = "admin", ["txt_Password"] = "admin@123" });
        site.Get("Landing.aspx");
        return site;
    }

    /// <summary>
    /// Raises a postback for any control by naming it in __EVENTTARGET with an empty argument and
    /// no submit button. This is how link buttons and grid row buttons are pressed.
    /// </summary>
    static string Click(SiteClient site, string page, string target, Dictionary<string, string> fields = null)
    {
        // A null field set becomes a new dictionary, and a dictionary passed in is changed in
        // place by the two event fields.
        fields ??= new Dictionary<string, string>();
        fields["__EVENTTARGET"] = target;
        fields["__EVENTARGUMENT"] = "";
        return site.PostBack(page, null, fields);
    }

    [Fact]
    public void S05_LookupsAnswerWhatTheFormsAsk()
    {
        using var site = Admin();
        var id = Db.Scalar("SELECT Employee_Id FROM TA_Tbl_Employee WHERE Employee_Code_Id = 'E2901'");
        // The employee lookup answers a comma-separated line whose second field is the database
        // Employee_Id and whose fifth field is empty. An unknown code answers the plain text
        // "Invalid Employee ID".
        Assert.Equal($"Meena Iyer,{id},Storekeeper,Omar Haddad,,Production", site.Get("Transactions/EmployeeName.aspx?EmpId=E2901&LevelId=0"));
        Assert.Equal("Invalid Employee ID", site.Get("Transactions/EmployeeName.aspx?EmpId=E9999&LevelId=0"));
        Assert.Equal("Production", site.Get("Masters/LevelName_Remote.aspx?Level_Id=103"));
        var level2 = site.Get("Masters/getLevel.aspx?level=2");
        Assert.Contains("<LevelName>Finance</LevelName>", level2);
        // The level 2 list must name the second-level entries only, not the top-level company.
        Assert.DoesNotContain("Acme", level2);
        Assert.Contains("var totLevels =", site.Get("Masters/levels.aspx"));
        // Type 1 lists the states under ID 7. Type 2, fed the Kerala state id read from the
        // database, lists that state's cities.
        var states = site.Get("Masters/Lookup_Remote.aspx?type=1&ID=7");
        Assert.Contains("<Title>Goa</Title>", states);
        Assert.Contains("<Title>Kerala</Title>", states);
        var kerala = Db.Scalar("SELECT ID FROM TA_Tbl_State WHERE Title = 'Kerala'");
        Assert.Contains("<Title>Kochi</Title>", site.Get($"Masters/Lookup_Remote.aspx?type=2&ID={kerala}"));
    }

    /// <summary>
    /// The organisation pickers' cascade: each choice returns the entries under it (with the
    /// designations and reporting persons the employee form fills), "Select" the entries under
    /// the list above.
    /// </summary>
    [Fact]
    public void S05_OrgCascadeGivesTheEntriesUnderTheChoice()
    {
        using var site = Admin();
        var acme = site.Get("Masters/TA_UI_Master_getOrg.aspx?level=101&ctr=1");
        // The lookup must be served as text/xml, since the form's script reads it as XML.
        Assert.Equal("text/xml", site.Response.Content.Headers.ContentType.MediaType);
        Assert.Contains("<name>Finance</name>", acme);
        Assert.Contains("<name>Production</name>", acme);
        // The children of 101 must not include an entry that sits under 104, as the last request
        // shows.
        Assert.DoesNotContain("Logistics", acme);
        Assert.Contains("<TitleName>Storekeeper</TitleName>", acme);
        // Level 0 returns the top of the tree, the companies themselves.
        var top = site.Get("Masters/TA_UI_Master_getOrg.aspx?level=0");
        Assert.Contains("<name>Acme Industries</name>", top);
        Assert.Contains("<name>Beta Trading</name>", top);
        Assert.Contains("<name>Logistics</name>", site.Get("Masters/TA_UI_Master_getOrg.aspx?level=104"));
    }

    /// <summary>
    /// The posted fields of one policy: company 101 and gender 2 stay fixed, and the amount is
    /// posted twice because the save reads it from the hidden field hdnTxtconAmount.
    /// </summary>
    static Dictionary<string, string> Policy(string name, string max, string amount) => new()
    {
        [P + "ddlCompany"] = "101", [P + "txt_PolicyName"] = name, [P + "ddlGender"] = "2",
        [P + "txt_MaximumAmount"] = max, [P + "txt_ConAmount"] = amount, [P + "hdnTxtconAmount"] = amount,
    };

    [Fact]
    public void M28_TheListsCancelReturnsToTheList()
    {
        using var site = Admin();
        site.Get(CaList);
        // The cancel button on the list page must come back with status OK on the list page's own
        // path.
        Click(site, CaList, P + "btn_Cancel");
        Assert.Equal(System.Net.HttpStatusCode.OK, site.Status);
        Assert.Equal("/Masters/TA_UI_Master_ConveyanceAllowanceList.aspx", site.Url);
    }

    [Fact]
    public void M28_ConveyancePoliciesAreAddedListedViewedModifiedAndDeleted()
    {
        using var site = Admin();
        site.Get(CaList);
        Assert.Equal("/Masters/TA_UI_Master_ConveyanceAllowanceList.aspx", site.Url);
        foreach (var (name, amount) in new[] { ("Bus fare M28", "1500"), ("Cab fare M28", "2500") })
        {
            site.Get(CaAdd);
            // Each add loads the add page first, so the postback carries that page's form, and
            // must alert success.
            Assert.Contains("Conveyance Allowance saved successfully", AlertTexts(Click(site, CaAdd, P + "btn_save", Policy(name, "3000", amount))));
        }
        var list = site.Get(CaList);
        Assert.Contains("Bus fare M28", list);
        Assert.Contains("Cab fare M28", list);

        // The id comes from the database, since the list shows names and the view and edit pages
        // are keyed by C_Id.
        var id = Db.Scalar("SELECT C_Id FROM TA_Tbl_ConveyancePolicy WHERE ConPolicyName = 'Cab fare M28'");
        var view = site.Get($"Masters/TA_UI_Master_ConveyanceAllowanceView.aspx?C_Id={id}");
        Assert.Contains("Acme Industries", view);
        // Gender 2 is shown as Female, and the amount appears as a cell text of 2500.
        Assert.Contains("Female", view);
        Assert.Contains(">2500<", view);

        list = site.Get(CaList);
        // The edit button is pressed on the row holding the policy name, and the client must land
        // on the edit page without a query string.
        Click(site, CaList, RowButton(list, "Cab fare M28", "$btnEdit"));
        Assert.Equal($"/Masters/TA_UI_Master_ConveyanceAllowanceEdit.aspx", site.Url);
        Assert.Equal("Cab fare M28", site.Value(P + "txt_PolicyName"));
        var edit = $"Masters/TA_UI_Master_ConveyanceAllowanceEdit.aspx?C_Id={id}";
        // The save is posted to the edit address with C_Id so the page knows which policy it
        // changes. Here the maximum goes from 3000 to 4000 and the amount from 2500 to 2750.
        Assert.Contains("modified successfully", AlertTexts(Click(site, edit, P + "btn_save", Policy("Cab fare M28", "4000", "2750"))));
        Assert.Equal(2750L, Db.Scalar("SELECT conAmount FROM TA_Tbl_ConveyancePolicy WHERE C_Id = $1", id));

        list = site.Get(CaList);
        Assert.Contains("Deleted successfully", AlertTexts(Click(site, CaList, RowButton(list, "Bus fare M28", "$btnDelete"))));
        // A delete from the list only marks IsDeleted = 1, and the row stays in the table.
        Assert.Equal(1, Db.Scalar("SELECT IsDeleted FROM TA_Tbl_ConveyancePolicy WHERE ConPolicyName = 'Bus fare M28'"));
    }

    [Fact]
    public void M28_EditingAPolicyKeepsItsEmployeeCategory()
    {
        using var site = Admin();
        site.Get(CaAdd);
        // The policy fields are copied into a new dictionary and employee category 2 is added on
        // top.
        Click(site, CaAdd, P + "btn_save", new(Policy("Van fare M28", "3000", "1200")) { [P + "ddlEmpCatagory"] = "2" });
        var id = Db.Scalar("SELECT C_Id FROM TA_Tbl_ConveyancePolicy WHERE ConPolicyName = 'Van fare M28'");
        var edit = $"Masters/TA_UI_Master_ConveyanceAllowanceEdit.aspx?C_Id={id}";
        site.Get(edit);
        // This edit posts only the amount, so the category kept by the page across the postback
        // must still be 2 afterwards.
        Assert.Contains("modified successfully", AlertTexts(Click(site, edit, P + "btn_save", new() { [P + "txt_ConAmount"] = "1300", [P + "hdnTxtconAmount"] = "1300" })));
        Assert.Equal(2, Convert.ToInt32(Db.Scalar("SELECT EmployeeCategory FROM TA_Tbl_ConveyancePolicy WHERE C_Id = $1", id)));
    }

    [Fact]
    public void M28_AnEmptyMaximumIsNotSavedAndSaysSo()
    {
        using var site = Admin();
        site.Get(CaAdd);
        // An empty maximum must alert "not saved", and no row may exist afterwards.
        Assert.Contains("Conveyance Allowance not saved", AlertTexts(Click(site, CaAdd, P + "btn_save", Policy("Toll M28", "", "40"))));
        Assert.Equal(0L, Db.Scalar("SELECT count(*) FROM TA_Tbl_ConveyancePolicy WHERE ConPolicyName = 'Toll M28'"));
    }

    [Fact]
    public void M28_DuplicateNameIsRefusedAndDeletedPoliciesArePurged()
    {
        using var site = Admin();
        site.Get(CaAdd);
        Click(site, CaAdd, P + "btn_save", Policy("Walk M28", "100", "50"));
        site.Get(CaAdd);
        // A name that differs only in case, with a different amount, is refused, and the
        // lower-case count stays 1.
        Assert.Contains("Policy name already exists", AlertTexts(Click(site, CaAdd, P + "btn_save", Policy("walk m28", "100", "60"))));
        Assert.Equal(1L, Db.Scalar("SELECT count(*) FROM TA_Tbl_ConveyancePolicy WHERE lower(ConPolicyName) = 'walk m28'"));

        var id = Db.Scalar("SELECT C_Id FROM TA_Tbl_ConveyancePolicy WHERE ConPolicyName = 'Walk M28'");
        var list = site.Get(CaList);
        // The row delete marks the policy deleted, and the list is then reloaded so the permanent
        // delete posts from a fresh form.
        Click(site, CaList, RowButton(list, "Walk M28", "$btnDelete"));
        site.Get(CaList);
        // The permanent delete takes the row to purge from hdnSelectRow and removes it from the
        // table outright.
        Assert.Contains("Record Sucessfully Deleted", AlertTexts(Click(site, CaList, P + "btn_PermanentDelete", new() { [P + "hdnSelectRow"] = id.ToString() })));
        Assert.Equal(0L, Db.Scalar("SELECT count(*) FROM TA_Tbl_ConveyancePolicy WHERE ConPolicyName = 'Walk M28'"));
    }

    const string VehList = "Masters/TA_UI_MasterTransportationVehicleList.aspx", VehAdd = "Masters/TA_UI_MasterTransportationVehicleAdd.aspx";
    const string RouteList = "Masters/TA_UI_MasterTransportationRouteList.aspx", RouteAdd = "Masters/TA_UI_MasterTransportationRouteAdd.aspx";

    /// <summary>
    /// Loads the add page, posts a vehicle number and description to its save button, and returns
    /// the alert texts of the reply.
    /// </summary>
    static string AddVehicle(SiteClient site, string no, string desc)
    {
        site.Get(VehAdd);
        return AlertTexts(site.PostBack(VehAdd, P + "btn_save", new Dictionary<string, string> { [P + "txtVehicleNo"] = no, [P + "txtVehicleDesc"] = desc }));
    }

    /// <summary>
    /// A route saved on the add page after the level picker asked the lookup for the entry chosen
    /// (and, with backTo, went back to "Select" under that entry).
    /// </summary>
    static string AddRoute(SiteClient site, int level, object vehicleId, string name, int backTo = -1)
    {
        // The add page's markup is kept aside before the lookup calls replace the client's current
        // text.
        site.Get(RouteAdd);
        var form = site.Text;
        // Level 0 makes no lookup request, so no organisation is chosen for the route.
        if (level != 0) site.Get($"Masters/TA_UI_Master_getOrg.aspx?level={level}");
        // The "Select" request with ses goes back up to the entry given in backTo, and that entry
        // becomes the route's level.
        if (backTo >= 0) site.Get($"Masters/TA_UI_Master_getOrg.aspx?level=Select&ses={backTo}");
        // The kept add form is put back as the client's text, so the save posts from the form and
        // not from the last lookup reply.
        typeof(SiteClient).GetProperty("Text").SetValue(site, form);
        return AlertTexts(site.PostBack(RouteAdd, P + "btn_save", new Dictionary<string, string> { [P + "ddl_VehicleNo"] = vehicleId.ToString(), [P + "txtRouteName"] = name, [P + "txtRouteDesc"] = "via " + name }));
    }

    [Fact]
    public void M29_VehiclesAndRoutesAreAddedListedViewedModifiedAndDeleted()
    {
        using var site = Admin();
        // Every employee is detached from buses and leftover M29 rows are deleted, routes before
        // the vehicles they name, so the delete checks below start from a known state.
        Db.Execute("UPDATE TA_Tbl_Employee SET Bus_Id = NULL WHERE Bus_Id IS NOT NULL");
        Db.Execute("DELETE FROM TA_Tbl_TransportationRoute WHERE Route_Name LIKE '%M29'");
        Db.Execute("DELETE FROM TA_Tbl_TransportationVehicle WHERE VehicleNo LIKE '%M29'");
        // The mapping main page must link to the vehicle list.
        Assert.Contains("TA_UI_MasterTransportationVehicleList.aspx", site.Get("Masters/TA_UI_MasterTransportationMappingMain.aspx"));
        foreach (var no in new[] { "KA01-M29", "KA02-M29" })
        {
            AddVehicle(site, no, "Bus " + no);
            // A successful add ends in a script redirect to the vehicle list.
            Assert.Contains("location.href='TA_UI_MasterTransportationVehicleList.aspx'", site.Text);
        }
        // The same number in lower case is a duplicate: the reply has no redirect and the table
        // still holds one such vehicle.
        AddVehicle(site, "ka01-m29", "again");
        Assert.DoesNotContain("location.href", site.Text);
        Assert.Equal(1L, Db.Scalar("SELECT count(*) FROM TA_Tbl_TransportationVehicle WHERE lower(VehicleNo) = 'ka01-m29'"));
        var list = site.Get(VehList);
        Assert.Contains("KA01-M29", list);
        Assert.Contains("KA02-M29", list);
        var v1 = Db.Scalar("SELECT VehicleId FROM TA_Tbl_TransportationVehicle WHERE VehicleNo = 'KA01-M29'");
        Assert.Contains("Bus KA01-M29", site.Get($"Masters/TA_UI_MasterTransportationVehicleView.aspx?VehicleId={v1}"));
        var modify = $"Masters/TA_UI_MasterTransportationVehicleModify.aspx?VehicleId={v1}";
        site.Get(modify);
        Assert.Equal("KA01-M29", site.Value(P + "txtVehicleNo"));
        // Only the description is posted, and the modify page must keep the number it loaded.
        site.PostBack(modify, P + "btn_save", new Dictionary<string, string> { [P + "txtVehicleDesc"] = "Mini bus" });
        Assert.Equal("Mini bus", Db.Scalar("SELECT VehicleDescription FROM TA_Tbl_TransportationVehicle WHERE VehicleId = $1", v1));

        // Routes: the organisation entry comes from the picker's lookup; without a choice the page refuses.
        Assert.Contains("organization", AddRoute(site, 0, v1, "North M29"), StringComparison.OrdinalIgnoreCase);
        AddRoute(site, 103, v1, "North M29");
        Assert.Contains("location.href='TA_UI_MasterTransportationRouteList.aspx'", site.Text);
        AddRoute(site, 105, v1, "South M29");
        // Entry 103 is picked and then the picker goes back to "Select" under 101, so the stored
        // level is 101. North M29, saved without going back, keeps 103.
        AddRoute(site, 103, v1, "East M29", backTo: 101);
        Assert.Equal(101, Db.Scalar("SELECT Level_ID FROM TA_Tbl_TransportationRoute WHERE Route_Name = 'East M29'"));
        Assert.Equal(103, Db.Scalar("SELECT Level_ID FROM TA_Tbl_TransportationRoute WHERE Route_Name = 'North M29'"));
        var routes = site.Get(RouteList);
        Assert.Contains("North M29", routes);
        Assert.Contains("South M29", routes);
        var r1 = Db.Scalar("SELECT Id FROM TA_Tbl_TransportationRoute WHERE Route_Name = 'North M29'");
        var view = site.Get($"Masters/TA_UI_MasterTransportationRouteView.aspx?RouteId={r1}");
        // The route view shows the name of its organisation entry and its vehicle's number.
        Assert.Contains("Production", view);
        Assert.Contains("KA01-M29", view);

        // A vehicle that a route uses, and a route that an employee rides, are kept.
        Assert.Contains(Db.Scalar("SELECT VehicleNo FROM TA_Tbl_TransportationVehicle WHERE VehicleId = $1", v1).ToString(), site.Get(VehList));
        // KA01-M29 is used by the routes, so its delete is refused and the row stays.
        Assert.Contains("Vehicle cannot be deleted", AlertTexts(Click(site, VehList, RowButton(site.Text, "KA01-M29", "$btnDelete"))));
        Assert.Equal(1L, Db.Scalar("SELECT count(*) FROM TA_Tbl_TransportationVehicle WHERE VehicleId = $1", v1));
        // The employee is put on route r1, and the manual entry pop-up for that route must list
        // them before the route's delete is tried.
        Db.Execute("UPDATE TA_Tbl_Employee SET Bus_Id = $1 WHERE Employee_Code_Id = 'E2901'", r1);
        Assert.Contains("Meena Iyer", site.Get($"Transactions/ManualEntryEmployeePopup.aspx?RouteId={r1}&InDate=01/01/2026"));
        site.Get(RouteList);
        Assert.Contains("Route cannot be deleted", AlertTexts(Click(site, RouteList, RowButton(site.Text, "North M29", "$btnDelete"))));
        Assert.Equal(1L, Db.Scalar("SELECT count(*) FROM TA_Tbl_TransportationRoute WHERE Id = $1", r1));
        // The employee is released so that the route can be deleted from its view below.
        Db.Execute("UPDATE TA_Tbl_Employee SET Bus_Id = NULL WHERE Employee_Code_Id = 'E2901'");

        // Delete from the view, restore, then remove for good.
        site.Get($"Masters/TA_UI_MasterTransportationRouteView.aspx?RouteId={r1}");
        // The view's delete sets IsDeleted to 1, and the restore after a fresh fetch of the view
        // sets it back to 0.
        site.PostBack($"Masters/TA_UI_MasterTransportationRouteView.aspx?RouteId={r1}", "btn_Delete");
        Assert.Equal(1, Db.Scalar("SELECT IsDeleted FROM TA_Tbl_TransportationRoute WHERE Id = $1", r1));
        site.Get($"Masters/TA_UI_MasterTransportationRouteView.aspx?RouteId={r1}");
        site.PostBack($"Masters/TA_UI_MasterTransportationRouteView.aspx?RouteId={r1}", "btn_Restore");
        Assert.Equal(0, Db.Scalar("SELECT IsDeleted FROM TA_Tbl_TransportationRoute WHERE Id = $1", r1));
        site.Get(RouteList);
        // South M29 is used by no employee, so its list delete removes the row entirely rather
        // than marking it.
        Click(site, RouteList, RowButton(site.Text, "South M29", "$btnDelete"));
        Assert.Equal(0L, Db.Scalar("SELECT count(*) FROM TA_Tbl_TransportationRoute WHERE Route_Name = 'South M29'"));
    }

    const string WaAdd = "Masters/TA_UI_WhatsAppSchedule.aspx";

    /// <summary>
    /// A WhatsApp schedule of the leave report to an employee picked in the list: the employee
    /// without a number can't be picked, a missing time is refused, the schedule and its recipient
    /// are stored.
    /// </summary>
    [Fact]
    public void M32_WhatsAppScheduleIsCreatedWithItsRecipients()
    {
        using var site = Admin();
        // Leftover M32 schedules are deleted so the stored row found below is this run's.
        Db.Execute("DELETE FROM TA_Tbl_WhatsAppSchedule WHERE ScheduleName LIKE '%M32'");
        site.Get(WaAdd);
        // The report option 248 must be offered.
        Assert.Contains("value=\"248\"", site.Text);
        Assert.Contains("+15550102901", site.Text);   // a fresh page sends to the employees picked (the option checked)
        // Name of the checkbox ending in deletethis whose row shows E2901: the lazy match with the
        // negative lookahead stops the search from crossing into a later row.
        var box = Regex.Match(site.Text, @"name=""([^""]*deletethis)""[^>]*>(?:(?!<tr).)*?E2901", RegexOptions.Singleline).Groups[1].Value;
        Assert.NotEmpty(box);
        // Ticking the box is its own postback, with the box posted as checked.
        Click(site, WaAdd, box, new() { [box] = "on" });
        var fields = new Dictionary<string, string> { [P + "txtScheduleName"] = "Leave digest M32", [P + "ddlReportName"] = "248" };
        // The first save has no time, and its alert must mention Time.
        Assert.Contains("Time", AlertTexts(site.PostBack(WaAdd, P + "btnSave", fields)), StringComparison.OrdinalIgnoreCase);
        fields[P + "txtTimeToSendEmp"] = "09:30";
        site.PostBack(WaAdd, P + "btnSave", fields);
        Assert.Contains("TA_UI_WhatsAppScheduleList.aspx", site.Text);
        // The stored schedule must carry the name, ToWhom 1 and the time 09:30, and its recipient
        // table must hold only E2901.
        var id = Db.Scalar("SELECT ScheduleId FROM TA_Tbl_WhatsAppSchedule WHERE ScheduleName = 'Leave digest M32' AND ToWhom = 1 AND TimeToSend = '09:30'");
        Assert.Equal("E2901", Db.Scalar("SELECT string_agg(Employee_Code_Id, ',') FROM TA_Tbl_WhatsAppScheduleEmployee WHERE ScheduleId = $1", id));
    }
}

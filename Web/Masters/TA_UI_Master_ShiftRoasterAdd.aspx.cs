/*
 * Lets a user with add rights create a roster for one company. Choosing a company builds ten
 * pattern lists bound to that company's patterns. Saving reads only the first N lists, where N is
 * the chosen count, rejects a gap or a duplicate name, and sends everything through
 * UpdateShiftRoaster before going back to the roster list.
 */
using System;
using System.Data;
using System.Web.UI;
using System.Web.UI.WebControls;

/// <summary>
/// Adds a shift roster. The roster list links to this page, which the first commit does not hold;
/// this is its plainest form: a company, a name, the number of patterns and the pattern of each
/// place, saved through the roster members the modify page uses.
/// </summary>
public partial class Masters_TA_UI_Master_ShiftRoasterAdd : Base.BasePage
{
    ShiftRoasterEventData objShiftRoaster = new ShiftRoasterEventData();
    ShiftEvenData objShift = new ShiftEvenData();
    Cls_CheckUser objCheckUser = new Cls_CheckUser();

    protected override void Page_Load(object sender, EventArgs e)
    {
        base.Page_Load(sender, e);
        if (!IsPostBack)
        {
            // An empty first table from the rights lookup for the session's user group means the
            // user has no add right, so they are sent away.
            if (objCheckUser.checkRights(69, Convert.ToInt32(Session["userGroup_Id"]), "addPrv").Tables[0].Rows.Count == 0)
            {
                Response.Redirect("MasterLandingPage.aspx");
            }
            ddlCompany.DataSource = objShift.SelectCompany(Convert.ToString(Session["UserGroupName"]), Convert.ToString(Session["LevelRights"]), 0);
            ddlCompany.DataBind();
        }
    }

    protected void ddlCompany_SelectedIndexChanged(object sender, EventArgs e)
    {
        DataSet patterns = objShiftRoaster.SelectShiftPatternForShiftRoster(Convert.ToInt32(ddlCompany.SelectedValue));
        // The array's values are never used; its ten elements only give the repeater ten items.
        // Each item's ddl_Pattern gets the same pattern set plus a "-Select-" entry with value 0.
        rptPatterns.DataSource = new int[10];
        rptPatterns.DataBind();
        foreach (RepeaterItem item in rptPatterns.Items)
        {
            DropDownList ddl = (DropDownList)item.FindControl("ddl_Pattern");
            ddl.DataSource = patterns;
            ddl.DataBind();
            ddl.Items.Insert(0, new ListItem("-Select-", "0"));
        }
    }

    protected void btn_Save_Click(object sender, EventArgs e)
    {
        int company = Convert.ToInt32(ddlCompany.SelectedValue);
        int count = Convert.ToInt32(ddl_Nopatterns.SelectedValue);
        int[] patterns = new int[10];
        for (int i = 0; i < rptPatterns.Items.Count && i < count; i++)
        {
            patterns[i] = Convert.ToInt32(((DropDownList)rptPatterns.Items[i].FindControl("ddl_Pattern")).SelectedValue);
        }
        // Places that were not filled stay 0, so the first 0 inside the count marks a gap. For
        // example, count 3 with choices 5, 7, 0 gives index 2, which is below 3 and stops the
        // save; 5, 7, 9 gives index 3 and passes.
        int firstEmpty = Array.IndexOf(patterns, 0);
        if (company == 0 || txt_RoasterName.Text.Trim() == "" || count == 0 || (firstEmpty >= 0 && firstEmpty < count))
        {
            Message("Select the company, the roster name and a pattern for each place.");
            return;
        }
        // Passes roster id 0 where the modify page passes the roster being edited; a result above
        // zero means this company already uses the name.
        if (objShiftRoaster.CheckShiftRoasterNameUpdate(company, txt_RoasterName.Text.Trim(), 0) > 0)
        {
            Message("Shift roster already exists");
            return;
        }
        // All ten places are sent, and those past the count stay 0.
        objShiftRoaster.UpdateShiftRoaster(company, 0, txt_RoasterName.Text.Trim(), count, patterns[0], patterns[1], patterns[2], patterns[3],
            patterns[4], patterns[5], patterns[6], patterns[7], patterns[8], patterns[9], Convert.ToString(Session["EmpAutoID"]));
        MessageWithReplace("Shift roster saved successfully", "TA_UI_Master_ShiftRoaster.aspx");
    }
}

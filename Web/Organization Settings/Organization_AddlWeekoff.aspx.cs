/*
 * Code-behind for the additional weekly off list page. It loads the list filtered by level, day
 * and week into Session["WeeklyOffData"] and binds the DevExpress grid to ObjectDataSource1, then
 * localizes labels, grid captions and dropdowns. It applies the user's rights and handles add,
 * soft delete, restore and permanent delete for the row ids that client script places in
 * hdnSelectRow as a comma-separated string. Restore checks each id, then the selection as a group,
 * and refuses with an alert if either check fails. As rows render, the grid's HtmlRowCreated
 * handler translates the stored day-week text and the deleted flag, and collects the ids of
 * deleted rows in hdnDeletedData for client script.
 */
using System;
using System.Data;
using System.Linq;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Globalization;
using System.Threading;
using System.Resources;
using System.Reflection;

public partial class Organization_Settings_Organization_AddlWeekoff : Base.BasePage
{
    AddlWeekOffEventData obj = new AddlWeekOffEventData();
    Cls_CheckUser objCheckUser = new Cls_CheckUser();
    LeaveEventData objLeave = new LeaveEventData();
    DataSet ds_Checkuser = new DataSet();
    /// <summary>
    /// Taken from Session["UserGroupName"] on every load; it filters the list query and decides
    /// whether restore and permanent delete can show.
    /// </summary>
    string gstrUserGroupName = string.Empty;
    cls_Common objcommon = new cls_Common();
    private ResourceManager rm;
    private CultureInfo ci;
    /// <summary>
    /// Set on every load from Session["EmpAutoID"] and passed to each delete and restore call.
    /// </summary>
    private int auditEmpId;
    private string source_Language;

    protected override void Page_Load(object sender, EventArgs e)
    {
        // The base page load runs before anything on this page reads session or controls.
        base.Page_Load(sender, e);
        grv_Addl_Weekoff.Styles.CssFilePath = Convert.ToString(Session["GridCSS"]);

        gstrUserGroupName = Convert.ToString(Session["UserGroupName"]);


        // On first load, the level filter is reset to 0 and the query uses the dropdowns'
        // initially selected values; postbacks keep whatever is already in session.
        if (!IsPostBack)
        {
            CheckPages(0);
            Session["parentLevelId"] = 0;

            DataSet ds = new DataSet();
            ds = obj.Select_AddlWeekoffdetails(gstrUserGroupName, Convert.ToInt32(Session["parentLevelId"]), ddl_Day.SelectedValue, ddl_Week.SelectedValue);

            Session["WeeklyOffData"] = ds;
            grv_Addl_Weekoff.DataSourceID = ObjectDataSource1.ID;

            objcommon.menu("Others", "49");
        }
        //Language Conversion

        source_Language = Convert.ToString(Session["Session_ActiveLanguage"]);
        // Fields do not survive between requests, so the resource manager and culture are rebuilt
        // each time, before LoadStrings and the alert script use them.
        this.rm = new ResourceManager(source_Language, Assembly.Load("App_GlobalResources"));
        ci = Thread.CurrentThread.CurrentCulture;
        site.SiteMapProvider = Convert.ToString(Session["SiteMapProvider"]);

        LoadStrings(ci);

        string strAlert = "";
        strAlert += "<script language='javascript'>";
        // Five resource strings are passed to the client function RestoreAlert in a fixed order
        // that must match its parameters.
        strAlert += "RestoreAlert('" + rm.GetString("Alert_Norecordsfound", ci) + "','" + rm.GetString("Alert_Areyousuretorestore", ci) + "'";
        strAlert += ",'" + rm.GetString("Alert_Selecteddataisnotindeletedstatus", ci) + "','" + rm.GetString("Alert_Selectdatatorestore", ci) + "'";
        strAlert += ",'" + rm.GetString("Alert_Nodeletedrecordsavailable", ci) + "');";
        strAlert += "</script>";

        Page.RegisterStartupScript("RestoreAlert", strAlert);

        // Session["EmpAutoID"] must be present; calling ToString on a missing value throws.
        auditEmpId = Convert.ToInt32(Session["EmpAutoID"].ToString());

        // UserRights may redirect to the landing page, which ends this request.
        UserRights();

        // This check runs after UserRights, so users outside SuperAdmin lose restore and permanent
        // delete even when deletePrv grants them; running it first would let UserRights show them
        // again.
        if (gstrUserGroupName != "SuperAdmin")
        {
            btn_Restore.Visible = false;
            btn_PermanentDelete.Visible = false;
        }

        btn_add.Focus();

    }

    protected void btn_add_Click(object sender, EventArgs e)
    {
        Response.Redirect("Organization_AddlWeekoff_Add.aspx");
    }

    /// <summary>
    /// A soft delete of every selected id, then an alert and a reload through location.replace; an
    /// empty selection does nothing and shows no message.
    /// </summary>
    protected void btn_Delete_Click(object sender, EventArgs e)
    {
        if (hdnSelectRow.Value != string.Empty)
        {
            obj.TemporaryDelete_AddlWeekoff(hdnSelectRow.Value, auditEmpId);
            string strPopUpMessage = "alert('" + rm.GetString("Alert_Deleted_Sucessfully_AdditionaWeeklyOff", ci) + "');location.replace('Organization_AddlWeekoff.aspx');";
            Page.ClientScript.RegisterStartupScript(this.GetType(), "alertBox", strPopUpMessage, true);
        }
    }

    /// <summary>
    /// Each selected id is checked first with mode "R". The first id with a count above zero stops
    /// the whole restore, clears the selection and rebinds the grid. Next the group check refuses
    /// if it counts more than one. Only after both checks pass are the ids restored and the page
    /// reloaded.
    /// </summary>
    protected void btn_Restore_Click(object sender, EventArgs e)
    {
        if (hdnSelectRow.Value != string.Empty)
        {
            string[] strArr = objLeave.commaStringToArray(hdnSelectRow.Value);
            for (int i = 0; i < strArr.Length; i++)
            {
                int cntattnadded = obj.CheckRestoreAddlWeekoff(Convert.ToInt32(strArr[i]), "", "", "R");

                if (cntattnadded > 0)
                {
                    string strPopUpMessage1 = "alert('" + rm.GetString("Message_Cannot_Restore", ci) + "');";
                    Page.ClientScript.RegisterStartupScript(this.GetType(), "alertBox", strPopUpMessage1, true);
                    hdnSelectRow.Value = string.Empty;
                    grv_Addl_Weekoff.DataBind();
                    return;
                }

            }

            // The whole comma-separated selection is passed, so this check looks at the ids
            // together rather than one at a time.
            int cntshift = obj.CheckRestoreAddlWeekoffGroup(hdnSelectRow.Value);

            if (cntshift > 1)
            {
                string strPopUpMessage1 = "alert('" + rm.GetString("Message_Cannot_Restore_MorethanOneActive", ci) + "');";
                Page.ClientScript.RegisterStartupScript(this.GetType(), "alertBox", strPopUpMessage1, true);
                hdnSelectRow.Value = string.Empty;
                grv_Addl_Weekoff.DataBind();
                return;
            }

            obj.Restore_AddlWeekoff(hdnSelectRow.Value, auditEmpId);
        }
        // Also reached with an empty selection, which just reloads the page.
        Response.Redirect("Organization_AddlWeekoff.aspx");
    }

    /// <summary>
    /// Removes the selected rows for good, but shows the same success text as the soft delete.
    /// </summary>
    protected void btn_PermanentDelete_Click(object sender, EventArgs e)
    {
        if (hdnSelectRow.Value != string.Empty)
        {
            obj.PermanentDelete_AddlWeekoff(hdnSelectRow.Value, auditEmpId);
            string strPopUpMessage = "alert('" + rm.GetString("Alert_Deleted_Sucessfully_AdditionaWeeklyOff", ci) + "');location.replace('Organization_AddlWeekoff.aspx');";
            Page.ClientScript.RegisterStartupScript(this.GetType(), "alertBox", strPopUpMessage, true);
        }
    }

    /// <summary>
    /// Re-runs the list query with the current level filter and dropdown values; any exception is
    /// passed to Message instead of reaching the user as an error page.
    /// </summary>
    protected void btn_Search_Click(object sender, EventArgs e)
    {

        try
        {

            DataSet ds = new DataSet();
            ds = obj.Select_AddlWeekoffdetails(gstrUserGroupName, Convert.ToInt32(Session["parentLevelId"]), ddl_Day.SelectedValue, ddl_Week.SelectedValue);

            Session["WeeklyOffData"] = ds;
            grv_Addl_Weekoff.DataSourceID = ObjectDataSource1.ID;

        }
        catch (Exception ex)
        {
            Message(ex.Message);
        }
    }

    /// <summary>
    /// The redirect starts a new request, so only the parentLevelId reset in session carries over;
    /// the dropdown assignments do not.
    /// </summary>
    protected void btn_Clear_Click(object sender, EventArgs e)
    {
        try
        {
            Session["parentLevelId"] = 0;
            ddl_Day.SelectedValue = "All";
            ddl_Week.SelectedValue = "All";

            Response.Redirect("Organization_AddlWeekoff.aspx");
        }
        catch (Exception ex)
        {
            Message(ex.Message);
        }
    }

    /// <summary>
    /// Item indexes are fixed: ddl_Day is 0 All and 1–7 Sunday to Saturday, ddl_Week is 0 All and
    /// 1–5 first to fifth week. Only item Text is translated, so SelectedValue stays untranslated
    /// for the query. Column indexes 1–3 must match the grid's column order.
    /// </summary>
    private void LoadStrings(CultureInfo ci)
    {
        lbl_Header.Text = rm.GetString("Org_Additional_Weeklyoff", ci);
        btn_add.Text = "&nbsp;&nbsp;" + rm.GetString("btn_Add", ci);
        btn_Delete.Text = "&nbsp;&nbsp;" + rm.GetString("btn_Delete", ci);
        btn_Restore.Text = "&nbsp;&nbsp;" + rm.GetString("btn_Restore", ci);
        btn_PermanentDelete.Text = "&nbsp;&nbsp;" + rm.GetString("btn_PermanentDelete", ci);

        grv_Addl_Weekoff.Columns[1].Caption = rm.GetString("LevelDetails_LevelName", ci);
        grv_Addl_Weekoff.Columns[2].Caption = rm.GetString("lbl_AdditionalWeekoffdayweek", ci);
        grv_Addl_Weekoff.Columns[3].Caption = rm.GetString("DeleteStatus", ci);

        lbl_selectedweek.Text = "&nbsp;&nbsp;" + rm.GetString("AdditionalWeeklyOff_WeeklyOffWeek", ci);
        lbl_Weekof.Text = "&nbsp;&nbsp;" + rm.GetString("ShiftPattern_Day", ci);
        btn_Search.Text = "&nbsp;&nbsp;" + rm.GetString("btn_Search", ci);
        btn_Clear.Text = "&nbsp;&nbsp;" + rm.GetString("btn_Clear", ci);

        ddl_Day.Items[0].Text = rm.GetString("ExportData_All", ci);
        ddl_Day.Items[1].Text = rm.GetString("Sunday", ci);
        ddl_Day.Items[2].Text = rm.GetString("Monday", ci);
        ddl_Day.Items[3].Text = rm.GetString("Tuesday", ci);
        ddl_Day.Items[4].Text = rm.GetString("Wednesday", ci);
        ddl_Day.Items[5].Text = rm.GetString("Thursday", ci);
        ddl_Day.Items[6].Text = rm.GetString("Friday", ci);
        ddl_Day.Items[7].Text = rm.GetString("Saturday", ci);

        ddl_Week.Items[0].Text = rm.GetString("ExportData_All", ci);
        ddl_Week.Items[1].Text = rm.GetString("FirstWeek", ci);
        ddl_Week.Items[2].Text = rm.GetString("SecondWeek", ci);
        ddl_Week.Items[3].Text = rm.GetString("ThirdWeek", ci);
        ddl_Week.Items[4].Text = rm.GetString("FourthWeek", ci);
        ddl_Week.Items[5].Text = rm.GetString("FifthWeek", ci);

        lblFilter.Text = rm.GetString("lblFilter", ci);
    }

    /// <summary>
    /// Reads rights for page id 49 and the user's group. No rights row, a null or 0 viewPrv, or any
    /// exception sends the user to the landing page.
    /// </summary>
    public void UserRights()
    {
        try
        {
            ds_Checkuser = objCheckUser.checkRights(49, Convert.ToInt32(Session["userGroup_Id"]), "");

            if (ds_Checkuser.Tables[0].Rows.Count > 0)
            {
                if (ds_Checkuser.Tables[0].Rows[0]["viewPrv"] == System.DBNull.Value || Convert.ToInt32(ds_Checkuser.Tables[0].Rows[0]["viewPrv"]) == 0)
                {
                    Response.Redirect("OrganizationLandingPage.aspx");
                }

                // The add button shows only when addPrv is exactly 1; DBNull or any other value
                // hides it.
                if (ds_Checkuser.Tables[0].Rows[0]["addPrv"] != System.DBNull.Value && Convert.ToInt32(ds_Checkuser.Tables[0].Rows[0]["addPrv"]) == 1)
                {
                    btn_add.Visible = true;
                }
                else
                {
                    btn_add.Visible = false;
                }

                // deletePrv shows or hides the three delete/restore buttons and grid column 1
                // together.
                if (ds_Checkuser.Tables[0].Rows[0]["deletePrv"] != System.DBNull.Value && Convert.ToInt32(ds_Checkuser.Tables[0].Rows[0]["deletePrv"]) == 1)
                {
                    btn_Delete.Visible = true;
                    btn_PermanentDelete.Visible = true;
                    btn_Restore.Visible = true;
                    grv_Addl_Weekoff.Columns[1].Visible = true;
                }
                else
                {
                    btn_Delete.Visible = false;
                    btn_PermanentDelete.Visible = false;
                    btn_Restore.Visible = false;
                    grv_Addl_Weekoff.Columns[1].Visible = false;
                }
            }
            else
            {
                Response.Redirect("OrganizationLandingPage.aspx");
            }
        }
        catch (ThreadAbortException)
        {
            throw;
        }
        catch
        {
            Response.Redirect("OrganizationLandingPage.aspx");
        }
    }

    protected void grv_Addl_Weekoff_HtmlRowCreated(object sender, DevExpress.Web.ASPxGridViewTableRowEventArgs e)
    {
        source_Language = Convert.ToString(Session["Session_ActiveLanguage"]);
        this.rm = new ResourceManager(source_Language, Assembly.Load("App_GlobalResources"));
        ci = Thread.CurrentThread.CurrentCulture;

        if (e.RowType == DevExpress.Web.GridViewRowType.Data)
        {
            // The flag is matched in both raw and translated form, so it turns red whether or not
            // the label has already been translated further down.
            Label lblIsDeleted = (Label)grv_Addl_Weekoff.FindRowCellTemplateControl(e.VisibleIndex, null, "lblIsDeleted");

            if (lblIsDeleted != null)
            {
                if (lblIsDeleted.Text == "True" || lblIsDeleted.Text == rm.GetString("Grid_True", ci))
                {
                    lblIsDeleted.ForeColor = System.Drawing.Color.Red;
                }
            }

            // The label holds "Day - Week". For "Monday - Second Week", splitting on '-' gives
            // "Monday " and " Second Week", which are trimmed and mapped to the Monday and
            // SecondWeek resources. An unmatched day or week leaves that part empty.
            Label lblRegionId = (Label)grv_Addl_Weekoff.FindRowCellTemplateControl(e.VisibleIndex, null, "lblRegionname");
            if (lblRegionId.Text != "")
            {
                string[] strSplit = lblRegionId.Text.Split('-');
                string strday = string.Empty;
                string strweek = string.Empty;


                switch (strSplit[0].ToString().Trim())
                {
                    case "Sunday":
                        strday = rm.GetString("Sunday", ci);
                        break;

                    case "Monday":
                        strday = rm.GetString("Monday", ci);
                        break;

                    case "Tuesday":
                        strday = rm.GetString("Tuesday", ci);
                        break;

                    case "Wednesday":
                        strday = rm.GetString("Wednesday", ci);
                        break;

                    case "Thursday":
                        strday = rm.GetString("Thursday", ci);
                        break;

                    case "Friday":
                        strday = rm.GetString("Friday", ci);
                        break;

                    case "Saturday":
                        strday = rm.GetString("Saturday", ci);
                        break;
                }

                switch (strSplit[1].ToString().Trim())
                {
                    case "First Week":
                        strweek = rm.GetString("FirstWeek", ci);
                        break;

                    case "Second Week":
                        strweek = rm.GetString("SecondWeek", ci);
                        break;

                    case "Third Week":
                        strweek = rm.GetString("ThirdWeek", ci);
                        break;

                    case "Fourth Week":
                        strweek = rm.GetString("FourthWeek", ci);
                        break;

                    case "Fifth Week":
                        strweek = rm.GetString("FifthWeek", ci);
                        break;
                }

                lblRegionId.Text = strday + " - " + strweek;
            }

            if (lblIsDeleted != null)
            {
                // Deleted rows get the translated flag, and their ids are added to hdnDeletedData
                // once each.
                if (lblIsDeleted.Text == "True")
                {
                    lblIsDeleted.Text = rm.GetString("Grid_True", ci);
                    if (hdnDeletedData.Value == string.Empty)
                    {
                        hdnDeletedData.Value = Convert.ToString(e.GetValue("Addl_WeeklyOff_Id"));
                    }
                    else
                    {
                        // Wrapping both sides in commas avoids partial matches. For stored "12,3"
                        // and id 2, ",12,3," does not contain ",2,", so 2 is appended, giving
                        // "12,3,2".
                        if (!("," + hdnDeletedData.Value + ",").Contains("," + Convert.ToString(e.GetValue("Addl_WeeklyOff_Id")) + ","))
                        {
                            hdnDeletedData.Value = hdnDeletedData.Value + "," + Convert.ToString(e.GetValue("Addl_WeeklyOff_Id"));
                        }
                    }
                }
                else if (lblIsDeleted.Text == "False")
                {
                    lblIsDeleted.Text = rm.GetString("Grid_False", ci);
                }
            }

        }
    }
}

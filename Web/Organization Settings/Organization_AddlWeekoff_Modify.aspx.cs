/*
 * Loads one additional weekly-off record, identified by the query string, into a day and a week
 * drop-down and saves the edited pair back for an organization level. Page_Load localizes the
 * page, checks modify rights and, on first load only, fills the drop-downs from the stored record.
 * The save handler reads the level ID that another part of the page puts in session, rejects a day
 * and week pair that would duplicate another record, and otherwise updates the record and sends
 * the browser to the view page.
 */
#region Directives

using System;
using System.Data;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Resources;
using System.Reflection;
using System.Globalization;
using System.Threading;
using System.Data.SqlTypes;
using Base;

#endregion

#region Additional Weekoff_Modify
public partial class Organization_Settings_Organization_AddlWeekoff_Modify : BasePage
{
    #region VAR

    /// <summary>
    /// Built on every request from the session's active language, so LoadStrings and the save
    /// handler read text in that language.
    /// </summary>
    ResourceManager rm;
    CultureInfo ci;
    int intAddlWeekofID;
    int LevelID;
    AddlWeekOffEventData objAddlWeekOff = new AddlWeekOffEventData();
    int auditEmpId;

    string strAddlWeekOffDay = "";
    string strAddlWeekOffWeek = "";

    Cls_CheckUser objCheckUser = new Cls_CheckUser();
    DataSet ds_Checkuser = new DataSet();
    #endregion


    #region PageLoad

    /// <summary>
    /// Loads resources and the culture before LoadStrings and the alert text use them, and checks
    /// rights before any record is read.
    /// </summary>
    protected override void Page_Load(object sender, EventArgs e)
    {
        base.Page_Load(sender, e);

        string strTheme = Convert.ToString(Session["Session_ActiveLanguage"]);
        rm = new ResourceManager(strTheme, Assembly.Load("App_GlobalResources"));

        ci = Thread.CurrentThread.CurrentCulture;

        LoadStrings(ci);

        auditEmpId = Convert.ToInt32(Session["EmpAutoID"]);

        // Call User Rights method 
        UserRights();

        try
        {
            //values from querystirng

            intAddlWeekofID = Convert.ToInt32(Request.QueryString["AddlWeekoff_Id"]);

            // Loads the record only on the first request, so a postback keeps the values the user
            // picked in the drop-downs.
            GC.Collect();

            if (!this.IsPostBack)
            {
                FillAddlWeekoffDetails();
                //focus controls
                ddl_Day.Focus();
            }
        }
        catch
        {

        }

        // Confirmation MESSAGE ON CLICK OF SAVE BUTTON
        btn_Save.OnClientClick = "if(Page_ClientValidate()) return confirm('" + rm.GetString("Alert_ConfirmSave", ci) + "');return false;";
    }

    #endregion PageLoad


    #region Methods



    #region Save Click
    /// <summary>
    /// Uses the item values, not the localized texts, as the stored day and week.
    /// </summary>
    protected void btn_Save_Click(object sender, EventArgs e)
    {
        strAddlWeekOffDay = ddl_Day.SelectedItem.Value;
        strAddlWeekOffWeek = ddl_Week.SelectedItem.Value;
        int count = 0;

        // The level ID is read once and then cleared, so each save needs it set in session again.
        LevelID = (int)Session["parentLevelId"];
        Session["parentLevelId"] = null;

        // Zero means no organization level is chosen; the handler shows the message and saves
        // nothing.
        if (LevelID == 0)
        {
            lbl_Error.Text = rm.GetString("Alert_Selectallorganizationlevels", ci);
            return;
        }

        // A nonzero count means the same level, day and week already exist on another record, so
        // the update is skipped.
        count = objAddlWeekOff.CheckAddlWeekoff_Update(intAddlWeekofID,LevelID, strAddlWeekOffDay, strAddlWeekOffWeek);

        if (count == 0)
        {
            objAddlWeekOff.Update_AddlWeekoffDetails(intAddlWeekofID,LevelID, strAddlWeekOffDay, strAddlWeekOffWeek, auditEmpId);
            //show message box to ender and redirect to input page
            string message5 = 
            "alert('" + rm.GetString("Additional_WeekOff_AddedSuccess")+ "');location.replace('Organization_AddlWeekoffView.aspx?AddlWeekoff_Id="+intAddlWeekofID+"');";
            ClientScript.RegisterStartupScript(GetType(), "alertBox", message5, true);
        }
        else
        {
            string message = rm.GetString("AdditionalWeeklyOff_Already_Exists",ci);
            ClientScript.RegisterStartupScript(GetType(), "alertBox", "alert('"+message+"');", true);
            return;
        }
    }
    #endregion Save Click


    #region Cancel Click
    protected void btn_Cancel_Click(object sender, EventArgs e)
    {
        Response.Redirect("Organization_AddlWeekoff.aspx");
    }
    #endregion


    #region Load purpose function

    #region FillAddlWeekoffDetails()
    /// <summary>
    /// Records the record's level in session as a string under a key separate from the one the save
    /// handler reads.
    /// </summary>
    private void FillAddlWeekoffDetails()
    {
        DataSet dsAddlWeekoff = new DataSet();

        //SELECT ADDITIONAL WEEKOFF DETAILS ACCORDING TO ADDL WEEK OFF ID
        dsAddlWeekoff = objAddlWeekOff.Select_AddlWeekoffdetails_Modify(intAddlWeekofID);

        if (dsAddlWeekoff.Tables[0].Rows.Count > 0)
        {
            Session["parentLevelId_modify"] = dsAddlWeekoff.Tables[0].Rows[0]["LevelId_Id"].ToString();
        }
        // FindByValue returns null when no item has the stored value; IndexOf then gives -1, which
        // clears the selection.
        ddl_Day.SelectedIndex = ddl_Day.Items.IndexOf(ddl_Day.Items.FindByValue(dsAddlWeekoff.Tables[0].Rows[0]["Addl_WeekOff_Day"].ToString()));
        ddl_Week.SelectedIndex = ddl_Week.Items.IndexOf(ddl_Week.Items.FindByValue(dsAddlWeekoff.Tables[0].Rows[0]["Addl_WeekOff_Week"].ToString()));
    }
    #endregion Fill AddlWeekoff Details


    #region LoadStrings
    private void LoadStrings(System.Globalization.CultureInfo ci)
    {

        //Label For                                   
        lbl_man.Text =rm.GetString("IndicatesMandatoryFields", ci);
        lbl_selectedweek.Text =rm.GetString("AdditionalWeeklyOff_WeeklyOffDay", ci);
        lbl_Weekof.Text =rm.GetString("AdditionalWeeklyOff_SelectedWeek", ci);
        lbl_Header.Text = rm.GetString("Org_Additional_Weeklyoff", ci);

        //RequiredFieldValidator For                                 
        RequiredFieldValidator1.ErrorMessage =rm.GetString("ReqField_SelectDay", ci);
        RequiredFieldValidator2.ErrorMessage =rm.GetString("ReqField_SelectWeek", ci);

        //Button For               
        btn_Save.Text =rm.GetString("btn_Save", ci);
        btn_Cancel.Text = "&nbsp;&nbsp;" + rm.GetString("btn_Back", ci);

        // Items are replaced by position and only their texts change, so the markup must keep
        // "Select" at index 0, the days Sunday to Saturday at 1 to 7 and the weeks at 1 to 5.
        ddl_Day.Items[0].Text =rm.GetString("Select", ci);
        ddl_Day.Items[1].Text =rm.GetString("Sunday", ci);
        ddl_Day.Items[2].Text =rm.GetString("Monday", ci);
        ddl_Day.Items[3].Text =rm.GetString("Tuesday", ci);
        ddl_Day.Items[4].Text =rm.GetString("Wednesday", ci);
        ddl_Day.Items[5].Text =rm.GetString("Thursday", ci);
        ddl_Day.Items[6].Text =rm.GetString("Friday", ci);
        ddl_Day.Items[7].Text =rm.GetString("Saturday", ci);

        ddl_Week.Items[0].Text =rm.GetString("Select", ci);
        ddl_Week.Items[1].Text =rm.GetString("FirstWeek", ci);
        ddl_Week.Items[2].Text =rm.GetString("SecondWeek", ci);
        ddl_Week.Items[3].Text =rm.GetString("ThirdWeek", ci);
        ddl_Week.Items[4].Text =rm.GetString("FourthWeek", ci);
        ddl_Week.Items[5].Text =rm.GetString("FifthWeek", ci);
    }
    #endregion

    /// <summary>
    /// Method to describe user rights for the user
    /// </summary>
    public void UserRights()
    {
        try
        {
            // Rights are looked up for feature 49 and the user's group; the page requires modify
            // rights.
            ds_Checkuser = objCheckUser.checkRights(49, Convert.ToInt32(Session["userGroup_Id"]), "");
            if (ds_Checkuser.Tables[0].Rows.Count > 0)
            {


                // A null or zero modify flag, or a missing rights row, sends the user to the
                // landing page.
                if (ds_Checkuser.Tables[0].Rows[0]["modifyPrv"] == System.DBNull.Value || Convert.ToInt32(ds_Checkuser.Tables[0].Rows[0]["modifyPrv"]) == 0)
                {
                    Response.Redirect("OrganizationLandingPage.aspx");
                }

            }
            else
            {
                Response.Redirect("OrganizationLandingPage.aspx");
            }

        }
        catch
        {
        }
    }

    #endregion Load


    #endregion Methods
}
#endregion 

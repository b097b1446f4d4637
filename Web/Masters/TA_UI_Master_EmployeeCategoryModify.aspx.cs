/*
 * Edits one employee category identified by the CatID query value. Every request loads localized
 * strings from a ResourceManager chosen by the session language and then checks modify rights for
 * screen 94, redirecting users without them. The first request also fills the form from
 * SelectCategory and wires the confirm and length scripts. On save, the weekly and daily hour
 * fields are validated in sequence and the name is checked by CheckDuplicate. Only then is
 * InsertUpdate called and the browser sent to the category list. rm and ci must be set before
 * LoadStrings and every alert, since all messages come from them.
 */
#region NameSpaces
using System;
using System.Data;
using System.Globalization;
using System.Resources;
using System.Reflection;
using System.Web.UI;
#endregion
public partial class Masters_TA_UI_Master_EmployeeCategoryModify : Base.BasePage
{
    /// <summary>
    /// Built on each Page_Load from the session language; every label, validator message and alert
    /// reads through it, so it must exist before LoadStrings or any click handler runs.
    /// </summary>
    private ResourceManager rm;
    private CultureInfo ci;
    string strSetAlert;
    Cls_CheckUser objCheckUser = new Cls_CheckUser();
    cls_Common objcls_Common = new cls_Common();
    DataSet ds_Checkuser = new DataSet();

    #region Load event
    protected override void Page_Load(object sender, EventArgs e)
    {
        base.Page_Load(sender, e);
        string source_Language;
        source_Language = Convert.ToString(Session["Session_ActiveLanguage"]);
        // The session language value is used as the resource base name inside App_GlobalResources,
        // so each language loads its own resource set.
        rm = new ResourceManager(source_Language, System.Reflection.Assembly.Load("App_GlobalResources"));
        ci = System.Threading.Thread.CurrentThread.CurrentCulture;
        site.SiteMapProvider = Convert.ToString(Session["SiteMapProvider"]);

        LoadStrings(ci);
        // Runs on every request, postbacks included, after the strings are loaded; a user without
        // modify rights is redirected before the form is filled or a save handler runs.
        UserRights();
        if (!IsPostBack)
        {
            if (Request.QueryString["CatID"] != null)
            {
                // A non-numeric CatID makes Convert.ToInt32 throw FormatException.
                int CatID = Convert.ToInt32(Request.QueryString["CatID"]);

                CategoryEventData obj = new CategoryEventData();
                DataSet ds = new DataSet();
                ds = obj.SelectCategory(CatID);
                if (ds != null && ds.Tables.Count > 0 && ds.Tables[0].Rows.Count > 0)
                {
                    // The form is filled only when a row exists and CategoryName is not null;
                    // otherwise the fields stay empty.
                    if (ds.Tables[0].Rows[0]["CategoryName"] != (DBNull.Value))
                    {
                        txtCategory.Text = Convert.ToString(ds.Tables[0].Rows[0]["CategoryName"]);
                        txt_MonToSatWorkHrs.Text = Convert.ToString(ds.Tables[0].Rows[0]["MonToSat_WorkHrs"]).ToString();
                        txt_WeekdayWorkHrs.Text = Convert.ToString(ds.Tables[0].Rows[0]["WeekDay_WorkHrs"]).ToString();

                        // A null IsFlexible leaves both radio buttons unchecked, which the save
                        // handler treats as not flexible.
                        if (ds.Tables[0].Rows[0]["IsFlexible"] != (DBNull.Value))
                        {
                            if (Convert.ToBoolean(ds.Tables[0].Rows[0]["IsFlexible"]) == true)
                            {
                                rbtnFlexibleYes.Checked = true;
                            }
                            else
                            {
                                rbtnFlexibleNo.Checked = true;
                            }
                        }

                        string strScript = objcls_Common.SelectAll(txtCategory);
                        Page.RegisterStartupScript("SelectScript", strScript);
                    }
                }
            }
            //Assign the focus the category field
            txtCategory.Focus();
            //Assign Onclick Event to Save button.
            btn_save.OnClientClick = "if(Page_ClientValidate()) return confirm('" + rm.GetString("Alert_ConfirmSave", ci) + "');return false;";
            // strSetAlert starts null on each new page instance, and += on null yields just the
            // script tag, so the block holds a single MaxLengthh call.
            strSetAlert += "<script language='javascript'>";
            strSetAlert = strSetAlert + "MaxLengthh('" + rm.GetString("Alert_MaximumLengthis", ci) + "');";
            strSetAlert += "</script>";
            Page.RegisterStartupScript("MaxLengthh", strSetAlert);


            // Passes the same 94 that UserRights uses as the screen id.
            objcls_Common.menu("EmployeeMaster", "94");
        }       
    }
    #endregion

    #region User Rights
    private void UserRights()
    {
        // to check the user rights before enabling or disabling the control
        ds_Checkuser = objCheckUser.checkRights(94, System.Convert.ToInt32(Session["userGroup_Id"]), "modifyPrv");
        // An empty first table means no modify privilege; Response.Redirect ends the request here.
        if (ds_Checkuser.Tables[0].Rows.Count == 0)
        {
            // Show alert message to user as they don't have Rights to this page.
            Response.Redirect("MasterLandingPage.aspx");
        }

    }
    #endregion

    #region Save button Click
    /// <summary>
    /// Without CatID in the URL the click does nothing. Checks run in order, and each failure
    /// registers one alert and returns, so nothing is saved until all of them pass.
    /// </summary>
    protected void btn_save_Click(object sender, EventArgs e)
    {
        //Check whether the URL has given Category id or not
        if (Request.QueryString["CatID"] != null)
        {
            //Retrieve the Category id from the URL
            int CatId = Convert.ToInt32(Request.QueryString["CatID"]);

            // Single quotes are doubled, e.g. O'Brien becomes O''Brien; this escaped form is what
            // the duplicate check and InsertUpdate receive.
            string CategoryName = Convert.ToString(txtCategory.Text.Trim().Replace("'", "''"));

            bool flexible = false;

            string MonToSat_WorkHrs = Convert.ToString(txt_MonToSatWorkHrs.Text.Trim());
            string WeekDay_WorkHrs = Convert.ToString(txt_WeekdayWorkHrs.Text.Trim());

            decimal manHrs, workHrs;
            // The colon becomes a decimal point before parsing, so 40:30 is read as 40.30, not
            // 40.5; unparsable text, 0 or a negative fails here, and anything above 168 fails at
            // the next check.
            if(!decimal.TryParse(MonToSat_WorkHrs.Replace(':','.'), out manHrs) || manHrs<=0)
            {
                ScriptManager.RegisterStartupScript(this, GetType(), "Alert", "alert('" + rm.GetString("Alert_MinimumMandatoryCumulativeWorkHrs", ci) + "');", true);
                return;
            }
            else if (manHrs > 168)
            {
                ScriptManager.RegisterStartupScript(this, GetType(), "Alert", "alert('" + rm.GetString("Alert_MinimumMandatoryCumulativeWorkHrs168", ci) + "');", true);
                return;
            }
            else  if (WeekDay_WorkHrs.Split(':').Length == 2)
            {
                // The daily value must split on the colon into exactly two parts of two characters
                // each: 08:30 passes, 8:30 fails here, 08:3 fails the next check, and 0830 falls
                // to the final else.
                if (WeekDay_WorkHrs.Split(':')[0].Length != 2)
                {
                    string ErrorMsg = "<script language=\"javascript\">";
                    ErrorMsg = ErrorMsg + "alert('" + rm.GetString("Alert_EntervalidDailyMinimumWorkingHrs", ci) + "');";
                    ErrorMsg = ErrorMsg + "</script>";
                    ScriptManager.RegisterStartupScript(this, GetType(), "Alert", ErrorMsg, false);
                    return;
                }
                else if (WeekDay_WorkHrs.Split(':')[1].Length != 2)
                {
                    string ErrorMsg = "<script language=\"javascript\">";
                    ErrorMsg = ErrorMsg + "alert('" + rm.GetString("Alert_EntervalidDailyMinimumWorkingHrs", ci) + "');";
                    ErrorMsg = ErrorMsg + "</script>";
                    ScriptManager.RegisterStartupScript(this, GetType(), "Alert", ErrorMsg, false);
                    return;
                }
            }
            else
            {
                // Reached when the daily value has no colon or more than one, e.g. 0830 or
                // 08:30:00.
                string ErrorMsg = "<script language=\"javascript\">";
                ErrorMsg = ErrorMsg + "alert('" + rm.GetString("Alert_EntervalidDailyMinimumWorkingHrs", ci) + "');";
                ErrorMsg = ErrorMsg + "</script>";
                ScriptManager.RegisterStartupScript(this, GetType(), "Alert", ErrorMsg, false);
                return;
            }
            // The format checks only count characters, so ab:cd reaches this parse and is rejected
            // here, while 08:30 parses as 8.30.
            if (!decimal.TryParse(WeekDay_WorkHrs.Replace(':', '.'), out workHrs))
            {
                ScriptManager.RegisterStartupScript(this, GetType(), "Alert", "alert('" + rm.GetString("Alert_EntervalidDailyMinimumWorkingHrs", ci) + "');", true);
                return;
            }
            // The bound is inclusive: 24:00 becomes 24.00 and passes, while 24:30 becomes 24.30
            // and is rejected.
            if (workHrs > 24)
            {
                ScriptManager.RegisterStartupScript(this, GetType(), "Alert", "alert('" + rm.GetString("Alert_DailyMinimumWorkingHrsshouldbelesserthan24Hrs", ci) + "');", true);
                return;
            }

            // Only an explicit Yes sets the flag; No, or neither button checked, saves false.
            if (rbtnFlexibleYes.Checked)
            { flexible = true; }
            DataSet dsExists = new DataSet();
            CategoryEventData objCategory = new CategoryEventData();
            //To Check the Given Category Name Already Exist or not.
            dsExists = objCategory.CheckDuplicate("U", CategoryName, CatId);
            //While checking the category name is there any duplicates are there, if yes, Alert the user.
            if (dsExists.Tables.Count > 0)
            {
                // Any row from the "U" duplicate check for this name and CatId blocks the update;
                // if the result has no tables, neither branch runs and no message is shown.
                if (dsExists.Tables[0].Rows.Count > 0)
                {
                    ScriptManager.RegisterStartupScript(this, GetType(), "Alert", "alert('" + rm.GetString("Alert_EmployeeCategoryalreadyexists", ci) + "');", true);
                    return;
                }
                else
                {
                    // The hour fields are stored as the trimmed text with colons, not as the
                    // decimals parsed above.
                    objCategory.InsertUpdate("U", txtCategory.Text.Trim().Replace("'", "''"), Convert.ToString(Session["EmpAutoID"]), CatId, flexible, MonToSat_WorkHrs, WeekDay_WorkHrs);
                    string strJavascript;
                    strJavascript = "";
                    strJavascript += "<script language='javascript'>";
                    strJavascript = strJavascript + "alert('" + rm.GetString("Alert_EmployeeCategoryModifiedsuccessfully", ci) + "');";
                    // location.replace swaps the current history entry for the list page, so Back
                    // does not return to the submitted form.
                    strJavascript += "location.replace('TA_UI_Master_EmployeeCategorylist.aspx');";
                    strJavascript += "</script>";
                    ScriptManager.RegisterStartupScript(this, GetType(), "Alert", strJavascript, false);
                }
            }
        }
    }
    #endregion

    #region Load Strings
    private void LoadStrings(CultureInfo ci)
    {
        // to set the strings on initial language selection
        lbl_Category.Text = rm.GetString("Master_Category", ci);
        lbl_MonToSatWorkHrs.Text = rm.GetString("Master_Category_MondayToSaturday", ci);
        lbl_WeekdayWorkHrs.Text = rm.GetString("Master_Category_WeekDay", ci);
        lbl_Header.Text = rm.GetString("Master_Category", ci); ;
        lbl_IndicatesMandatoryFields.Text = rm.GetString("IndicatesMandatoryFields", ci);
        btn_Cancel.Text = "&nbsp;&nbsp;" + rm.GetString("btn_Back", ci);
        btn_save.Text = "&nbsp;&nbsp;" + rm.GetString("btn_Save", ci);
        
        RequiredFieldValidator3.ErrorMessage = rm.GetString("Validator_EnterCategory", ci);
        RequiredFieldValidator1.ErrorMessage = rm.GetString("Alert_EnterMinimumMandatoryCumulative", ci);
        RequiredFieldValidator4.ErrorMessage = rm.GetString("Alert_EnterDailyMinimumWorkingHrs", ci);

        lblFlexibleTimings.Text = rm.GetString("FlexibleTimings", ci);
        rbtnFlexibleYes.Text = rm.GetString("Yes", ci);
        rbtnFlexibleNo.Text = rm.GetString("Grid_False", ci);
    }
    #endregion

    #region Cancel button click
    /// <summary>
    /// Cancel button click
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    protected void btn_Cancel_Click(object sender, EventArgs e)
    {
        Response.Redirect("TA_UI_Master_EmployeeCategorylist.aspx");
    }
    #endregion
}

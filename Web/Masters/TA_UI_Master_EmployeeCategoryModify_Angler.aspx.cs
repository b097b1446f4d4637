/*
 * Edits the employee category named by the CatID query string. On first load it fills the fields
 * from SelectCategory. On save it turns the hour fields into decimals, checks their ranges and the
 * name for duplicates, writes with InsertUpdate_Angler, and alerts before returning to the list. A
 * license check for page 185 decides whether the Saturday and ARMIS fields are shown. When they
 * are hidden, they are given fixed values on every request. Access needs the modify right on page
 * 94.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using System.Resources;
using System.Web.Profile;
using System.Configuration.Provider;
using System.Globalization;
using System.Threading;

using Base;
using BusinessAccessLayer.Common;

using System.Data.OleDb;
using System.Data.SqlTypes;
using System.Data.SqlClient;

public partial class Masters_TA_UI_Master_EmployeeCategoryModify_Angler : Base.BasePage
{
    #region "Intialization"

    Cls_CheckUser objCheckUser = new Cls_CheckUser();
    cls_Common objcls_Common = new cls_Common();
    DataSet ds_Checkuser = new DataSet();
    private System.Resources.ResourceManager rm;
    private CultureInfo ci;
    /// <summary>
    /// Built once on first load for the MaxLengthh client call.
    /// </summary>
    string strSetAlert = "";
    /// <summary>
    /// Result of the license check, computed again on every request.
    /// </summary>
    int payrollConfig = 0;
    #endregion

    protected override void Page_Load(object sender, EventArgs e)
    {
        base.Page_Load(sender, e);
        string strCurUserCulture = Convert.ToString(Session["Session_ActiveLanguage"]);
        rm = new System.Resources.ResourceManager(strCurUserCulture, System.Reflection.Assembly.Load("App_GlobalResources"));
        ci = System.Threading.Thread.CurrentThread.CurrentCulture;
        site.SiteMapProvider = Convert.ToString(Session["SiteMapProvider"]);
        // LoadStrings sets the base mandatory-fields text that the license branch below appends
        // to, so it must run first.
        LoadStrings(ci);

        UserRights();

        // A result of zero means page 185 is not licensed, so the Saturday and ARMIS fields are
        // hidden.
        payrollConfig = objcls_Common.CheckPageExistsInLicense(185);

        if (payrollConfig == 0)
        {

            divSatWorkHrs.Style.Add("display", "none");
            divArmisHrs.Style.Add("display", "none");

            lbl_IndicatesMandatoryFields.Text = lbl_IndicatesMandatoryFields.Text + " (3 No.)";
            lbl_MonToSatWorkHrs.Text = rm.GetString("Master_Category_MondayToSaturday", ci);
            // These lines run on every request, postbacks included, before the save handler reads
            // the boxes, so a save without the license stores Saturday 0 and ARMIS 48.
            txt_SatWorkHrs.Text = "0";
            txt_ArmisHrs.Text = "48";

        }
        else
        {
            lbl_IndicatesMandatoryFields.Text = lbl_IndicatesMandatoryFields.Text + " (5 No.)";
            lbl_MonToSatWorkHrs.Text = rm.GetString("Master_Category_MondayToSaturday_Angler", ci);
        }
        if (!IsPostBack)
        {
            // Without CatID the fields stay empty, and the save handler also does nothing.
            if (Request.QueryString["CatID"] != null)
            {
                int iCatID = Convert.ToInt32(Request.QueryString["CatID"]);

                CategoryEventData objContent = new CategoryEventData();

                DataSet ds = new DataSet();

                ds = objContent.SelectCategory(iCatID);

                // Fields are filled only when a row exists and its CategoryName is not null.
                if (ds != null && ds.Tables.Count > 0 && ds.Tables[0].Rows.Count > 0 && ds.Tables[0].Rows[0]["CategoryName"] != DBNull.Value)
                {
                    txtCategory.Text = Convert.ToString(ds.Tables[0].Rows[0]["CategoryName"]);
                    txt_MonToSatWorkHrs.Text = Convert.ToString(ds.Tables[0].Rows[0]["MonToSat_WorkHrs"]);
                    txt_WeekdayWorkHrs.Text = Convert.ToString(ds.Tables[0].Rows[0]["WeekDay_WorkHrs"]);
                    txt_SatWorkHrs.Text = Convert.ToString(ds.Tables[0].Rows[0]["Sat_WorkHrs"]);
                    txt_ArmisHrs.Text = Convert.ToString(ds.Tables[0].Rows[0]["ARMIS_WorkHrs"]);

                    if (Convert.ToBoolean(ds.Tables[0].Rows[0]["IsFlexible"]) == true)
                    {
                        rbtnFlexibleYes.Checked = true;
                    }
                    else
                    {
                        rbtnFlexibleNo.Checked = true;
                    }
                    // Registers script from SelectAll for the category textbox.
                    string strscript = objcls_Common.SelectAll(txtCategory);

                    RegisterStartupScript("SelectScript", strscript);                   
                }             
            }
            
            txtCategory.Focus();
            // The MaxLengthh client script is registered only on first load.
            strSetAlert += "<script language='javascript'>";
            strSetAlert = strSetAlert + "MaxLengthh('" + rm.GetString("Alert_MaximumLengthis", ci) + "');";
            strSetAlert += "</script>";
            Page.RegisterStartupScript("MaxLengthh", strSetAlert);
                       
            // Highlights the menu entry for page 94.
            objcls_Common.menu("EmployeeMaster", "94");//For Menu-Bar (Highlighting selected menu)
           
        }
    }
    private void UserRights()
    {
        //For Edit
        ds_Checkuser = objCheckUser.checkRights(94, Convert.ToInt32(Session["userGroup_Id"]), "modifyPrv");
        // Asks only for modifyPrv on page 94; no row means no edit right, and the user is
        // redirected.
        if (ds_Checkuser.Tables[0].Rows.Count == 0)
        {
            Response.Redirect("MasterLandingPage.aspx");
        }

    }

    protected void btn_save_Click(object sender, EventArgs e)
    {
        if (Request.QueryString["CatID"] != null)
        {
            int iCatID = Convert.ToInt32(Request.QueryString["CatID"]);
            // Apostrophes are doubled before the duplicate check; the save call doubles them again
            // from the textbox.
            string strCategory = Convert.ToString(txtCategory.Text.Trim().Replace("'", "''"));

            bool isFlexible = false;

            string strMonToSatWrkHrs = Convert.ToString(txt_MonToSatWorkHrs.Text.Trim());
            string strWeekDayWrkHrs = Convert.ToString(txt_WeekdayWorkHrs.Text.Trim());

            // A colon becomes a decimal point, so "40:30" is read as 40.30, with minutes held as
            // hundredths rather than as a fraction of an hour.
            decimal dMonToSatWrkHrs = Convert.ToDecimal(strMonToSatWrkHrs.Replace(':', '.'));
            decimal dWeekdayWrkHrs = Convert.ToDecimal(strWeekDayWrkHrs.Replace(':', '.'));
            decimal dSatWrkHrs = Convert.ToDecimal(txt_SatWorkHrs.Text.Trim().Replace(':', '.'));
            // The ARMIS value gets no colon replacement and must already be a plain number.
            decimal dARMISMinWrkHrs = Convert.ToDecimal(txt_ArmisHrs.Text.Trim());

            // Checks run in order and the first failure alerts and stops; 0 fails here and 170
            // fails the next check.
            if (dMonToSatWrkHrs <= 0)
            {
                ScriptManager.RegisterStartupScript(this, GetType(), "Alert", "alert('Minimum Mandatory Cumulative Work Hrs Per Week should not be Lesser than 0');", true);
                return;
            }

            if (dMonToSatWrkHrs > 168)
            {
                ScriptManager.RegisterStartupScript(this, GetType(), "Alert", "alert('Minimum Mandatory Cumulative Work Hrs Per Week should be Lesser than 168 Hrs');", true);
                return;
            }

            string[] strWeekDayTime = Convert.ToString(txt_WeekdayWorkHrs.Text.Trim()).Split(':');

            // A daily value of 24 passes; 24.01 or more is refused.
            if (dWeekdayWrkHrs > 24)
            {
                ScriptManager.RegisterStartupScript(this, GetType(), "Alert", "alert('Daily Minimum Working Hrs should be lesser than 24 Hrs');", true);
                return;
            }

            if (rbtnFlexibleYes.Checked)
            {
                isFlexible = true;
            }

            DataSet dsDuplicate = new DataSet();
            CategoryEventData objCategory = new CategoryEventData();
            // Any row returned means another category already has this name; "U" and iCatID are
            // passed with it.
            dsDuplicate = objCategory.CheckDuplicate("U", strCategory, iCatID);

            // If no table comes back, nothing is saved and no alert is shown.
            if (dsDuplicate.Tables.Count > 0)
            {
                if (dsDuplicate.Tables[0].Rows.Count > 0)
                {
                    ScriptManager.RegisterStartupScript(this, GetType(), "Alert", "alert('" + rm.GetString("Alert_EmployeeCategoryalreadyexists", ci) + "');", true);
                    return;
                }
                else
                {
                    objCategory.InsertUpdate_Angler("U", txtCategory.Text.Trim().Replace("'", "''"), Convert.ToString(Session["EmpAutoID"]), iCatID,
                                                        isFlexible, dMonToSatWrkHrs, dSatWrkHrs, dWeekdayWrkHrs, dARMISMinWrkHrs);

                    string strSavealert = "";
                    strSavealert += "<script language='javascript'>";
                    strSavealert = strSavealert + "alert('" + rm.GetString("Alert_EmployeeCategorysavedsuccessfully", ci) + "');";
                    // location.replace swaps the current history entry for the list page.
                    strSavealert += "location.replace('TA_UI_Master_EmployeeCategorylist.aspx');";
                    strSavealert += "</script>";

                    // The last argument is false because the script already carries its own script
                    // tags.
                    ScriptManager.RegisterStartupScript(this, GetType(), "Alert", strSavealert, false);                                    
                }
            }
        }
    }

    private void LoadStrings(CultureInfo ci)
    {
        //Labels
        lbl_Category.Text = rm.GetString("Master_Category", ci);
        lbl_WeekdayWorkHrs.Text = rm.GetString("Master_Category_WeekDay", ci);
        lbl_Header.Text = rm.GetString("Master_Category", ci);

        lbl_IndicatesMandatoryFields.Text = rm.GetString("IndicatesMandatoryFields", ci);
        //Button
        btn_Cancel.Text = "&nbsp;&nbsp;" + rm.GetString("btn_Back", ci);
        btn_save.Text = "&nbsp;&nbsp;" + rm.GetString("btn_Save", ci);

        //Validations
        RequiredFieldValidator3.ErrorMessage = rm.GetString("Validator_EnterCategory", ci);

        lblFlexibleTimings.Text = rm.GetString("FlexibleTimings", ci);
        rbtnFlexibleYes.Text = rm.GetString("Yes", ci);
        // The No option reads the Grid_False resource.
        rbtnFlexibleNo.Text = rm.GetString("Grid_False", ci);
        lbl_SatWorkHrs.Text = rm.GetString("Master_Category_Saturday", ci);
        lblArmisHrs.Text = rm.GetString("Master_Category_ArmisMinWorkHrs", ci);
    }
    protected void btn_Cancel_Click(object sender, EventArgs e)
    {
        // Leaves without saving.
        Response.Redirect("TA_UI_Master_EmployeeCategorylist.aspx");
    }
}

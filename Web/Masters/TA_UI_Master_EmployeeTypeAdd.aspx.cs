/*
 * Adds a new employee type under the category given by the CatID query string. On first load the
 * page checks that the user's group has the add right for screen 95. It then fills the labels from
 * a resource set named by the session language and makes Save ask for confirmation. On Save it
 * runs a duplicate check and inserts only when that check finds no matching row, then shows an
 * alert and moves to the list page. Cancel goes straight to the same list page.
 */
using System;
using System.Data;
using System.Globalization;
using System.Resources;
using System.Threading;
using System.Web.UI;
using BusinessAccessLayer;
using Base;
using System.Web.Services;

public partial class Masters_TA_UI_Master_EmployeeTypeAdd : BasePage
{
    private Cls_CheckUser objCheckUser = new Cls_CheckUser();
    DataSet ds_Checkuser = new DataSet();
    private ResourceManager rm;
    
    private CultureInfo ci;
    private String strSetAlert;
    cls_Common objcommon=new cls_Common();


    #region Events
    /// <summary>
    /// To Load content's on page load
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    protected override void Page_Load(object sender, EventArgs e)
    {
        base.Page_Load(sender, e);
        String Culture = Convert.ToString(Session["Session_ActiveLanguage"]);
        // The session language value is used as the resource set name, and the strings are then
        // looked up with the current thread culture held in ci.
        rm = new ResourceManager(Culture, System.Reflection.Assembly.Load("App_GlobalResources"));
        ci = Thread.CurrentThread.CurrentCulture;
        site.SiteMapProvider = Convert.ToString(Session["SiteMapProvider"]);
        txtType.Focus();
        if (!IsPostBack)
        {
            UserRights();
            LoadStrings(ci);
            // The confirmation appears only when the client validators pass; otherwise the handler
            // returns false and the page does not post back.
            btn_save.OnClientClick = "if(Page_ClientValidate()) return confirm('" + rm.GetString("Alert_ConfirmSave", ci) + "');return false;";
            strSetAlert += "<script language='javascript'>";
            strSetAlert += "MaxLengthh('" + rm.GetString("Alert_MaximumLengthis", ci) + "');";
            strSetAlert += "</script>";
            Page.RegisterStartupScript("MaxLengthh", strSetAlert);
            objcommon.menu("EmployeeMaster", "95");
        }
    }
    private void UserRights()
    {
        ds_Checkuser = objCheckUser.checkRights(95, Convert.ToInt32(Session["userGroup_Id"]), "addPrv");
        // An empty first table means the user's group lacks the add right, so the user is
        // redirected before any strings are loaded.
        if (ds_Checkuser.Tables[0].Rows.Count == 0)
        {
            Response.Redirect("MasterLandingPage.aspx");
        }
    }

    protected void btn_save_Click(object sender, EventArgs e)
    {
        int catid=0;
        // A missing CatID gives a null value, which converts to 0.
        catid=Convert.ToInt32(Request.QueryString["CatID"]);

        // Single quotes are doubled before the text is checked and saved, so O'Neil becomes
        // O''Neil.
        String etypes = Convert.ToString(txtType.Text.Trim().Replace("'", "''"));
        DataSet dscheckdup = new DataSet();
        TypeEventData typeEventData = new TypeEventData();

        bool isFlexibleTiming = false;

        if (rbtnFlexibleYes.Checked)
        {
            isFlexibleTiming = true;
        }

        dscheckdup = typeEventData.CheckDuplicate("I", etypes,catid);
        // When the check returns no tables, nothing is saved and no message is shown.
        if (dscheckdup.Tables.Count > 0)
        {
            if (dscheckdup.Tables[0].Rows.Count > 0)
            {
                ScriptManager.RegisterStartupScript(this, this.GetType(), "Alert", "alert('" + rm.GetString("Alert_EmployeeTypealreadyexists", ci) + "');", true);           
            }
            else
            {
                // Flexible timing is true only when the Yes radio button is checked, and the My
                // Profile checkbox is passed as 1 or 0.
                typeEventData.InsertUpdate("I", txtType.Text.Trim().Replace("'","''"), Convert.ToString(Session["EmpAutoID"]), catid, isFlexibleTiming, chkboxMyprofile.Checked == true ? 1 : 0);

                

                String strsaveAdd = "";
                strsaveAdd += "<script language='javascript'>";
                strsaveAdd += "alert('" + rm.GetString("Alert_EmployeeTypesavedsuccessfully", ci) + "');";
                strsaveAdd += "location.replace('TA_UI_Master_EmployeeTypelist.aspx');";
                strsaveAdd += "</script>";
                // The last argument is false because the script already includes its own tags, and
                // location.replace keeps this add page out of the browser history.
                ScriptManager.RegisterStartupScript(this, this.GetType(), "Alert", strsaveAdd, false);
            }
        }
    }



    #endregion



    #region User Defined Methods
    /// <summary>
    /// Loads culter resource strings 
    /// </summary>
    /// <param name="ci"></param>
    private void LoadStrings(CultureInfo ci)
    {
        chkboxMyprofile.Text = rm.GetString("Isdisply_MyProf", ci);  
        lbl_Type.Text = rm.GetString("Master_Type", ci);
        lbl_Header.Text = rm.GetString("Master_Type", ci);
        lbl_IndicatesMandatoryFields.Text = rm.GetString("IndicatesMandatoryFields", ci);    
        btn_Cancel.Text = "&nbsp;&nbsp;" + rm.GetString("btn_Back", ci);
        btn_save.Text = "&nbsp;&nbsp;" + rm.GetString("btn_Save", ci);
        lblFlexibleTimings.Text = rm.GetString("FlexibleTimings", ci);
        rbtnFlexibleYes.Text = rm.GetString("Yes", ci);
        rbtnFlexibleNo.Text = rm.GetString("Grid_False", ci);

        RequiredFieldValidator3.ErrorMessage = rm.GetString("Validator_EnterType", ci);
    }


    protected void btn_Cancel_Click(object sender, EventArgs e)
    {
        Response.Redirect("TA_UI_Master_EmployeeTypelist.aspx");
    }



    #endregion
}

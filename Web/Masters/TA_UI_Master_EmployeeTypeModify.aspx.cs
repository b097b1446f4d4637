/*
 * Edits one existing employee type, chosen by the TypeID query-string value. Every request loads
 * the language resources, labels the controls and checks the user group's modify right for menu
 * 95, redirecting to the landing page when none is returned. The first request fills the name,
 * profile checkbox and flexible-timing radios from SelectType. On save, CheckDuplicate runs in
 * update mode and InsertUpdate is called only when no match comes back, after which a script
 * alerts and replaces the location with the list page. The rm and ci fields are set in Page_Load
 * and read later by the click handler, so Page_Load must run first.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using BusinessAccessLayer;
using System.Data.SqlClient;
using System.Data;

public partial class Masters_TA_UI_Master_EmployeeTypeModify : Base.BasePage
{
    Cls_CheckUser objCheckUser = new Cls_CheckUser();
    cls_Common objcls_Common = new cls_Common();
    DataSet ds_Checkuser = new DataSet();
    /// <summary>
    /// Data access for employee types, used here for the select, the duplicate check and the
    /// update.
    /// </summary>
    TypeEventData objEmpType = new TypeEventData();
    /// <summary>
    /// Holds the SelectType result and is read only within BindEmpType.
    /// </summary>
    DataSet ds = new DataSet();

    /// <summary>
    /// Rebuilt on each request in Page_Load, then used by LoadStrings and by the save handler for
    /// its alert text.
    /// </summary>
    System.Resources.ResourceManager rm;
    System.Globalization.CultureInfo ci;
    private string strSetAlert;

    protected override void Page_Load(object sender, EventArgs e)
    {
        base.Page_Load(sender, e);
        //----get language string----
        string strBo = Convert.ToString(Session["Session_ActiveLanguage"]);
        // The session language value serves as the resource base name in App_GlobalResources, so
        // every label and alert reads from that language's set.
        rm = new System.Resources.ResourceManager(strBo, System.Reflection.Assembly.Load("App_GlobalResources"));
        ci = System.Threading.Thread.CurrentThread.CurrentCulture;
        LoadStrings(ci);

        site.SiteMapProvider = Convert.ToString(Session["SiteMapProvider"]);

        // Runs on every request, postbacks included, so a user without the right is redirected and
        // Response.Redirect ends the request before any click handler runs.
        UserRights();
        if (!IsPostBack)
        {
            objcls_Common.menu("EmployeeMaster", "95");
            // Runs only on the first request, because on postbacks the controls keep the user's
            // edits through view state and rebinding would overwrite them.
            BindEmpType();

            //set maxlength for controls
            strSetAlert = "<script language='javascript'>";
            strSetAlert = strSetAlert + "MaxLengthh('" + rm.GetString("Alert_MaximumLengthis", ci) + "');";
            strSetAlert = strSetAlert + "</script>";
            Page.RegisterStartupScript("MaxLengthh", strSetAlert);
        }
    }

    private void BindEmpType()
    {
        // Without TypeID the form stays at its markup defaults.
        if (Request.QueryString["TypeID"] != null)
        {
            // TypeID=7 gives 7, and a non-numeric value makes Convert.ToInt32 throw.
            int iTypeID = Convert.ToInt32(Request.QueryString["TypeID"]);
            ds = objEmpType.SelectType(iTypeID);

            if (ds != null)
            {
                if (ds.Tables.Count > 0)
                {
                    if (ds.Tables[0].Rows.Count > 0)
                    {
                        // A null TypeName leaves the text box, checkbox and radios untouched.
                        if (ds.Tables[0].Rows[0]["TypeName"] != System.DBNull.Value)
                        {
                            txtType.Text = Convert.ToString(ds.Tables[0].Rows[0]["TypeName"]);
                            //SelectAll().
                            string strSelect = objcls_Common.SelectAll(txtType);
                            RegisterStartupScript("SelectScript", strSelect);

                            if (Convert.ToBoolean(ds.Tables[0].Rows[0]["Isdisply_MyProf"]))
                            {
                                chkboxMyprofile.Checked = true;
                            }
                            else
                            {
                                chkboxMyprofile.Checked = false;
                            }

                            if (Convert.ToBoolean(ds.Tables[0].Rows[0]["IsFlexible"]))
                            {
                                rbtnFlexibleYes.Checked = true;
                            }
                            else
                            {
                                rbtnFlexibleNo.Checked = true;
                            }
                        }
                    }
                }
            }

        }
    }

    private void UserRights()
    {
        //Assign User rights
        ds_Checkuser = objCheckUser.checkRights(95, Convert.ToInt32(Session["userGroup_Id"]), "modifyPrv");
        // An empty first table means the group lacks modifyPrv for menu 95.
        if (ds_Checkuser.Tables[0].Rows.Count == 0)
            Response.Redirect("MasterLandingPage.aspx");
    }

    protected void btn_save_Click(object sender, EventArgs e)
    {
        if (Request.QueryString["TypeID"] != null)
        {
            int iTypeID = Convert.ToInt32(Request.QueryString["TypeID"]);
            // Apostrophes are doubled, so a name typed as O'Neil is passed on as O''Neil.
            string sType = Convert.ToString(txtType.Text.Trim().Replace("'", "''"));           
            
            bool IsFlex = false;
            if (rbtnFlexibleYes.Checked)
                IsFlex = true;
            DataSet dsDup = new DataSet();
            // Passes "U" with the current ID. Any returned row stops the save with a localized
            // alert.
            dsDup = objEmpType.CheckDuplicate("U", sType, iTypeID);
            // When the check returns no tables, nothing is saved and no message is shown.
            if (dsDup.Tables.Count > 0)
            {
                if (dsDup.Tables[0].Rows.Count > 0)
                {
                    System.Web.UI.ScriptManager.RegisterStartupScript(this, GetType(), "Alert", "alert('" + rm.GetString("Alert_EmployeeTypealreadyexists", ci) + "');", true);
                    return;
                }
                // The checkbox goes as 1 when checked and 0 otherwise, the flexible choice as a
                // bool, and the session EmpAutoID alongside.
                objEmpType.InsertUpdate("U", txtType.Text.Trim().Replace("'", "''"), Convert.ToString(Session["EmpAutoID"]), iTypeID, IsFlex, chkboxMyprofile.Checked == true ? 1 : 0);
                string strScript = "";
                strScript += "<script language='javascript'>";
                strScript = strScript + "alert('" + rm.GetString("Alert_EmployeeTypemodifiedsuccessfully", ci) + "');";
                strScript += "location.replace('TA_UI_Master_EmployeeTypelist.aspx');";
                strScript += "</script>";
                // Shares the "Alert" key with the duplicate script, but only one runs per click
                // because the duplicate path returns first.
                System.Web.UI.ScriptManager.RegisterStartupScript(this, GetType(), "Alert", strScript, false);
            }
        }
    }
    private void LoadStrings(System.Globalization.CultureInfo ci)
    {
        chkboxMyprofile.Text = rm.GetString("Isdisply_MyProf", ci);
        lbl_Type.Text = rm.GetString("Master_Type", ci);
        lbl_Header.Text = rm.GetString("Master_Type", ci);
        lbl_IndicatesMandatoryFields.Text = rm.GetString("IndicatesMandatoryFields", ci);
        // Two non-breaking spaces pad each button caption.
        btn_Cancel.Text = "&nbsp;&nbsp;" + rm.GetString("btn_Back", ci);
        btn_save.Text = "&nbsp;&nbsp;" + rm.GetString("btn_Save", ci);
        RequiredFieldValidator3.ErrorMessage = rm.GetString("Validator_EnterType", ci);
        lblFlexibleTimings.Text = rm.GetString("FlexibleTimings", ci);
        rbtnFlexibleYes.Text = rm.GetString("Yes", ci);
        // The No radio takes its caption from the Grid_False resource.
        rbtnFlexibleNo.Text = rm.GetString("Grid_False", ci);
    }
    protected void btn_Cancel_Click(object sender, EventArgs e)
    {

        Response.Redirect("TA_UI_Master_EmployeeTypelist.aspx");
    }
}

/*
 * Shows one religion record read-only and offers modify, soft delete and permanent delete.
 * Page_Load reads ReligionId from the query string into gintReligionId, which every handler
 * reuses. On each request it applies rights, the user-group check and a reference check in a fixed
 * order, and each of these can hide or disable the delete buttons. LoadReligionType fills the
 * labels on the first load only and turns the stored IsDeleted flag into localized text. Both
 * delete handlers run the reference check again before touching data, because the record may have
 * become mapped after the page was rendered.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Data;
using System.Resources;
using System.Globalization;
using System.Reflection;
using System.Threading;

public partial class Masters_TA_UI_Master_ReligionModify : Base.BasePage
{
    ReligionMaster objReligion = new ReligionMaster();
    Cls_CheckUser objCheckUser = new Cls_CheckUser();
    cls_Common objCommon = new cls_Common();
    DataSet ds_Checkuser = new DataSet();
    DataSet ds_Religion = new DataSet();
    ResourceManager rm;
    CultureInfo ci;
    int gintReligionId;
    string gstrUserGroupName = string.Empty;
   private int EmployeeID;
    protected override void Page_Load(object sender, EventArgs e)
    {
        base.Page_Load(sender, e);

        ////- Set String Language
        string strActiveLanguage = Convert.ToString(Session["Session_ActiveLanguage"]);
        // Session EmpAutoID must be present; it is recorded as the acting employee on either
        // delete.
        EmployeeID = Convert.ToInt32(Session["EmpAutoID"].ToString());        
        rm = new ResourceManager(strActiveLanguage, Assembly.Load("App_GlobalResources"));
        ci = Thread.CurrentThread.CurrentCulture;

        LoadStrings(ci);
        gstrUserGroupName = Convert.ToString(Session["UserGroupName"]);
        // UserRights runs before the group check below. For anyone outside SuperAdmin, that later
        // block therefore hides permanent delete even when deletePrv is 1.
        UserRights();
        loadcss();
        // A missing ReligionId throws NullReferenceException at ToString; a non-numeric one throws
        // FormatException.
        gintReligionId = Convert.ToInt32(Request.QueryString["ReligionId"].ToString());
        if (gstrUserGroupName != "SuperAdmin")
        {
            lbl_Status.Visible =false;

            lbl_RecordStatus.Visible = false;
            btn_PermanentDelete.Visible = false;

        }
        if (!Page.IsPostBack)
        {
            LoadReligionType(gintReligionId);
            btn_Delete.OnClientClick = "return confirm('" + rm.GetString("Alert_ConfirmDelete",ci) + "')";
            btn_PermanentDelete.OnClientClick = "return confirm('" + rm.GetString("Alert_AreyouwantDeleteRecordPermanently", ci) + "')";
            objCommon.menu("EmployeeMaster", "229");
        }
        btn_Modify.Focus();

        // Runs on every request, after the rights and group checks. A religion that is still
        // referenced always has both delete buttons disabled, whatever rights the user holds.
        int intCheckCountryReferance = objReligion.CheckReligionReferance(gintReligionId);

        if (intCheckCountryReferance > 0)
        {   
            btn_Delete.Enabled = false;
            btn_PermanentDelete.Enabled = false;
        }

    }
    private void LoadStrings(CultureInfo ci)
    {
        this.lbl_Header.Text = rm.GetString("EmployeeMaster_Religion", ci);
        this.lbl_Religion.Text = rm.GetString("EmployeeMaster_Religion", ci);
        this.lbl_Des.Text = rm.GetString("Caption_ReligionName",ci);
        this.lbl_Status.Text = rm.GetString("DeleteStatus",ci);
        btn_Modify.Text = rm.GetString("btn_Modify", ci);
        btn_Delete.Text = "&nbsp;&nbsp;" + rm.GetString("btn_Delete", ci);
        btn_Cancel.Text = "&nbsp;&nbsp;" + rm.GetString("btn_Back", ci);
        btn_PermanentDelete.Text = "&nbsp;&nbsp;" + rm.GetString("btn_PermanentDelete", ci);
    }
    #region UserRight

    private void UserRights()
    {
        // Start :Rights

        ds_Checkuser = objCheckUser.checkRights(229, Convert.ToInt32(Session["userGroup_Id"]), "");
        // No rights row for menu 229 sends the user to the landing page. With a row present, a
        // viewPrv that is null or not 1 sends them back to the list.
        if (ds_Checkuser.Tables[0].Rows.Count > 0)
        {
            if (ds_Checkuser.Tables[0].Rows[0]["viewPrv"] == System.DBNull.Value || Convert.ToInt32(ds_Checkuser.Tables[0].Rows[0]["viewPrv"]) != 1)
            {
                Response.Redirect("TA_UI_Master_ReligionList.aspx");
               
            }

            // Each flag shows its button only when it is exactly 1. Null or any other value hides
            // it.
            if (ds_Checkuser.Tables[0].Rows[0]["modifyPrv"] != System.DBNull.Value && Convert.ToInt32(ds_Checkuser.Tables[0].Rows[0]["modifyPrv"]) == 1)
            {
                btn_Modify.Visible = true;
            }
            else
            {
                btn_Modify.Visible = false;
            }

            if (ds_Checkuser.Tables[0].Rows[0]["deletePrv"] != System.DBNull.Value && Convert.ToInt32(ds_Checkuser.Tables[0].Rows[0]["deletePrv"]) == 1)
            {
                btn_Delete.Visible = true;
                btn_PermanentDelete.Visible = true;
            }
            else
            {
                btn_Delete.Visible = false;
                btn_PermanentDelete.Visible = false;
            }
        }
        else
        {
            Response.Redirect("MasterLandingPage.aspx");
        }

    }

    #endregion

    #region Cssfiles
    private void loadcss()
    {

        // This local ci shadows the field; both are taken from the current thread culture.
        CultureInfo ci;
        string strActiveLanguage = Convert.ToString(Session["Session_ActiveLanguage"]);
        rm = new ResourceManager(strActiveLanguage, Assembly.Load("App_GlobalResources"));
        ci = Thread.CurrentThread.CurrentCulture;
        // The Direction resource value becomes the page's dir attribute. The Arabic resource name
        // selects the right-to-left stylesheet set, while fonts.css is shared by both sets.
        this.htmlReligin.Attributes.Add("dir", rm.GetString("Direction", ci));

        if (strActiveLanguage == "Resources.Resource_AR")
        {
            stylebootstrap.Href = "../bootstrap/css/bootstrap-rtl.min.css";
            stylefontawesome.Href = "../bootstrap/font-awesome/css/font-awesome-rtl.css";
            styleAdminLTE.Href = "../dist/css/AdminLTE.min-rtl.css";
            stylecustom.Href = "../dist/css/custom-rtl.css";
            stylefonts.Href = "../dist/css/fonts.css";

        }
        else
        {
            stylebootstrap.Href = "../bootstrap/css/bootstrap.min.css";
            stylefontawesome.Href = "../bootstrap/font-awesome/css/font-awesome.css";
            styleAdminLTE.Href = "../dist/css/AdminLTE.min.css";
            stylecustom.Href = "../dist/css/custom.css";
            stylefonts.Href = "../dist/css/fonts.css";
        }
    }
    #endregion

    private void LoadReligionType(int Religionid)
    {
        ds_Religion = objReligion.SelectReligionDetailsById(Religionid, gstrUserGroupName);
        if (ds_Religion.Tables[0].Rows.Count > 0)
        {
            lbl_Religionname.Text = ds_Religion.Tables[0].Rows[0]["Name"].ToString();
            lbl_ReligionDescription.Text = ds_Religion.Tables[0].Rows[0]["Description"].ToString();
            // IsDeleted is read as its string form, normally "True" or "False".
            lbl_RecordStatus.Text = ds_Religion.Tables[0].Rows[0]["IsDeleted"].ToString();
            // A soft-deleted record hides the ordinary delete button. The second comparison also
            // matches when the label already holds the localized Grid_True text.
            if (lbl_RecordStatus.Text == "True" || lbl_RecordStatus.Text ==rm.GetString("Grid_True",ci))
            {
                btn_Delete.Visible = false;
            }
            // The raw flag is replaced with localized Grid_True or Grid_False text. Any other
            // value, such as the empty string from a null column, is shown unchanged.
            if (lbl_RecordStatus.Text == "True")
            {
                lbl_RecordStatus.Text = rm.GetString("Grid_True", ci);
            }
            else if (lbl_RecordStatus.Text == "False")
            {
                lbl_RecordStatus.Text = rm.GetString("Grid_False", ci);
            }
        }
    }

    protected void btn_Modify_Click(object sender, EventArgs e)
    {
        // The id is passed to the edit page under the query key Id, not ReligionId.
        Response.Redirect("TA_UI_Master_ReligionEdit.aspx?Id=" + gintReligionId);
    }

    protected void btn_Cancel_Click(object sender, EventArgs e)
    {
        Response.Redirect("TA_UI_Master_ReligionList.aspx");
    }

    protected void btn_Delete_Click(object sender, EventArgs e)
    {
        // The reference count is checked again at click time, so a record that became mapped after
        // the page loaded is still refused.
        int intCheckReligionReferance = objReligion.CheckReligionReferance(gintReligionId);


        if (intCheckReligionReferance > 0)
        {
            Message(rm.GetString("Alert_Cannot_Delete_this_Record_It_is_Already_mapped", ci));
            return;
        }

        // A negative count matches neither branch, so nothing is deleted and no message appears.
        if (intCheckReligionReferance == 0)
        {
            // The soft delete passes the id as a string along with the session employee, then
            // reports success and returns to the list.
            objReligion.Delete_ReligionTypes(Convert.ToString(gintReligionId), EmployeeID );
            MessageWithRedirect(rm.GetString("Alert_Religiondeletedsuccessfully", ci), "TA_UI_Master_ReligionList.aspx");
        }
       
    }
    protected void btn_PermanentDelete_Click(object sender, EventArgs e)
    {
        int intCheckReligionReferance = objReligion.CheckReligionReferance(gintReligionId);

        // Only an exact count of 0 allows the permanent delete. Any other count, negative
        // included, falls to the refusal message.
        if (intCheckReligionReferance == 0)
        {
            // Uses the same success text and redirect as the soft delete.
            objReligion.PermanentDeletereligionTypes(Convert.ToString(gintReligionId), EmployeeID );
            MessageWithRedirect(rm.GetString("Alert_Religiondeletedsuccessfully", ci), "TA_UI_Master_ReligionList.aspx");
        }
        else
        {
            Message(rm.GetString("Alert_Cannot_Delete_this_Record_It_is_Already_mapped", ci));
            return;
        }
       
    }
}

/*
 * Shows one title record read-only and offers modify, back, soft delete, restore and permanent
 * delete actions. Page_Load builds the session-language resource manager first, because
 * LoadStrings, loadcss and every message read from it. It then applies user rights, the SuperAdmin
 * check, the record's delete status and the in-use count. Each later step only hides or disables
 * buttons, so a button stays usable only if every step allows it. The click handlers check the
 * count again on postback and redirect to the list page after a change succeeds.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using Resources;
using System.Resources;
using System.Security.Cryptography;
using System.Text;
using System.Globalization;
using System.Threading;
using System.Net.NetworkInformation;
using CDL;

public class Master_TA_UI_Master_TitleFirstView : Base.BasePage, System.Web.SessionState.IRequiresSessionState
{
    /// <summary>
    /// Resource manager for the session's active language, shared by every localized string in the
    /// page.
    /// </summary>
    ResourceManager rm;
    CultureInfo ci;
    Cls_CheckUser objCheckUser = new Cls_CheckUser();
    DataSet ds_Checkuser = new DataSet();
    cls_Master_Title objTitle = new cls_Master_Title();
    cls_Common objClassCommon = new cls_Common();
    DataSet ds_Title = new DataSet();
    /// <summary>
    /// Read from the query string on every request, including postbacks, so the click handlers can
    /// use it.
    /// </summary>
    int TitleId = 0;
    /// <summary>
    /// Employee id of the signed-in user, passed to delete and restore calls.
    /// </summary>
    int auEmpId = 0;

    String gstrUserGroupName = string.Empty;
    /// <summary>
    /// Zero means the license check failed, so the delete-status row is hidden.
    /// </summary>
    int gradeMasterExists = 0;

    protected HtmlLink stylebootstrap;
    protected HtmlLink stylefontawesome;
    protected HtmlLink styleAdminLTE;
    protected HtmlLink stylecustom;
    protected HtmlLink stylefonts;
    protected HtmlHead Head1;
    protected Label lbl_OrganizationLevel;
    protected Label lbl_OrgLevel;
    protected Label lbl_DesignationName;
    protected Label lbl_TitleName;
    protected Label lbl_DesignationDescription;
    protected Label lbl_TitleDesc;
    protected Label lbl_GradeName;
    protected Label lbl_Grade;
    protected Label lbl_DeleteStatus_Main;
    protected Label lbl_DeleteStatus;
    protected HtmlGenericControl trStatus;
    protected Label lbl_LeavePolicy;
    protected Label lbl_Policy;
    protected Label lbl_HeaderDesignation;
    protected Button btn_Modify;
    protected Button btn_Delete;
    protected Button btn_Restore;
    protected Button btn_PermanentDelete;
    protected Button btn_cancel;
    protected HtmlForm form1;
    protected HtmlGenericControl htmlTitle;

    protected override void Page_Load(object sender, EventArgs e)
    {
        base.Page_Load(sender, e);
        // A missing session value turns into an empty string here, not null.
        string sss = Convert.ToString(Session["Session_ActiveLanguage"]);
      
        rm = new ResourceManager(sss, System.Reflection.Assembly.Load("App_GlobalResources"));
        ci = System.Threading.Thread.CurrentThread.CurrentCulture;
        LoadStrings(ci);
        loadcss();

        // Throws NullReferenceException if the session has no EmpAutoID, so the user must be
        // signed in first.
        auEmpId = Convert.ToInt32(Session["EmpAutoID"].ToString());

        // Runs before the SuperAdmin check, so that check can hide restore and permanent delete
        // even after rights have shown them.
        UserRights();

        if (Session["UserGroupName"] != null)
        {
            gstrUserGroupName = Convert.ToString(Session["UserGroupName"]);
        }
        if (gstrUserGroupName != "SuperAdmin")
        {
            lbl_DeleteStatus_Main.Visible = false;
            lbl_DeleteStatus.Visible = false;
            btn_Restore.Visible = false;
            btn_PermanentDelete.Visible = false;
        }

        btn_Modify.Focus();

        // A missing TitleId throws NullReferenceException, and a non-numeric one throws
        // FormatException.
        TitleId = Convert.ToInt32(Request.QueryString["TitleId"].ToString());
        LoadTitle(TitleId);

        // The result decides only whether the status row is shown; no number other than zero
        // changes anything.
        gradeMasterExists = objClassCommon.CheckPageExistsInLicense(228);
        if (gradeMasterExists == 0)
        {
            trStatus.Style.Add("display", "none");
        }

        // Each button asks the browser for confirmation; if the user cancels, the handler returns
        // false and no postback happens.
        btn_Delete.OnClientClick = "return confirm('" + rm.GetString("Alert_ConfirmDelete", ci) + "')";
        btn_Restore.OnClientClick = "return confirm('" + rm.GetString("Alert_Areyousuretorestore", ci) + "')";
        btn_PermanentDelete.OnClientClick = "return confirm('" + rm.GetString("Alert_AreyouwantDeleteRecordPermanently", ci) + "')";

        // A positive count disables both delete buttons on screen; the click handlers still check
        // again on postback.
        int check = objTitle.CountTitle(TitleId);
        if (check > 0)
        {
            btn_Delete.Enabled = false;
            btn_PermanentDelete.Enabled = false;
        }

        if (!IsPostBack)
        {
            // Runs on the first request only, not on postbacks.
            objClassCommon.menu("EmployeeMaster", "17");
        }
    }

    /// <summary>
    /// Fills the labels from the first row. With no rows, the labels stay empty and no button is
    /// hidden by delete status.
    /// </summary>
    private void LoadTitle(int id)
    {
        ds_Title = objTitle.SelectTitleFirstDetailsById(id, gstrUserGroupName);
        if (ds_Title != null)
        {
            if (ds_Title.Tables[0].Rows.Count > 0)
            {
                lbl_OrgLevel.Text = ds_Title.Tables[0].Rows[0]["Name"].ToString();
                lbl_TitleName.Text = ds_Title.Tables[0].Rows[0]["TitleName"].ToString();
                lbl_TitleDesc.Text = ds_Title.Tables[0].Rows[0]["TitleDescription"].ToString();
                lbl_Grade.Text = ds_Title.Tables[0].Rows[0]["Grade_Name"].ToString();
                lbl_Policy.Text = ds_Title.Tables[0].Rows[0]["PolicyName"].ToString();
                // A boolean column turns into "True" or "False" when converted to text.
                lbl_DeleteStatus.Text = ds_Title.Tables[0].Rows[0]["IsDeleted"].ToString();

                // Also compares with the localized texts, so a value already translated still
                // matches. Example: "True" hides Delete, then the label becomes the Grid_True
                // text.
                if (lbl_DeleteStatus.Text == "True" || lbl_DeleteStatus.Text == rm.GetString("Grid_True", ci))
                {
                    btn_Delete.Visible = false;
                }
                else if (lbl_DeleteStatus.Text == "False" || lbl_DeleteStatus.Text == rm.GetString("Grid_False", ci))
                {
                    btn_Restore.Visible = false;
                }
                if (lbl_DeleteStatus.Text == "True")
                {
                    lbl_DeleteStatus.Text = rm.GetString("Grid_True", ci);
                }
                else if (lbl_DeleteStatus.Text == "False")
                {
                    lbl_DeleteStatus.Text = rm.GetString("Grid_False", ci);
                }
            }
            // The dataset is released once its values have been copied into the labels.
            ds_Title.Dispose();
        }
    }

    private void LoadStrings(System.Globalization.CultureInfo ci)
    {
        lbl_OrganizationLevel.Text = rm.GetString("UserGroups_OrganizationLevel", ci);
        lbl_DesignationName.Text = rm.GetString("Designation_DesignationName", ci);
        lbl_DesignationDescription.Text = rm.GetString("Designation_DesignationDesc", ci);
        lbl_GradeName.Text = rm.GetString("Grade_GradeName", ci);
        lbl_LeavePolicy.Text = rm.GetString("Employee_LeavePolicy", ci);
        lbl_HeaderDesignation.Text = rm.GetString("EmployeeMaster_Designation", ci);
        lbl_DeleteStatus_Main.Text = rm.GetString("DeleteStatus", ci);

        btn_Modify.Text = rm.GetString("btn_Modify", ci);
        // Two non-breaking spaces are put before each caption so the text is spaced out inside the
        // button.
        btn_Delete.Text = "&nbsp;&nbsp;" + rm.GetString("btn_Delete", ci);
        btn_cancel.Text = "&nbsp;&nbsp;" + rm.GetString("btn_Back", ci);
        btn_PermanentDelete.Text = "&nbsp;&nbsp;" + rm.GetString("btn_PermanentDelete", ci);
        btn_Restore.Text = "&nbsp;&nbsp;" + rm.GetString("btn_Restore", ci);
    }

    /// <summary>
    /// Reads the rights of the session user group for page 17. No rights row sends the user to the
    /// landing page, and a view flag that is null or not 1 sends the user back to the list. If
    /// userGroup_Id is missing, Convert.ToInt32 turns it into 0.
    /// </summary>
    private void UserRights()
    {
        ds_Checkuser = objCheckUser.checkRights(17, Convert.ToInt32(Session["userGroup_Id"]), "");
        if (ds_Checkuser.Tables[0].Rows.Count > 0)
        {
            if (ds_Checkuser.Tables[0].Rows[0]["viewPrv"] == System.DBNull.Value || Convert.ToInt32(ds_Checkuser.Tables[0].Rows[0]["viewPrv"]) != 1)
            {
                Response.Redirect("TA_UI_Master_TitleFirstList.aspx");
            }
            else
            {
                // Only an explicit value of 1 shows Modify; null or any other value hides it.
                if (ds_Checkuser.Tables[0].Rows[0]["modifyPrv"] != System.DBNull.Value && Convert.ToInt32(ds_Checkuser.Tables[0].Rows[0]["modifyPrv"]) == 1)
                {
                    btn_Modify.Visible = true;
                }
                else
                {
                    btn_Modify.Visible = false;
                }
                // The single delete flag controls all three buttons: delete, restore and permanent
                // delete.
                if (ds_Checkuser.Tables[0].Rows[0]["deletePrv"] != System.DBNull.Value && Convert.ToInt32(ds_Checkuser.Tables[0].Rows[0]["deletePrv"]) == 1)
                {
                    btn_Delete.Visible = true;
                    btn_Restore.Visible = true;
                    btn_PermanentDelete.Visible = true;
                }
                else
                {
                    btn_Restore.Visible = false;
                    btn_Delete.Visible = false;
                    btn_PermanentDelete.Visible = false;

                }

            }
        }
        else
        {
            Response.Redirect("MasterLandingPage.aspx");
        }
    }


    /// <summary>
    /// Builds its own resource manager and local culture in the same way as Page_Load, then sets
    /// the page text direction from the "Direction" resource.
    /// </summary>
    private void loadcss()
    {

        string sss = Convert.ToString(Session["Session_ActiveLanguage"]);
        rm = new ResourceManager(sss, System.Reflection.Assembly.Load("App_GlobalResources"));
        CultureInfo ci = System.Threading.Thread.CurrentThread.CurrentCulture;
        htmlTitle.Attributes.Add("dir", rm.GetString("Direction", ci));

        //--------Style sheet Direction Depended ------------------------------
        if (sss == "Resources.Resource_AR")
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
    
    #region ButtonClick Events
    protected void btn_Modify_Click(object sender, EventArgs e)
    {
        // TitleId is already set because Page_Load runs before the click event on postback.
        Response.Redirect("TA_UI_Master_TitleFirstModify.aspx?TitleId=" + TitleId);

    }

    protected void btn_cancel_Click(object sender, EventArgs e)
    {
        Response.Redirect("TA_UI_Master_TitleFirstList.aspx");
    }

    protected void btn_Delete_Click(object sender, EventArgs e)
    {
        // Counts again at click time, because the record may have come into use after the page was
        // shown.
        int check = objTitle.CountTitle(TitleId);
        if (check == 0)
        {
            objTitle.DeleteTitles(Convert.ToString(TitleId), auEmpId);
            MessageWithRedirect(rm.GetString("Alert_DesignationDeletedSuccessfully", ci), "TA_UI_Master_TitleFirstList.aspx");
        }
        else
        {
            Message(rm.GetString("Alert_DesignationCannotbeDeleted", ci));
        }
    }

    protected void btn_Restore_Click(object sender, EventArgs e)
    {
        // A positive result blocks the restore and shows a message instead.
        int check = objTitle.CheckTitleName_Update(TitleId);
        if (check > 0)
        {
            Message(rm.GetString("Message_Cannot_Restore", ci));
        }
        else
        {
            objTitle.RestoreTitles(TitleId.ToString(), auEmpId);
            MessageWithRedirect(rm.GetString("Alert_Designationrestoredsuccessfully", ci), "TA_UI_Master_TitleFirstList.aspx");
        }
    }

    protected void btn_PermanentDelete_Click(object sender, EventArgs e)
    {
        // Uses the same zero-count rule as soft delete before removing the record for good.
        int check = objTitle.CountTitle(TitleId);
        if (check == 0)
        {
            objTitle.PermanentDeleteTitles(Convert.ToString(TitleId), auEmpId);
            MessageWithRedirect(rm.GetString("Alert_DesignationDeletedSuccessfully", ci), "TA_UI_Master_TitleFirstList.aspx");
        }
        else
        {
            Message(rm.GetString("Alert_DesignationCannotbeDeleted", ci));
        }
    }
    #endregion

    protected System.Web.Profile.DefaultProfile Profile
    {
        get
        {
            // The cast throws InvalidCastException if the context profile is not a DefaultProfile.
            return (System.Web.Profile.DefaultProfile)this.Context.Profile;
        }
    }

    protected ASP.global_asax ApplicationInstance
    {
        get
        {
            // Gives typed access to the application instance; the cast fails if it is a different
            // type.
            return (ASP.global_asax)this.Context.ApplicationInstance;
        }
    }
}

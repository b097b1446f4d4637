/*
 * Lists conveyance allowance policies in a DevExpress grid and re-reads the list on every request
 * by calling InsertandupdateConveyancePolicyDetails with tag "SL". Page_Load builds a resource
 * manager from the session language, localizes the captions, registers the client alert texts,
 * applies rights and then binds the grid. Rights from checkRights(317, …) show or hide the buttons
 * and grid columns, and non-SuperAdmin groups then lose Restore and Permanent Delete whatever
 * their rights. Row delete calls the same data method with tag "D", while permanent delete reads
 * the id held in hdnSelectRow. HtmlRowCreated localizes each row's deleted flag and collects the
 * deleted row ids in hdnDeletedData.
 */
using System;
using System.Collections;
using System.Data;
using System.Linq;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Resources;
using DevExpress.Web;
using System.Threading;
using System.Globalization;
using System.Reflection;


public partial class Masters_TA_UI_Master_ConveyanceAllowanceList : Base.BasePage
{
    #region Declarations
    /// <summary>
    /// The resource manager is named by the session language, and ci is the request thread's
    /// culture; both are rebuilt in Page_Load on every request.
    /// </summary>
    ResourceManager rm;
    CultureInfo ci;
    Cls_CheckUser objCheckUser = new Cls_CheckUser();

    cls_Common objCommon = new cls_Common();
    PayrollConfigurationEventData objPayrollEvent = new PayrollConfigurationEventData();
    /// <summary>
    /// Set from Session["EmpAutoID"] on each load, so that session entry must exist: calling
    /// ToString on a missing entry throws.
    /// </summary>
    int EmployeeID;
    DataSet ds_Checkuser = new DataSet();
    string gstrUserGroupName = string.Empty;
    string strScript = string.Empty;
    string source_Language = string.Empty;
    #endregion Declarations

    protected override void Page_Load(object sender, EventArgs e)
    {
        base.Page_Load(sender, e);
        // Convert.ToString turns a missing session value into an empty string instead of throwing.
        grv_PFESIPolicy.Styles.CssFilePath = Convert.ToString(Session["GridCSS"]);
        source_Language = Convert.ToString(Session["Session_ActiveLanguage"]);
        rm = new ResourceManager(source_Language, Assembly.Load("App_GlobalResources"));
        ci = Thread.CurrentThread.CurrentCulture;
        site.SiteMapProvider = Convert.ToString(Session["SiteMapProvider"]);
        // Runs on postbacks too, and only after rm exists, because every caption comes from rm.
        LoadStrings(ci);
        #region Alert Messages
        string strscript = "";
        strscript = strscript + "<script language='javascript'>";
        // Hands five localized messages, in this fixed order, to the client-side RestoreAlert
        // function.
        strscript = strscript + "RestoreAlert('" + rm.GetString("Alert_Norecordsfound", ci) + "','" +
            rm.GetString("Alert_Areyousuretorestore", ci) + "','" + rm.GetString("Alert_Selecteddataisnotindeletedstatus", ci) +
            "','" + rm.GetString("Alert_Selectdatatorestore", ci) + "','" + rm.GetString("Alert_Nodeletedrecordsavailable", ci) + "');";
        strscript = strscript + "</script>";
        // Startup scripts are keyed, so a second registration under "RestoreAlert" in the same
        // request is ignored.
        Page.RegisterStartupScript("RestoreAlert", strscript);

        #endregion
        EmployeeID = Convert.ToInt32(Session["EmpAutoID"].ToString());
        // Rights are applied before binding, and UserRights may redirect away before any list
        // query runs.
        UserRights();
        LoadPFESIDetails();
        gstrUserGroupName = Convert.ToString(Session["UserGroupName"]);
        // Comes after UserRights on purpose: a group with delete rights still loses these two
        // buttons unless its name is exactly "SuperAdmin".
        if (gstrUserGroupName != "SuperAdmin")
        {
            btn_Restore.Visible = false;
            btn_PermanentDelete.Visible = false;
        }
        btn_Add.Focus();
        if (!IsPostBack)
        {
            objCommon.menu("PayrollMaster", "319");
        }
    }
    #region Functions
    /// <summary>
    /// The grid is bound on every request, postbacks included, so its rows and templates exist when
    /// the link-button click handlers run.
    /// </summary>
    private void LoadPFESIDetails()
    {
        Hashtable hf = new Hashtable();
        hf.Add("@tag", "SL");
        DataSet ds = new DataSet();
        // One data method serves both listing and deleting; the "@tag" entry selects the
        // operation.
        ds = objPayrollEvent.InsertandupdateConveyancePolicyDetails(hf);
        grv_PFESIPolicy.DataSource = ds;
        grv_PFESIPolicy.DataBind();
    }
    #endregion Functions

    #region ControlEvents
    protected void btn_Add_Click(object sender, EventArgs e)
    {
        Response.Redirect("TA_UI_Master_ConveyanceAllowanceAdd.aspx");
    }
    protected void btn_Cancel_Click(object sender, EventArgs e)
    {
        Response.Redirect("TA_UI_Master_ConveyanceAllowanceList.aspx");
    }

    protected void EditLinkButton_Click(object sender, EventArgs e)
    {
        LinkButton linkButton = sender as LinkButton;
        // CommandName carries the policy id. For example, "12" redirects to the edit page with
        // C_Id=12, and a non-numeric value makes Convert.ToInt32 throw.
        int PolicyId = Convert.ToInt32(linkButton.CommandName);
        Response.Redirect("TA_UI_Master_ConveyanceAllowanceEdit.aspx?C_Id=" + PolicyId);
    }
    protected void btn_delete_Click(object sender, EventArgs e)
    {
        LinkButton linkButton = sender as LinkButton;
        int DeleteId = Convert.ToInt32(linkButton.CommandName);

        Hashtable hf = new Hashtable();
        hf.Add("@tag", "D");
        hf.Add("@CAPolicyid", DeleteId);
        DataSet ds = new DataSet();
        // This code for deleting a particular row
        ds = objPayrollEvent.InsertandupdateConveyancePolicyDetails(hf);
        // Reads D_count from the first row of the first table. A non-zero count reports success
        // and reloads the list, and zero shows the failure message on the same page.
        if (Convert.ToInt16(ds.Tables[0].Rows[0]["D_count"]) != 0)
        {
            MessageWithRedirect("Conveyance Policy Deleted successfully", "TA_UI_Master_ConveyanceAllowanceList.aspx");
        }
        else
        {
            Message("Conveyance Policy Cannot Delete");
        }

    }
    protected void btn_Restore_Click(object sender, EventArgs e)
    {
        // hdnSelectRow is filled in the browser; an empty value means nothing was selected, which
        // leads to the localized alert.
        if (hdnSelectRow.Value != string.Empty && hdnSelectRow.Value != null)
        {           
        MessageWithRedirect(rm.GetString("Alert_LeavePolicyrestoredsuccessfully", ci),
                      "TA_UI_MasterLeavePolicyList.aspx");
           
        }
        else
        {
            strScript = "";
            strScript += "<script language='javascript'>";
            strScript = strScript + "alert('" + rm.GetString("DeletionRecordAlert", ci) + "')";
            strScript += "</script>";
            Page.RegisterStartupScript("DelAlert1", strScript);
        }
    }
    protected void btn_PermanentDelete_Click(object sender, EventArgs e)
    {

        if (hdnSelectRow.Value != string.Empty && hdnSelectRow.Value != null)
        {
            Hashtable hf = new Hashtable();
            // The selected value is passed through as the raw string from the hidden field,
            // together with a type name that picks the permanent-delete operation.
            hf.Add("@Type", "PermentDeleteCAPolicy");            
            hf.Add("@PolicyId", hdnSelectRow.Value);
            objPayrollEvent.PermanentDeletePolicy(hf);
            MessageWithRedirect("Record Sucessfully Deleted", "TA_UI_Master_ConveyanceAllowanceList.aspx");
        }
        else
        {
            // Uses the same "DelAlert1" key and message as the restore handler.
            strScript = "";
            strScript += "<script language='javascript'>";
            strScript = strScript + "alert('" + rm.GetString("DeletionRecordAlert", ci) + "')";
            strScript += "</script>";
            Page.RegisterStartupScript("DelAlert1", strScript);
        }
        
        
     
    }
    #endregion ControlEvents

    #region "User Rights"

    private void LoadStrings(CultureInfo ci)
    {
        lbl_HeaderTaxPolicy.Text = rm.GetString("Conveyance_policy", ci);
        btn_Add.Text = "&nbsp;&nbsp;" + rm.GetString("btn_Add", ci);
        btn_Delete.Text = "&nbsp;&nbsp;" + rm.GetString("btn_Delete", ci);
        btn_Cancel.Text = "&nbsp;&nbsp;" + rm.GetString("btn_Back", ci);
        btn_Restore.Text = "&nbsp;&nbsp;" + rm.GetString("btn_Restore", ci);
        btn_PermanentDelete.Text = "&nbsp;&nbsp;" + rm.GetString("btn_Delete", ci);
        // Columns are addressed by position, so these indexes must match the column order in the
        // grid markup.
        grv_PFESIPolicy.Columns[2].Caption =rm.GetString("LeavePermissionPolicy_PolicyName", ci);
        lblDataView.Text = rm.GetString("lblDataView",ci);
    }



    private void UserRights()
    {
        // Returns a rights row for this screen and the user's group. Each flag counts only when it
        // is not DBNull and equals 1.
        ds_Checkuser = objCheckUser.checkRights(317, Convert.ToInt32(Session["userGroup_Id"]), "");
        if (ds_Checkuser.Tables[0].Rows.Count > 0)
        {
            // The DBNull test comes first because Convert.ToInt32 throws on DBNull.
            if (ds_Checkuser.Tables[0].Rows[0]["addPrv"] != DBNull.Value && Convert.ToInt32(ds_Checkuser.Tables[0].Rows[0]["addPrv"]) == 1)
            {
                btn_Add.Visible = true;

            }
            else
            {
                btn_Add.Visible = false;
            }
            // deletePrv governs both delete buttons and grid columns 0 and 5. Restore is hidden in
            // both branches.
            if (ds_Checkuser.Tables[0].Rows[0]["deletePrv"] != DBNull.Value && Convert.ToInt32(ds_Checkuser.Tables[0].Rows[0]["deletePrv"]) == 1)
            {
                btn_Delete.Visible = true;
                btn_PermanentDelete.Visible = true;
                btn_Restore.Visible = false;
                grv_PFESIPolicy.Columns[5].Visible = true;
                grv_PFESIPolicy.Columns[0].Visible = true;
            }
            else
            {
                btn_Delete.Visible = false;
                btn_PermanentDelete.Visible = false;
                btn_Restore.Visible = false;
                grv_PFESIPolicy.Columns[0].Visible = false;
                grv_PFESIPolicy.Columns[5].Visible = false;
            }
            // modifyPrv controls column 4 and viewPrv controls column 3.
            if (ds_Checkuser.Tables[0].Rows[0]["modifyPrv"] != DBNull.Value && Convert.ToInt32(ds_Checkuser.Tables[0].Rows[0]["modifyPrv"]) == 1)
            {
                grv_PFESIPolicy.Columns[4].Visible = true;
            }
            else
            {
                grv_PFESIPolicy.Columns[4].Visible = false;
            }
            if (ds_Checkuser.Tables[0].Rows[0]["viewPrv"] != DBNull.Value && Convert.ToInt32(ds_Checkuser.Tables[0].Rows[0]["viewPrv"]) == 1)
            {
                grv_PFESIPolicy.Columns[3].Visible = true;
            }
            else
            {
                grv_PFESIPolicy.Columns[3].Visible = false;
            }

        }
        else
        {
            // With no rights row, the user is sent to the landing page. Response.Redirect ends the
            // response, so the rest of Page_Load does not run.
            Response.Redirect("MasterLandingPage.aspx");
        }
    }
    #endregion
    /// <summary>
    /// Fires for each rendered grid row, and only data rows are handled.
    /// </summary>
    protected void grv_PFESIPolicy_HtmlRowCreated(object sender, DevExpress.Web.ASPxGridViewTableRowEventArgs e)
    {
        if (e.RowType == GridViewRowType.Data)
        {
            source_Language = Convert.ToString(Session["Session_ActiveLanguage"]);
            rm = new ResourceManager(source_Language, Assembly.Load("App_GlobalResources"));
            ci = Thread.CurrentThread.CurrentCulture;
            Label lblIsDeleted = (Label)grv_PFESIPolicy.FindRowCellTemplateControl(e.VisibleIndex, null, "lblIsDeleted");
            HtmlInputCheckBox chkSelect = (HtmlInputCheckBox)grv_PFESIPolicy.FindRowCellTemplateControl(e.VisibleIndex, null, "chkSelect");
            LinkButton lnkbtn = (LinkButton)grv_PFESIPolicy.FindRowCellTemplateControl(e.VisibleIndex, null, "btnDelete");
            // A disabled selection checkbox also disables the row's delete link and clears its
            // client click script.
            if (chkSelect != null)
            {
                if (chkSelect.Disabled == false)
                {
                    lnkbtn.Enabled = true;
                }
                else
                {
                    lnkbtn.Enabled = false;
                    lnkbtn.OnClientClick = null;
                }
            }
            if (lblIsDeleted != null)
            {
                // Only the exact raw texts "True" and "False" are replaced with localized words;
                // any other value is shown unchanged.
                if (lblIsDeleted.Text == "True")
                {
                    lblIsDeleted.Text = rm.GetString("Grid_True", ci);
                    // Builds a comma list of deleted ids without duplicates, because rows can be
                    // created more than once per request. For example, "" becomes "3", row 7 then
                    // gives "3,7", and row 3 again leaves it as "3,7".
                    if (hdnDeletedData.Value == string.Empty)
                    {
                        hdnDeletedData.Value = e.GetValue("PFESI_Id").ToString();
                    }
                    else
                    {
                        if (!hdnDeletedData.Value.Split(',').Contains(e.GetValue("PFESI_Id").ToString()))
                            hdnDeletedData.Value = hdnDeletedData.Value + "," + e.GetValue("PFESI_Id").ToString();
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

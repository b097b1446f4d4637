/*
 * Lists employee categories in a DevExpress grid with add, edit, soft delete, restore and
 * permanent delete actions. Every load localizes captions, registers a startup call to
 * RestoreAlert with five localized messages, and applies the rights for menu id 94, which decide
 * which buttons and grid columns show. As each data row is created, the deleted flag is turned
 * into localized text and the ids of deleted rows are gathered in hdnDeletedData. Bulk actions
 * read comma-separated ids from hdnSelectRow, call CategoryEventData and reload the list through
 * an alert script. Single-row actions come from link buttons that carry the id in CommandName.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Resources;
using System.Threading;
using System.Globalization;
using DevExpress.Web;
using DevExpress.Web.Data;
using Base;
using UMS_NocWebApp;
/// <summary>
/// Lists the employee categories with add, modify, delete and restore actions.
/// The grid is filled by its data source; no call from the .cs page is needed.
/// </summary>

public class Masters_TA_UI_Master_EmployeeCatagory : BasePage
{
    protected Label lbl_EmployeeCategory;
    protected SiteMapPath site;
    protected HiddenField hdnSelectRow;
    protected HiddenField hdnGetAllid;
    protected ASPxGridView grv_Category;
    protected ObjectDataSource ObjectDataSource1;
    protected LinkButton btn_add;
    protected Button btn_Delete;
    protected Button btn_Back;
    protected Button btn_Restore;
    protected HiddenField hdnDeletedData;
    protected LinkButton btn_PermanentDelete;
    private ResourceManager rm;
    private CultureInfo ci;
    private string source_Language;

    /// <summary>
    /// Used in this page only for its commaStringToArray helper when the restore selection is
    /// split.
    /// </summary>
    LeaveEventData objLeave = new LeaveEventData();
    cls_Common objcommon = new cls_Common();
    string strScript = string.Empty;
    public Masters_TA_UI_Master_EmployeeCatagory()
    {

    }
  
    #region Application Instance
    protected new System.Web.Profile.DefaultProfile Profile
    {
        get
        {
            return ((System.Web.Profile.DefaultProfile)(Context.Profile));
        }
    }

    protected ASP.global_asax ApplicationInstance
    {
        get
        {
            return ((ASP.global_asax)(Context.ApplicationInstance));
        }
    }
    #endregion Application Instance

    // This event calls when page is loading
    protected override void Page_Load(object sender, EventArgs e)
    {
        base.Page_Load(sender, e);
       
        // The grid stylesheet path is taken from the session on every request.
        grv_Category.Styles.CssFilePath = Convert.ToString(Session["GridCSS"]);
        if (!Page.IsPostBack)
        {
            //Breadcrumb
            objcommon.menu("EmployeeMaster", "94"); 
        }
        // The session language string is the resource base name in App_GlobalResources, and the
        // thread culture picks the localized strings; LoadStrings and the alert script below both
        // need these.
        source_Language = Convert.ToString(Session["Session_ActiveLanguage"]);
        rm = new ResourceManager(source_Language, System.Reflection.Assembly.Load("App_GlobalResources"));
        ci = System.Threading.Thread.CurrentThread.CurrentCulture;
        site.SiteMapProvider = Convert.ToString(Session["SiteMapProvider"]);
        LoadStrings(ci);
        // Show alert when an user performs an action
        string ss = "";
        ss += "<script language='javascript'>";
        // The five localized messages are passed to RestoreAlert in a fixed order, which has to
        // match the parameter order of that script function.
        ss += "RestoreAlert('" + rm.GetString("Alert_Norecordsfound", ci) + "','" + rm.GetString("Alert_Areyousuretorestore", ci) + "','" + rm.GetString("Alert_Selecteddataisnotindeletedstatus", ci)
        + "','" + rm.GetString("Alert_Selectdatatorestore", ci) + "','" + rm.GetString("Alert_Nodeletedrecordsavailable", ci) + "');";

        ss += "</script>";
        
        // Registered under the key RestoreAlert, so it is emitted once per response.
        Page.RegisterStartupScript("RestoreAlert", ss);
        btn_add.Focus();
        // UserRights runs after the script is registered and may redirect to the landing page when
        // no rights row exists.
        this.UserRights();
        //Restring the super admin rights
        string strUserGroup = string.Empty;
        // A missing session group name counts as an empty name, which is not SuperAdmin.
        if (Session["UserGroupName"] != null)
        {
            strUserGroup = Convert.ToString(Session["UserGroupName"]);
        }
        if (strUserGroup != "SuperAdmin")
        {
            btn_Restore.Visible = false;
        }

    }
    #region UserRights
    // method for user rights
    private void UserRights()
    {
        Cls_CheckUser objRights = new Cls_CheckUser();
        DataSet ds_Checkuser;

        // Rights lookup for page id 94 and the session user group; each of the first row's addPrv,
        // deletePrv and modifyPrv flags counts as granted only when it is non-null and equals 1.
        ds_Checkuser = objRights.checkRights(94, Convert.ToInt32(Session["userGroup_Id"])," ");
        if (ds_Checkuser.Tables[0].Rows.Count > 0)
        {
            if (ds_Checkuser.Tables[0].Rows[0]["addPrv"] != DBNull.Value && Convert.ToInt32(ds_Checkuser.Tables[0].Rows[0]["addPrv"]) == 1)
            {
                btn_add.Visible = true;
            }
            else
            {
                btn_add.Visible = false;
            }
            // Both branches hide the soft Delete and Restore buttons, so deletePrv decides only
            // the permanent delete button and grid columns 0 and 5.
            if (ds_Checkuser.Tables[0].Rows[0]["deletePrv"] != DBNull.Value && Convert.ToInt32(ds_Checkuser.Tables[0].Rows[0]["deletePrv"]) == 1)
            {
                    btn_Delete.Visible = false;
                    btn_Restore.Visible = false;

                    btn_PermanentDelete.Visible = true;
                    grv_Category.Columns[0].Visible = true;
                    grv_Category.Columns[5].Visible = true;
            }
            else
            {
                btn_Delete.Visible = false;
                btn_Restore.Visible = false;

                btn_PermanentDelete.Visible = false;
                grv_Category.Columns[0].Visible = false;
                grv_Category.Columns[5].Visible = false;
            }

            // modifyPrv controls column 4; these indexes follow the markup's column order, so
            // reordering columns there changes what is shown or hidden.
            if (ds_Checkuser.Tables[0].Rows[0]["modifyPrv"] != DBNull.Value && Convert.ToInt32(ds_Checkuser.Tables[0].Rows[0]["modifyPrv"]) == 1)
            {
                grv_Category.Columns[4].Visible = true;
            }
            else
            {
                grv_Category.Columns[4].Visible = false;
            }
        }
        else
        {
            // Response.Redirect ends the response, so the rest of Page_Load does not run.
            Response.Redirect("MasterLandingPage.aspx");
        }
    }
    #endregion
    // To load the common string in the labels, Label, Buttons etc 
    #region LoadStrings
    private void LoadStrings(CultureInfo ci)
    {
        // The permanent delete link reuses the btn_Delete resource text; column captions 2 and 3
        // depend on the markup's column order.
        lbl_EmployeeCategory.Text = rm.GetString("Master_Category", ci);
        btn_add.Text = "&nbsp;&nbsp;" + rm.GetString("btn_Add", ci);
        btn_Delete.Text = "&nbsp;&nbsp;" + rm.GetString("btn_Delete", ci);
        btn_Restore.Text = "&nbsp;&nbsp;" + rm.GetString("btn_Restore", ci);
        btn_PermanentDelete.Text = "&nbsp;&nbsp;" + rm.GetString("btn_Delete", ci);
        grv_Category.Columns[2].Caption =  rm.GetString("Emp_CategoryName", ci);
        grv_Category.Columns[3].Caption = rm.GetString("IsFlexibleTimings", ci);
    }
    #endregion
    #region Row Creation
    // It is to create a grid row, execute when it performs an event like sorting , page size modify
    protected void grv_Category_HtmlRowCreated(object sender, ASPxGridViewTableRowEventArgs e)
    {
        // Only data rows are handled; the resources are rebuilt from the session language as in
        // Page_Load, so this does not rely on those fields being set first.
        if (e.RowType == GridViewRowType.Data)
        {
            source_Language = Convert.ToString(Session["Session_ActiveLanguage"]);
            rm = new ResourceManager(source_Language, System.Reflection.Assembly.Load("App_GlobalResources"));
            ci = System.Threading.Thread.CurrentThread.CurrentCulture;

            Label lbltext = (Label)grv_Category.FindRowCellTemplateControl(e.VisibleIndex, null, "lblIsDeleted");
            HtmlInputCheckBox chkBx = (HtmlInputCheckBox)grv_Category.FindRowCellTemplateControl(e.VisibleIndex, null, "chkSelect");
            LinkButton lnkdelete = (LinkButton)grv_Category.FindRowCellTemplateControl(e.VisibleIndex, null, "btnDelete");
            // A disabled row checkbox also disables the row's delete link and clears its client
            // click script, so no confirmation runs; the delete link is used without a null check,
            // so it has to exist whenever the checkbox does.
            if (chkBx != null)
            {
                if (chkBx.Disabled == false)
                {
                    lnkdelete.Enabled = true;
                }
                else
                {
                    lnkdelete.Enabled = false;
                    lnkdelete.OnClientClick = null;
                }
            }
             if (lbltext != null)
             {
                 // The deleted flag arrives as the text True or False and is replaced by localized
                 // text; any other text is left as it is.
                 if (lbltext.Text == "True")
                 {
                     lbltext.Text = rm.GetString("Grid_True", ci);
                     //Collect only the deleted ids to show the alets "Deleted Record not in Available"
                     if (hdnDeletedData.Value == string.Empty)
                     {
                         // For example, with hdnDeletedData at 2,5, a row with CategoryId 5 is
                         // skipped, while id 8 makes it 2,5,8.
                         hdnDeletedData.Value = e.GetValue("CategoryId").ToString();
                     }
                     else if (Array.IndexOf(hdnDeletedData.Value.Split(','), e.GetValue("CategoryId").ToString()) < 0)
                     {
                         hdnDeletedData.Value = hdnDeletedData.Value + "," + e.GetValue("CategoryId").ToString();
                     }
                 }
                 else if (lbltext.Text == "False")
                 {
                     lbltext.Text = rm.GetString("Grid_False", ci);
                 }
             }
        }
    }
    #endregion
    // To call add page
    #region Add
    protected void btn_add_Click(object sender, EventArgs e)
    {
        // Opens the add page; no data changes here.
        Response.Redirect("TA_UI_Master_EmployeeCategoryAdd.aspx");

    }
    #endregion
    // To call update(Delete Date) for Selected Checkbox
    #region OnDelete
    protected void btn_Delete_Click(object sender, EventArgs e)
    {
        // Soft delete: the comma-separated ids in hdnSelectRow go to DeleteCategory with the
        // acting employee id from the session.
        CategoryEventData objcatvalidate = new CategoryEventData();
        if (hdnSelectRow.Value != string.Empty && hdnSelectRow.Value != null)
        {
            objcatvalidate.DeleteCategory(hdnSelectRow.Value, Convert.ToInt32(Session["EmpAutoID"]));
            // The alert shows first, then location.replace reloads the list without a history
            // entry, so the grid reflects the change.
            string strConfirmation = "alert('" + rm.GetString("Alert_EmployeeCategorydeletedsuccessfully", ci) + "');location.replace('TA_UI_Master_EmployeeCategorylist.aspx');";
            Page.ClientScript.RegisterStartupScript(this.GetType(), "alertBox", strConfirmation, true);
        }
        else
        {
            // This overload takes raw markup, so the script tags are written by hand.
            strScript = "";
            strScript += "<script language='javascript'>";
            strScript += "alert('" + rm.GetString("DeletionRecordAlert", ci) + "')";
            strScript += "</script>";
             
            Page.RegisterStartupScript("DelAlert1", strScript);
        }
    }
    #endregion
    // To call update(set 0 for display) for Selected Checkbox with when checking the dupliacte record
    #region OnRestore
    protected void btn_Restore_Click(object sender, EventArgs e)
    {
        DataSet ds_EmpCategory = new DataSet();
        string[] sarraySelectedRowsForRestore;

        CategoryEventData objcat = new CategoryEventData();
        if (hdnSelectRow.Value != string.Empty && hdnSelectRow.Value != null)
        {
            // Every selected id is checked before anything is restored, so one clash stops the
            // whole batch; for example, with 4,9 selected and CheckDuplicate returning rows for 9,
            // neither 4 nor 9 is restored.
            sarraySelectedRowsForRestore = objLeave.commaStringToArray(hdnSelectRow.Value);
            for (int ss = 0; ss < sarraySelectedRowsForRestore.Length; ss++)
            {
               
                // Convert.ToInt32 throws on a non-numeric entry.
                ds_EmpCategory = objcat.CheckDuplicate("U",Convert.ToInt32(sarraySelectedRowsForRestore[ss]));
                if ((ds_EmpCategory.Tables.Count > 0) && (ds_EmpCategory.Tables[0].Rows.Count > 0))
                {
                    Message(rm.GetString("Alert_EmployeeCategoryalreadyexists", ci));
                    // On a clash the grid is rebound and the selection cleared before returning.
                    grv_Category.DataBind();
                    hdnSelectRow.Value = "";
                    return;
                }
            }
            // Reached only when no id reported a duplicate; the original comma-separated string is
            // passed, not the split array.
            objcat.RestoreCategory(hdnSelectRow.Value, Convert.ToInt32(Session["EmpAutoID"]));
            string strConfirmation = "alert('" + rm.GetString("Alert_EmployeeCategoryrestoredsuccessfully", ci) + "');location.replace('TA_UI_Master_EmployeeCategorylist.aspx');";
            Page.ClientScript.RegisterStartupScript(this.GetType(), "alertBox", strConfirmation, true);
        }
        else
        {
            strScript = "";
            strScript += "<script language='javascript'>";
            strScript += "alert('" + rm.GetString("DeletionRecordAlert", ci) + "')";
            strScript += "</script>";

            Page.RegisterStartupScript("DelAlert1", strScript);
        }
    }
    #endregion
    // To perform deletion(will be deletted from the table) for Selected Checkbox
    #region onPermanentDelete
    protected void btn_PermanentDelete_Click(object sender, EventArgs e)
    {
        CategoryEventData objCat = new CategoryEventData();
        if (hdnSelectRow.Value != string.Empty && hdnSelectRow.Value != null)
        {

            // Sends the whole selected id list to DeletePermanentCategory and reuses the
            // deleted-successfully alert text.
            objCat.DeletePermanentCategory(hdnSelectRow.Value, Convert.ToInt32(Session["EmpAutoID"]));
            string strConfirmation = "alert('" + rm.GetString("Alert_EmployeeCategorydeletedsuccessfully", ci) + "');location.replace('TA_UI_Master_EmployeeCategorylist.aspx');";
            Page.ClientScript.RegisterStartupScript(this.GetType(), "alertBox", strConfirmation, true);
        }
        else
        {
            strScript = "";
            strScript += "<script language='javascript'>";
            strScript += "alert('" + rm.GetString("DeletionRecordAlert", ci) + "')";
            strScript += "</script>";

            Page.RegisterStartupScript("DelAlert1", strScript);
        }
    }
    #endregion
    // To call edit page from the grid 
    #region onEdit
    protected void EditLinkButton_Click(object sender, EventArgs e)
    {
        // The category id comes from the link's CommandName and is passed to the modify page as
        // CatID.
        LinkButton ddl = sender as LinkButton;
        int CatId = Convert.ToInt32(ddl.CommandName);
        Response.Redirect("TA_UI_Master_EmployeeCategoryModify.aspx?CatID=" + CatId);
    }
    #endregion
    #region btn_delete_Click_1
    /// <summary>
    /// Per-row delete from the grid link: the category is removed permanently only when
    /// CountCategory returns 0 for its id, so a count of 3, for example, leaves it in place and
    /// shows the cannot-be-deleted message.
    /// </summary>
    protected void btn_delete_Click_1(object sender, EventArgs e)
    {
        LinkButton ddl = sender as LinkButton;
        int CatId = Convert.ToInt32(ddl.CommandName);
        CategoryEventData objCat = new CategoryEventData();
        
        int delCheck=0;
        delCheck= objCat.CountCategory(CatId);
        if(delCheck==0)
        {
            objCat.DeletePermanentCategory(Convert.ToString(CatId), Convert.ToInt32(Session["EmpAutoID"]));
            string strConfirmation = "alert('" + rm.GetString("Alert_EmployeeCategorydeletedsuccessfully", ci) + "');location.replace('TA_UI_Master_EmployeeCategorylist.aspx');";
            Page.ClientScript.RegisterStartupScript(this.GetType(), "alertBox", strConfirmation, true);
            return;
        }
        else{
            Message(rm.GetString("Alert_CategoryCannotbeDeleted", ci));
        }
        }
        #endregion
}

/*
 * Lists the signed-in employee's projects in a grid and lets a user add, edit or delete them
 * according to rights read from checkRights. Every request rebinds the grid and joins the row ids
 * into hdnGetAllid, but captions and button and column visibility are set only on the first
 * request. While each data row renders, the row event localizes and colors the deleted flag,
 * collects deleted ids into hdnDeletedData, and enables a row's delete controls only where
 * CountProject is positive. Bulk delete reads the comma list in hdnSelectRow and checks the rights
 * and CountProject again before each DeleteProject call.
 */
using System;
using System.Data;
using System.Configuration;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Globalization;
using System.Resources;
using DevExpress.Web;
using System.Reflection;
using System.Drawing;

public partial class Masters_TA_UI_Master_ProjectList : Base.BasePage
{
    /// <summary>
    /// Used here only for its commaStringToArray helper.
    /// </summary>
    LeaveEventData objLeave = new LeaveEventData();
    Cls_CheckUser objCheckUser = new Cls_CheckUser();
    /// <summary>
    /// Shared result holder that UserRights, the bulk delete and the row event each overwrite with
    /// a fresh checkRights call.
    /// </summary>
    DataSet ds_Checkuser = new DataSet();
    cls_Common objcommon = new cls_Common();
    ProjectEventData objProjectEventData = new ProjectEventData();
    string gstrUserGroupName = string.Empty;
    string strScript = string.Empty;
    #region Member variables

    /// <summary>
    /// Set in Page_Load before any handler or LoadStrings reads them; the row event rebuilds both
    /// for itself.
    /// </summary>
    private ResourceManager rm;
    private CultureInfo ci;
    int EmployeeID;

    string source_Language;

    #endregion
    #region Page Events
    protected  override void Page_Load(object sender, EventArgs e)
    {
        base.Page_Load(sender, e);     
        gv_Project.Styles.CssFilePath = Convert.ToString(Session["GridCSS"]);
        #region Get Culture Info

        source_Language = Convert.ToString(Session["Session_ActiveLanguage"]);
        // The resource base name comes straight from the session language value, so each language
        // needs its own resource set in App_GlobalResources.
        rm = new ResourceManager(source_Language, System.Reflection.Assembly.Load("App_GlobalResources"));
        ci = System.Threading.Thread.CurrentThread.CurrentCulture;
        #endregion
        #region Session Checking
        site.SiteMapProvider = Convert.ToString(Session["SiteMapProvider"]);
        if (Session["UserGroupName"] != null)
        {
            gstrUserGroupName = Convert.ToString(Session["UserGroupName"]);    
        }        
        #endregion
        #region PageLoad
        // On the first request only; UserRights runs after LoadStrings and may redirect, which
        // skips the menu call.
        if (!Page.IsPostBack)
        {            
            base.CheckPages(283);            
            LoadStrings(ci);
            UserRights();
            objcommon.menu("Configuration", "283");
        }
        #endregion  
        EmployeeID = Convert.ToInt32(Session["EmpAutoID"]);
        // Rebinds on every request, postbacks included, so the grid and hdnGetAllid are filled
        // before any click handler runs.
        BindGridView();
        btn_add.Focus();
    }
    #endregion
    #region Control Events
    #region btn_add_Click
    protected void btn_add_Click(object sender, EventArgs e)
    {
        Response.Redirect("TA_UI_Master_ProjectAdd.aspx");
    }
    #endregion
    #region btn_Cancel_Click
    protected void btn_Cancel_Click(object sender, EventArgs e)
    {
        Response.Redirect("TA_UI_Master_ProjectList.aspx");
    }
    #endregion
    #region EditLinkButton_Click
    protected void EditLinkButton_Click(object sender, EventArgs e)
    {
        LinkButton button = sender as LinkButton;
        // The button's CommandName carries the project id; a non-numeric value makes
        // Convert.ToInt32 throw.
        int Id = (Convert.ToInt32(button.CommandName));
        // Editing reuses the add page, and the Project_Id query value selects the record to load.
        Response.Redirect("TA_UI_Master_ProjectAdd.aspx?Project_Id=" + Id + "");
    }
    #endregion
    #region btn_delete_Click
    protected void btn_delete_Click_1(object sender, EventArgs e)
    {
        LinkButton button = sender as LinkButton;
        int Id = (Convert.ToInt32(button.CommandName));
        objProjectEventData.DeleteProject(Id, Convert.ToInt32(Session["EmpAutoID"]));
        // Redirecting to the list page reloads the grid without the deleted project.
        base.MessageWithRedirect(rm.GetString("Project_Alertdeletedsuccessfully", ci), "TA_UI_Master_ProjectList.aspx");
    }
    #endregion
    #region btn_PermanentDelete_Click
    protected void btn_PermanentDelete_Click(object sender, EventArgs e)
    {
       
       // A null or empty selection fails this test and falls through to the alert branch.
       if (hdnSelectRow.Value != string.Empty && hdnSelectRow.Value != null)
       {
            // Every element is later passed to Convert.ToInt32, so each must be a numeric project
            // id.
            string[] rowCount1 = objLeave.commaStringToArray(hdnSelectRow.Value);
            ds_Checkuser = objCheckUser.checkRights(283, Convert.ToInt32(Session["userGroup_Id"]), "");
            // Computed once before the loop: it needs a rights row whose deletePrv is non-null and
            // equals 1.
            bool canDelete = ds_Checkuser.Tables[0].Rows.Count > 0 && ds_Checkuser.Tables[0].Rows[0]["deletePrv"] != DBNull.Value && Convert.ToInt32(ds_Checkuser.Tables[0].Rows[0]["deletePrv"]) == 1;
            for (int i = 0; i < rowCount1.Length; i++)
            {
                // canDelete is tested first, so CountProject is not called without rights; the
                // CountProject > 0 test is the same one that enables the row checkbox.
                if (canDelete && objProjectEventData.CountProject(Convert.ToInt32(rowCount1[i]), Convert.ToString(Session["UserGroupName"])) > 0)
                {
                    objProjectEventData.DeleteProject(Convert.ToInt32(rowCount1[i]), Convert.ToInt32(Session["EmpAutoID"]));
                }
            }
            base.MessageWithRedirect(rm.GetString("Project_Alertdeletedsuccessfully", ci), "TA_UI_Master_ProjectList.aspx");
       }
       else
       {
            // Builds an alert in the strScript field and registers it under the key DelAlert1.
            strScript += "<script language='javascript'>";
            strScript += "alert('" + rm.GetString("DeletionRecordAlert", ci) + "')";
            strScript += "</script>";
            Page.RegisterStartupScript("DelAlert1", strScript);
        }
    }
    #endregion
    #endregion
    #region BindGridView
    public void BindGridView()
    {
        DataSet ds = new DataSet();
        ds = objProjectEventData.SelectProjectDetails(Convert.ToInt32(Session["EmpAutoID"]));
        gv_Project.DataSource = ds;
        gv_Project.DataBind();
        string Getallid = string.Empty;

        for (int i = 0; i < ds.Tables[0].Rows.Count; i++)
        {
            // Takes column 0 of each row as the id; rows 4, 7 and 9 build "4,7,9,".
            Getallid = Getallid + Convert.ToString(ds.Tables[0].Rows[i][0]) + ",";
        }
        // With zero rows the string stays empty and hdnGetAllid keeps its previous value.
        if (Getallid != string.Empty && Getallid != null)
        {
            // Drops the trailing comma, so "4,7,9," becomes "4,7,9".
            Getallid = Getallid.Substring(0, Getallid.Length - 1);
            hdnGetAllid.Value = Convert.ToString(Getallid);
        }   
    }
    #endregion
    #region LoadStrings
    /// <summary>
    /// Captions are set by fixed column position, columns 2 to 6 in gv_Project and 1 to 5 in
    /// gvProjectList, so any column reordering in the markup must be mirrored here.
    /// </summary>
    private void LoadStrings(CultureInfo ci)
    {
        lbl_ProjectMaster.Text = rm.GetString("ProjectMaster", ci);
        // The non-breaking spaces put a gap before the localized text.
        btn_add.Text = "&nbsp;&nbsp;" + rm.GetString("btn_Add", ci);
        btn_Cancel.Text = rm.GetString("btn_Back", ci);
        btn_PermanentDelete.Text = "&nbsp;&nbsp;" + rm.GetString("btn_Delete", ci);        
        gv_Project.Columns[2].Caption = rm.GetString("Project_ProjectCode", ci);
        gv_Project.Columns[3].Caption = rm.GetString("Project_Name", ci);
        gv_Project.Columns[4].Caption = rm.GetString("Project_Startdate", ci);
        gv_Project.Columns[5].Caption = rm.GetString("Project_Enddate", ci);
        gv_Project.Columns[6].Caption = rm.GetString("Project_Status", ci);
        lblDataView.Text = rm.GetString("lblDataView", ci);        
        lblProjectList.Text=rm.GetString("Project_ListPage", ci);
       gvProjectList.Columns[1].HeaderText=rm.GetString("Project_ProjectCode", ci);
       gvProjectList.Columns[2].HeaderText= rm.GetString("Project_Name", ci);
       gvProjectList.Columns[3].HeaderText= rm.GetString("Project_Startdate", ci);
       gvProjectList.Columns[4].HeaderText= rm.GetString("Project_Enddate", ci);
       gvProjectList.Columns[5].HeaderText= rm.GetString("Project_Status", ci);
    }
    #endregion
    #region UserRights
    /// <summary>
    /// User Rights
    /// </summary>
    private void UserRights()
    {
        // Only the first row of the first table counts, and each privilege is granted only when
        // its column is non-null and equals 1.
        ds_Checkuser = objCheckUser.checkRights(283, Convert.ToInt32(Session["userGroup_Id"]), "");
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
            if (ds_Checkuser.Tables[0].Rows[0]["deletePrv"] != DBNull.Value && Convert.ToInt32(ds_Checkuser.Tables[0].Rows[0]["deletePrv"]) == 1)
            {
                // Delete rights govern column 9 and the bulk delete button; modify governs column
                // 8 and view governs column 7.
                gv_Project.Columns[9].Visible = true;               
                btn_PermanentDelete.Visible = true;
            }
            else
            {
                gv_Project.Columns[9].Visible = false;       
                btn_PermanentDelete.Visible = false;
            }
            if (ds_Checkuser.Tables[0].Rows[0]["modifyPrv"] != DBNull.Value && Convert.ToInt32(ds_Checkuser.Tables[0].Rows[0]["modifyPrv"]) == 1)
            {
                gv_Project.Columns[8].Visible = true;
            }
            else
            {
                gv_Project.Columns[8].Visible = false;
            }
            if (ds_Checkuser.Tables[0].Rows[0]["viewPrv"] != DBNull.Value && Convert.ToInt32(ds_Checkuser.Tables[0].Rows[0]["viewPrv"]) == 1)
            {
                gv_Project.Columns[7].Visible = true;
            }
            else
            {
                gv_Project.Columns[7].Visible = false;
            }
        }
        else
        {
            // A user group with no rights row for this page is sent to the landing page.
            Response.Redirect("MasterLandingPage.aspx");
        }
    }
    #endregion



    #region gv_Project_HtmlRowCreated
    /// <summary>
    /// Called for every row the grid creates while binding; only data rows are styled here.
    /// </summary>
    protected void gv_Project_HtmlRowCreated(object sender, ASPxGridViewTableRowEventArgs e)
    {
        // Rights are fetched again on each call, so this runs once per created row, not once per
        // page.
        ds_Checkuser = objCheckUser.checkRights(283, Convert.ToInt32(Session["userGroup_Id"]), "");
        if (e.RowType == GridViewRowType.Data)
        {
            #region Get Culture Info

            source_Language = Convert.ToString(Session["Session_ActiveLanguage"]);
            rm = new ResourceManager(source_Language, System.Reflection.Assembly.Load("App_GlobalResources"));
            ci = System.Threading.Thread.CurrentThread.CurrentCulture;
            #endregion
            Label lblIsDeleted = (Label)gv_Project.FindRowCellTemplateControl(e.VisibleIndex, null, "lblIsDeleted");
            if (lblIsDeleted != null)
            {
                // Matches either the raw "True" or the localized text that the code below writes
                // into the label.
                if (lblIsDeleted.Text == "True" || lblIsDeleted.Text == rm.GetString("Grid_True", ci))
                {
                    lblIsDeleted.ForeColor = Color.Red;
                }
            }
            HtmlInputCheckBox chkSelect = (HtmlInputCheckBox)gv_Project.FindRowCellTemplateControl(e.VisibleIndex, null, "chkSelect");
            // With no rights row, the checkbox and delete button are left as the markup renders
            // them.
            if (ds_Checkuser.Tables[0].Rows.Count > 0)
            {

                if (ds_Checkuser.Tables[0].Rows.Count > 0 && ds_Checkuser.Tables[0].Rows[0]["deletePrv"] != DBNull.Value && Convert.ToInt32(ds_Checkuser.Tables[0].Rows[0]["deletePrv"]) == 1)
                {
                    LinkButton btnDelete = (LinkButton)gv_Project.FindRowCellTemplateControl(e.VisibleIndex, null, "btnDelete");
                    if (chkSelect != null)
                    {
                        int intProject_Id = Convert.ToInt32(e.GetValue("Project_Id"));
                        // A positive count enables both the checkbox and the row delete button,
                        // the same test the bulk delete applies before deleting.
                        int count = objProjectEventData.CountProject(intProject_Id,Convert.ToString(Session["UserGroupName"]));
                        if (count > 0)
                        {
                            chkSelect.Disabled = false;
                            btnDelete.Enabled = true;
                        }
                        else
                        {
                            chkSelect.Disabled = true;
                            btnDelete.Enabled = false;
                        }
                    }
                }
            }
            #region Make Logo As Blank
            // The raw "True" and "False" values are replaced with localized text; a deleted row
            // also records its id in hdnDeletedData.
            if (lblIsDeleted != null)
            {
                if (lblIsDeleted.Text == "True")
                {
                    lblIsDeleted.Text = rm.GetString("Grid_True", ci);
                    if (hdnDeletedData.Value == string.Empty)
                    {
                        hdnDeletedData.Value = Convert.ToString(e.GetValue("Project_Id"));
                    }
                    else
                    {
                        // Wrapping in commas makes the match exact: with "3,12" and id 2, ",3,12,"
                        // does not contain ",2,", so 2 is appended, while a repeat of 12 is
                        // skipped.
                        if (!("," + hdnDeletedData.Value + ",").Contains("," + Convert.ToString(e.GetValue("Project_Id")) + ","))
                        {
                            hdnDeletedData.Value = hdnDeletedData.Value + "," + Convert.ToString(e.GetValue("Project_Id"));
                        }
                    }
                }
                else if (lblIsDeleted.Text == "False")
                {
                    lblIsDeleted.Text = rm.GetString("Grid_False", ci);
                }
            }
            #endregion
        }
    }
    #endregion


    /// <summary>
    /// Only stores the new page index on gvProjectList.
    /// </summary>
    protected void gvProjectList_PageIndexChanging(object sender, GridViewPageEventArgs e)
    {
        gvProjectList.PageIndex = e.NewPageIndex;
    }
    
}

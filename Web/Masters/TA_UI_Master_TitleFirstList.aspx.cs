/*
 * Lists designation titles in a grid bound through ObjectDataSource1, with search by name, Excel
 * or PDF export, and soft delete, restore and permanent delete of selected rows. Page_Load loads
 * the session language's resource strings and, on first load, applies the user group's rights,
 * which show or hide buttons and grid columns by index. Selected title ids reach the server as one
 * comma-separated string in hdnSelectRow. Row creation collects the ids of rows flagged deleted
 * into hdnDeletedData. rm, ci and auEmpId are set in every Page_Load and read by all the click
 * handlers.
 */
using System;
using System.Data;
using System.Globalization;
using System.Reflection;
using System.Resources;
using System.Threading;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using BusinessAccessLayer;
using Base;

public partial class Master_TA_UI_Master_TitleFirstList : BasePage
{
    cls_Master_Title objTitle = new cls_Master_Title();
    Cls_CheckUser objCheckUser = new Cls_CheckUser();
    DataSet ds_Checkuser = new DataSet();
    LeaveEventData objLeave = new LeaveEventData();
    cls_Common objCommon = new cls_Common();
    /// <summary>
    /// Stays empty unless the session holds a group name; any value other than "SuperAdmin" hides
    /// restore and permanent delete.
    /// </summary>
    string gstrUserGroupName = string.Empty;
    string strScript = string.Empty;
    #region variableDeclaration
    /// <summary>
    /// Rebuilt on every request from the session language, since instance fields start fresh each
    /// request.
    /// </summary>
    private ResourceManager rm;
    private CultureInfo ci;
    private string strSetAlert;
    /// <summary>
    /// Employee auto id from the session, passed as the acting user to every delete and restore
    /// call.
    /// </summary>
    private int auEmpId;
    private string source_Language;
    #endregion
    /// <summary>
    /// Shared by the Excel and PDF buttons, which are told apart by CommandName; columns 0, 5 and 7
    /// are hidden before the file is written straight to the response. Any other CommandName writes
    /// nothing but still leaves those columns hidden.
    /// </summary>
    protected void btnExport_Click(object sender, EventArgs e)
    {
        LinkButton lnkBut = (LinkButton)sender;
        this.GridView1.Columns[0].Visible = false;
        this.GridView1.Columns[5].Visible = false;
        this.GridView1.Columns[7].Visible = false;
        ASPxGridViewExporter1.GridViewID = "GridView1";
        ASPxGridViewExporter1.FileName = "List of Designation";
        ASPxGridViewExporter1.Landscape = true;
        ASPxGridViewExporter1.LeftMargin = 30;
        ASPxGridViewExporter1.RightMargin = 30;
        ASPxGridViewExporter1.MaxColumnWidth = 200;
        switch (lnkBut.CommandName)
        {
            case "excel":
                ASPxGridViewExporter1.WriteXlsxToResponse();
                break;
            case "pdf":
                ASPxGridViewExporter1.WritePdfToResponse();
                break;
        }
    }

    #region EventHandling

    protected override void Page_Load(object sender, EventArgs e)
    {
        base.Page_Load(sender, e);

        // A missing session value becomes an empty path rather than null.
        GridView1.Styles.CssFilePath = Convert.ToString(Session["GridCSS"]);

        if (!Page.IsPostBack)
        {
            objCommon.menu("EmployeeMaster", "17");
        }
        source_Language = Convert.ToString(Session["Session_ActiveLanguage"]);

        // The session language string is the resource base name, so every GetString below reads
        // the set named by the active language.
        rm = new ResourceManager(source_Language, Assembly.Load("App_GlobalResources"));
        ci = Thread.CurrentThread.CurrentCulture;
        site.SiteMapProvider = Convert.ToString(Session["SiteMapProvider"]);

        if (!Page.IsPostBack)
        {
            UserRights();
            LoadStrings(ci);
            // Registered once so the client-side MaxLengthh and RestoreAlert functions receive
            // their localised message texts.
            strSetAlert += "<script language='javascript'>";
            strSetAlert += "MaxLengthh('" + rm.GetString("Alert_MaximumLengthis", ci) + "');";
            strSetAlert += "RestoreAlert('" + rm.GetString("Alert_Norecordsfound", ci) + "','" + rm.GetString("Alert_Areyousuretorestore", ci) + "','" + rm.GetString("Alert_Selecteddataisnotindeletedstatus", ci) + "','" + rm.GetString("Alert_Selectdatatorestore", ci) + "','" + rm.GetString("Alert_Nodeletedrecordsavailable", ci) + "');";
            strSetAlert += "</script>";
            Page.RegisterStartupScript("MaxLengthh", strSetAlert);
        }

        // EmpAutoID must be in the session; without it ToString throws before any click handler
        // runs.
        auEmpId = Convert.ToInt32(Session["EmpAutoID"].ToString());

        if (Session["UserGroupName"] != null)
        {
            gstrUserGroupName = Convert.ToString(Session["UserGroupName"]);
        }

        // Runs on every request after UserRights, so for non-SuperAdmin users it overrides
        // whatever visibility rights gave these two buttons.
        if (gstrUserGroupName != "SuperAdmin")
        {
            btn_Restore.Visible = false;
            btn_PermanentDelete.Visible = false;
        }

        btn_add.Focus();
    }

    #endregion

    #region ButtonClick

    protected void btn_add_Click(object sender, EventArgs e)
    {
        Response.Redirect("TA_UI_Master_TitleFirstAdd.aspx");
    }

    protected void btn_cancel_Click(object sender, EventArgs e)
    {
        Response.Redirect("TA_UI_Master_TitleMain.aspx");
    }

    protected void btn_Delete_Click(object sender, EventArgs e)
    {
        // hdnSelectRow holds comma-separated ids from the client, and the whole string goes to
        // DeleteTitles unchanged.
        if (hdnSelectRow.Value != string.Empty && hdnSelectRow.Value != null)
        {
            objTitle.DeleteTitles(hdnSelectRow.Value, auEmpId);
            // location.replace reloads the list after the alert, so the grid shows the new state.
            string s = "alert('" + rm.GetString("Alert_DesignationDeletedSuccessfully", ci) + "');location.replace('TA_UI_Master_TitleFirstList.aspx');";
            Page.ClientScript.RegisterStartupScript(GetType(), "alertBox", s, true);
        }
        else
        {
            strScript = "";
            strScript += "<script language='javascript'>";
            strScript += "alert('" + rm.GetString("DeletionRecordAlert", ci) + "')";
            strScript += "</script>";
            Page.RegisterStartupScript("DelAlert1", strScript.ToString());
        }
    }

    protected void btn_Restore_Click(object sender, EventArgs e)
    {
        // Convert.ToInt32 below throws if any comma-separated piece is not numeric.
        if (hdnSelectRow.Value != string.Empty && hdnSelectRow.Value != null)
        {
            string[] data = objLeave.commaStringToArray(hdnSelectRow.Value);

            for (int j = 0; j < data.Length; j++)
            {
                // One positive count aborts the whole restore. For example, with "4,9" where 9
                // returns 1, neither title is restored, the grid rebinds and the selection is
                // cleared.
                int cnt = objTitle.CheckTitleName_Update(Convert.ToInt32(data[j]));
                if (cnt > 0)
                {
                    Message(rm.GetString("Message_Cannot_Restore", ci));
                    GridBind();
                    hdnSelectRow.Value = "";
                    return;
                }
            }

            // Reached only when every id passed the check; the redirect ends the request.
            objTitle.RestoreTitles(hdnSelectRow.Value, auEmpId);
            Response.Redirect("TA_UI_Master_TitleFirstList.aspx");
        }
        else
        {
            strScript = "";
            strScript += "<script language='javascript'>";
            strScript += "alert('" + rm.GetString("DeletionRecordAlert", ci) + "')";
            strScript += "</script>";
            Page.RegisterStartupScript("DelAlert1", strScript.ToString());
        }
    }

    protected void GridBind()
    {
        GridView1.DataBind();
    }

    protected void btn_PermanentDelete_Click(object sender, EventArgs e)
    {
        if (hdnSelectRow.Value != string.Empty && hdnSelectRow.Value != null)
        {
            objTitle.PermanentDeleteTitles(hdnSelectRow.Value, auEmpId);
            string s = "alert('" + rm.GetString("Alert_DesignationDeletedSuccessfully", ci) + "');location.replace('TA_UI_Master_TitleFirstList.aspx');";
            Page.ClientScript.RegisterStartupScript(GetType(), "alertBox", s, true);
        }
        else
        {
            strScript = "";
            strScript += "<script language='javascript'>";
            strScript += "alert('" + rm.GetString("DeletionRecordAlert", ci) + "')";
            strScript += "</script>";
            Page.RegisterStartupScript("DelAlert1", strScript.ToString());
        }
    }

    /// <summary>
    /// Rebinding makes ObjectDataSource1_Selecting run again with an empty Designation.
    /// </summary>
    protected void btn_Clear_Click(object sender, EventArgs e)
    {
        txt_Designation.Text = string.Empty;
        this.GridView1.DataSourceID = ObjectDataSource1.ID;
    }

    #endregion

    protected void btn_Search_Click(object sender, EventArgs e)
    {
        FillGrid_Search();
    }

    protected void ObjectDataSource1_Selecting(object sender, ObjectDataSourceSelectingEventArgs e)
    {
        // Doubles single quotes and trims, so " O'Neil " is passed as "O''Neil".
        e.InputParameters["Designation"] = txt_Designation.Text.Replace("'", "''").Trim();
    }

    /// <summary>
    /// Trims the box and writes the value back; an empty term shows a message and clears every grid
    /// column, and otherwise binding the data source triggers the Selecting handler.
    /// </summary>
    private void FillGrid_Search()
    {
        string strDesignation = txt_Designation.Text.Trim();
        txt_Designation.Text = strDesignation;

        if (strDesignation == string.Empty)
        {
            Message(rm.GetString("Alert_Pleasetypethedesignationnametosearch", ci));
            GridView1.Columns.Clear();
            txt_Designation.Focus();
        }
        else
        {
            this.GridView1.DataSourceID = ObjectDataSource1.ID;
        }
    }

    /// <summary>
    /// Needs rm and ci from Page_Load.
    /// </summary>
    public void GetEmptyText(object sender, System.EventArgs e)
    {
        Label lbl;
        lbl = (Label)sender;
        lbl.Text = rm.GetString("Alert_Norecordsfound", ci);
    }

    private string CheckDelete()
    {
        string strGrade = string.Empty;

        return strGrade;
    }

    /// <summary>
    /// Column indices must match the grid markup: 2 name, 3 description, 4 company, 8 grade name, 9
    /// grade level.
    /// </summary>
    private void LoadStrings(CultureInfo ci)
    {

        lbl_HeaderDesignation.Text = rm.GetString("EmployeeMaster_Designation", ci);

        lbl_Designation.Text = rm.GetString("Designation_DesignationName", ci);
        btn_Search.Text = "&nbsp;&nbsp;" + rm.GetString("btn_Search", ci);
        btn_Clear.Text = "&nbsp;&nbsp;" + rm.GetString("btn_Clear", ci);

        btn_add.Text = "&nbsp;&nbsp;" + rm.GetString("btn_Add", ci);
        btn_Delete.Text = "&nbsp;&nbsp;" + rm.GetString("btn_Delete", ci);
        btn_Restore.Text = "&nbsp;&nbsp;" + rm.GetString("btn_Restore", ci);
        // Permanent delete shows the same localised text as delete.
        btn_PermanentDelete.Text = "&nbsp;&nbsp;" + rm.GetString("btn_Delete", ci);


        GridView1.Columns[2].Caption = rm.GetString("Designation_DesignationName", ci);
        GridView1.Columns[3].Caption = rm.GetString("Designation_DesignationDesc", ci);

        lblDataView.Text = rm.GetString("lblDataView", ci);

        GridView1.Columns[4].Caption = rm.GetString("EntranceMaster_Company", ci);
        GridView1.Columns[8].Caption = rm.GetString("Grade_GradeName", ci);
        GridView1.Columns[9].Caption = rm.GetString("Grade_GradeLevel", ci);
    }

    /// <summary>
    /// Reads rights for screen 17 from only the first row; a DBNull or any value other than 1
    /// counts as no right.
    /// </summary>
    private void UserRights()
    {
        ds_Checkuser = objCheckUser.checkRights(17, Convert.ToInt32(Session["userGroup_Id"]), "");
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
                // With delete rights, only permanent delete and the selection and delete columns
                // (0 and 7) are shown.
                btn_Delete.Visible = false;
                btn_Restore.Visible = false;
                btn_PermanentDelete.Visible = true;

                this.GridView1.Columns[0].Visible = true;
                this.GridView1.Columns[7].Visible = true;
            }
            else
            {
                btn_Delete.Visible = false;
                btn_Restore.Visible = false;
                btn_PermanentDelete.Visible = false;
                this.GridView1.Columns[0].Visible = false;
                this.GridView1.Columns[7].Visible = false;
            }
            if (ds_Checkuser.Tables[0].Rows[0]["modifyPrv"] != DBNull.Value && Convert.ToInt32(ds_Checkuser.Tables[0].Rows[0]["modifyPrv"]) == 1)
            {
                this.GridView1.Columns[6].Visible = true;
            }
            else
            {
                this.GridView1.Columns[6].Visible = false;
            }
            if (ds_Checkuser.Tables[0].Rows[0]["viewPrv"] != DBNull.Value && Convert.ToInt32(ds_Checkuser.Tables[0].Rows[0]["viewPrv"]) == 1)
            {
                this.GridView1.Columns[5].Visible = true;
            }
            else
            {
                this.GridView1.Columns[5].Visible = false;
            }
        }
        else
        {
            // No rights row for the group sends the user to the landing page.
            Response.Redirect("MasterLandingPage.aspx");
        }
    }

    protected void GridView1_HtmlRowCreated(object sender, DevExpress.Web.ASPxGridViewTableRowEventArgs e)
    {
        base.Page_Load(sender, e);

        if (e.RowType == DevExpress.Web.GridViewRowType.Data)
        {
            // Rebuilds rm and ci from the session so each row's text uses the active language.
            source_Language = Convert.ToString(Session["Session_ActiveLanguage"]);

            rm = new ResourceManager(source_Language, Assembly.Load("App_GlobalResources"));
            ci = Thread.CurrentThread.CurrentCulture;

            Label lblIsDeleted = (Label)GridView1.FindRowCellTemplateControl(e.VisibleIndex, null, "lblIsDeleted");
            HtmlInputCheckBox chkSelect = (HtmlInputCheckBox)GridView1.FindRowCellTemplateControl(e.VisibleIndex, null, "chkSelect");
            LinkButton btnDelete = (LinkButton)GridView1.FindRowCellTemplateControl(e.VisibleIndex, null, "btnDelete");
            if (chkSelect != null)
            {
                // A disabled selection checkbox also disables the row's delete button and clears
                // its client click; this assumes btnDelete exists whenever chkSelect does.
                if (chkSelect.Disabled == true)
                {
                    btnDelete.Enabled = false;
                    btnDelete.OnClientClick = null;
                }
                else
                {
                    btnDelete.Enabled = true;
                }
            }

            if (lblIsDeleted != null)
            {
                if (lblIsDeleted.Text == "True")
                {
                    lblIsDeleted.Text = rm.GetString("Grid_True", ci);

                    if (hdnDeletedData.Value == string.Empty)
                    {
                        // The first id is stored without a leading comma, which keeps the list in
                        // "a,b,c" form.
                        hdnDeletedData.Value = e.GetValue("TitleId").ToString();

                    }
                    else
                    {
                        // Wrapping both sides in commas stops partial matches. For example, with
                        // "12,3" and id 2, ",12,3," does not contain ",2,", so 2 is appended.
                        if (!("," + hdnDeletedData.Value + ",").Contains("," + e.GetValue("TitleId").ToString() + ","))
                        {
                            hdnDeletedData.Value = hdnDeletedData.Value + "," + e.GetValue("TitleId").ToString();
                        }
                    }
                }
                else if (lblIsDeleted.Text == "False")
                {
                    lblIsDeleted.Text = rm.GetString("Grid_False", ci);
                }
            }
        }
    }

    protected void EditLinkButton_Click(object sender, System.EventArgs e)
    {
        LinkButton button = sender as LinkButton;
        // CommandName carries the TitleId.
        int iTitleId = Convert.ToInt32(button.CommandName);
        Response.Redirect("TA_UI_Master_TitleFirstModify.aspx?TitleId=" + iTitleId);
    }

    protected void btn_delete_Click_1(object sender, EventArgs e)
    {
        LinkButton button = sender as LinkButton;
        int iTitleId = Convert.ToInt32(button.CommandName);
        // Any nonzero count blocks the delete with a message; only a count of zero leads to a
        // permanent delete followed by a redirect.
        int n = objTitle.CountTitle(iTitleId);
        if (n == 0)
        {
            objTitle.PermanentDeleteTitles(Convert.ToString(iTitleId), auEmpId);
            MessageWithRedirect(rm.GetString("Alert_DesignationDeletedSuccessfully", ci), "TA_UI_Master_TitleFirstList.aspx");
        }
        else
        {
            Message(rm.GetString("Alert_DesignationCannotbeDeleted", ci));
        }
    }
}

/*
 * Shows the child entries of one organisation level in a DevExpress grid. The level id comes from
 * the "tid" query string and is kept in Session["orgLevelid"]. Page_Load sets captions from a
 * ResourceManager picked by the session language and applies the user group's rights to the add
 * button and the delete column. On first load it also reads the level's parent, and hides the
 * search controls when there is none. While the grid renders, each data row is checked with
 * CheckForDel, so rows that are in use cannot be selected or deleted, and the ids of rows flagged
 * deleted are collected in a hidden field. Both delete paths re-run that check before calling
 * DelLevel, and export hides the action columns before writing Excel, PDF or CSV.
 */
using System;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using System.Resources;
using BusinessAccessLayer;
using DataAccessLayer;
using System.Data;
using System.Reflection;
using System.Globalization;
using System.Threading;
using System.Text;
using System.Data.OleDb;
using DevExpress.Web;
using System.Drawing.Printing;
using System.Drawing;

public partial class Masters_TA_UI_Master_LevelDetails : Base.BasePage
{
    /// <summary>
    /// Only getLevelDetails changes this, and that runs only on the first request; on postbacks it
    /// keeps its initial 1, so the hiding step at the end of Page_Load is not reapplied then.
    /// </summary>
    private int gintParentId = 1;
    org_levelsEventData selectLevel = new org_levelsEventData();
    String strScript = string.Empty;
    cls_Common objCommon = new cls_Common();
    //------------declaration of resource file reader---------------
    private ResourceManager rm;
    // for a different language 
    private CultureInfo ci;
    //language session variable
    private String source_Language;
    //------------------------------------
    int count = 0;
    /// <summary>
    /// count is reset in Page_Load and incremented once for each rendered row whose CheckForDel
    /// flag marks it as in use.
    /// </summary>
    int CurrentPageTotalRecords = 0;
    bool s = false;
    /// <summary>
    /// Holds the "tid" value on the first request only; on postbacks it stays 0 and the Express
    /// demo check falls back to Session["orgLevelid"].
    /// </summary>
    int levelid = 0;
    //--------------------------------------------

    protected override void Page_Load(object sender, EventArgs e)
    {
        base.Page_Load(sender, e);

        grvLevel.Styles.CssFilePath = Convert.ToString(Session["GridCSS"]);
        source_Language = Convert.ToString(Session["Session_ActiveLanguage"]);
        // The ResourceManager's base name is the session language value, loaded from
        // App_GlobalResources; every later rm.GetString call, including those in LoadStrings,
        // depends on this being set first.
        rm = new ResourceManager(source_Language, Assembly.Load("App_GlobalResources"));
        ci = Thread.CurrentThread.CurrentCulture;
        site.SiteMapProvider = Convert.ToString(Session["SiteMapProvider"]);
        LoadStrings(ci);
        string strscript;
        strscript = "";
        strscript += "<script language='javascript'>";
        // Passes five localised messages to the client-side RestoreAlert function, which runs on
        // every page load.
        strscript += "RestoreAlert('" + rm.GetString("Alert_Norecordsfound", ci) + "','" + rm.GetString("Alert_Areyousuretorestore", ci) + "','" + rm.GetString("Alert_Selecteddataisnotindeletedstatus", ci) + "','" + rm.GetString("Alert_Selectdatatorestore", ci) + "','" + rm.GetString("Alert_Nodeletedrecordsavailable", ci) + "');";
        strscript += "</script>";
        Page.RegisterStartupScript("RestoreAlert", strscript);

        //-------------for finding no of records
        count = 0;
        //-------------------------------

        //logged in User group
        string strLoggedInUserGroupName = string.Empty;
        strLoggedInUserGroupName = Convert.ToString(Session["UserGroupName"]);

        // The comparison is exact and case-sensitive, so any group name other than "SuperAdmin"
        // loses grid column 4 and the permanent delete button.
        if (strLoggedInUserGroupName != "SuperAdmin")
        {
            grvLevel.Columns[4].Visible = false;
            btn_PermanentDelete.Visible = false;
        }
        try
        {
            btn_Add.Focus();
            if (!IsPostBack)
            {
                objCommon.menu("OrgSettings", "6");

                Session["parentLevelIdForSearch"] = 0;
                // A missing "tid" converts to 0, so nothing is stored and getLevelDetails is
                // skipped; a value above 32767 overflows Int16 and the general catch below
                // redirects to the landing page.
                levelid = Convert.ToInt16(Request.QueryString["tid"]);
                if (levelid != 0)
                {
                    Session["orgLevelid"] = levelid;
                    getLevelDetails();

                }
            }

            //Load Rights
            Cls_CheckUser clsCheckUserObj = new Cls_CheckUser();
            // Rights are read for screen id 6 and the current user group; if no row comes back,
            // the user is sent to the landing page.
            DataSet dsUserRights = clsCheckUserObj.checkRights(6, Convert.ToInt32(Session["userGroup_Id"]), string.Empty);
            if (dsUserRights.Tables[0].Rows.Count > 0)
            {


                // A null addPrv, or any value other than 1, hides the add button.
                if (dsUserRights.Tables[0].Rows[0]["addPrv"] != DBNull.Value && Convert.ToInt32(dsUserRights.Tables[0].Rows[0]["addPrv"]) == 1)
                {
                    btn_Add.Visible = true;
                }
                else
                {
                    btn_Add.Visible = false;
                }

                // Column 0 holds the row selection and delete controls, shown only when deletePrv
                // is 1.
                if (dsUserRights.Tables[0].Rows[0]["deletePrv"] != DBNull.Value && Convert.ToInt32(dsUserRights.Tables[0].Rows[0]["deletePrv"]) == 1)
                {
                    grvLevel.Columns[0].Visible= true;
                }
                else
                {
                    grvLevel.Columns[0].Visible = false;
                }

            }
            else
            {
                // Response.Redirect ends the response by throwing ThreadAbortException, which is
                // rethrown below so it is not logged as an error.
                Response.Redirect("MasterLandingPage.aspx");
            }

            // In the "Express" demo, level 1 with loaded detail rows hides add, search and clear
            // and shows permanent delete, which overrides the earlier SuperAdmin hiding;
            // Session["orgLevelid"] may be left over from an earlier request.
            if (Session["Demo"] != null && Convert.ToString(Session["Demo"]) == "Express")
            {
                if (levelid == 1 || Convert.ToInt32(Session["orgLevelid"]) == 1)
                {
                    if (Convert.ToInt32(Session["LoadControls"]) > 0)
                    {
                        btnDiv.Visible = false;
                        btn_Add.Visible = false;
                        btn_Search.Visible = false;
                        btn_Clear.Visible = false;
                        btn_PermanentDelete.Visible = true;
                    }
                }
            }
        }
        catch (ThreadAbortException)
        {
            throw;
        }
        catch (Exception ex)
        {
            // Any other failure is written to the trace log and the user is sent to the landing
            // page.
            System.Diagnostics.Trace.TraceError(ex.ToString());
            Response.Redirect("MasterLandingPage.aspx");
        }

        if (gintParentId == 0)
        {
            btnDiv.Visible = false;
            btn_Search.Visible = false;
            btn_Clear.Visible = false;

        }
    }

    protected void getLevelDetails()
    {
        DataSet ds = new DataSet();
        // Session values are narrowed through Int16 before the Int32 cast, so a missing value
        // becomes 0 and values above 32767 throw.
        ds = selectLevel.selectLevelDetails((Int32)Convert.ToInt16(Session["orgLevelid"]), Convert.ToString(Session["UserGroupName"]), Convert.ToString(Session["LevelRights"]), (Int32)Convert.ToInt16(Session["parentLevelId"]));
        if (ds.Tables.Count > 0)
        {
            if (ds.Tables[0].Rows.Count > 0)
            {
                // An empty levelName leaves gintParentId at 1 and the header text unchanged.
                if (Convert.ToString(ds.Tables[0].Rows[0]["levelName"]) != "")
                {
                    lblHead.Text = Convert.ToString(ds.Tables[0].Rows[0]["levelName"]) + " " + rm.GetString("Caption_Details", ci);
                    // A DBNull ParentId converts to "", so it takes the 0 branch; a DataRow cell
                    // is never null here.
                    if (ds.Tables[0].Rows[0]["ParentId"] != null && Convert.ToString(ds.Tables[0].Rows[0]["ParentId"]) != "")
                    {
                        gintParentId = Convert.ToInt32(ds.Tables[0].Rows[0]["ParentId"]);
                    }
                    else
                    {
                        gintParentId = 0;
                    }
                    // The Express demo check in Page_Load reads this row count.
                    Session["LoadControls"] = ds.Tables[0].Rows.Count;
                }
            }
            else
            {
                gintParentId = 0;
            }
        }
        else
        {
            gintParentId = 0;
        }
    }

    private void FillGrid_Search()
    {
        grvLevel.DataSourceID = "";
        Int32 levelId = Convert.ToInt32(Request.QueryString["tid"]);
        // Needs Session["parentLevelId"] to be set, because ToString on a missing value throws.
        Session["parentLevelIdForSearch"] = Session["parentLevelId"].ToString();
        Int32 tempparentId = Convert.ToInt32(Session["parentLevelIdForSearch"]);
        Int32 parentLevelId = selectLevel.GetLevelId(tempparentId);
        Int32 previousparentId = selectLevel.getPrevLevelCount(levelId);
        // The level id derived from the chosen parent is compared with the previous-level count of
        // the "tid" level. For example, 3 against 2 resets the filter to 0 and alerts the user to
        // select every level. Both branches bind ObjectDataSource2.
        if (previousparentId != parentLevelId)
        {
            Session["parentLevelIdForSearch"] = 0;
            grvLevel.DataSourceID = ObjectDataSource2.ID;
            strScript = "";
            strScript += "<script language='javascript'>";
            strScript += "alert('" + rm.GetString("Alert_Selectallorganizationlevels", ci) + "')";
            strScript += "</script>";
            Page.RegisterStartupScript("SelectAlert", strScript);
            // Select All the Organization Levels by seniority
        }
        else
        {
            grvLevel.DataSourceID = ObjectDataSource2.ID;
        }
    }

    /// <summary>
    /// this function loads the default grid labels whichever language is selected
    /// </summary>
    /// <param name="ci"></param>
    private void LoadStrings(CultureInfo ci)
    {
        string chkButton_Text;

        // The resource key for the add button caption.
        chkButton_Text = "btn_Add";

        // Each button caption starts with two non-breaking spaces, followed by the localised text.
        btn_Search.Text = "&nbsp;&nbsp;" + rm.GetString("btn_Search", ci);
        btn_Clear.Text = "&nbsp;&nbsp;" + rm.GetString("btn_Clear", ci);
        btn_Add.Text = "&nbsp;&nbsp;" + rm.GetString(chkButton_Text, ci);
        btn_cancel.Text = "&nbsp;&nbsp;" + rm.GetString("btn_Back", ci);
        btn_PermanentDelete.Text = "&nbsp;&nbsp;" + rm.GetString("btn_Delete", ci);
        // Column indexes follow the grid's column order: 2 is the level name and 3 is the
        // description.
        grvLevel.Columns[3].Caption = rm.GetString("Designation_DesignationDesc", ci);
        grvLevel.Columns[2].Caption = rm.GetString("LevelDetails_LevelName", ci);
        lblFilter.Text = rm.GetString("lblFilter", ci);
        lblHead2.Text = rm.GetString("lblDataView", ci);

    }

    /// <summary>
    /// Refreshes Session["OrgLevels"] after a deletion; if UserGroupName is missing, an empty
    /// DataSet is stored instead.
    /// </summary>
    private void LoadOrgnaisationLevel()
    {
        cls_master_levels objclmaster = new cls_master_levels();
        DataSet ds_levels = new DataSet();

        if (Session["UserGroupName"] != null)
        {
            ds_levels = objclmaster.getOrgLevelUpdated(0, Convert.ToString(Session["LevelRights"]), 0, Convert.ToString(Session["UserGroupName"]));
        }
        Session["OrgLevels"] = ds_levels;
    }

    /// <summary>
    /// The sender must be a Label, otherwise the cast throws; it gets the localised "no records"
    /// text.
    /// </summary>
    public void GetEmptyText(object sender, EventArgs e)
    {

        Label temp = (Label)sender;
        temp.Text = rm.GetString("Alert_Norecordsfound", ci);

    }

    protected void btn_cancel_Click(object sender, EventArgs e)
    {
        Response.Redirect("TA_UI_Master_OrganisationLevels.aspx");
    }

    protected void btn_Add_Click(object sender, EventArgs e)
    {
        // Throws if "tid" is missing from the query string, because ToString is called on its
        // value.
        Response.Redirect("TA_UI_Master_LevelChildAdd.aspx?tid=" + Request.QueryString["tid"].ToString());
    }

    protected void btn_Search_Click(object sender, EventArgs e)
    {
        FillGrid_Search();

    }

    protected void btn_Clear_Click(object sender, EventArgs e)
    {
        // Resets the parent filter to 0 and rebinds the grid to ObjectDataSource2.
        Session["parentLevelIdForSearch"] = 0;
        grvLevel.DataSourceID = ObjectDataSource2.ID;
    }

    protected void btn_PermanentDelete_Click(object sender, EventArgs e)
    {
        if ((hdnSelectRow.Value != String.Empty) && (hdnSelectRow.Value != null))
        {
            org_levelsEventData deletetag = new org_levelsEventData();
            LeaveEventData objLeaveEventData = new LeaveEventData();
            string[] str;

            // hdnSelectRow holds the comma-separated ids of the rows selected in the browser.
            str = objLeaveEventData.commaStringToArray(hdnSelectRow.Value);

            // Each id is checked and then deleted before the next one. The first id that is in use
            // stops the loop, so with "4,7,9" and 7 in use, 4 is deleted while 7 and 9 remain.
            for (int i = 0; i < str.Length; i++)
            {
                DataSet dsCheckFlag = new DataSet();
                dsCheckFlag = deletetag.CheckForDel(Convert.ToInt32(str[i]), "C", string.Empty);
                if (dsCheckFlag.Tables[0].Rows.Count > 0 && dsCheckFlag.Tables[0].Rows[0]["checkFlag"] != DBNull.Value)
                {
                    if (Convert.ToInt16(dsCheckFlag.Tables[0].Rows[0]["checkFlag"]) > 0)
                    {
                        strScript = "";
                        // Clears the selection so the in-use row is not sent again.
                        hdnSelectRow.Value = "";
                        strScript += "<script language='javascript'>";
                        strScript += "alert('" + rm.GetString("Alert_Cannot_Delete_this_Record_It_is_Already_mapped", ci) + "')";
                        strScript += "</script>";
                        Page.RegisterStartupScript("DelAlert1", strScript);
                        return;
                    }
                }
                // An id whose check returns no row or a null flag is deleted without further
                // checks.
                deletetag.DelLevel(Convert.ToInt32(str[i]), "D", "PermanentDelete");
            }

            LoadOrgnaisationLevel();

            strScript = "";
            strScript += "<script language='javascript'>";
            strScript += "alert('" + rm.GetString("Alert_Leveldeletedsuccessfully", ci) + "');";
            // location.replace reloads this page for the current level without adding a history
            // entry.
            strScript += "location.replace('TA_UI_Master_LevelDetails.aspx?tid=" + Session["orgLevelid"] + "');";
            strScript += "</script>";
            // Registering through ScriptManager lets the script run after partial-page updates as
            // well as full postbacks.
            ScriptManager.RegisterStartupScript(this, this.GetType(), "Alert", strScript, false);
        }
        else
        {
            strScript += "<script language='javascript'>";
            strScript += "alert('" + rm.GetString("DeletionRecordAlert", ci) + "')";
            strScript += "</script>";
            Page.RegisterStartupScript("DelAlert1", strScript);
        }

    }

    /// <summary>
    /// Runs for every grid row; only data rows are processed.
    /// </summary>
    protected void grvLevel_HtmlRowCreated(object sender, DevExpress.Web.ASPxGridViewTableRowEventArgs e)
    {
        if (e.RowType == GridViewRowType.Data)
        {
            // The resource manager and culture are rebuilt from the session for each data row.
            source_Language = Convert.ToString(Session["Session_ActiveLanguage"]);
            rm = new ResourceManager(source_Language, Assembly.Load("App_GlobalResources"));
            ci = Thread.CurrentThread.CurrentCulture;

            //----Change the color of the control which needs to be changed based on its value(bool)
            Label lblactive = (Label)grvLevel.FindRowCellTemplateControl(e.VisibleIndex, null, "lblIsDeleted");

            if (lblactive != null)
            {
                // Matches either the raw "True" or the localised Grid_True text, so deleted rows
                // turn red whether or not the label has already been translated.
                if (lblactive.Text == "True" || lblactive.Text == rm.GetString("Grid_True", ci))
                {
                    lblactive.ForeColor = Color.Red;

                }

            }
            org_levelsEventData deletetag = new org_levelsEventData();
            Int32 clientdataId;
            HtmlInputCheckBox chkRow;
            String clientdataIdStr;

            DataSet dsCheckFlag = new DataSet();
            chkRow = (HtmlInputCheckBox)grvLevel.FindRowCellTemplateControl(e.VisibleIndex, null, "chkSelect");
            LinkButton lnkDel = (LinkButton)grvLevel.FindRowCellTemplateControl(e.VisibleIndex, null, "btnDelete");

            clientdataIdStr = Convert.ToString(e.GetValue("id"));
            clientdataId = Convert.ToInt32(clientdataIdStr);
            // This is one database check per rendered row. A checkFlag above 0 disables the
            // checkbox and the delete link, removes the link's client click script, and counts the
            // row.
            dsCheckFlag = deletetag.CheckForDel(clientdataId, "C", string.Empty);
            // Rows with no result, no checkbox, or a null flag keep their markup defaults.
            if (dsCheckFlag.Tables[0].Rows.Count > 0 && chkRow != null && dsCheckFlag.Tables[0].Rows[0]["checkFlag"] != DBNull.Value)
            {
                if (Convert.ToInt16(dsCheckFlag.Tables[0].Rows[0]["checkFlag"]) > 0)
                {
                    chkRow.Disabled = true;
                    lnkDel.Enabled = false;
                    lnkDel.OnClientClick = null;
                    count = count + 1;
                }
                else
                {
                    chkRow.Disabled = false;
                    lnkDel.Enabled = true;
                }
            }



            // Replaces "True"/"False" with localised text and records the ids of deleted rows in
            // hdnDeletedData.
            if (((Label)grvLevel.FindRowCellTemplateControl(e.VisibleIndex, null, "lblIsDeleted")) != null)
            {
                Label lblrowactive = (Label)grvLevel.FindRowCellTemplateControl(e.VisibleIndex, null, "lblIsDeleted");
                if (lblrowactive != null)
                {
                    if (lblrowactive.Text == "True")
                    {
                        lblrowactive.Text = rm.GetString("Grid_True", ci);
                        if (hdnDeletedData.Value == String.Empty)
                        {
                            hdnDeletedData.Value = Convert.ToString(e.GetValue("id"));
                        }
                        else
                        {
                            // Wrapping both sides in commas matches whole ids only; with "12,30"
                            // stored, id 1 is not found inside 12 and is appended.
                            if (("," + hdnDeletedData.Value + ",").Contains("," + Convert.ToString(e.GetValue("id")) + ",") == false)
                            {
                                hdnDeletedData.Value = hdnDeletedData.Value + "," + Convert.ToString(e.GetValue("id"));
                            }
                        }
                    }
                    else if (lblrowactive.Text == "False")
                    {
                        lblrowactive.Text = rm.GetString("Grid_False", ci);

                    }

                }

            }
            //--------------

        }
    }

    protected void EditLinkButton_Click(object sender, EventArgs e)
    {

        LinkButton temp = sender as LinkButton;
        // CommandName carries the level id and CommandArgument the child id.
        int intlevelid = Convert.ToInt32(temp.CommandName);// using command name to send the id since [tid and id -reserved words]
        int intLevelChildId = Convert.ToInt32(temp.CommandArgument);
        Response.Redirect("TA_UI_Master_LevelChildModify.aspx?tid=" + intlevelid + "&chID="
+ intLevelChildId);
    }

    protected void deleteLinkButton_Click(object sender, EventArgs e)
    {
        org_levelsEventData deletestrEvent = new org_levelsEventData();

        LinkButton temp = sender as LinkButton;
        // Stores the child id and level id in the session; the redirect below reads them back.
        Session["levelid"] = Convert.ToInt32(temp.CommandArgument);
        Session["orgLevelid"] = Convert.ToInt32(temp.CommandName);
        Int32 clientdel;
        // Narrowing through Int16 limits ids to 32767.
        clientdel = Convert.ToInt16(Session["levelid"]);
        DataSet dsCheckFlag = new DataSet();
        dsCheckFlag = deletestrEvent.CheckForDel(clientdel, "C", string.Empty);
        // A row with no result or a null flag leads to neither a deletion nor a message.
        if (dsCheckFlag.Tables[0].Rows.Count > 0 && dsCheckFlag.Tables[0].Rows[0]["checkFlag"] != DBNull.Value)
        {
            if (Convert.ToInt16(dsCheckFlag.Tables[0].Rows[0]["checkFlag"]) > 0)
            {
                string strMessage;

                strMessage = "";
                strMessage += "<script language='javascript'>";
                // After the alert, history.go(-1) returns the browser to the previous page.
                strMessage += "alert('" + rm.GetString("Alert_Cannot_Delete_this_Record_It_is_Already_mapped", ci) + "');history.go(-1)";
                strMessage += "</script>";
                Page.RegisterStartupScript("DelAlert1", strMessage);
                return;
            }
            else
            {
                // Deletes the entry, then shows the success message and redirects to this page
                // with the level and child ids in the query string.
                deletestrEvent.DelLevel(clientdel, "D", "PermanentDelete");
                MessageWithRedirect(rm.GetString("Alert_Leveldeletedsuccessfully", ci), "TA_UI_Master_LevelDetails.aspx?tid=" + Session["orgLevelid"]
               + " &chID= " + Session["levelid"]);
            }
        }
    }

    protected void btnExport_Click(object sender, EventArgs e)
    {
        LinkButton clickedButton = (LinkButton)sender;


        //to hide the unnecessary columns.
        DisableControls();

        ASPxGridViewExporter1.Landscape = true;
        ASPxGridViewExporter1.LeftMargin = 10;
        ASPxGridViewExporter1.RightMargin = 10;
        ASPxGridViewExporter1.ExportedRowType = GridViewExportedRowType.All;
        ASPxGridViewExporter1.MaxColumnWidth = 400;

        // The "d" format gives the current culture's short date; slashes become dashes and all
        // spaces are removed, including those in "Organization Details".
        string strFileName = String.Format("Organization Details - {0:d}",
            DateTime.Now).Replace("/", "-").Replace(" ", "");
        ASPxGridViewExporter1.FileName = strFileName;

        ASPxGridViewExporter1.PaperKind = System.Drawing.Printing.PaperKind.A3;

        // Any CommandName other than excel, pdf or csv writes no file.
        switch (clickedButton.CommandName)
        {
            case "excel":
                ASPxGridViewExporter1.WriteXlsxToResponse();
                break;
            case "pdf":
                ASPxGridViewExporter1.WritePdfToResponse();
                break;
            case "csv":
                ASPxGridViewExporter1.WriteCsvToResponse();
                break;
        }
    }

    private void DisableControls()
    {

        // Columns 0, 4, 5 and 6 hold the selection, restore and action controls; their visibility
        // is reset on the next page load.
        grvLevel.Columns[0].Visible = false;
        grvLevel.Columns[4].Visible = false;
        grvLevel.Columns[5].Visible = false;
        grvLevel.Columns[6].Visible = false;

    }
}

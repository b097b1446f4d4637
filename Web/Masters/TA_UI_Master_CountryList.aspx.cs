/*
 * Lists countries in a DevExpress grid and handles adding, editing, soft deleting, permanent
 * deleting and restoring them; the IDs of the selected rows arrive in hdnSelectRow. Page_Load
 * loads the captions, registers the client alert texts, and applies the rights for menu code 225
 * through UserRights. It then narrows the delete buttons by user group. While the grid renders,
 * grv_country_HtmlRowCreated localizes the deleted flag, blocks selection and deletion of
 * countries whose CountLookup is positive, and collects deleted IDs into hdnDeletedData. Each data
 * change passes auEmpId, and after success the list reloads.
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
using System.Reflection;
using System.Globalization;
using System.Threading;

public partial class Masters_TA_UI_Master_CountryList : Base.BasePage
{
    #region DECLARATION
    GenericEventdata objGeneric = new GenericEventdata();
    Cls_CheckUser objCheckUser = new Cls_CheckUser();
    DataSet ds_Checkuser = new DataSet();
    cls_Common objcommon = new cls_Common();
    System.Resources.ResourceManager rm;
    System.Globalization.CultureInfo ci;
    /// <summary>
    /// Logged-in employee's auto ID, passed with every delete and restore call.
    /// </summary>
    int auEmpId;
    string source_Language;
    string gstrUserGroupName = string.Empty;
    LeaveEventData objLeave = new LeaveEventData();
    string strScript = string.Empty;
    
    #endregion
    protected override void Page_Load(object sender, EventArgs e)
    {
        base.Page_Load(sender, e);
        grv_country.Styles.CssFilePath = Convert.ToString(Session["GridCSS"]);
        source_Language = Convert.ToString(Session["Session_ActiveLanguage"]);
        rm = new System.Resources.ResourceManager(source_Language, Assembly.Load("App_GlobalResources"));
        ci = System.Threading.Thread.CurrentThread.CurrentCulture;
        site.SiteMapProvider = Convert.ToString(Session["SiteMapProvider"]);
        LoadStrings(ci);
        #region Alert
        string Alert = "";
        Alert += "<script language='javascript'>";
        // Passes five localized messages to the client RestoreAlert call in a fixed positional
        // order: no records, confirm restore, not deleted, select data, no deleted records.
        Alert = Alert + "RestoreAlert(" + "'" + rm.GetString("Alert_Norecordsfound", ci) + "'," + "'" + rm.GetString("Alert_Areyousuretorestore", ci) + "'," + "'" + rm.GetString("Alert_Selecteddataisnotindeletedstatus", ci) + "'," + "'" + rm.GetString("Alert_Selectdatatorestore", ci) + "'," + "'" + rm.GetString("Alert_Nodeletedrecordsavailable", ci) + "'" + ");";
        Alert += "</script>";
        Page.RegisterStartupScript("RestoreAlert", Alert);
        #endregion
        // Session["EmpAutoID"] must be set, because calling ToString on a missing value throws
        // NullReferenceException.
        auEmpId = Convert.ToInt32(Session["EmpAutoID"].ToString());
        // UserRights runs first and may redirect away. The group check below then overrides the
        // delete and restore visibility that it set.
        UserRights();

        //To get the login user group name
        gstrUserGroupName = Convert.ToString(Session["UserGroupName"]);
        // Only SuperAdmin sees the permanent delete button, whatever the deletePrv result; Restore
        // is hidden for every group.
        if (gstrUserGroupName == "SuperAdmin")
        {
            btn_Restore.Visible = false;
            btn_PermanentDelete.Visible = true;
        }
        else
        {
            btn_Restore.Visible = false;
            btn_PermanentDelete.Visible = false;
        }
        btn_add.Focus();
        if (!IsPostBack)
        {
            // Highlights the menu entry on the first request only.
            objcommon.menu("EmployeeMaster", "225");    //defining the menu code
        }
        

        
    }
    protected void btn_add_Click(object sender, EventArgs e)
    {
        Response.Redirect("TA_UI_Master_CountryAdd.aspx");
    }
    protected void btn_Delete_Click(object sender, EventArgs e)
    {
        // hdnSelectRow holds the selected IDs separated by commas, as btn_Restore_Click reads
        // them. An empty value shows the DeletionRecordAlert message instead of deleting.
        if (hdnSelectRow.Value != string.Empty && hdnSelectRow.Value != null)
        {
            objGeneric.TemporaryDelete_lookupdata(hdnSelectRow.Value, auEmpId);

            // location.replace reloads the list after the alert, so the grid shows the new deleted
            // state.
            string script = "alert('" + rm.GetString("Alert_Countrydeletedsuccessfully", ci) + "');location.replace('TA_UI_Master_CountryList.aspx');";
            Page.ClientScript.RegisterStartupScript(GetType(), "alertBox", script, true);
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
    protected void btn_Cancel_Click(object sender, EventArgs e)
    {
        Response.Redirect("TA_UI_Masters_Generic_List.aspx");
    }
    protected void btn_PermanentDelete_Click(object sender, EventArgs e)
    {
        if (hdnSelectRow.Value != string.Empty && hdnSelectRow.Value != null)
        {
            // Follows the same flow as btn_Delete_Click, but the selected IDs are removed
            // permanently.
            objGeneric.PermanentDelete_lookupdata(hdnSelectRow.Value, auEmpId);

            string script = "alert('" + rm.GetString("Alert_Countrydeletedsuccessfully", ci) + "');location.replace('TA_UI_Master_CountryList.aspx');";
            Page.ClientScript.RegisterStartupScript(GetType(), "alertBox", script, true);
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
    protected void btn_Restore_Click(object sender, EventArgs e)
    {
        if (hdnSelectRow.Value != string.Empty && hdnSelectRow.Value != null)
        {
            string[] arr_Row;
            // Every selected ID is checked before anything is restored, so one conflict cancels
            // the whole restore. Example: with "3,7" selected, a positive check for 7 means
            // neither 3 nor 7 is restored.
            arr_Row = objLeave.commaStringToArray(hdnSelectRow.Value);

            for (int i = 0; i < arr_Row.Length; i++)
            {
                DataSet ds_City = objGeneric.GetCityDetails(Convert.ToInt32(arr_Row[i]), "N");
                // The country name comes from the first returned row, so each ID must return at
                // least one row.
                string strCountry = ds_City.Tables[0].Rows[0]["country"].ToString();
                // A positive result stops the loop, shows Message_Cannot_Restore, rebinds the grid
                // and clears the selection.
                int country = objGeneric.CheckCountryInsertUpdate("M", Convert.ToInt32(arr_Row[i]), strCountry);
                if (country > 0)
                {
                    Message(rm.GetString("Message_Cannot_Restore", ci));
                    BindGrid();
                    hdnSelectRow.Value = "";
                    return;

                }

            }
            // Reached only when every ID passed the check; all selected IDs are then restored in
            // one call.
            objGeneric.Restore_lookupdata(hdnSelectRow.Value, auEmpId);
            MessageWithRedirect(rm.GetString("Alert_Countryrestoredsuccessfully", ci), "TA_UI_Master_CountryList.aspx");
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

    private void LoadStrings(System.Globalization.CultureInfo ci)
    {
        lbl_HeaderCountry.Text = rm.GetString("Masters_Generic_Country", ci);

        btn_add.Text = "&nbsp;&nbsp;" + rm.GetString("btn_Add", ci );
        btn_Delete.Text = "&nbsp;&nbsp;" + rm.GetString("btn_Delete", ci);
        btn_Cancel.Text = "&nbsp;&nbsp;" + rm.GetString("btn_Back", ci );
        btn_PermanentDelete.Text = "&nbsp;&nbsp;" + rm.GetString("btn_Delete", ci);
        btn_Restore.Text = "&nbsp;&nbsp;" + rm.GetString("btn_Restore", ci);
        
        // The column indexes here and in UserRights depend on the grid's column order in the
        // markup.
        grv_country.Columns[2].Caption = rm.GetString("Country_Name", ci);
        lblDataView.Text = rm.GetString("lblDataView", ci);
        

    }
    private void UserRights()
    {
        // Fetches the rights for menu code 225 and the session's user group. An empty result
        // redirects to MasterLandingPage.aspx.
        ds_Checkuser = objCheckUser.checkRights(225, Convert.ToInt32(Session["userGroup_Id"]), "");

        if ((ds_Checkuser.Tables[0].Rows.Count > 0))
        {
            if (ds_Checkuser.Tables[0].Rows[0]["addPrv"] != DBNull.Value && Convert.ToInt32(ds_Checkuser.Tables[0].Rows[0]["addPrv"]) == 1)
            {
                btn_add.Visible = true;
            }
            else
            {
                btn_add.Visible = false;
            }
            // Delete rights show permanent delete and grid columns 0 and 5. Delete and Restore
            // stay hidden in both branches.
            if (ds_Checkuser.Tables[0].Rows[0]["deletePrv"] != DBNull.Value && Convert.ToInt32(ds_Checkuser.Tables[0].Rows[0]["deletePrv"]) == 1)
            {
                btn_Delete.Visible = false;
                btn_PermanentDelete.Visible = true;
                btn_Restore.Visible = false;
                grv_country.Columns[0].Visible = true;
                grv_country.Columns[5].Visible = true;
            }
            else
            {
                btn_Delete.Visible = false;
                btn_PermanentDelete.Visible = false;
                btn_Restore.Visible = false;
                grv_country.Columns[0].Visible = false;
                grv_country.Columns[5].Visible = false;
            }
            // Column 4 follows modify rights, and column 3 below follows view rights.
            if (ds_Checkuser.Tables[0].Rows[0]["modifyPrv"] != DBNull.Value && Convert.ToInt32(ds_Checkuser.Tables[0].Rows[0]["modifyPrv"]) == 1)
            {
                grv_country.Columns[4].Visible = true;
            }
            else
            {
                grv_country.Columns[4].Visible = false;

            }
            if (ds_Checkuser.Tables[0].Rows[0]["viewPrv"] != DBNull.Value && Convert.ToInt32(ds_Checkuser.Tables[0].Rows[0]["viewPrv"]) == 1)
            {

                grv_country.Columns[3].Visible = true;
            }
            else
            {
                grv_country.Columns[3].Visible = false;
            }
        }
        else
        {
            Response.Redirect("MasterLandingPage.aspx");
        }
    }
    protected void BindGrid()
    {
        grv_country.DataBind();
    }
    #region Grid events
    protected void grv_country_HtmlRowCreated(object sender, DevExpress.Web.ASPxGridViewTableRowEventArgs e)
    {
        
        if (e.RowType == DevExpress.Web.GridViewRowType.Data)
        {
            // The resource manager is rebuilt from the session language for each data row, so the
            // row texts use the active language.
            source_Language = Convert.ToString(Session["Session_ActiveLanguage"]);
            rm = new System.Resources.ResourceManager(source_Language, Assembly.Load("App_GlobalResources"));
            ci = System.Threading.Thread.CurrentThread.CurrentCulture;
            Label lblIsDeleted = (Label)grv_country.FindRowCellTemplateControl(e.VisibleIndex, null, "lblIsDeleted");
            if (lblIsDeleted != null)
            {
                // A row is coloured red when its flag text is the raw "True" or the localized true
                // text.
                if (lblIsDeleted.Text == "True" || lblIsDeleted.Text == rm.GetString("Grid_True", ci))
                {
                    lblIsDeleted.ForeColor = System.Drawing.Color.Red;
                }
            }

            HtmlInputCheckBox chkSelect = (HtmlInputCheckBox)grv_country.FindRowCellTemplateControl(e.VisibleIndex, null, "chkSelect");
            LinkButton btnDelete = (LinkButton)grv_country.FindRowCellTemplateControl(e.VisibleIndex, null, "btnDelete");

            if (chkSelect != null)
            {
               
                int CountryAutoId = Convert.ToInt16(e.GetValue("ID"));
                // A positive CountLookup disables the row checkbox and delete link, and clearing
                // OnClientClick removes the link's client handler. btnDelete must exist whenever
                // chkSelect does.
                int TPRef = objGeneric.CountLookup(CountryAutoId);
                if (TPRef > 0)
                {
                    chkSelect.Disabled = true;
                    btnDelete.Enabled = false;
                    btnDelete.OnClientClick = null;
                }
                else
                {
                    chkSelect.Disabled = false;
                    btnDelete.Enabled = true;
                }
            }


            if (lblIsDeleted != null)
            {
                // Replaces the raw True/False with localized text and collects the IDs of deleted
                // rows in hdnDeletedData as a comma list.
                if (lblIsDeleted.Text == "True")
                {
                    lblIsDeleted.Text = rm.GetString("Grid_True", ci);
                    if (hdnDeletedData.Value == string.Empty)
                    {
                        hdnDeletedData.Value = (e.GetValue("ID")).ToString();
                    }
                    else
                    {
                        // Wrapping both sides in commas matches whole IDs only. Example: with
                        // "4,12" stored and ID 2, ",4,12," does not contain ",2,", so the value
                        // becomes "4,12,2"; a plain substring test would match the 2 inside 12.
                        if (!(("," + hdnDeletedData.Value + ",").Contains("," + (e.GetValue("ID")).ToString() + ",")))
                            hdnDeletedData.Value = hdnDeletedData.Value + "," + (e.GetValue("ID")).ToString();
                    }
                }
                else
                    if (lblIsDeleted.Text == "False")
                        lblIsDeleted.Text = rm.GetString("Grid_False", ci);
            }
        }
    }
    #endregion
    protected void EditLinkButton_Click(object sender, EventArgs e)
    {
        LinkButton linkBtn = sender as LinkButton;
        // The link's CommandName carries the country ID, which is passed as Id to the modify page.
        int CountryId = Convert.ToInt32(linkBtn.CommandName);
       
        Response.Redirect("TA_UI_Master_CountryModify.aspx?Id=" + CountryId);

    }

    protected void btn_delete_Click_1(object sender, EventArgs e)
    {
        LinkButton linkBtn = sender as LinkButton;
        int CountryId = Convert.ToInt32(linkBtn.CommandName);
        // Row-level delete: a country with a positive CountLookup is refused with a message.
        // Otherwise its single ID is deleted permanently and the list reloads.
        int TPRef = objGeneric.CountLookup(CountryId);
        if (TPRef > 0)
        {
            Message(rm.GetString("Master_Country_Cannot_Delete", ci));
            return;
        }
        objGeneric.PermanentDelete_lookupdata(CountryId.ToString(), auEmpId);
        MessageWithRedirect(rm.GetString("Alert_Countrydeletedsuccessfully", ci), "TA_UI_Master_CountryList.aspx");
    }
}

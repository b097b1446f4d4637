/*
 * Lists terminal data types in a DevExpress grid with add, edit, delete, restore and permanent
 * delete, plus a back button to the terminal list. On every request Page_Load localizes the page
 * from the session language and registers the restore-alert script. It also applies rights from
 * UserRights and hides restore and permanent delete for groups other than SuperAdmin; the
 * page-access check and menu run only on the first request. As each row is built, it is checked
 * for terminals that use its data type, and such rows cannot be selected or deleted. Bulk buttons
 * repeat that check on the ids in hdnSelectRow before calling PermanentDeleteTerminalDataTypes
 * with a mode string, and the edit link passes an encrypted id to the modify page.
 */
using System;
using System.Data;
using System.Linq;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using Microsoft.Practices.EnterpriseLibrary.Validation.Hosting.Web;
using DevExpress.Xpo.DB;
using System.Reflection;
using System.Resources;
using System.Globalization;
using Cryptographys;
using Base;

public partial class Masters_TA_UI_Master_TerminalDatatype : BasePage
{
    /// <summary>
    /// Data access for data types; every delete and restore goes through
    /// PermanentDeleteTerminalDataTypes, and its mode string decides the action.
    /// </summary>
    TerminalDatatypeEventData objTerminalDatatype = new TerminalDatatypeEventData();
    /// <summary>
    /// Used only to count terminals linked to a data type; a positive count blocks deletion.
    /// </summary>
    TerminalEventData objTerminalEventData = new TerminalEventData();
    Cls_CheckUser objCheckUser = new Cls_CheckUser();
    cls_Common objCommon = new cls_Common();
    DataSet ds_Checkuser = new DataSet();
    ResourceManager rm;
    CultureInfo ci;
    string source_Language;
    /// <summary>
    /// Used only for commaStringToArray, which splits the selected id list.
    /// </summary>
    LeaveEventData objLeave = new LeaveEventData();
    string gstrUserGroupName = string.Empty;
    /// <summary>
    /// Session EmpAutoID, passed as the acting user on every delete or restore; a missing value
    /// becomes 0.
    /// </summary>
    int gintUserId;
    string strScript = string.Empty;
    protected override void Page_Load(object sender, EventArgs e)
    {
        base.Page_Load(sender, e);
        grv_TerminalDatatype.Styles.CssFilePath = Convert.ToString(Session["GridCSS"]);
        source_Language = Convert.ToString(Session["Session_ActiveLanguage"]);
        // The resource set is named by the session language and read from App_GlobalResources with
        // the thread's current culture.
        rm = new ResourceManager(source_Language, Assembly.Load("App_GlobalResources"));
        ci = System.Threading.Thread.CurrentThread.CurrentCulture;
        site.SiteMapProvider = Convert.ToString(Session["SiteMapProvider"]);
        LoadStrings(ci);
        gintUserId = Convert.ToInt32(Session["EmpAutoID"]);
        string restoreAlert = "";
        restoreAlert += "<script language='javascript'>";
        // Five localized messages passed, in a fixed order, to the client-side RestoreAlert
        // function.
        restoreAlert += "RestoreAlert('" + rm.GetString("Alert_Norecordsfound", ci) + "','" + rm.GetString("Alert_Areyousuretorestore", ci) + "','" + rm.GetString("Alert_Selecteddataisnotindeletedstatus", ci) + "','" + rm.GetString("Alert_Selectdatatorestore", ci) + "','" + rm.GetString("Alert_Nodeletedrecordsavailable", ci) + "');";
        restoreAlert += "</script>";
        Page.RegisterStartupScript("RestoreAlert", restoreAlert);

        #region User Rights
        // Runs before the group check, so the SuperAdmin test has the final say over btn_Restore
        // and btn_PermanentDelete.
        UserRights();
        if (Session["UserGroupName"] != null)
        {
            gstrUserGroupName = Convert.ToString(Session["UserGroupName"]);
        }
        if (gstrUserGroupName != "SuperAdmin")
        {
            btn_Restore.Visible = false;
            btn_PermanentDelete.Visible = false;
        }
        #endregion
        // Focus moves to the add button on every request, postbacks included.
        btn_add.Focus();
        if (!Page.IsPostBack)
        {
            // Only the first request checks access for page 223 and builds the menu.
            CheckPages(223);
            objCommon.menu("Terminal", "223");


        }
    }

    #region btn_add_Click
    protected void btn_add_Click(object sender, EventArgs e)
    {
        Response.Redirect("TA_UI_Master_TerminalDatatypeAdd.aspx");

    }
    #endregion

    #region btn_Delete_Click
    protected void btn_Delete_Click(object sender, EventArgs e)
    {
        if (hdnSelectRow.Value != string.Empty && hdnSelectRow.Value != null)
        {
            string[] commaStringToArray;
            commaStringToArray = objLeave.commaStringToArray(hdnSelectRow.Value);
            // Each selected id is checked for linked terminals before anything changes; a single
            // hit, such as 4 in "2,4", shows the message, clears the selection and deletes
            // nothing.
            for (int i = 0; i <= commaStringToArray.Length - 1; i++)
            {
                int cnt;
                string Deletable = string.Empty;
                // Deletable is always passed as an empty string here.
                cnt = objTerminalEventData.GetCountTerminalForPermanentDelete(Convert.ToInt32(commaStringToArray[i]), Deletable);
                if (cnt > 0)
                {
                    Message(rm.GetString("Master_Terminal_DataType_Delete", ci));
                    hdnSelectRow.Value = "";
                    return;
                }
            }

            // This button sends the "TemporaryDelete" mode for the whole id list in one call.
            objTerminalDatatype.PermanentDeleteTerminalDataTypes(hdnSelectRow.Value, gintUserId, "TemporaryDelete");
            MessageWithRedirect(rm.GetString("Alert_TerminalDataTypedeletedsuccessfully", ci), "TA_UI_Master_TerminalDatatype.aspx");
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
    #endregion
    #region btn_Restore_Click
    protected void btn_Restore_Click(object sender, EventArgs e)
    {

        if (hdnSelectRow.Value != string.Empty && hdnSelectRow.Value != null)
        {

            string[] commaStringToArray;
            commaStringToArray = objLeave.commaStringToArray(hdnSelectRow.Value);
            // Ids are parsed as Int16, so a value outside -32768 to 32767 throws
            // OverflowException.
            foreach (string strdata in commaStringToArray)
            {
                Int16 TerminalDatatype_ID = Convert.ToInt16(strdata);
                // Any id with a count above 0 aborts the batch; the grid is rebound and the
                // selection cleared so the user can choose again.
                int cnt = objTerminalDatatype.CheckRestoreTerminalDataType(TerminalDatatype_ID);
                if (cnt > 0)
                {
                    Message(rm.GetString("Message_Cannot_Restore", ci));
                    grv_TerminalDatatype.DataBind();
                    hdnSelectRow.Value = "";
                    return;
                }
            }
            // Reached only if every id passed the check; the full list is then restored in one
            // call.
            objTerminalDatatype.PermanentDeleteTerminalDataTypes(hdnSelectRow.Value, gintUserId, "Restore");
            MessageWithRedirect(rm.GetString("Alert_TerminalDataTyperestoredsuccessfully", ci), "TA_UI_Master_TerminalDatatype.aspx");
        }
        else
        {
            strScript = "";
            strScript += "<script language='javascript'>";
            strScript = strScript + "alert('" + rm.GetString("DeletionRecordAlert", ci) + "')";
            strScript += "</script>";
            Page.RegisterStartupScript("DelAlert1", strScript);
            return;
        }


    }
    #endregion

    #region btn_PermanentDelete_Click
    protected void btn_PermanentDelete_Click(object sender, EventArgs e)
    {
        if (hdnSelectRow.Value != string.Empty && hdnSelectRow.Value != null)
        {
            string[] commaStringToArray;
            commaStringToArray = objLeave.commaStringToArray(hdnSelectRow.Value);
            // Runs the same linked-terminal check as the delete button before anything is
            // permanently removed.
            for (int i = 0; i <= commaStringToArray.Length - 1; i++)
            {
                int cnt;
                string Deletable = string.Empty;
                cnt = objTerminalEventData.GetCountTerminalForPermanentDelete(Convert.ToInt32(commaStringToArray[i]), Deletable);
                if (cnt > 0)
                {
                    Message(rm.GetString("Master_Terminal_DataType_Delete", ci));
                    hdnSelectRow.Value = "";
                    return;
                }
            }
            // Uses the same call as the delete button, but with the "PermanentDelete" mode.
            objTerminalDatatype.PermanentDeleteTerminalDataTypes(hdnSelectRow.Value, gintUserId, "PermanentDelete");
            MessageWithRedirect(rm.GetString("Terminal_PermanentDelete"), "TA_UI_Master_TerminalDatatype.aspx");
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
    #endregion

    #region btn_Cancel_Click
    protected void btn_Cancel_Click(object sender, EventArgs e)
    {
        // Returns to the terminal list without changing anything.
        Response.Redirect("TA_UI_Master_TerminalList.aspx");

    }
    #endregion

    #region LoadStrings
    /// <summary>
    /// Columns 2 and 3 receive the raw data format and file type captions, so these indices must
    /// follow the grid's column order.
    /// </summary>
    private void LoadStrings(CultureInfo ci)
    {
        lbl_HeaderTerminalDatatype1.Text = rm.GetString("Masters_Terminal_TerminalDataType", ci);
        btn_add.Text = "&nbsp;&nbsp;" + rm.GetString("btn_Add", ci);
        btn_Delete.Text = "&nbsp;&nbsp;" + rm.GetString("btn_Delete", ci);
        btn_Cancel.Text = "&nbsp;&nbsp;" + rm.GetString("btn_Back", ci);
        btn_Restore.Text = "&nbsp;&nbsp;" + rm.GetString("btn_Restore", ci);
        btn_PermanentDelete.Text = "&nbsp;&nbsp;" + rm.GetString("btn_Delete", ci);
        grv_TerminalDatatype.Columns[2].Caption = rm.GetString("TerminalDataType_RawDataFormat", ci);
        grv_TerminalDatatype.Columns[3].Caption = rm.GetString("TerminalDataType_FileType", ci);
        lblDataView.Text = rm.GetString("lblDataView", ci);

    }
    #endregion

    #region UserRights
    private void UserRights()
    {
        // Reads rights for page 10 and the session user group; only the first row is used, and a
        // null or non-1 flag counts as no right.
        ds_Checkuser = objCheckUser.checkRights(10, Convert.ToInt32(Session["userGroup_Id"]), "");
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

            // Both branches hide btn_Delete and btn_Restore; the delete right controls only
            // btn_PermanentDelete and grid columns 1 and 6.
            if (ds_Checkuser.Tables[0].Rows[0]["deletePrv"] != DBNull.Value && Convert.ToInt32(ds_Checkuser.Tables[0].Rows[0]["deletePrv"]) == 1)
            {
                btn_Delete.Visible = false;
                btn_PermanentDelete.Visible = true;
                btn_Restore.Visible = false;
                grv_TerminalDatatype.Columns[1].Visible = true;
                grv_TerminalDatatype.Columns[6].Visible = true;

            }
            else
            {
                btn_Delete.Visible = false;
                btn_PermanentDelete.Visible = false;
                btn_Restore.Visible = false;
                grv_TerminalDatatype.Columns[1].Visible = false;
                grv_TerminalDatatype.Columns[6].Visible = false;

            }
            // The modify right shows column 5, and the view right below shows column 4.
            if (ds_Checkuser.Tables[0].Rows[0]["modifyPrv"] != DBNull.Value && Convert.ToInt32(ds_Checkuser.Tables[0].Rows[0]["modifyPrv"]) == 1)
            {
                grv_TerminalDatatype.Columns[5].Visible = true;
            }
            else
            {
                grv_TerminalDatatype.Columns[5].Visible = false;
            }
            if (ds_Checkuser.Tables[0].Rows[0]["viewPrv"] != DBNull.Value && Convert.ToInt32(ds_Checkuser.Tables[0].Rows[0]["viewPrv"]) == 1)
            {
                grv_TerminalDatatype.Columns[4].Visible = true;
            }
            else
            {
                grv_TerminalDatatype.Columns[4].Visible = false;
            }
        }
        else
        {
            // No rights row means no access; Response.Redirect ends the request here.
            Response.Redirect("MasterLandingPage.aspx");
        }
    }
    #endregion
    protected void grv_TerminalDatatype_HtmlRowCreated(Object sender, DevExpress.Web.ASPxGridViewTableRowEventArgs e)
    {
        if (e.RowType == DevExpress.Web.GridViewRowType.Data)
        {
            // Rebuilt as in Page_Load, because this runs for each data row while the grid binds.
            source_Language = Convert.ToString(Session["Session_ActiveLanguage"]);
            rm = new ResourceManager(source_Language, Assembly.Load("App_GlobalResources"));
            ci = System.Threading.Thread.CurrentThread.CurrentCulture;
            Label DelStatus = (Label)grv_TerminalDatatype.FindRowCellTemplateControl(e.VisibleIndex, null, "lblIsDeleted");
            if (DelStatus != null)
            {
                // Accepts both the raw "True" and its translated text, so a deleted row turns red
                // whether or not it has already been translated below.
                if (DelStatus.Text == "True" || DelStatus.Text == rm.GetString("Grid_True", ci))
                {
                    DelStatus.ForeColor = System.Drawing.Color.Red;
                }
            }
            HtmlInputCheckBox chkSelect = (HtmlInputCheckBox)grv_TerminalDatatype.FindRowCellTemplateControl(e.VisibleIndex, null, "chkSelect");
            LinkButton BtnDelete = (LinkButton)grv_TerminalDatatype.FindRowCellTemplateControl(e.VisibleIndex, null, "btnDelete");
            if (chkSelect != null)
            {
                // The row's id is read as Int16 and checked against the terminals that use this
                // data type.
                int TerminalDatatype_ID = Convert.ToInt16(e.GetValue("TerminalDatatype_ID"));
                string Deletable = string.Empty;
                int CanDelete = objTerminalEventData.GetCountTerminal(TerminalDatatype_ID, Deletable);

                // A data type still used by terminals can neither be selected for bulk actions nor
                // deleted from its row, and the client-side confirm is removed; the template must
                // contain btnDelete wherever it has chkSelect.
                if (CanDelete > 0)
                {
                    chkSelect.Disabled = true;
                    BtnDelete.Enabled = false;
                    BtnDelete.OnClientClick = null;
                }
                else
                {
                    chkSelect.Disabled = false;
                    BtnDelete.Enabled = true;
                }
            }
            if (DelStatus != null)
            {
                // The raw flag is translated for display, and deleted rows add their id to
                // hdnDeletedData.
                if (DelStatus.Text == "True")
                {
                    DelStatus.Text = rm.GetString("Grid_True", ci);
                    if (hdnDeletedData.Value == string.Empty)
                    {
                        hdnDeletedData.Value = Convert.ToString(e.GetValue("TerminalDatatype_ID"));
                    }
                    else if (!hdnDeletedData.Value.Split(',').Contains(Convert.ToString(e.GetValue("TerminalDatatype_ID"))))
                    {
                        // Splitting on commas compares whole ids, so with "12,5" id 1 is appended
                        // while 5 is not added twice.
                        hdnDeletedData.Value = hdnDeletedData.Value + "," + Convert.ToString(e.GetValue("TerminalDatatype_ID"));
                    }
                }
                else if (DelStatus.Text == "False")
                {
                    DelStatus.Text = rm.GetString("Grid_False", ci);
                }

            }

        }

    }
    #region EditLinkButton_Click
    protected void EditLinkButton_Click(object sender, EventArgs e)
    {

        LinkButton thisLink = sender as LinkButton;
        // CommandName holds the data type id; a non-numeric value throws here.
        int iBookID = System.Convert.ToInt32(thisLink.CommandName);
        // The id is encrypted and then URL-encoded for the query string, so the modify page must
        // decrypt it with the same key.
        Response.Redirect("TA_UI_Master_TerminalDatatypeModify.aspx?TerminalDatatype_ID=" + Server.UrlEncode(Cryptography.Encrypt(Convert.ToString(iBookID), "ENCRYPTION_KEY_PLACEHOLDER")));


    }
    #endregion
    protected void btn_delete_Click_1(object sender, EventArgs e)
    {
        LinkButton linkButton = sender as LinkButton;
        int iID = System.Convert.ToInt32(linkButton.CommandName);
        int cnt;
        string Deletable = string.Empty;
        // Repeats the row handler's linked-terminal count at click time; a count above 0 shows the
        // message and deletes nothing.
        cnt = objTerminalEventData.GetCountTerminal(iID, Deletable);
        if (cnt > 0)
        {
            Message(rm.GetString("Master_Terminal_DataType_Delete", ci));
            return;
        }
        // Sends the single id as a one-item list with the "PermanentDelete" mode.
        objTerminalDatatype.PermanentDeleteTerminalDataTypes(Convert.ToString(iID), gintUserId, "PermanentDelete");
        MessageWithRedirect(rm.GetString("Alert_TerminalDataTypedeletedsuccessfully", ci), "TA_UI_Master_TerminalDatatype.aspx");
    }
}

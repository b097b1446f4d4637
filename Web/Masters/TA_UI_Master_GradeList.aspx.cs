/*
 * Serves a grade list page built on a DevExpress grid. Each load localizes its text from a
 * ResourceManager named by the session language, registers localized alert strings for the client,
 * and applies the user group's rights for screen 228 to buttons and grid columns. The delete and
 * restore handlers read comma-separated grade ids from hdnSelectRow, check each id through
 * objGeneric, then call a soft, permanent or restore operation and reload the list by script.
 * Click handlers run after Page_Load, so they depend on the rm, ci and EmpId it sets.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Resources;
using System.Threading;
using System.Globalization;
using System.Reflection;
using DevExpress.Web;

public partial class Masters_TA_UI_Master_GradeList : Base.BasePage
{
    GenericEventdata objGeneric = new GenericEventdata();
    Cls_CheckUser objCheckUser = new Cls_CheckUser();
    DataSet ds_Checkuser = new DataSet();
    cls_Common objcommon = new cls_Common();
    string gstrUserGroupName = string.Empty;
    LeaveEventData objLeave = new LeaveEventData();

    string strScript = string.Empty;
    ResourceManager rm;
    CultureInfo ci;

    int EmpId;
    string source_Language;

    protected override void Page_Load(object sender, EventArgs e)
    {
        base.Page_Load(sender, e);
        // Convert.ToString turns a missing session value into an empty string rather than null.
        grv_grade.Styles.CssFilePath = Convert.ToString(Session["GridCSS"]);

        source_Language = Convert.ToString(Session["Session_ActiveLanguage"]);
        // The base name of the resource set is the session language value, so every lookup on this
        // page follows the user's chosen language.
        rm = new ResourceManager(source_Language, Assembly.Load("App_GlobalResources"));
        ci = Thread.CurrentThread.CurrentCulture;

        // This must come after rm and ci are assigned, because LoadStrings reads both fields.
        LoadStrings(ci);
        site.SiteMapProvider = Convert.ToString(Session["SiteMapProvider"]);

        // EmpId is passed as the acting employee to every delete and restore call.
        EmpId = Convert.ToInt32(Session["EmpAutoID"].ToString());
        string RestoreAlert = "";
        RestoreAlert += "<script language='javascript'>";

        // Five localized messages are passed by position into one client call, so their order
        // matters.
        RestoreAlert += "RestoreAlert('" + rm.GetString("Alert_Norecordsfound", ci) + "','"
            + rm.GetString("Alert_Areyousuretorestore", ci) + "','"
            + rm.GetString("Alert_Selecteddataisnotindeletedstatus", ci) + "','"
            + rm.GetString("Alert_Selectdatatorestore", ci) + "','"
            + rm.GetString("Alert_Nodeletedrecordsavailable", ci) + "');";
        RestoreAlert += "</script>";
        Page.RegisterStartupScript("RestoreAlert", RestoreAlert);

        // UserRights runs first, so the group check below overrides its button visibility. Restore
        // ends up hidden for everyone, and PermanentDelete stays only for SuperAdmin, even if the
        // delete right is granted.
        UserRights();
        gstrUserGroupName = Convert.ToString(Session["UserGroupName"]);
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
            // The menu is set up only on the first request, not on postbacks.
            objcommon.menu("EmployeeMaster", "228");
        }
    }

    protected void btn_add_Click(object sender, EventArgs e)
    {
        Response.Redirect("TA_UI_Master_GradeAdd.aspx");
    }

    protected void btn_Cancel_Click(object sender, EventArgs e)
    {
        Response.Redirect("TA_UI_Masters_Generic_List.aspx");
    }

    protected void btn_Delete_Click(object sender, EventArgs e)
    {
        // hdnSelectRow holds the selected grade ids as one comma-separated string.
        if ((hdnSelectRow.Value != string.Empty) && (hdnSelectRow.Value != null))
        {
            string[] deletedarrays;
            deletedarrays = objLeave.commaStringToArray(hdnSelectRow.Value);

            int i;
            int[] gradeIds = new int[deletedarrays.Length];
            // Every id is checked before anything is deleted. With "3,7,9" and grade 7 in use, the
            // loop stops at 7 and no grade is deleted.
            for (i = 0; i < deletedarrays.Length; i++)
            {

                gradeIds[i] = Convert.ToInt32(deletedarrays[i]);
                int recordUsed = objGeneric.CountGrade(gradeIds[i]);
                if (recordUsed > 0)
                {
                    Message(rm.GetString("Message_Grade_Cannot_Deleted", ci));
                    // Clearing the selection keeps stale ids from being sent again on the next
                    // postback.
                    hdnSelectRow.Value = "";
                    return;

                }

            }
            // string.Join rebuilds the parsed ids into one list, such as "3,7,9", for a single
            // batch call.
            objGeneric.TemporaryDeleteGrade(string.Join(",", gradeIds), EmpId);
            string Msg;
            // location.replace reloads the list without a new history entry, so going back or
            // refreshing does not repost the delete.
            Msg = "alert('" + rm.GetString("Alert_Gradedeletedsuccessfully", ci) + "');location.replace('TA_UI_Master_GradeList.aspx');";
            ClientScript.RegisterStartupScript(GetType(), "alertBox", Msg, true);
        }

        else
        {
            strScript = "";
            strScript += "<script language='javascript'>";
            // Reached when nothing was selected.
            strScript = strScript + "alert('" + rm.GetString("DeletionRecordAlert", ci) + "')";
            strScript += "</script>";
            Page.RegisterStartupScript("DelAlert1", strScript);
        }
    }

    protected void btn_Restore_Click(object sender, EventArgs e)
    {
        if ((hdnSelectRow.Value != string.Empty) && (hdnSelectRow.Value != null))
        {
            string[] restoredarrays;
            restoredarrays = objLeave.commaStringToArray(hdnSelectRow.Value);

            int i;
            // Unlike delete, restore checks and restores one id at a time. With "4,5" and a
            // conflict on 5, grade 4 is already restored when the loop stops.
            for (i = 0; i < restoredarrays.Length; i++)
            {

                // A positive result from CheckGradeName_Update blocks the restore of this id and
                // ends the loop.
                int recordUsed = objGeneric.CheckGradeName_Update(Convert.ToInt32(restoredarrays[i]));
                if (recordUsed > 0)
                {
                    Message(rm.GetString("Message_Cannot_Restore", ci));
                    GridBind();
                    hdnSelectRow.Value = "";
                    return;

                }


                // Parsing and re-formatting the id means a non-numeric entry throws before
                // anything is sent.
                objGeneric.RestoreGrade(Convert.ToString(Convert.ToInt32(restoredarrays[i])), EmpId);
            }

            MessageWithRedirect(rm.GetString("Alert_Graderestoredsuccessfully", ci), "TA_UI_Master_GradeList.aspx");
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

    protected void GridBind()
    {
        // The grid is rebound so it shows current data next to the message.
        grv_grade.DataBind();

    }

    protected void btn_PermanentDelete_Click(object sender, EventArgs e)
    {
        if ((hdnSelectRow.Value != string.Empty) && (hdnSelectRow.Value != null))
        {
            string[] deletedarrays;
            deletedarrays = objLeave.commaStringToArray(hdnSelectRow.Value);

            int i, recordUsed;
            // Permanent delete parses ids as short, so Convert.ToInt16 throws OverflowException
            // for ids above 32767, while soft delete accepts the full int range.
            short[] gradeIds = new short[deletedarrays.Length];
            for (i = 0; i < deletedarrays.Length; i++)
            {
                gradeIds[i] = Convert.ToInt16(deletedarrays[i]);
                // Same rule as soft delete: one grade in use cancels the whole batch before any
                // row is removed.
                recordUsed = objGeneric.CountGrade(gradeIds[i]);
                if (recordUsed > 0)
                {

                    Message(rm.GetString("Message_Grade_Cannot_Deleted", ci));
                    // The grid is rebound before returning, so the page still shows the rows after
                    // the message.
                    grv_grade.DataBind();
                    hdnSelectRow.Value = "";
                    return;
                }
            }
            objGeneric.PermanentDeleteGrade(string.Join(",", gradeIds), EmpId);
            string Msg;
            Msg = "alert('" + rm.GetString("Alert_Gradedeletedsuccessfully", ci) + "');location.replace('TA_UI_Master_GradeList.aspx');";
            ClientScript.RegisterStartupScript(GetType(), "alertBox", Msg, true);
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

    private void LoadStrings(CultureInfo ci)
    {
        lbl_HeaderGrade.Text = rm.GetString("Masters_Generic_Grade", ci);
        // Each button label starts with two non-breaking spaces, and both delete buttons share the
        // "btn_Delete" text.
        btn_add.Text = "&nbsp;&nbsp;" + rm.GetString("btn_Add", ci);
        btn_Delete.Text = "&nbsp;&nbsp;" + rm.GetString("btn_Delete", ci); ;
        btn_Cancel.Text = "&nbsp;&nbsp;" + rm.GetString("btn_Back", ci);
        btn_PermanentDelete.Text = "&nbsp;&nbsp;" + rm.GetString("btn_Delete", ci);
        btn_Restore.Text = "&nbsp;&nbsp;" + rm.GetString("btn_Restore", ci);

        // Columns are addressed by position, and UserRights uses the same indexes (0, 2, 3, 4).
        // Reordering the grid's columns in markup changes what both methods touch.
        grv_grade.Columns[1].Caption = rm.GetString("Grade_GradeName", ci);
        grv_grade.Columns[5].Caption = rm.GetString("Grade_GradeLevel", ci);


        lblDataView.Text = rm.GetString("lblDataView", ci);

    }

    private void UserRights()
    {
        // Only the first row of the rights table is read. A privilege counts only when its column
        // is non-null and equals 1.
        ds_Checkuser = objCheckUser.checkRights(228, Convert.ToInt32(Session["userGroup_Id"]), "");
        if (ds_Checkuser.Tables[0].Rows.Count > 0)
        {
            if ((ds_Checkuser.Tables[0].Rows[0]["addPrv"] != DBNull.Value) && (Convert.ToInt32(ds_Checkuser.Tables[0].Rows[0]["addPrv"]) == 1))
            {
                btn_add.Visible = true;
            }
            else
            {
                btn_add.Visible = false;
            }

            if ((ds_Checkuser.Tables[0].Rows[0]["deletePrv"] != DBNull.Value) && (Convert.ToInt32(ds_Checkuser.Tables[0].Rows[0]["deletePrv"]) == 1))
            {
                // btn_Delete stays hidden in both branches. With the delete right, columns 0 and 4
                // and PermanentDelete are shown instead.
                btn_Delete.Visible = false;
                grv_grade.Columns[0].Visible = true;
                grv_grade.Columns[4].Visible = true;
                btn_PermanentDelete.Visible = true;
                btn_Restore.Visible = false;
            }
            else
            {
                btn_PermanentDelete.Visible = false;
                btn_Restore.Visible = false;
                btn_Delete.Visible = false;
                grv_grade.Columns[0].Visible = false;
                grv_grade.Columns[4].Visible = false;
            }

            if ((ds_Checkuser.Tables[0].Rows[0]["modifyPrv"] != DBNull.Value) && (Convert.ToInt32(ds_Checkuser.Tables[0].Rows[0]["modifyPrv"]) == 1))
            {
                grv_grade.Columns[3].Visible = true;
            }
            else
            {
                grv_grade.Columns[3].Visible = false;
            }

            if ((ds_Checkuser.Tables[0].Rows[0]["viewPrv"] != DBNull.Value) && (Convert.ToInt32(ds_Checkuser.Tables[0].Rows[0]["viewPrv"]) == 1))
            {
                grv_grade.Columns[2].Visible = true;
            }
            else
            {
                grv_grade.Columns[2].Visible = false;
            }
        }
        else
        {
            // With no rights row the user is sent away. Response.Redirect ends the request, so the
            // rest of Page_Load does not run.
            Response.Redirect("MasterLandingPage.aspx");
        }
    }

    protected void grv_grade_HtmlRowCreated(object sender, ASPxGridViewTableRowEventArgs e)
    {
        // Only data rows are handled; header, footer and other row types are skipped.
        if (e.RowType == GridViewRowType.Data)
        {
            // rm and ci are rebuilt from the session the same way as in Page_Load.
            source_Language = Convert.ToString(Session["Session_ActiveLanguage"]);
            rm = new ResourceManager(source_Language, Assembly.Load("App_GlobalResources"));
            ci = Thread.CurrentThread.CurrentCulture;

            Label lblIsDeleted = (Label)grv_grade.FindRowCellTemplateControl(e.VisibleIndex, null, "lblIsDeleted");

            HtmlInputCheckBox chkBox = (HtmlInputCheckBox)grv_grade.FindRowCellTemplateControl(e.VisibleIndex, null, "chkSelect");
            LinkButton btnDelete = (LinkButton)grv_grade.FindRowCellTemplateControl(e.VisibleIndex, null, "btnDelete");

            if (chkBox != null)
            {
                // btnDelete is only used when the checkbox exists. A disabled checkbox also
                // disables the row's delete link and removes its client click handler.
                if (!chkBox.Disabled) { btnDelete.Enabled = true; }
                else { btnDelete.Enabled = false; btnDelete.OnClientClick = null; }
            }

            if (lblIsDeleted != null)
            {
                // The raw "True"/"False" text is compared before it is replaced with localized
                // text.
                if (lblIsDeleted.Text == "True")
                {
                    lblIsDeleted.Text = rm.GetString("Grid_True", ci);

                    // hdnDeletedData collects the ids of deleted rows without duplicates. Rows
                    // with ids 2, 5, 2 give "2,5", and the exact-match lookup on the split values
                    // keeps "12" from blocking "2".
                    if (hdnDeletedData.Value == string.Empty)
                    {
                        hdnDeletedData.Value = e.GetValue("Grade_ID").ToString();
                    }
                    else if (Array.IndexOf(hdnDeletedData.Value.Split(','), e.GetValue("Grade_ID").ToString()) < 0)
                    {
                        hdnDeletedData.Value = hdnDeletedData.Value + "," + e.GetValue("Grade_ID").ToString();
                    }
                }
                else if (lblIsDeleted.Text == "False")
                {
                    lblIsDeleted.Text = rm.GetString("Grid_False", ci);
                }
            }

        }
    }
    protected void EditLinkButton_Click(object sender, EventArgs e)
    {
        LinkButton btn = sender as LinkButton;
        // The grade id is read from CommandName, and Convert.ToInt32 throws if it is not numeric.
        int commandargs = Convert.ToInt32(btn.CommandName);

        // Editing happens on a separate page that receives the id in the query string.
        Response.Redirect("TA_UI_Master_GradeModify.aspx?Id=" + commandargs);
    }
    protected void btn_delete_Click_1(object sender, EventArgs e)
    {
        LinkButton btn = sender as LinkButton;
        int commandargs = Convert.ToInt32(btn.CommandName);

        // A single-row delete uses the same in-use check as the batch handlers.
        int recordUsed = objGeneric.CountGrade(Convert.ToInt32(commandargs));
        if (recordUsed > 0)
        {
            Message(rm.GetString("Message_Grade_Cannot_Deleted", ci));
            return;
        }
        // This path goes straight to a permanent delete of the one grade, with no soft-delete step
        // first.
        objGeneric.PermanentDeleteGrade(Convert.ToString(commandargs), EmpId);
        string Msg;
        Msg = "alert('" + rm.GetString("Alert_Gradedeletedsuccessfully", ci) + "');location.replace('TA_UI_Master_GradeList.aspx');";
        ClientScript.RegisterStartupScript(GetType(), "alertBox", Msg, true);
    }
}

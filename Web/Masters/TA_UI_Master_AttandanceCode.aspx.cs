/*
 * Lists attendance codes in a DevExpress grid and handles delete, restore and permanent delete for
 * the rows that client script records as selected in a hidden field. On every request, Page_Load
 * rebuilds localization, registers the client restore-alert texts, and applies the group's add,
 * delete and modify rights to the buttons and grid columns. The selection arrives as a
 * comma-separated id string: delete and permanent delete pass the whole string to one call, while
 * restore walks it id by id. As rows render, gv_HtmlRowCreated translates the stored flag and
 * attendance values and collects the ids of deleted rows into hdnDeletedData.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Globalization;
using System.Resources;
using System.Threading;
using System.Data.SqlClient;
using System.Data;
using System.Net.NetworkInformation;
using System.Configuration.Assemblies;



using AjaxControlToolkit;
using DevExpress.Web;

public partial class Masters_TA_UI_Master_AttandanceCode : Base.BasePage
{
    #region Variables
    GenericEventdata objGeneric = new GenericEventdata();
    cls_Common objcommon = new cls_Common();
    Cls_CheckUser objCheckUser = new Cls_CheckUser();
    DataSet ds_Checkuser = new DataSet();
    ResourceManager rm;
    CultureInfo ci;
    string gstrUserGroupName = string.Empty;
    /// <summary>
    /// Session employee id, passed to every delete and restore call.
    /// </summary>
    int auEmpId;
    AttandanceCodeEventData objClass = new AttandanceCodeEventData();
    string strScript = string.Empty;
    LeaveEventData objLeave = new LeaveEventData();
    string source_Language;

    #endregion Variables

    #region PageLoad

    /// <summary>
    /// page load
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    protected override void Page_Load(object sender, EventArgs e)
    {
        base.Page_Load(sender, e);
        // The grid stylesheet path comes from the session and is applied on every request.
        gv.Styles.CssFilePath = Convert.ToString(Session["GridCSS"]);
        if (!Page.IsPostBack)
        {
            CheckPages(0); //Check for page accessabilitys
            objcommon.menu("Others", "99");
          
        }

        // rm and ci are set only here, after the first-request block, so that block and anything
        // it calls cannot read them.
        source_Language = Convert.ToString(Session["Session_ActiveLanguage"]);
        rm = new ResourceManager(source_Language, System.Reflection.Assembly.Load("App_GlobalResources"));
        ci = Thread.CurrentThread.CurrentCulture;

        site.SiteMapProvider = Convert.ToString(Session["SiteMapProvider"]);

        LoadStrings(ci);

        string strScriptDel1 = "";
        strScriptDel1 += "<script language='javascript'>";

        // Five localized messages go to the client RestoreAlert function as positional arguments,
        // so their order here must match its parameters.
        strScriptDel1 += "RestoreAlert('" + rm.GetString("Alert_Norecordsfound", ci) + "'," +
                                  "'" + rm.GetString("Alert_Areyousuretorestore", ci) + "'," +
                                  "'" + rm.GetString("Alert_Selecteddataisnotindeletedstatus", ci) + "'," +
                                  "'" + rm.GetString("Alert_Selectdatatorestore", ci) + "'," +
                                  "'" + rm.GetString("Alert_Nodeletedrecordsavailable", ci) + "');";

        strScriptDel1 += "</script>";

        Page.RegisterStartupScript("RestoreAlert", strScriptDel1);

        // ToString requires EmpAutoID to be present in the session.
        auEmpId = Convert.ToInt32(Session["EmpAutoID"].ToString());
        UserRights();
        gstrUserGroupName = Convert.ToString(Session["UserGroupName"]);
        // Only the SuperAdmin group keeps the permanent delete button visible.
        if (gstrUserGroupName == "SuperAdmin")
        {
            btn_Restore.Visible = false;
        }
        else
        {
            btn_Restore.Visible = false;
            btn_PermanentDelete.Visible = false; ;
        }

        btn_add.Focus();
    }
    #endregion PageLoad

    #region ButtonControl

    /// <summary>
    /// Add button to confirm
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    protected void btn_add_Click(object sender, EventArgs e)
    {
        Response.Redirect("TA_UI_Master_AttandanceCodeAdd.aspx");
    }


    /// <summary>
    /// Button to do Delete AttandanceCode
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    protected void btn_Delete_Click(object sender, EventArgs e)
    {

        // An empty selection shows the DeletionRecordAlert text instead of calling the data layer.
        if (hdnSelectRow.Value != string.Empty && hdnSelectRow.Value != null)
        {
            // The whole comma-separated selection is passed to a single delete call.
            objClass.DeleteAttandance(hdnSelectRow.Value, auEmpId);
            // After the alert, location.replace reloads the list so the grid shows the new state,
            // and the posted page is not left in history.
            string str_script = "alert('" + rm.GetString("Alert_AttandanceCodedeletedsuccessfully", ci) + "');location.replace('TA_UI_Master_AttandanceCode.aspx');";
            // addScriptTags is true here because the script has no tags, whereas the else branch
            // adds its own tags and uses the older Page registration.
            ClientScript.RegisterStartupScript(this.GetType(), "alertBox", str_script, true);
                        
        }
        else
        {
            strScript = "";

            strScript += "<script language='javascript'>";
            strScript += "alert('" + rm.GetString("DeletionRecordAlert", ci) + "')";
            strScript += "</script>";

            this.Page.RegisterStartupScript("DelAlert1", strScript);

        }



    }

    /// <summary>
    /// Button to do restore AttandanceCode
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    protected void btn_Restore_Click(object sender, EventArgs e)
    {

        if (hdnSelectRow.Value != string.Empty && hdnSelectRow.Value != null)
        {
            // Each entry is later converted with Convert.ToInt32, so the selection must hold only
            // numeric ids; any other entry throws FormatException.
            string[] gstrArrayAll = objLeave.commaStringToArray(hdnSelectRow.Value);

            string gstrCheckDuplicateMessage;
            for (int i = 0; i < gstrArrayAll.Length; i++)
            {
                DataSet dsLeave = new DataSet();
                dsLeave = objClass.CheckAttandance(Convert.ToInt32(gstrArrayAll[i]), "", "", 0, "U");
                // A null set, a missing table, a missing row or a DBNull RecCount all count as no
                // clash; only a RecCount above zero blocks the restore.
                if (dsLeave != null && dsLeave.Tables.Count > 0 && dsLeave.Tables[0].Rows.Count > 0 && dsLeave.Tables[0].Rows[0]["RecCount"] != DBNull.Value && Convert.ToInt16(dsLeave.Tables[0].Rows[0]["RecCount"]) > 0)
                {
                    gstrCheckDuplicateMessage = "alert('" + rm.GetString("Alert_AttandanceCodealreadyexists", ci) + "');";
                    ClientScript.RegisterStartupScript(this.GetType(), "alertBox", gstrCheckDuplicateMessage, true);
                    // Returning here keeps the restores already done earlier in the loop; with
                    // "4,9,12" and a clash on 9, code 4 stays restored while 9 and 12 are not.
                    return;

                }
                objClass.RestoreAttandance(Convert.ToInt32(gstrArrayAll[i]), auEmpId);
            }
            // The success alert is registered only when every id has passed the check and been
            // restored.
            string str_script = "alert('" + rm.GetString("Alert_AttandanceCoderestoredsuccessfully", ci) + "');location.replace('TA_UI_Master_AttandanceCode.aspx');";
            ClientScript.RegisterStartupScript(this.GetType(), "alertBox", str_script, true);
            
        }
        else
        {
            strScript = "";

            strScript += "<script language='javascript'>";
            strScript += "alert('" + rm.GetString("DeletionRecordAlert", ci) + "')";
            strScript += "</script>";

            this.Page.RegisterStartupScript("DelAlert1", strScript);
        }



    }


    protected void btn_PermanentDelete_Click(object sender, EventArgs e)
    {

        if (hdnSelectRow.Value != string.Empty && hdnSelectRow.Value != null)
        {
            // Like delete, this passes the whole comma-separated selection in a single call.
            objClass.PremanentDeleteAttandance(hdnSelectRow.Value , auEmpId);

            // It reuses the ordinary deletion success message and reloads the list the same way.
            string str_script = "alert('" + rm.GetString("Alert_AttandanceCodedeletedsuccessfully", ci) + "');location.replace('TA_UI_Master_AttandanceCode.aspx');";
            ClientScript.RegisterStartupScript(this.GetType(), "alertBox", str_script, true);

           
        }
        else
        {
            strScript = "";

            strScript += "<script language='javascript'>";
            strScript += "alert('" + rm.GetString("DeletionRecordAlert", ci) + "')";
            strScript += "</script>";

            this.Page.RegisterStartupScript("DelAlert1", strScript);

        }

    }

    /// <summary>
    /// button to click back
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    protected void btn_Cancel_Click(object sender, EventArgs e)
    {
    }
    #endregion ButtonControl

    #region User Defined Functions

    /// <summary>
    /// for loading Language
    /// </summary>
    /// <param name="ci"></param>
    private void LoadStrings(CultureInfo ci)
    {
        lbl_Header.Text = rm.GetString("AttandanceCode", ci);
        btn_add.Text = "&nbsp;&nbsp;" + rm.GetString("btn_Add", ci);
        btn_Delete.Text = "&nbsp;&nbsp;" + rm.GetString("btn_Delete", ci);
        btn_Cancel.Text = "&nbsp;&nbsp;" + rm.GetString("btn_Back", ci);


        btn_PermanentDelete.Text = "&nbsp;&nbsp;" + rm.GetString("btn_Delete", ci);
        btn_Restore.Text = "&nbsp;&nbsp;" + rm.GetString("btn_Restore", ci);
        // Captions are set by column index, so indexes 2 to 4 must match the column order declared
        // in the grid markup.
        gv.Columns[2].Caption = rm.GetString("Master_AttandanceCode", ci);
        gv.Columns[3].Caption = rm.GetString("Attandance", ci);
        gv.Columns[4].Caption = rm.GetString("EntranceMaster_Company", ci);
    }

    private void UserRights()
    {
        // No privilege name is passed; the three privilege columns are read from the first
        // returned row, and no row sends the user to the landing page.
        ds_Checkuser = objCheckUser.checkRights(99, Convert.ToInt32(Session["userGroup_Id"]),"");

        if (ds_Checkuser.Tables[0].Rows.Count > 0)
        {
            // A flag counts only when it is not DBNull and equals exactly 1; any other value hides
            // the related control.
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

                btn_Delete.Visible = false;
                // The delete right decides whether grid columns 0 and 6 are shown.
                gv.Columns[0].Visible = true;
                gv.Columns[6].Visible = true;

            }
            else
            {
                btn_Delete.Visible = false;
                gv.Columns[0].Visible = false;
                gv.Columns[6].Visible = false;       
            }

            if (ds_Checkuser.Tables[0].Rows[0]["modifyPrv"] != DBNull.Value && Convert.ToInt32(ds_Checkuser.Tables[0].Rows[0]["modifyPrv"]) == 1)
            {
                // The modify right decides whether grid column 5 is shown.
                gv.Columns[5].Visible = true;
            }
            else
            {
                gv.Columns[5].Visible = false;
            }
        }
        else
        {
            Response.Redirect("MasterLandingPage.aspx");
        }
    }
    #endregion User Defined Functions


    protected void gv_HtmlRowCreated(object sender, ASPxGridViewTableRowEventArgs e)
    {
        // rm and ci are rebuilt here so that row rendering does not depend on Page_Load having set
        // them first.
        source_Language = Convert.ToString(Session["Session_ActiveLanguage"]);
        rm = new ResourceManager(source_Language, System.Reflection.Assembly.Load("App_GlobalResources"));
        ci = Thread.CurrentThread.CurrentCulture;

        // Header, footer and other non-data rows are left untouched.
        if (e.RowType == GridViewRowType.Data)
        {
            
            if ((Label)(gv.FindRowCellTemplateControl(e.VisibleIndex, null, "lblIsDeleted")) != null)
            {
                // The raw text "True" or "False" is compared before it is replaced by the
                // translation, so this comparison must happen first.
                if (((Label)(gv.FindRowCellTemplateControl(e.VisibleIndex, null, "lblIsDeleted"))).Text == "True")
                {
                    ((Label)(gv.FindRowCellTemplateControl(e.VisibleIndex, null, "lblIsDeleted"))).Text = rm.GetString("Grid_True", ci);

                    if (hdnDeletedData.Value == string.Empty)
                    {
                        hdnDeletedData.Value = e.GetValue("AttandanceID").ToString();
                    }
                    else if (!(("," + hdnDeletedData.Value + ",").Contains("," + e.GetValue("AttandanceID").ToString() + ",")))
                    {
                        hdnDeletedData.Value = hdnDeletedData.Value + "," + e.GetValue("AttandanceID").ToString();
                    }

                }
                else if (((Label)(gv.FindRowCellTemplateControl(e.VisibleIndex, null, "lblIsDeleted"))).Text == "False")
                {
                    ((Label)(gv.FindRowCellTemplateControl(e.VisibleIndex, null, "lblIsDeleted"))).Text = rm.GetString("Grid_False", ci);
                }
            }

            // The cast assumes every data row has this label; values other than the three known
            // ones are shown as stored.
            Label lblAttandanceValue = (Label)(gv.FindRowCellTemplateControl(e.VisibleIndex, null, "lblAttandanceValue"));
            if(lblAttandanceValue.Text.Trim()== "Absent")
            {
                lblAttandanceValue.Text = rm.GetString("Dash_Absent", ci); 
            }
            else if(lblAttandanceValue.Text.Trim() == "Present")
            {
                lblAttandanceValue.Text = rm.GetString("AttendanceCode_Present", ci);
            }
            else if(lblAttandanceValue.Text.Trim() == "Leave")
            {
                lblAttandanceValue.Text = rm.GetString("LeaveApplication_Leave", ci);
            }
            
            
        }


    }
    protected void EditLinkButton_Click(object sender, EventArgs e)
    {
        LinkButton lnk = sender as LinkButton;
        // CommandName carries the row id, and converting it to int means only a numeric id reaches
        // the redirect URL.
        var _ID = Convert.ToInt32(lnk.CommandName);
        

        Response.Redirect("TA_UI_Master_AttandanceCodeModify.aspx?Id=" + _ID);

    }
    protected void btn_delete_Click_1(object sender, EventArgs e)
    {
        LinkButton lnkbtn_delete = sender as LinkButton;
        // Click events run after Page_Load, so rm, ci and auEmpId are already set when this runs.
        var DeletedID = Convert.ToInt32(lnkbtn_delete.CommandName);
        // Converting to int and back to a string means only a single numeric id is passed to the
        // permanent delete call.
        objClass.PremanentDeleteAttandance(Convert.ToString(DeletedID), auEmpId);
        string str_script = "alert('" + rm.GetString("Alert_AttandanceCodedeletedsuccessfully", ci) + "');location.replace('TA_UI_Master_AttandanceCode.aspx');";
        ClientScript.RegisterStartupScript(this.GetType(), "alertBox", str_script, true);
    }
}

/*
 * Edits one punch type record, chosen by the PunchType_Id query value and made up of a terminal, a
 * punch type and a value. Every request loads the session's resource set, localizes labels,
 * validator messages and the fixed punch type items, records the session employee id and sends
 * users without modify rights on menu 68 away. The first request fills the terminal list, selects
 * the stored values and installs the save confirmation and the length script. Saving passes the
 * selections to the update call; a zero result alerts and moves to the list page, and any other
 * result shows the duplicate message.
 */
using System;
using System.Data;
using System.Globalization;
using System.Resources;
using System.Threading;
using System.Web.UI;
using System.Web.UI.WebControls;

public class Master_TA_UI_Master_PunchTypes_Modify : Base.BasePage
{

    string strSetAlert;
    //create instance for resource magager.
    private ResourceManager rm;
    //create instance for culture info class
    private CultureInfo ci;

    int gintPunchTypeID;

    protected Label lbl_Header;
    protected SiteMapPath site;
    protected Label lblLoading;
    protected Panel pnlLoading;
    protected Panel pnlProgress;
    protected HiddenField hdnProgress;
    protected AjaxControlToolkit.ModalPopupExtender popupProgress;
    protected UpdatePanel upLeave;
    protected Label lbl_man;
    protected Label lbl_TerminalId;
    protected DropDownList ddl_TerminalId;
    protected RequiredFieldValidator RequiredFieldValidator3;
    protected Label lbl_PunchTypes;
    protected DropDownList ddl_PunchTypes;
    protected RequiredFieldValidator RequiredFieldValidator1;
    protected Label lbl_Value;
    protected TextBox txt_Value;
    protected RequiredFieldValidator RequiredFieldValidator2;
    protected ObjectDataSource ObjectDataSource1;
    protected ValidationSummary Val_Leave;
    protected LinkButton btn_add;
    protected LinkButton btn_Cancel;
    protected Label lblImportNote;
    protected Label lblnotes1;
    protected Label lblnotes2;
    protected Label Label1;
    protected Label Label3;
    protected Label Label2;
    protected Label Label4;
    protected Label lblnotes3;

    PunchTypesEventdata objPunchTypesEventData = new PunchTypesEventdata();
    TerminalEventData objTerminal = new TerminalEventData();
    cls_Common objCommon = new cls_Common();
    Cls_CheckUser objCheckUser = new Cls_CheckUser();
    private DataSet ds_Checkuser = new DataSet();
    string gstrUserGroupName = string.Empty;
    private int EmployeeID;
    protected override void Page_Load(object sender, EventArgs e)
    {

        GC.Collect();

        base.Page_Load(sender, e);

        string ActiveLanguage = Convert.ToString(Session["Session_ActiveLanguage"]);

        this.rm = new ResourceManager(ActiveLanguage, System.Reflection.Assembly.Load("App_GlobalResources"));
        ci = Thread.CurrentThread.CurrentCulture;
        //Site Mater Title
        site.SiteMapProvider = Convert.ToString(Session["SiteMapProvider"]);

        // LoadStrings addresses ddl_PunchTypes items 0 to 12 and ddl_TerminalId item 0 by index,
        // so both lists must already hold at least that many items when it runs.
        LoadStrings(ci);

        // The session employee id is passed as the last argument of the update call in
        // btn_add_Click.
        EmployeeID = Convert.ToInt32(Session["EmpAutoID"]);
        UserRights();
        if (Session["UserGroupName"] != null)
        {
            gstrUserGroupName = Convert.ToString(Session["UserGroupName"]);
        }
        // A missing PunchType_Id becomes 0 through Convert.ToInt32.
        gintPunchTypeID = Convert.ToInt32(Request.QueryString["PunchType_Id"]);

        if (!IsPostBack)
        {
            ddl_TerminalId.Focus();
            // Terminals are bound before LoadDetails so that the stored Terminal_Id can be
            // selected.
            FillTerminalsDropdown();
            LoadDetails();
            // Page_ClientValidate runs the page's validators, and the confirm is shown only when
            // they pass. Returning false cancels the postback both when validation fails and when
            // the user declines.
            btn_add.OnClientClick = "if(Page_ClientValidate()) return confirm('" + rm.GetString("Alert_ConfirmSave", ci) + "');return false;";
            // strSetAlert starts as null, and += on a null string yields just the appended text,
            // so the script begins with the opening tag.
            strSetAlert += "<script language='javascript'>";
            strSetAlert = strSetAlert + "MaxLengthh('" + rm.GetString("Alert_MaximumLengthis", ci) + "');";
            strSetAlert += "</script>";
            // The registered script calls MaxLengthh with the localized maximum-length message
            // when the page loads.
            Page.RegisterStartupScript("MaxLengthh", strSetAlert);
            objCommon.menu("Device", "68");
        }
    }
    public void FillTerminalsDropdown()
    {
        // Rows from SelectTerminalDetails show Terminal_ReaderID and post Terminal_Id. With no
        // rows the list keeps its current items, and every item then gets a title equal to its
        // text for hover tooltips.
        DataSet ds = new DataSet();
        ds = objTerminal.SelectTerminalDetails(string.Empty);
        if (ds.Tables[0].Rows.Count > 0)
        {
            ddl_TerminalId.DataSource = ds;
            ddl_TerminalId.DataTextField = "Terminal_ReaderID";
            ddl_TerminalId.DataValueField = "Terminal_Id";
            ddl_TerminalId.DataBind();
        }
        ds.Dispose();

        foreach (ListItem li in ddl_TerminalId.Items)
            li.Attributes.Add("title", li.Text);

    }
    /// <summary>
    /// This function is used to load the punch type details of the selected record
    /// </summary>
    private void LoadDetails()
    {
        DataSet ds = new DataSet();
        // Only the first row is read. Terminal and punch type are selected only when the column is
        // non-null and non-empty, while Value is copied whenever it is non-null, so an empty
        // stored value is still written to the box.
        ds = objPunchTypesEventData.Select_PunchTypeDetailsById(gintPunchTypeID, gstrUserGroupName);
        if (ds != null)
        {
            if (ds.Tables[0].Rows.Count > 0)
            {

                if (ds.Tables[0].Rows[0]["Terminal_Id"] != DBNull.Value && Convert.ToString(ds.Tables[0].Rows[0]["Terminal_Id"]) != "")
                {
                    ddl_TerminalId.SelectedValue = Convert.ToString(ds.Tables[0].Rows[0]["Terminal_Id"]);
                }
                if (ds.Tables[0].Rows[0]["PunchType"] != DBNull.Value && Convert.ToString(ds.Tables[0].Rows[0]["PunchType"]) != "")
                {
                    ddl_PunchTypes.SelectedValue = Convert.ToString(ds.Tables[0].Rows[0]["PunchType"]);

                }
                if (ds.Tables[0].Rows[0]["Value"] != DBNull.Value)
                {
                    txt_Value.Text = Convert.ToString(ds.Tables[0].Rows[0]["Value"]);

                }

            }

            ds.Dispose();
        }
    }

    /// <summary>
    /// This function is used to load the strings with corresponding to the selected language
    /// </summary>
    /// <param name="ci"></param>
    private void LoadStrings(CultureInfo ci)
    {
        lbl_man.Text = rm.GetString("IndicatesMandatoryFields", ci);
        lbl_Header.Text = rm.GetString("PunchTypes_PunchTypesHeader", ci);
        lbl_TerminalId.Text = rm.GetString("TerminalMaster_Terminal_Id", ci);
        lbl_PunchTypes.Text = rm.GetString("PunchTypes_PunchTypes", ci);
        lbl_Value.Text = rm.GetString("PunchTypes_Value", ci);
        btn_add.Text = "&nbsp;&nbsp;" + rm.GetString("btn_Save", ci);
        btn_Cancel.Text = "&nbsp;&nbsp;" + rm.GetString("btn_Back", ci);

        RequiredFieldValidator3.ErrorMessage = rm.GetString("Validator_Terminal_Punch", ci);
        RequiredFieldValidator1.ErrorMessage = rm.GetString("ReqField_PunchType", ci);
        RequiredFieldValidator2.ErrorMessage = rm.GetString("ReqField_PunchTypeValue", ci);

        ddl_PunchTypes.Items[0].Text = rm.GetString("Select", ci);
        ddl_PunchTypes.Items[1].Text = rm.GetString("PunchType_In", ci);
        ddl_PunchTypes.Items[2].Text = rm.GetString("PunchType_Out", ci);
        ddl_PunchTypes.Items[3].Text = rm.GetString("PunchType_ShiftIn", ci);
        ddl_PunchTypes.Items[4].Text = rm.GetString("PunchType_ShiftOut", ci);
        ddl_PunchTypes.Items[5].Text = rm.GetString("PunchType_BreakIn", ci);
        ddl_PunchTypes.Items[6].Text = rm.GetString("PunchType_BreakOut", ci);
        ddl_PunchTypes.Items[7].Text = rm.GetString("PunchType_LunchIn", ci);
        ddl_PunchTypes.Items[8].Text = rm.GetString("PunchType_LunchOut", ci);
        ddl_PunchTypes.Items[9].Text = rm.GetString("PunchType_InDuty", ci);
        ddl_PunchTypes.Items[10].Text = rm.GetString("PunchType_OutDuty", ci);
        ddl_PunchTypes.Items[11].Text = rm.GetString("PunchType_OfficialIn", ci);
        ddl_PunchTypes.Items[12].Text = rm.GetString("PunchType_OfficialOut", ci);

        ddl_TerminalId.Items[0].Text = rm.GetString("Select", ci);
        lblImportNote.Text = rm.GetString("Field_ImportantNote", ci);
    }
    /// <summary>
    /// This function is used to check the modify rights of the user and redirect when they are missing
    /// </summary>
    private void UserRights()
    {
        // With no rows, Response.Redirect ends the response here, so the rest of Page_Load does
        // not run for this user.
        ds_Checkuser = objCheckUser.checkRights(68, Convert.ToInt32(Session["userGroup_Id"]), "modifyPrv");
        if (ds_Checkuser.Tables[0].Rows.Count == 0)
            Response.Redirect("MasterLandingPage.aspx");
    }
    /// <summary>
    /// This function is used to update the values entered by the user into the tables
    /// </summary>
    protected void btn_add_Click(object sender, EventArgs e)
    {
        int intResult;
        // The terminal value must parse as an int. The text value is trimmed and each single quote
        // is doubled, so a'b becomes a''b before it is passed on.
        intResult = objPunchTypesEventData.Update_PunchTypeDetails('U', gintPunchTypeID, int.Parse(ddl_TerminalId.SelectedValue),
                                                                ddl_PunchTypes.SelectedValue, txt_Value.Text.Trim().Replace("'", "''"),
                                                                EmployeeID);
        // Zero is the success result; any other value is reported as a duplicate.
        if (intResult == 0)
        {
            string strAlert = "";
            string Path = "TA_UI_Master_PunchTypes_List.aspx";

            // This script already carries its own tags, so addScriptTags is false below.
            // location.replace loads the list page without keeping this form in the browser
            // history.
            strAlert += "<script language='javascript'>";
            strAlert = strAlert + "alert('" + rm.GetString("PunchType_modified", ci) + "');";
            strAlert = strAlert + "location.replace('" + Path + "');";
            strAlert += "</script>";
            ScriptManager.RegisterStartupScript(this, GetType(), "Alert", strAlert, false);
            return;
        }
        else
        {
            // Here a bare statement is passed with addScriptTags true, so ScriptManager adds the
            // script tags itself.
            ScriptManager.RegisterStartupScript(this, GetType(), "Alert", "alert('" + rm.GetString("PunchTypes_Duplicates", ci) + "');", true);
        }
    }


    protected void btn_Cancel_Click(object sender, EventArgs e)
    {
        Response.Redirect("TA_UI_Master_PunchTypes_List.aspx");
    }
}

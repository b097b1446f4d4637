/*
 * Lets a user edit one existing attendance code record, picked by the Id query string. Every
 * request loads localized text from a resource set named by the session language, then checks
 * modify rights and sends users without them to a landing page. On the first request it fills the
 * company list and copies the stored record into the form. Save runs a duplicate check before
 * updating and then sends the browser back to the list page. Cancel goes straight back to the list
 * page.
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
using System.Reflection;
using System.Globalization;
using System.Reflection;

using System.Data.Common;
using BusinessAccessLayer;
using DataAccessLayer;

public partial class Masters_TA_UI_Master_AttandanceCodeModify : Base.BasePage
{
    cls_Common objcommon = new cls_Common();
    /// <summary>
    /// Built on each request from the session language, so it must be set before LoadStrings or any
    /// alert text is built.
    /// </summary>
    ResourceManager rm;
    CultureInfo ci;
    string strSetAlert;
    protected override void Page_Load(object sender, EventArgs e)
    {
        base.Page_Load(sender,e);
        string source_Language = Convert.ToString(Session["Session_ActiveLanguage"]);
        rm = new ResourceManager(source_Language, Assembly.Load("App_GlobalResources"));
        ci = Thread.CurrentThread.CurrentCulture;
        site.SiteMapProvider = Convert.ToString(Session["SiteMapProvider"]);

        // Runs on postbacks too, so labels and list texts are set again on every request.
        LoadStrings(ci);
        UserRights();
        ddlCompany.Focus();
        if (!IsPostBack)
        {
            // The save postback happens only if client-side validators pass and the user confirms;
            // otherwise it returns false and nothing is posted.
            btn_add.OnClientClick = "if(Page_ClientValidate()) return confirm('" + rm.GetString("Alert_ConfirmSave") + "');return false;";
            CompanyBinding();
            objcommon.menu("Others", "99");


            // With no Id the record lookup runs with 0, and a non-numeric Id makes Convert.ToInt32
            // throw a FormatException.
            int t_code = 0;
            if (Request.QueryString["Id"] != null)
            {
                t_code = Convert.ToInt32(Request.QueryString["Id"]);
            }

            AttandanceCodeEventData obj = new AttandanceCodeEventData();
            DataSet ds = new DataSet();

            ds = obj.SelectAttandanceByID(t_code, "No", "", "",(int)(Convert.ToInt16(Session["parentLevelId"])));
            if (ds != null && ds.Tables.Count > 0 && ds.Tables[0].Rows.Count > 0)
            {
                if (ds.Tables[0].Rows[0]["AttandanceCode"] != DBNull.Value)
                {
                    txt_AttandanceCode.Text = Convert.ToString(ds.Tables[0].Rows[0]["AttandanceCode"]);
                }
                // A stored company of 0 counts as none, so the list keeps its default selection.
                if (ds.Tables[0].Rows[0]["CompanyID"] != DBNull.Value && Convert.ToInt32(ds.Tables[0].Rows[0]["CompanyID"]) != 0)
                {
                    ddlCompany.SelectedValue = Convert.ToString(ds.Tables[0].Rows[0]["CompanyID"]);
                }
                if (ds.Tables[0].Rows[0]["AttandanceValue"] != DBNull.Value)
                {
                    // The stored value must match one of the four items set in LoadStrings, or
                    // setting SelectedValue throws.
                    ddlAttandance.SelectedValue = Convert.ToString(ds.Tables[0].Rows[0]["AttandanceValue"]);
                }
            }

            // strSetAlert starts as null, and += with null acts like an empty string, so the
            // script begins cleanly.
            strSetAlert += "<script language='javascript'>";
            strSetAlert = strSetAlert + "MaxLengthh('" + rm.GetString("Alert_MaximumLengthis", ci) + "');";
            strSetAlert += "</script>";
            Page.RegisterStartupScript("MaxLengthh", strSetAlert);
        }
    }

    protected void btn_add_Click(object sender, EventArgs e)
    {
        // The record id is read from the query string again because no field keeps it between
        // requests.
        int t_code = 0;
        if (Request.QueryString["Id"] != null)
        {
            t_code = Convert.ToInt32(Request.QueryString["Id"]);
        }

        string txtAttandanceCode = "";
        string attCode = "";
        string Edit = "";

        int CompanyId = 0;
        CompanyId = Convert.ToInt32(ddlCompany.SelectedValue);
        // Each single quote is doubled before the code is used in the check and the update.
        txtAttandanceCode = txt_AttandanceCode.Text.Trim().Replace("'", "''");
        attCode = Convert.ToString(ddlAttandance.SelectedValue).Trim();
        Edit = "U";
        string popupScript = "";
        DataSet ds = new DataSet();
        AttandanceCodeEventData obj = new AttandanceCodeEventData();

        // For example, a RecCount of 1 in the first row shows the "already exists" alert and
        // returns before any update. An empty result or a count of 0 lets the save go on.
        ds = obj.CheckAttandance(t_code, txtAttandanceCode, attCode, CompanyId, Edit);
        if (ds != null && ds.Tables.Count > 0 && ds.Tables[0].Rows.Count > 0)
        {
            if (ds.Tables[0].Rows[0]["RecCount"] != DBNull.Value && Convert.ToInt16(ds.Tables[0].Rows[0]["RecCount"]) > 0)
            {
                popupScript = "alert('" + rm.GetString("Alert_AttandanceCodealreadyexists", ci) + "');";
                Page.ClientScript.RegisterStartupScript(this.GetType(), "alertBox", popupScript, true);
                return;
            }
        }

        // Throws if EmpAutoID is missing from the session, because ToString is called on it
        // directly.
        int empID = Convert.ToInt32(Session["EmpAutoID"].ToString());

        obj.UpdateAttandance(t_code, txtAttandanceCode, attCode, CompanyId, empID);

        // location.replace loads the list page in place of the current history entry after the
        // alert closes.
        popupScript = "alert('" + rm.GetString("Alert_AttandanceCodeModifiedsuccessfully", ci) + "');location.replace('TA_UI_Master_AttandanceCode.aspx');";
        Page.ClientScript.RegisterStartupScript(this.GetType(), "alertBox", popupScript, true);
    }

    protected void btn_Cancel_Click(object sender, EventArgs e)
    {
        Response.Redirect("TA_UI_Master_AttandanceCode.aspx");
    }

    /// <summary>
    /// Sets texts by position, so the markup must give ddlAttandance at least four items and
    /// ddlCompany at least one.
    /// </summary>
    void LoadStrings(CultureInfo ci)
    {
        lbl_Attandance.Text = rm.GetString("Attandance", ci);
        lbl_AttandanceCode.Text = rm.GetString("AttandanceCode", ci);
        lbl_IndicatesMandatoryFields.Text = rm.GetString("IndicatesMandatoryFields", ci);

        lbl_Header.Text = rm.GetString("AttandanceCode", ci);
        btn_add.Text = "&nbsp;&nbsp;" + rm.GetString("btn_Save", ci);
        btn_Cancel.Text = "&nbsp;&nbsp;" + rm.GetString("btn_Back", ci);

        lblCompany.Text = rm.GetString("EntranceMaster_Company", ci);

        ddlAttandance.Items[0].Text = rm.GetString("Select", ci);
        ddlAttandance.Items[1].Text = rm.GetString("Dash_Absent", ci);
        ddlAttandance.Items[2].Text = rm.GetString("AttendanceCode_Present", ci);
        ddlAttandance.Items[3].Text = rm.GetString("LeaveApplication_Leave", ci);

        RequiredFieldValidator2.ErrorMessage = rm.GetString("Alert_Select_Company", ci);
        RequiredFieldValidator1.ErrorMessage = rm.GetString("Alert_SelectAttandance", ci);
        RequiredFieldValidator3.ErrorMessage = rm.GetString("Alert_EnterAttandanceCode", ci);

        ddlCompany.Items[0].Text = rm.GetString("Select", ci);


    }

    private void UserRights()
    {
        Cls_CheckUser objCheckUser = new Cls_CheckUser();
        DataSet ds_Modify = new DataSet();
        // An empty first table means the user group has no "modifyPrv" right for 99.
        // Response.Redirect then ends the request before any record data loads.
        ds_Modify = objCheckUser.checkRights(99, Convert.ToInt32(Session["userGroup_Id"]), "modifyPrv");
        if (ds_Modify.Tables[0].Rows.Count == 0)
        {
            Response.Redirect("MasterLandingPage.aspx");
        }
    }

    private void CompanyBinding()
    {
        ShiftEvenData objShift = new ShiftEvenData();
        string UsergroupName = string.Empty;
        DataSet ds = new DataSet();
        UsergroupName = Convert.ToString(Session["UserGroupName"]);
        ds = objShift.SelectCompany(UsergroupName, Convert.ToString(Session["LevelRights"]), 0);
        // The list is bound only when companies come back. Each item then gets a title attribute
        // with its own text, which shows as a tooltip for long names.
        if (ds != null && ds.Tables[0].Rows.Count > 0)
        {
            ddlCompany.DataSource = ds;
            ddlCompany.DataTextField = "CompanyName";
            ddlCompany.DataValueField = "CompanyId";
            ddlCompany.DataBind();
        }
        foreach (ListItem item in ddlCompany.Items)
        {
            item.Attributes.Add("title", item.Text);
        }
    }
}

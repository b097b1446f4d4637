/*
 * Edits an existing overtime type, chosen by the Id value in the query string. On the first
 * request the page checks modify rights, binds the company list, loads the record, and preselects
 * its company and overtime category. It also adds a confirm prompt that appears only after client
 * validation passes. On save, CheckOtType is asked for a RecCount using the entered name,
 * category, company, record Id and mode U. A positive count stops with an alert; otherwise
 * UpdateOtType writes the change along with the session's employee id, and a script alert then
 * replaces the browser location with the overtime type list.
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
using System.Text;
using System.Globalization;
using System.Threading;

using System.Web.Script.Serialization;

/// <summary>
/// Summary description for Masters_TA_UI_Master_OverTimeTypeModify.cshtml
/// </summary>
public class Masters_TA_UI_Master_OverTimeTypeModify : Base.BasePage, System.Web.SessionState.IRequiresSessionState
{
cls_Common objCommon = new cls_Common();
/// <summary>
/// Set in Page_Load and used by LoadStrings, the confirm text and the save handler's alerts.
/// </summary>
ResourceManager rm;
CultureInfo ci;
/// <summary>
/// Holds the startup script text, which is built only on the first request.
/// </summary>
string strSetAlert = string.Empty;
protected Label lbl_Header;
protected SiteMapPath site;
protected Label lbl_IndicatesMandatoryFields;
protected Label lblCompany;
protected DropDownList ddlCompany;
protected RequiredFieldValidator RequiredFieldValidator2;
protected Label lbl_OtCat;
protected DropDownList ddlOt;
protected RequiredFieldValidator RequiredFieldValidator1;
protected Label lbl_OverTimeType;
protected TextBox txt_OverTimeType;
protected RequiredFieldValidator RequiredFieldValidator3;
protected LinkButton btn_add;
protected LinkButton btn_Cancel;
protected ValidationSummary ValidationSummary1;
    protected System.Web.Profile.DefaultProfile Profile
    {
        get { return (System.Web.Profile.DefaultProfile)Context.Profile; }
    }
    protected ASP.global_asax ApplicationInstance
    {
        get { return (ASP.global_asax)Context.ApplicationInstance; }
    }
	protected override void Page_Load(object sender, EventArgs e)
	{
        base.Page_Load(sender, e);
        //Read the Default Language
        string strDefLan = System.Convert.ToString(Session["Session_ActiveLanguage"]);
        //Create a resource manager
        rm = new ResourceManager(strDefLan, System.Reflection.Assembly.Load("App_GlobalResources"));
        //set the culture info object
        ci = Thread.CurrentThread.CurrentCulture;
        site.SiteMapProvider = System.Convert.ToString(Session["SiteMapProvider"]);
        // LoadStrings writes to fixed item positions, so ddlCompany needs at least one item and
        // ddlOt at least four before it runs, or the indexer throws.
        LoadStrings(ci);    
        // The rights check runs before any data is loaded, so a group without modify rights for menu
        // 100 is redirected before the record is read.
        UserRights();
        ddlCompany.Focus();
        if (!IsPostBack)
        {
            // The client script returns false when validation fails, so no postback happens. When
            // validation passes, the return value of confirm decides whether the page posts back.
            btn_add.OnClientClick = "if(Page_ClientValidate()) return confirm('" + rm.GetString("Alert_ConfirmSave", ci) + "');" + "return false;";
            int Id = 0;
            
            // Id stays 0 when the query string has no Id; a value that is not a number makes
            // Convert.ToInt32 throw.
            if (Request.QueryString["Id"] != null)
            {
                Id = Convert.ToInt32(Request.QueryString["Id"]);
            }
            // The company list must be bound before the record sets ddlCompany.SelectedValue. A
            // DropDownList throws when the value is not one of its items, so the stored company
            // must be among those returned for this user group.
            CompanyBinding();
            OverTimeCodeEventData objOvertimeEvent = new OverTimeCodeEventData();
            DataSet DS = new DataSet();
            DS = objOvertimeEvent.SelectOtTypeByID(Id, "No", "", "", Convert.ToInt16(Session["parentLevelId"]));
            if (DS != null && DS.Tables.Count > 0 && DS.Tables[0].Rows.Count > 0)
            {
                if (DS.Tables[0].Rows[0]["OtType"] != DBNull.Value)
                {
                    txt_OverTimeType.Text = Convert.ToString(DS.Tables[0].Rows[0]["OtType"]);
                }
                // A company id of 0 leaves the list on its default item.
                if (DS.Tables[0].Rows[0]["CompanyID"] != DBNull.Value && Convert.ToInt32(DS.Tables[0].Rows[0]["CompanyID"]) != 0)
                {
                    ddlCompany.SelectedValue = Convert.ToString(DS.Tables[0].Rows[0]["CompanyID"]);
                }
                if (DS.Tables[0].Rows[0]["OtValue"] != DBNull.Value)
                {
                    // Trimmed because the value must equal one of ddlOt's item values exactly.
                    ddlOt.SelectedValue = Convert.ToString(DS.Tables[0].Rows[0]["OtValue"]).Trim();
                }
            }
            //Set Alert Messages
            strSetAlert += "<script language='javascript'>";
            // Passes the localized maximum-length message to the page's MaxLengthh script
            // function.
            strSetAlert += "MaxLengthh('" + rm.GetString("Alert_MaximumLengthis", ci) + "');";
            strSetAlert += "</script>";
            Page.RegisterStartupScript("MaxLengthh", strSetAlert);
            objCommon.menu("Others", "100");
        }
	}

    private void CompanyBinding()
    {
        ShiftEvenData objShift = new ShiftEvenData();
        string strUserGrp = string.Empty;
        DataSet dsTST = new DataSet();
        strUserGrp = System.Convert.ToString(Session["UserGroupName"]);
        // The company list depends on the session's user group name and level rights; the tooltip
        // loop below runs even when nothing was bound.
        dsTST = objShift.SelectCompany(strUserGrp, System.Convert.ToString(Session["LevelRights"]), 0);
        if (dsTST != null && dsTST.Tables[0].Rows.Count > 0)
        {
            ddlCompany.DataSource = dsTST;
            ddlCompany.DataTextField = "CompanyName";
            ddlCompany.DataValueField = "CompanyId";
            ddlCompany.DataBind();
        }
        //Added for tool tip for dropdownmaxlength
        foreach (ListItem li in ddlCompany.Items)
        {
            li.Attributes.Add("title", li.Text);
        }
    }


    #region "Load Strings"

    /// <summary>
    /// Sets captions, the localized texts of the fixed list items, and the validator messages, all
    /// from the session language's resource set.
    /// </summary>
    private void LoadStrings(CultureInfo ci)
    {
        lbl_OtCat.Text = rm.GetString("OverTimeCategory", ci);
        lbl_OverTimeType.Text = rm.GetString("OverTimeType", ci);
        lbl_IndicatesMandatoryFields.Text = rm.GetString("IndicatesMandatoryFields", ci);
        lbl_Header.Text = rm.GetString("OverTimeType", ci);
        btn_add.Text = "&nbsp;&nbsp;" + rm.GetString("btn_Save", ci);
        btn_Cancel.Text = "&nbsp;&nbsp;" + rm.GetString("btn_Back", ci);
        lblCompany.Text = rm.GetString("EntranceMaster_Company", ci);

        ddlCompany.Items[0].Text = rm.GetString("Select", ci);
        ddlOt.Items[0].Text = rm.GetString("Select", ci);
        ddlOt.Items[1].Text = rm.GetString("OverTimeType_WorkingDay", ci);
        ddlOt.Items[2].Text = rm.GetString("ShiftSetting_WeeklyOff", ci);
        ddlOt.Items[3].Text = rm.GetString("Masters_Holidays_Holidays", ci);
        RequiredFieldValidator2.ErrorMessage = rm.GetString("Alert_Select_Company", ci);
        RequiredFieldValidator3.ErrorMessage = rm.GetString("OverTime_Type", ci);
        RequiredFieldValidator1.ErrorMessage = rm.GetString("Alert_SelectOverTimeCategory", ci);
    }

    #endregion

    private void UserRights()
    {
        Cls_CheckUser objCheckUser = new Cls_CheckUser();
        DataSet ds_Checkuser = new DataSet();
        ds_Checkuser = objCheckUser.checkRights(100, Convert.ToInt32(Session["userGroup_Id"]), "modifyPrv");
        // No rights row means no modify privilege for menu 100, and the user is redirected.
        if (ds_Checkuser.Tables[0].Rows.Count == 0)
        {
            Response.Redirect("MasterLandingPage.aspx");
        }
    }


    protected void btn_add_Click(object sender, EventArgs e)
    {
        int Id = 0;
        // Id is read again from the query string, so the postback URL must still carry it.
        if (Request.QueryString["Id"] != null)
        {
            Id = Convert.ToInt32(Request.QueryString["Id"]);
        }
        string otType = "";
        string otCatValue = "";
        string Mode = "";
        int CompanyId = 0;
        
        // Trimmed, and each single quote is doubled before the value goes to the data layer, for
        // example Day's becomes Day''s.
        otType = txt_OverTimeType.Text.Trim().Replace("'", "''");
        otCatValue = Convert.ToString(ddlOt.SelectedValue).Trim();
        Mode = "U";
        CompanyId = Convert.ToInt32(ddlCompany.SelectedValue);

        string strMessage = "";
        DataSet DScount = new DataSet();
        OverTimeCodeEventData objOvertimeEvent = new OverTimeCodeEventData();
        DScount = objOvertimeEvent.CheckOtType(otType, otCatValue, CompanyId,Id,Mode);
        if (DScount != null && DScount.Tables.Count > 0 && DScount.Tables[0].Rows.Count > 0)
        {
            // A RecCount above 0 shows the already-exists alert and returns before anything is
            // updated.
            if (DScount.Tables[0].Rows[0]["RecCount"] != DBNull.Value && Convert.ToInt16(DScount.Tables[0].Rows[0]["RecCount"]) > 0)
            {
                strMessage = "alert('" + rm.GetString("Alert_OverTimetypealreadyexists", ci) + "');"; //(OverTime Type already exists)
                Page.ClientScript.RegisterStartupScript(this.GetType(), "alertBox", strMessage, true);
                return;
            }
        }
        // The session's employee id is passed along with the update.
        int APPAutoId = Convert.ToInt32(Session["EmpAutoID"].ToString());
        objOvertimeEvent.UpdateOtType(Id, otType, otCatValue, CompanyId, APPAutoId);

        // The alert shows first; location.replace then swaps the current history entry for the
        // list page, so Back does not return to this form.
        strMessage = "alert('" + rm.GetString("Alert_OverTimeTypemodifiedsuccessfully", ci) + "');location.replace('TA_UI_Master_OverTimeType.aspx');";   //(OverTime Type modified successfully)
        Page.ClientScript.RegisterStartupScript(this.GetType(), "alertBox", strMessage, true);

    }
    protected void btn_Cancel_Click(object sender, EventArgs e)
    {
        // Leaves without saving any edits.
        Response.Redirect("TA_UI_Master_OverTimeType.aspx");
    }
}

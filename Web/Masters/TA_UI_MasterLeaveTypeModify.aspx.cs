/*
 * Edits the leave type whose id comes from the LeaveId query string. Every request loads the
 * localized labels, checks the modify right on menu 195, and redirects away if that right is
 * missing. On the first load the category, type and religion lists are bound before LoadLeaveType
 * selects the stored values, because a selection needs its items to exist. Saving checks for a
 * duplicate name and, when count factor is Yes, checks whether another leave type already has it.
 * It then sends the form values with the id, shows an alert and replaces the page with the list.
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
using System.Text;
using Base;
using System.Resources;
using System.Reflection;
using System.Globalization;
using System.Threading;


public partial class Master_TA_UI_MasterLeaveTypeModify : BasePage
{
    LeaveEventData objLeaveType = new LeaveEventData();
    cls_Common objCommon = new cls_Common();
    Cls_CheckUser objCheckUser = new Cls_CheckUser();
    EmployeeEventData objEmployeeEventData = new EmployeeEventData();
    /// <summary>
    /// Read in Page_Load before LoadLeaveType passes it to SelectLeaveTypeDetailsById.
    /// </summary>
    string gstrUserGroupName = string.Empty;

    DataSet ds_Checkuser = new DataSet();

    private DataSet ds_LeaveType = new DataSet();

    /// <summary>
    /// Id of the edited leave type, read again on every request because fields are not kept across
    /// postbacks.
    /// </summary>
    private int LeaveType;
    /// <summary>
    /// Result of the duplicate-name check in btn_save_Click, where any nonzero value blocks the
    /// save.
    /// </summary>
    int Count;
    int EmployeeID;
    private string strSetAlert;

    protected override void Page_Load(object sender, EventArgs e)
    {
        base.Page_Load(sender, e);
        string Language = System.Convert.ToString(Session["Session_ActiveLanguage"]);
        // EmpAutoID must be in the session, or ToString on null throws.
        EmployeeID = System.Convert.ToInt32(Session["EmpAutoID"].ToString());
        // The resource manager must exist before LoadStrings and the save handlers call GetString.
        rm = new ResourceManager(Language, Assembly.Load("App_GlobalResources"));
        ci = Thread.CurrentThread.CurrentCulture;

        site.SiteMapProvider = System.Convert.ToString(Session["SiteMapProvider"]);
        LoadStrings(ci);
        // UserRights may redirect, which ends the response so the later steps don't run.
        UserRights();
        gstrUserGroupName = System.Convert.ToString(Session["UserGroupName"]);
        txt_LeaveType.Focus();
        // LeaveId is required: a missing value throws on ToString and a non-numeric one throws in
        // Convert.ToInt32.
        LeaveType = Convert.ToInt32(Request.QueryString["LeaveId"].ToString());
        if (!IsPostBack)
        {
            // The binding must run first, since LoadLeaveType sets SelectedValue on these lists.
            BindingEmployeeCategoryandType();
            LoadLeaveType(LeaveType);
            // The confirm dialog appears only after client validators pass, and returning false
            // cancels the postback.
            btn_save.OnClientClick = "if(Page_ClientValidate()) return confirm('" + rm.GetString("Alert_ConfirmSave", ci) + "');return false;";
            strSetAlert += "<script language='javascript'>";
            strSetAlert += "MaxLengthh('" + rm.GetString("Alert_MaximumLengthis", ci) + "');";
            strSetAlert += "</script>";
            Page.RegisterStartupScript("MaxLengthh", strSetAlert);

            objCommon.menu("LeaveMasters", "195"); // menu for leaveManagement
        }

        // Keeps the count-factor row visible on every request.
        trCountFactor.Attributes.Add("style", "display:''");
    }

    protected void btn_save_Click(object sender, EventArgs e)
    {
        // The name is trimmed and its single quotes doubled, then checked together with the
        // current id.
        Count = objLeaveType.CheckLeaveType_Update(txt_LeaveType.Text.Trim().Replace("'", "''"), LeaveType);
        if (rbtnCountFactor.SelectedValue == "1")
        {
            // This runs only when Yes (value "1") is chosen. The reply is comma separated, with a
            // count first and a leave type name second; for example "1,Sick" gives 1 > 0, an alert
            // naming Sick, and no save. An empty reply skips the check.
            string countFactorDefinedLeaveTypes = objLeaveType.CheckCountFacorLeaveTypes(LeaveType);
            if (countFactorDefinedLeaveTypes != string.Empty)
            {
                string[] A_countFactorDefinedLeaveTypes = countFactorDefinedLeaveTypes.Split(',');
                if (Convert.ToInt32(A_countFactorDefinedLeaveTypes[0]) > 0)
                {
                    string alertMsg = rm.GetString("Alert_CountFactorLeaveTypesAlreadyDefined", ci) + " for the Leave Type " + Convert.ToString(A_countFactorDefinedLeaveTypes[1]);
                    // JavaScript-encoding keeps quotes in the name from breaking the alert call.
                    System.Web.UI.ScriptManager.RegisterStartupScript(this, GetType(), "Alert", "alert('" + HttpUtility.JavaScriptStringEncode(alertMsg) + "');", true);
                    return;
                }
            }
        }
        if (Count == 0)
        {
            // Gender is sent as the selected item's text, while the other lists send values, and
            // the checkboxes map to 1/0. The last argument is the edited id.
            objLeaveType.InsertLeaveTypeDetails(txt_LeaveType.Text.Trim().Replace("'", "''"), txt_LeaveDesc.Text.Trim().Replace("'", "''"), EmployeeID, Convert.ToInt32(ddlEmpCatagory.SelectedValue), Convert.ToInt32(ddlEmpType.SelectedValue), Convert.ToString(ddlGender.SelectedItem.Text), Convert.ToInt32(ddlReligion.SelectedValue), Convert.ToInt32(rbtnCountFactor.SelectedValue), (chkboxProrating.Checked) ? 1 : 0, (chkboxDocProof.Checked) ? 1 : 0, LeaveType);

            string str = "TA_UI_MasterLeaveTypeList.aspx";
            string strscrpt = "";
            strscrpt += "<script language='javascript'>";
            strscrpt += "alert('" + rm.GetString("Alert_LeaveTypemodifiedsuccessfully", ci) + "');";
            // location.replace swaps the history entry, so Back does not return to the submitted
            // form.
            strscrpt += "location.replace('" + str + "');";
            strscrpt += "</script>";

            // addScriptTags is false because strscrpt already contains its script tags.
            ScriptManager.RegisterStartupScript(this, GetType(), "Alert", strscrpt, false);

        }
        else
        {
            System.Web.UI.ScriptManager.RegisterStartupScript(this, GetType(), "Alert", "alert('" + rm.GetString("Alert_LeaveTypeAlreadyExists", ci) + "');", true);
        }
    }

    protected void btn_cancel_Click(object sender, EventArgs e)
    {
        Response.Redirect("TA_UI_MasterLeaveTypeList.aspx");
    }

    /// <summary>
    /// To format edit record.
    /// </summary>
    /// <param name="id"></param>
    private void LoadLeaveType(int id)
    {
        // With no rows the controls keep their bound defaults. Each field below is set only when
        // non-empty, and a stored value missing from a bound list makes the DropDownList throw.
        ds_LeaveType = objLeaveType.SelectLeaveTypeDetailsById(id,gstrUserGroupName);

        if (ds_LeaveType.Tables[0].Rows.Count > 0)
        {
            if (System.Convert.ToString(ds_LeaveType.Tables[0].Rows[0]["LeaveType"]) != String.Empty)
            {
                txt_LeaveType.Text = System.Convert.ToString(ds_LeaveType.Tables[0].Rows[0]["LeaveType"]);
            }

            if (System.Convert.ToString(ds_LeaveType.Tables[0].Rows[0]["LeaveDescription"]) != String.Empty)
            {
                txt_LeaveDesc.Text = System.Convert.ToString(ds_LeaveType.Tables[0].Rows[0]["LeaveDescription"]);
            }
            if (System.Convert.ToString(ds_LeaveType.Tables[0].Rows[0]["EmployeeCategorys"]) != String.Empty)
            {
                ddlEmpCatagory.SelectedValue = System.Convert.ToString(ds_LeaveType.Tables[0].Rows[0]["EmployeeCategorys"]);
            }
            if (System.Convert.ToString(ds_LeaveType.Tables[0].Rows[0]["EmployeeTypes"]) != String.Empty)
            {
                ddlEmpType.SelectedValue = System.Convert.ToString(ds_LeaveType.Tables[0].Rows[0]["EmployeeTypes"]);
            }
            if (System.Convert.ToString(ds_LeaveType.Tables[0].Rows[0]["Gender"]) != String.Empty)
            {
                ddlGender.SelectedValue = System.Convert.ToString(ds_LeaveType.Tables[0].Rows[0]["Gender"]);
            }
            if (System.Convert.ToString(ds_LeaveType.Tables[0].Rows[0]["Religions"]) != String.Empty)
            {
                ddlReligion.SelectedValue = System.Convert.ToString(ds_LeaveType.Tables[0].Rows[0]["Religions"]);
            }

            // Bind Count Factor Value
            if (ds_LeaveType.Tables[0].Rows[0]["CountFactor"].ToString() == "True")
            { rbtnCountFactor.Items[0].Selected = true; }
            else { rbtnCountFactor.Items[1].Selected = true; }

            if (System.Convert.ToString(ds_LeaveType.Tables[0].Rows[0]["IsProrataRequired"]) != String.Empty)
            {
                // Convert.ToBoolean needs a boolean-compatible value, such as a bit column or the
                // text True/False.
                chkboxProrating.Checked = System.Convert.ToBoolean(ds_LeaveType.Tables[0].Rows[0]["IsProrataRequired"]);
            }
            if (System.Convert.ToString(ds_LeaveType.Tables[0].Rows[0]["IsDocProofRequired"]) != String.Empty)
            {
                chkboxDocProof.Checked = System.Convert.ToBoolean(ds_LeaveType.Tables[0].Rows[0]["IsDocProofRequired"]);
            }
        }
    }

    private void BindingEmployeeCategoryandType()
    {
        DataSet ds = new DataSet();
        // Each list is bound only when its query returns rows, and every item gets its text as a
        // tooltip. The DataSet is disposed after DataBind, once the items have been copied into
        // the list.
        ds = objEmployeeEventData.SelectCategoryDetailsEmployee("");
        if (ds != null)
        {
            if (ds.Tables[0].Rows.Count > 0)
            {
                ddlEmpCatagory.DataSource = ds;
                ddlEmpCatagory.DataTextField = "CategoryName";
                ddlEmpCatagory.DataValueField = "CategoryId";
                ddlEmpCatagory.DataBind();
            }
            ds.Dispose();
            foreach (ListItem li in ddlEmpCatagory.Items)
            {
                li.Attributes.Add("title", li.Text);
            }
        }

        DataSet dsType = new DataSet();
        dsType = objEmployeeEventData.SelectTypeDetailsEmployee("");
        if (dsType != null)
        {
            if (dsType.Tables[0].Rows.Count > 0)
            {
                ddlEmpType.DataSource = dsType;
                ddlEmpType.DataTextField = "TypeName";
                ddlEmpType.DataValueField = "TypeId";
                ddlEmpType.DataBind();
            }
            dsType.Dispose();
            foreach (ListItem li in ddlEmpType.Items)
            {
                li.Attributes.Add("title", li.Text);
            }
        }

        DataSet dsReligion = new DataSet();
        dsReligion = objEmployeeEventData.SelectReligion();
        if (dsReligion != null)
        {
            if (dsReligion.Tables[0].Rows.Count > 0)
            {
                ddlReligion.DataSource = dsReligion;
                ddlReligion.DataTextField = "Name";
                ddlReligion.DataValueField = "Id";
                ddlReligion.DataBind();
            }
            dsReligion.Dispose();
            foreach (ListItem li in ddlReligion.Items)
            {
                li.Attributes.Add("title", li.Text);
            }
        }
    }

    /// <summary>
    /// Loads the messages from resource file and binds in controls.
    /// </summary>
    /// <param name="ci"></param>
    private void LoadStrings(CultureInfo ci)
    {
        // Uses the rm and ci set in Page_Load, so it must run after them.
        lbl_HeaderLeaveType.Text = rm.GetString("lbl_leavetype", ci);
        lbl_LeaveType.Text = rm.GetString("lbl_leavetype", ci);
        lbl_Des.Text = rm.GetString("LeaveType_LeaveDesc", ci);
        lbl_Man.Text = rm.GetString("IndicatesMandatoryFields", ci);

        Req_LeaveType.ErrorMessage = rm.GetString("Validator_LeaveType_LeaveType", ci);
        RequiredFieldValidator1.ErrorMessage = rm.GetString("Validator_LeaveType_LeaveDescription", ci);

        // The leading non-breaking spaces pad the link text.
        btn_save.Text = "&nbsp;&nbsp;" + rm.GetString("btn_Save", ci);
        btn_cancel.Text = "&nbsp;&nbsp;" + rm.GetString("btn_Back", ci);

        lblCountFactor.Text = rm.GetString("lblCountFactor", ci);
        rbtnCountFactor.Items[0].Text = rm.GetString("ShiftSetting_Yes", ci);
        rbtnCountFactor.Items[1].Text = rm.GetString("ShiftSetting_No", ci);

        lblGender.Text = rm.GetString("EmployeeMaster_Gender", ci);
        lblReligion.Text = rm.GetString("EmployeeMaster_Religion", ci);
        lblEmpCategory.Text = rm.GetString("Master_Category", ci);
        lblEmpType.Text = rm.GetString("Master_Type", ci);
        
    }


    /// <summary>
    /// Set user right o this page.
    /// </summary>
    private void UserRights()
    {
        // A missing userGroup_Id converts to 0. An empty result means no modify right, and the
        // user is sent to MasterLandingPage.aspx.
        ds_Checkuser = objCheckUser.checkRights(195, System.Convert.ToInt32(Session["userGroup_Id"]), "modifyPrv");

        if (ds_Checkuser.Tables[0].Rows.Count == 0)
        {
            Response.Redirect("MasterLandingPage.aspx");
        }
    }
    /// <summary>
    /// Runs after the list is data-bound and sets each item's title to its text.
    /// </summary>
    protected void ddlEmpCatagory_DataBound(object sender, EventArgs e)
    {
        DropDownList ddl = sender as DropDownList; DropdownTooltip(ddl);
    }

    protected void ddlEmpType_DataBound(object sender, EventArgs e)
    {
        DropDownList ddl = sender as DropDownList; DropdownTooltip(ddl);
    }

    protected void ddlReligion_DataBound(object sender, EventArgs e)
    {
        DropDownList ddl = sender as DropDownList; DropdownTooltip(ddl);
    }

    /// <summary>
    /// The null check covers a sender that is not a DropDownList, where the as cast yields null.
    /// </summary>
    private void DropdownTooltip(System.Web.UI.WebControls.DropDownList ddl)
    {
        if (ddl != null)
        {
            foreach (ListItem li in ddl.Items)
            {
                li.Attributes["title"] = li.Text;
            }
        }
    }

}

/*
 * Serves the page for adding a leave type. On the first request it checks that the session's user
 * group holds the add right, localizes the labels, fills the category, type and religion lists,
 * and attaches a confirm prompt to Save. On Save, choosing Yes for the count factor is refused
 * when another leave type already uses it. Otherwise the trimmed name is counted against existing
 * leave types, and the record is inserted only when there are no matches, after which the browser
 * goes to the list page. The resource manager and culture are rebuilt on every request so that
 * handlers can read localized alerts.
 */
using System;
using System.Web;
using System.Web.UI;
using AjaxControlToolkit;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Data;
using System.Resources;
using System.Globalization;
using System.Threading;
public partial class Master_TA_UI_MasterLeaveTypeAdd : Base.BasePage
{
    #region Variables
    cls_Common objCommon = new cls_Common();
    LeaveEventData objLeave = new LeaveEventData();
    Cls_CheckUser objCheckUser = new Cls_CheckUser();
    DataSet ds_Checkuser = new DataSet();
    /// <summary>
    /// Built in every Page_Load from the session's active language; every handler that shows an
    /// alert reads it, so it must be set before any event handler runs.
    /// </summary>
    ResourceManager rm;
    CultureInfo ci;
    /// <summary>
    /// Number of existing leave types that match the entered name, as reported by the duplicate
    /// check; only zero lets the insert go ahead.
    /// </summary>
    int Count;
    /// <summary>
    /// Employee id read from the session on each request and passed to the insert with the form
    /// values.
    /// </summary>
    long EmployeeID;
    /// <summary>
    /// Starts null; the += concatenations below treat null as empty, so the first append yields
    /// just the appended text.
    /// </summary>
    string strSetAlert;
    EmployeeEventData objEmployeeEventData = new EmployeeEventData();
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
        // Convert.ToString turns a missing session entry into an empty string rather than
        // throwing.
        string source_Language = Convert.ToString(Session["Session_ActiveLanguage"]);
        // Convert.ToInt64 of a missing session entry yields 0 instead of throwing.
        EmployeeID = Convert.ToInt64(Session["EmpAutoID"]);
        rm = new ResourceManager(source_Language, System.Reflection.Assembly.Load("App_GlobalResources"));
        ci = Thread.CurrentThread.CurrentCulture;
        site.SiteMapProvider = Convert.ToString(Session["SiteMapProvider"]);

        // List binding, rights checks and script wiring run only on the first request; on
        // postbacks the controls keep their state, and only rm, ci and EmployeeID are refreshed.
        if (!Page.IsPostBack)
        {
            LoadStrings(ci);
            // When the right is missing this redirects, and Response.Redirect ends the response,
            // so the lines below do not run.
            UserRights();
            txt_LeaveType.Focus();
            // Client validators run first; only when they pass is the user asked to confirm, and
            // the postback happens only if they accept.
            btn_save.OnClientClick = "if(Page_ClientValidate()) return confirm('" + rm.GetString("Alert_ConfirmSave", ci) + "');return false;";
            BindingEmployeeCategoryandType();
            strSetAlert += "<script language='javascript'>";
            strSetAlert += "MaxLengthh('" + rm.GetString("Alert_MaximumLengthis", ci) + "');";
            strSetAlert += "</script>";

            // Registration is keyed by name, so a second registration under "MaxLengthh" in the
            // same request adds nothing.
            this.Page.RegisterStartupScript("MaxLengthh", strSetAlert);

            objCommon.menu("LeaveMasters", "195");
           
        }
    }


    /// <summary>
    /// button to save clik
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    protected void btn_save_Click(object sender, EventArgs e)
    {

        // Apostrophes are doubled before the check, and the same escaping is applied to every text
        // value sent to the insert, so the name is compared in the form it is stored.
        Count = objLeave.CheckLeaveType_Insert(txt_LeaveType.Text.Trim().Replace("'", "''"));
        // A Yes choice must be unique across leave types, so the existing ones are checked before
        // the duplicate name result is used.
        if (rbtnCountFactor.SelectedValue == "1")
        {
            string strCountExists = objLeave.CheckCountFacorLeaveTypes(0);
            if (strCountExists != string.Empty)
            {
                // The result is read as "count,name"; for example "1,Casual" gives a count of 1
                // and names Casual in the alert, while an empty result skips the check.
                string[] gstrCheckCount = strCountExists.Split(',');
                if (Convert.ToInt32(gstrCheckCount[0]) > 0)
                {
                    string Message_CountExist;
                    // The returned name is escaped for a JavaScript string so that quotes in it
                    // cannot break the alert literal.
                    Message_CountExist = rm.GetString("Alert_CountFactorLeaveTypesAlreadyDefined", ci) + " for the Leave Type " + HttpUtility.JavaScriptStringEncode(Convert.ToString(gstrCheckCount[1]));
                    ScriptManager.RegisterStartupScript(this, this.GetType(), "Alert", "alert('" + Message_CountExist + "');", true);
                    // Leaving here means nothing is inserted even when the name itself is new.
                    return;
                }
            }
        }
        
        // Gender is sent as the selected item's display text, while the other lists send their
        // values; the two checkboxes are sent as 1 or 0.
        if (Count == 0)
        {
            //////to insert!
            objLeave.InsertLeaveTypeDetails(txt_LeaveType.Text.Trim().Replace("'", "''"), txt_LeaveDesc.Text.Trim().Replace("'", "''"),
                                    EmployeeID, Convert.ToInt32(ddlEmpCatagory.SelectedValue),Convert.ToInt32(ddlEmpType.SelectedValue),
                                    Convert.ToString(ddlGender.SelectedItem.Text),Convert.ToInt32(ddlReligion.SelectedValue),
                                    Convert.ToInt32(rbtnCountFactor.SelectedValue),
                                    chkboxProrating.Checked ? 1 : 0, chkboxDocProof.Checked ? 1 : 0, 0);

          

            string str_Script = "";

            str_Script += "<script language='javascript'>";
            str_Script += "alert('" + rm.GetString("Alert_LeaveTypesavedsuccessfully", ci) + "');";
            // location.replace swaps the current history entry, so going back from the list does
            // not return to the submitted form.
            str_Script += "location.replace('TA_UI_MasterLeaveTypeList.aspx');";
            str_Script += "</script>";
            // The script already carries its own script tags, so automatic tag wrapping is off
            // here, unlike the plain alert calls.
            ScriptManager.RegisterStartupScript(this, this.GetType(), "Alert", str_Script, false);
        }
        else
        {
            ScriptManager.RegisterStartupScript(this, this.GetType(), "Alert", "alert('" + rm.GetString("Alert_LeaveTypeAlreadyExists", ci) + "');", true);

        }
    }


    /// <summary>
    /// button to click back
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    protected void btn_cancel_Click(object sender, EventArgs e)
    {
        Response.Redirect("TA_UI_MasterLeaveTypeList.aspx");
    }


    /// <summary>
    /// used to load language
    /// </summary>
    /// <param name="ci"></param>
    private void LoadStrings(CultureInfo ci)
    {
        // The header and the field label share one resource key, so they always show the same
        // text.
        lbl_Header.Text = rm.GetString("lbl_leavetype", ci);
        lbl_LeaveType.Text = rm.GetString("lbl_leavetype", ci);
        lbl_Des.Text = rm.GetString("LeaveType_LeaveDesc", ci);
        lbl_Man.Text = rm.GetString("IndicatesMandatoryFields", ci);
        Req_LeaveType.ErrorMessage = rm.GetString("Validator_LeaveType_LeaveType", ci);
        RequiredFieldValidator1.ErrorMessage = rm.GetString("Validator_LeaveType_LeaveDescription", ci);


        // Leading non-breaking spaces pad the button text.
        btn_save.Text = "&nbsp;&nbsp;" + rm.GetString("btn_Save", ci);
        btn_cancel.Text = "&nbsp;&nbsp;" + rm.GetString("btn_Back", ci);

        lblCountFactor.Text = rm.GetString("lblCountFactor", ci);
        // Indexing assumes the radio list declares at least two items; Save checks the first by
        // its value "1".
        rbtnCountFactor.Items[0].Text = rm.GetString("ShiftSetting_Yes", ci);      ////Yes
        rbtnCountFactor.Items[1].Text = rm.GetString("ShiftSetting_No", ci);       ////No

        lblGender.Text = rm.GetString("EmployeeMaster_Gender", ci);
        lblReligion.Text = rm.GetString("EmployeeMaster_Religion", ci);
        lblEmpCategory.Text = rm.GetString("Master_Category", ci);
        lblEmpType.Text = rm.GetString("Master_Type", ci);

        
    }

    private void UserRights()
    {
        // Asks for the add privilege of the session's user group; a missing group id converts to
        // 0.
        ds_Checkuser = objCheckUser.checkRights(195, Convert.ToInt32(Session["userGroup_Id"]), "addPrv");
        // No returned row means no add right, and the user is sent to the landing page.
        if (ds_Checkuser.Tables[0].Rows.Count == 0)
        {
            Response.Redirect("MasterLandingPage.aspx");

        }
    }
    /// <summary>
    /// Used to bind the EmployeeCategory,EmployeeType,Religion
    /// </summary>
    private void BindingEmployeeCategoryandType()
    {

        //// Category ////

        DataSet ds_Category = new DataSet();
        ds_Category = objEmployeeEventData.SelectCategoryDetailsEmployee("");
        if (ds_Category != null)
        {
            // When no rows come back the list is left unbound, but the title loop below still runs
            // over any items declared in markup.
            if (ds_Category.Tables[0].Rows.Count > 0)
            {
                ddlEmpCatagory.DataSource = ds_Category;
                ddlEmpCatagory.DataTextField = "CategoryName";
                ddlEmpCatagory.DataValueField = "CategoryId";
                ddlEmpCatagory.DataBind();
            }
            // DataBind has already copied the rows into list items, so the DataSet is not needed
            // after this.
            ds_Category.Dispose();
            foreach (ListItem item in ddlEmpCatagory.Items)
            {
                // The title attribute makes the browser show the full item text as a tooltip,
                // which helps when the list is narrower than the text.
                item.Attributes.Add("title", item.Text);
            }
        }

        //// Type ////
        DataSet ds_Type = new DataSet();

        ds_Type = objEmployeeEventData.SelectTypeDetailsEmployee("");
        if (ds_Type != null)
        {
            if (ds_Type.Tables[0].Rows.Count > 0)
            {
                ddlEmpType.DataSource = ds_Type;
                ddlEmpType.DataTextField = "TypeName";
                ddlEmpType.DataValueField = "TypeId";
                ddlEmpType.DataBind();
            }
            ds_Type.Dispose();
            foreach (ListItem item in ddlEmpType.Items)
            {
                item.Attributes.Add("title", item.Text);
            }
        }

        //// Religion ////
        DataSet ds_Religion = new DataSet();

        ds_Religion = objEmployeeEventData.SelectReligion();
        if (ds_Religion != null)
        {
            if (ds_Religion.Tables[0].Rows.Count > 0)
            {
                ddlReligion.DataSource = ds_Religion;
                ddlReligion.DataTextField = "Name";
                ddlReligion.DataValueField = "Id";
                ddlReligion.DataBind();
            }
            ds_Religion.Dispose();
            foreach (ListItem item in ddlReligion.Items)
            {
                item.Attributes.Add("title", item.Text);
            }
        }

    }
    #endregion
    /// <summary>
    /// DataBound is raised after each DataBind, so these handlers set the tooltips again on the
    /// freshly created items; the sender is cast with as, and DropdownTooltip ignores a null.
    /// </summary>
    protected void ddlEmpCatagory_DataBound(object sender, EventArgs e)
    {
        DropDownList ddl = sender as DropDownList;
        DropdownTooltip(ddl);

    }
    protected void ddlEmpType_DataBound(object sender, EventArgs e)
    {
          DropDownList ddl = sender as DropDownList;
        DropdownTooltip(ddl);

    }
    protected void ddlReligion_DataBound(object sender, EventArgs e)
    {
          DropDownList ddl = sender as DropDownList;
        DropdownTooltip(ddl);

    }


    private void DropdownTooltip(DropDownList ddl)
    {
      
        if (ddl != null)
        {
            foreach (ListItem item in ddl.Items)
            {
                // Assigning through the indexer overwrites any title already set by the binding
                // loop, so running both gives the same result.
                item.Attributes["title"] = item.Text;
            }
        }
    }
}

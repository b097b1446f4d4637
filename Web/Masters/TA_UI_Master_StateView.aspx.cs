/*
 * Shows one state record, chosen by the ID query string, with its country and deleted status, and
 * offers modify, soft delete, restore and permanent delete. Page_Load runs on every request and
 * sets rm, ci, auEmpId, SID and CountryID, which the click handlers read after it on postbacks.
 * Button visibility depends on four things: the rights row for page 226, whether the user group is
 * "SuperAdmin", the record's deleted flag, and CountLookup. The delete handlers check CountLookup
 * again before acting. Every successful action shows a message and returns to the state list.
 */
#region NameSpaces
using System;
using System.Data;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Resources;
using System.Reflection;
using System.Globalization;
using System.Threading;
using System.Text;
using System.Web.Security;
#endregion

public partial class Masters_TA_UI_Master_StateView : Base.BasePage
{
    #region Declarations
    GenericEventdata objgeneric = new GenericEventdata();
    Cls_CheckUser objCheckUser = new Cls_CheckUser();
    DataSet ds_Checkuser = new DataSet();
    string gstrUserGroupName = String.Empty;

    private ResourceManager rm;
    private CultureInfo ci;
    /// <summary>
    /// SID is the state id from the query string; CountryID is read from the loaded record and used
    /// by restore.
    /// </summary>
    int SID;
    int CountryID;
    int auEmpId;
    cls_Common objCommon = new cls_Common(); 
    #endregion
    #region Private Methods

    #region UserRights
    ///<summary>
    ///Method Used to Check the User Role Rights
    ///</summary>
    private void UserRights()
    {
        //Checking View Rights
        ds_Checkuser = objCheckUser.checkRights(226, Convert.ToInt32(Session["userGroup_Id"]), "");
        if (ds_Checkuser.Tables[0].Rows.Count > 0)
        {           

            // Without view privilege (null or not 1) the user goes to the list page.
            // Response.Redirect(string) ends the response, so the checks below and the rest of
            // Page_Load do not run.
            if (ds_Checkuser.Tables[0].Rows[0]["viewPrv"] == System.DBNull.Value || Convert.ToInt32(ds_Checkuser.Tables[0].Rows[0]["viewPrv"]) != 1)
            {
                Response.Redirect("TA_UI_Master_StateList.aspx");
            }
            // Modify and Delete follow the same rule: visible only when the column is non-null and
            // equals 1.
            if (ds_Checkuser.Tables[0].Rows[0]["modifyPrv"] != System.DBNull.Value && Convert.ToInt32(ds_Checkuser.Tables[0].Rows[0]["modifyPrv"]) == 1)
            {
                btn_Modify.Visible = true;
            }
            else
            {
                btn_Modify.Visible = false;
            }
            if (ds_Checkuser.Tables[0].Rows[0]["deletePrv"] != System.DBNull.Value && Convert.ToInt32(ds_Checkuser.Tables[0].Rows[0]["deletePrv"]) == 1)
            {
                btn_Delete.Visible = true;
            }
            else
            {
                btn_Delete.Visible = false;
            }
        }
        else
        {
            Response.Redirect("MasterLandingPage.aspx");
        }

    }
    #endregion
    #region LoadStrings
    /// <summary>
    /// English,Arabic translations for all captions,
    /// errro messages,Alert Messages.
    /// </summary>
    /// <param name="ci">Culture Information</param>
    private void LoadStrings(CultureInfo ci)
    {
        lbl_CountryName.Text = rm.GetString("Country_Name", ci);
        lbl_StateName.Text = rm.GetString("State_Name", ci);
        lbl_HeaderState.Text = rm.GetString("Masters_Generic_State", ci);
        btn_Modify.Text = rm.GetString("btn_Modify", ci);
        btn_Delete.Text = "&nbsp;&nbsp;" + rm.GetString("btn_Delete", ci);
        btn_Cancel.Text = "&nbsp;&nbsp;" + rm.GetString("btn_Back", ci);
        btn_Restore.Text = "&nbsp;&nbsp;" + rm.GetString("btn_Restore", ci);
        btn_PermanentDelete.Text = "&nbsp;&nbsp;" + rm.GetString("btn_PermanentDelete", ci);
        lbl_DeleteStatus_Main.Text = rm.GetString("DeleteStatus", ci);
    }
    #endregion

    private void loadcss()
    {
        string source_Language;
        source_Language = Convert.ToString(Session["Session_ActiveLanguage"]);
        rm = new ResourceManager(source_Language, Assembly.Load("App_GlobalResources"));
        CultureInfo ci;
        ci = Thread.CurrentThread.CurrentCulture;
        // The page's dir attribute comes from the Direction resource, so the layout direction
        // follows the language.
        htmlState.Attributes.Add("dir", rm.GetString("Direction", ci));
        // Only the base name "Resources.Resource_AR" selects the right-to-left stylesheets; every
        // other language gets the left-to-right set. fonts.css is the same in both.
        if (source_Language == "Resources.Resource_AR")
        {
            stylebootstrap.Href = "../bootstrap/css/bootstrap-rtl.min.css";
            stylefontawesome.Href = "../bootstrap/font-awesome/css/font-awesome-rtl.css";
            styleAdminLTE.Href = "../dist/css/AdminLTE.min-rtl.css";
            stylecustom.Href = "../dist/css/custom-rtl.css";
            stylefonts.Href = "../dist/css/fonts.css";
        }
        else
        {
            stylebootstrap.Href = "../bootstrap/css/bootstrap.min.css";
            stylefontawesome.Href = "../bootstrap/font-awesome/css/font-awesome.css";
            styleAdminLTE.Href = "../dist/css/AdminLTE.min.css";
            stylecustom.Href = "../dist/css/custom.css";
            stylefonts.Href = "../dist/css/fonts.css";
        }
    }

    #endregion
    #region Form Events
    protected override void Page_Load(object sender, System.EventArgs e)
    {
        base.Page_Load(sender, e);
        String source_Language;
        source_Language = Convert.ToString(Session["Session_ActiveLanguage"]);
        rm = new ResourceManager(source_Language, Assembly.Load("App_GlobalResources"));
        ci = Thread.CurrentThread.CurrentCulture;

        LoadStrings(ci);
        auEmpId = Convert.ToInt32(Session["EmpAutoID"].ToString());

        UserRights();

        loadcss();

        // Each confirm returns false on cancel, which stops the postback so the server handler
        // never runs.
        btn_Delete.Attributes.Add("onclick", "return confirm('" + rm.GetString("Alert_ConfirmDelete", ci) + "')");
        btn_Restore.OnClientClick = "return confirm('" + rm.GetString("Alert_Areyousuretorestore", ci) + "')";
        btn_PermanentDelete.OnClientClick = "return confirm('" + rm.GetString("Alert_AreyouwantDeleteRecordPermanently", ci) + "')";
        // A missing ID query value converts to 0.
        SID = Convert.ToInt32(Request.QueryString["ID"]);
        gstrUserGroupName = Convert.ToString(Session["UserGroupName"]);
        // Outside "SuperAdmin", the deleted status and the restore and permanent delete buttons
        // are hidden whatever the rights row says.
        if (gstrUserGroupName != "SuperAdmin")
        {
            lbl_DeleteStatus_Main.Visible = false;
            lbl_DeleteStatus.Visible = false;
            btn_Restore.Visible = false;
            btn_PermanentDelete.Visible = false;
        }

        DataSet ds = new DataSet();
        // Getstate receives the group name along with the id, and only the first row is read. With
        // no tables or rows, the labels keep their markup values and CountryID stays 0.
        ds = objgeneric.Getstate(SID, gstrUserGroupName);
        if (ds.Tables.Count > 0)
        {
            if (ds.Tables[0].Rows.Count > 0)
            {
                lbl_Country.Text = ds.Tables[0].Rows[0]["country"].ToString();
                lbl_State.Text = ds.Tables[0].Rows[0]["state"].ToString();
                lbl_DeleteStatus.Text = ds.Tables[0].Rows[0]["Isdeleted"].ToString();
                // Convert.ToInt16 limits CountryID to the range -32768 to 32767; a larger id
                // throws OverflowException.
                CountryID = Convert.ToInt16(ds.Tables[0].Rows[0]["countryID"]);
                // A deleted record hides Delete and a live one hides Restore. The raw "True" or
                // "False" text is then replaced by its localized form.
                if (lbl_DeleteStatus.Text == "True" || lbl_DeleteStatus.Text == rm.GetString("Grid_True", ci))
                {
                    btn_Delete.Visible = false;
                }
                else if (lbl_DeleteStatus.Text == "False" || lbl_DeleteStatus.Text == rm.GetString("Grid_False", ci))
                {
                    btn_Restore.Visible = false;
                }
                if (lbl_DeleteStatus.Text == "True")
                {
                    lbl_DeleteStatus.Text = rm.GetString("Grid_True", ci);
                }
                else if (lbl_DeleteStatus.Text == "False")
                {
                    lbl_DeleteStatus.Text = rm.GetString("Grid_False", ci);
                }
            }
        }
        ds.Dispose();
        btn_Modify.Focus();

        // A state that lookups still reference gets Delete and PermanentDelete disabled; the
        // handlers repeat the count before acting.
        int iLookupCount = objgeneric.CountLookup(SID);
        if (iLookupCount > 0)
        {
            btn_Delete.Enabled = false;

            btn_PermanentDelete.Enabled = false;
        }

        if(!Page.IsPostBack)
        {
            // The menu is set only on the first request.
            objCommon.menu("EmployeeMaster", "226");

        }
     }
    protected void btn_Modify_Click(object sender, EventArgs e)
    {
        // SID was set by Page_Load earlier in this same postback.
        Response.Redirect("TA_UI_Master_StateModify.aspx?ID=" + SID);
    }
    protected void btn_Delete_Click(object sender, EventArgs e)
    {
        // The count is rechecked at click time. Any reference blocks the soft delete with
        // Master_State_Cannot_Delete and leaves the record unchanged.
        int iLookupCount = objgeneric.CountLookup(SID);
        if (iLookupCount > 0)
        {
            Message(rm.GetString("Master_State_Cannot_Delete", ci));
            return;
        }
        else
        {
            objgeneric.TemporaryDelete_lookupdata(SID.ToString(), auEmpId);
            MessageWithRedirect(rm.GetString("Alert_Statedeletedsuccessfully", ci), "TA_UI_Master_StateList.aspx");
        }
    }
    protected void btn_Cancel_Click(object sender, EventArgs e)
    {
        Response.Redirect("TA_UI_Master_StateList.aspx");
    }
    protected void btn_Restore_Click(object sender, EventArgs e)
    {
        int intRetVal;
        // lbl_State.Text and CountryID hold what Page_Load loaded on this postback, and they are
        // checked with the Restore action. A positive result refuses with Message_Cannot_Restore;
        // zero or less restores the record and returns to the list.
        intRetVal = objgeneric.CheckStateCityInsertUpdate("M", SID, lbl_State.Text, CountryID, Convert.ToInt16(ProcedureExecute.Action.Restore));
        if (intRetVal > 0)
        {
            Message(rm.GetString("Message_Cannot_Restore", ci));
        }
        else
        {
            objgeneric.Restore_lookupdata(SID.ToString(), auEmpId);
            MessageWithRedirect(rm.GetString("Alert_Staterestoredsuccessfully", ci), "TA_UI_Master_StateList.aspx");
        }
    }
    protected void btn_PermanentDelete_Click(object sender, EventArgs e)
    {
        // Permanent delete follows the same lookup rule as soft delete and reuses its success
        // message key.
        int iLookupCount = objgeneric.CountLookup(SID);
        if (iLookupCount > 0)
        {
            Message(rm.GetString("Master_State_Cannot_Delete", ci));
            return;
        }
        else
        {
            objgeneric.PermanentDelete_lookupdata(SID.ToString(), auEmpId);
            MessageWithRedirect(rm.GetString("Alert_Statedeletedsuccessfully", ci), "TA_UI_Master_StateList.aspx");
        }
    }
    #endregion

}

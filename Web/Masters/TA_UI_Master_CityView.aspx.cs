/*
 * Shows one city with its state, country and deleted status, chosen by the ID query string, and
 * handles modify, back, delete, restore and permanent delete for it. Page_Load rebuilds everything
 * on each request: resources and labels, the user's rights, stylesheets, the record and the button
 * states. Because of that, CID, StateId and lbl_City are ready when a click handler runs after it.
 * Buttons are hidden in layers: UserRights by privilege, then the restore and permanent-delete
 * controls for non-SuperAdmin users, then Delete or Restore according to the record's deleted
 * flag. Delete and permanent delete are refused while CountLookup reports references to the city.
 */
using System;
using System.Data;
using System.Globalization;
using System.Resources;
using System.Threading;
using System.Reflection;

public partial class Masters_TA_UI_Master_CityView : Base.BasePage
{
    ResourceManager rm;
    CultureInfo ci;
    /// <summary>
    /// City id from the ID query string; a missing value converts to 0.
    /// </summary>
    int CID;
    GenericEventdata objgeneric = new GenericEventdata();
    /// <summary>
    /// State of the loaded city, passed to CheckStateCityInsertUpdate when restoring.
    /// </summary>
    int StateId;
    private Cls_CheckUser objCheckUser = new Cls_CheckUser();
    private DataSet ds_Checkuser = new DataSet();
    int auEmpId;
    cls_Common objcommon = new cls_Common();
    string gstrUserGroupName = string.Empty;
    protected override void Page_Load(object sender, EventArgs e)
    {
        base.Page_Load(sender, e);
        string str = Convert.ToString(Session["Session_ActiveLanguage"]);
        rm = new ResourceManager(str, Assembly.Load("App_GlobalResources"));
        ci = Thread.CurrentThread.CurrentCulture;
        LoadStrings(ci);
        auEmpId = Convert.ToInt32(Session["EmpAutoID"].ToString());
        UserRights();
        loadcss();

        // Unlike the restore and permanent-delete confirms below, this one is set on every
        // request.
        btn_Delete.Attributes.Add("onclick", "return confirm('" + rm.GetString("Alert_ConfirmDelete", ci) + "')");
        CID = Convert.ToInt32((Request.QueryString["ID"]));
        gstrUserGroupName = Convert.ToString(Session["UserGroupName"]);
        // Nothing here turns buttons back on for SuperAdmin; they keep whatever UserRights left.
        if (gstrUserGroupName != "SuperAdmin")
        {
            lbl_DeleteStatus_Main.Visible = false;
            lbl_DeleteStatus.Visible = false;
            btn_Restore.Visible = false;
            btn_PermanentDelete.Visible = false;
        }
        DataSet dscity = new DataSet();
        // The user group name goes to Getcity along with the id. Only the first row of the first
        // table is used, and an empty result leaves labels and buttons as they are.
        dscity = objgeneric.Getcity(CID, gstrUserGroupName);
        if (dscity.Tables.Count > 0 && dscity.Tables[0].Rows.Count > 0)
        {
            lbl_Country.Text = dscity.Tables[0].Rows[0]["country"].ToString();
            lbl_State.Text = dscity.Tables[0].Rows[0]["state"].ToString();
            lbl_City.Text = dscity.Tables[0].Rows[0]["city"].ToString();
            lbl_DeleteStatus.Text = dscity.Tables[0].Rows[0]["Isdeleted"].ToString();
            StateId = Convert.ToInt16(dscity.Tables[0].Rows[0]["stateID"]);
            // Isdeleted may be "True"/"False" or already localized text, so both forms are
            // matched. A deleted city hides Delete and a live one hides Restore, and a raw "True"
            // or "False" is then replaced by the Grid_True or Grid_False text.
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

        dscity.Dispose();
        btn_Modify.Focus();
        // OnClientClick is kept in view state, so setting these confirms only on first load still
        // covers the postbacks that follow.
        if (!IsPostBack)
        {
            btn_Restore.OnClientClick = "return confirm('" + rm.GetString("Alert_Areyousuretorestore", ci) + "')";
            btn_PermanentDelete.OnClientClick = "return confirm('" + rm.GetString("Alert_AreyouwantDeleteRecordPermanently", ci) + "')";
            objcommon.menu("EmployeeMaster", "227");
        }
        // Runs on every request; a count above zero disables both delete buttons but does not hide
        // them.
        int counttemp = objgeneric.CountLookup(CID);
        if (counttemp > 0)//check if city is referenced to any transaction
        {
            btn_Delete.Enabled = false;
            btn_PermanentDelete.Enabled = false;
        }
    }


    protected void btn_Modify_Click(object sender, EventArgs e)
    {
        Response.Redirect("TA_UI_Master_CityModify.aspx?ID=" + CID);
    }

    protected void btn_Delete_Click(object sender, EventArgs e)
    {
        // Checked again at click time, so references added since the page was drawn still block
        // the delete.
        int counttemp = objgeneric.CountLookup(CID);
        if (counttemp > 0)//if city is references to any of the transaction will not be deleted.
        {
            Message(rm.GetString("Master_City_Cannot_Delete", ci));
        }
        else
        {
            objgeneric.TemporaryDelete_lookupdata(CID.ToString(), auEmpId);
            MessageWithRedirect(rm.GetString("Alert_Citydeletedsuccessfully", ci), "TA_UI_Master_CityList.aspx");
        }
    }
    protected void btn_Cancel_Click(object sender, EventArgs e)
    {
        Response.Redirect("TA_UI_Master_CityList.aspx");
    }
    protected void btn_Restore_Click(object sender, EventArgs e)
    {
        // Passes mode "M", the city id, its shown name, its state and the value 3, and any
        // positive count blocks the restore. The name comes from lbl_City, which Page_Load filled
        // from the record on this same postback.
        int counttemp = objgeneric.CheckStateCityInsertUpdate("M", CID, lbl_City.Text, StateId, 3);
        if (counttemp > 0)
        {
            Message(rm.GetString("Message_Cannot_Restore", ci));
        }
        else
        {
            objgeneric.Restore_lookupdata(CID.ToString(), auEmpId);

            MessageWithRedirect(rm.GetString("Alert_Cityrestoredsuccessfully", ci), "TA_UI_Master_CityList.aspx");
        }

    }
    protected void btn_PermanentDelete_Click(object sender, EventArgs e)
    {
        // Same reference guard as the soft delete; only the data-layer call differs.
        int counttemp = objgeneric.CountLookup(CID);
        if (counttemp > 0)//if city is references to any of the transaction will not be deleted.
        {
            Message(rm.GetString("Master_City_Cannot_Delete", ci));
        }
        else
        {
            objgeneric.PermanentDelete_lookupdata(CID.ToString(), auEmpId);

            MessageWithRedirect(rm.GetString("Alert_Citydeletedsuccessfully", ci), "TA_UI_Master_CityList.aspx");
        }
    }

    private void LoadStrings(CultureInfo ci)
    {
        lbl_CountryName.Text = rm.GetString("Country_Name", ci);
        lbl_StateName.Text = rm.GetString("State_Name", ci);
        lbl_CityName.Text = rm.GetString("City_Name", ci);
        lbl_HeaderCity.Text = rm.GetString("Masters_Generic_City", ci);

        btn_Modify.Text = rm.GetString("btn_Modify", ci);
        btn_Delete.Text = "&nbsp;&nbsp;" + rm.GetString("btn_Delete", ci);
        btn_Cancel.Text = "&nbsp;&nbsp;" + rm.GetString("btn_Back", ci);
        btn_Restore.Text = "&nbsp;&nbsp;" + rm.GetString("btn_Restore", ci);
        btn_PermanentDelete.Text = "&nbsp;&nbsp;" + rm.GetString("btn_PermanentDelete", ci);
        lbl_DeleteStatus_Main.Text = rm.GetString("DeleteStatus", ci);
    }
    private void UserRights()
    {
        // Rights for this page come from the first row. No row redirects to the landing page and
        // ends the request, and a view right other than 1 sends the user to the city list.
        ds_Checkuser = objCheckUser.checkRights(227, Convert.ToInt32(Session["userGroup_Id"]), "");
        if (ds_Checkuser.Tables[0].Rows.Count > 0)
        {
            if (ds_Checkuser.Tables[0].Rows[0]["viewPrv"] == DBNull.Value || Convert.ToInt32(ds_Checkuser.Tables[0].Rows[0]["viewPrv"]) != 1)
            {
                Response.Redirect("TA_UI_Master_CityList.aspx");
            }
            if (ds_Checkuser.Tables[0].Rows[0]["modifyPrv"] != DBNull.Value && Convert.ToInt32(ds_Checkuser.Tables[0].Rows[0]["modifyPrv"]) == 1)
            {
                btn_Modify.Visible = true;
            }
            else
            {
                btn_Modify.Visible = false;
            }
            // The single delete right shows or hides delete, permanent delete and restore
            // together.
            if (ds_Checkuser.Tables[0].Rows[0]["deletePrv"] != DBNull.Value && Convert.ToInt32(ds_Checkuser.Tables[0].Rows[0]["deletePrv"]) == 1)
            {
                btn_Delete.Visible = true;
                btn_PermanentDelete.Visible = true;
                btn_Restore.Visible = true;
            }
            else
            {
                btn_Delete.Visible = false;
                btn_PermanentDelete.Visible = false;
                btn_Restore.Visible = false;
            }
        }
        else
        {
            Response.Redirect("MasterLandingPage.aspx");
        }
    }
    private void loadcss()
    {
        string str = Convert.ToString(Session["Session_ActiveLanguage"]);
        // Builds a new manager for the same language into the shared rm field; the local ci
        // shadows the field of the same name.
        rm = new ResourceManager(str, Assembly.Load("App_GlobalResources"));
        CultureInfo ci = Thread.CurrentThread.CurrentCulture;
        htmlCity.Attributes.Add("dir", rm.GetString("Direction", ci));
        // Only the Arabic resource set gets the right-to-left stylesheets; fonts.css is the same
        // for both.
        if (str == "Resources.Resource_AR")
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
}

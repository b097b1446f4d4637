/*
 * Shows one country record, picked by the ID query-string value, in the language named by the
 * session, and lets the user modify, soft-delete, restore or permanently delete it. Page_Load does
 * the setup each time it runs: localized text, rights checks, stylesheets, loading the record and
 * deciding which buttons are visible or enabled. The click handlers rely on CID, auEmpId, rm and
 * the button states that Page_Load sets. Each handler either shows a message and stays on the page
 * or redirects to the list.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Text;
using System.Resources;
using System.Globalization;
using System.Threading;
using BusinessAccessLayer;

public partial class Masters_TA_UI_Master_CountryView : Base.BasePage
{
    /// <summary>
    /// Built from the session's language resource name in Page_Load and rebuilt by loadcss; every
    /// localized string on the page comes from it.
    /// </summary>
    ResourceManager rm;
    CultureInfo ci;
    GenericEventdata objgeneric = new GenericEventdata();
    private Cls_CheckUser objCheckUser = new Cls_CheckUser();
    DataSet ds_Checkuser = new DataSet();

    /// <summary>
    /// Convert.ToInt32 turns a missing ID query value into 0; a non-numeric value throws
    /// FormatException.
    /// </summary>
    int CID;
    int auEmpId;

    cls_Common objcommon = new cls_Common();
    string gstrUserGroupName = string.Empty;

    protected override void Page_Load(object sender, EventArgs e)
    {
        base.Page_Load(sender, e);
        // LANGUAGE IMPLEMENTATION....
        string strSessionValue = Convert.ToString(Session["Session_ActiveLanguage"]);
        rm = new ResourceManager(strSessionValue, System.Reflection.Assembly.Load("App_GlobalResources"));
        ci = Thread.CurrentThread.CurrentCulture;
        LoadStrings(ci);
        // LANGUAGE IMPLEMENTATION....

        auEmpId = Convert.ToInt32(Session["EmpAutoID"].ToString());
        // UserRights can redirect away and sets btn_Delete visibility first; the status checks
        // below only ever hide buttons, so they must come after it.
        UserRights();
        loadcss();
        // The client-side confirm returning false cancels the postback, so the server handler
        // never runs.
        btn_Delete.Attributes.Add("onclick", "return confirm('" + rm.GetString("Alert_ConfirmDelete", ci) + "')");
        btn_Restore.OnClientClick = "return confirm('" + rm.GetString("Alert_Areyousuretorestore", ci) + "')";
        btn_PermanentDelete.OnClientClick = "return confirm('" + rm.GetString("Alert_AreyouwantDeleteRecordPermanently", ci) + "')";

        CID = Convert.ToInt32(Request.QueryString["ID"]);
        gstrUserGroupName = Convert.ToString(Session["UserGroupName"]);

        // Hiding these buttons also disables their handlers, because each handler returns early
        // when its button is not visible.
        if (gstrUserGroupName != "SuperAdmin")
        {
            lbl_DeleteStatus_Main.Visible = false;
            lbl_DeleteStatus.Visible = false;

            btn_Restore.Visible = false;
            btn_PermanentDelete.Visible = false;
        }

        DataSet ds = new DataSet();

        ds = objgeneric.Getcountry(CID, gstrUserGroupName);

        if (ds.Tables.Count > 0)
        {
            if (ds.Tables[0].Rows.Count > 0)
            {
                lbl_Country.Text = ds.Tables[0].Rows[0]["country"].ToString();
                lbl_DeleteStatus.Text = ds.Tables[0].Rows[0]["Isdeleted"].ToString();

                // The stored status may arrive raw ("True"/"False") or already localized; a
                // deleted record hides Delete, and a live one hides Restore.
                if ((lbl_DeleteStatus.Text == "True") || (lbl_DeleteStatus.Text == rm.GetString("Grid_True", ci)))
                {
                    btn_Delete.Visible = false;
                }
                else if ((lbl_DeleteStatus.Text == "False") || (lbl_DeleteStatus.Text == rm.GetString("Grid_False", ci)))
                {
                    btn_Restore.Visible = false;
                }

                // Only the raw values are replaced with their localized text, so a value that is
                // already localized is left unchanged.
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

        // A positive lookup count disables both delete buttons; the handlers check the count again
        // at click time.
        int liCount = objgeneric.CountLookup(CID);

        if (liCount > 0)
        {
            btn_Delete.Enabled = false;
            btn_PermanentDelete.Enabled = false;
        }

        if (!Page.IsPostBack)
        {
            // The menu is built only on the first request, not on postbacks.
            objcommon.menu("EmployeeMaster", "225");
        }
    }

    protected void btn_Modify_Click(object sender, EventArgs e)
    {
        Response.Redirect("TA_UI_Master_CountryModify.aspx?ID=" + CID);
    }

    protected void btn_Delete_Click(object sender, EventArgs e)
    {
        // Visibility was set again by Page_Load on this request, so it reflects the user's rights,
        // group and the record's current delete status.
        if (!btn_Delete.Visible)
        {
            return;
        }

        int inCountryID = CID;

        // The count may have changed since the page was rendered; a positive count shows a message
        // and keeps the user on the page.
        int liCount = objgeneric.CountLookup(inCountryID);

        if (liCount > 0)
        {
            Message(rm.GetString("Master_Country_Cannot_Delete", ci));
            return;
        }

        // Soft delete, recorded against the current employee's auto ID.
        objgeneric.TemporaryDelete_lookupdata(inCountryID.ToString(), auEmpId);

        MessageWithRedirect(rm.GetString("Alert_Countrydeletedsuccessfully", ci), "TA_UI_Master_CountryList.aspx");
    }

    protected void btn_Cancel_Click(object sender, EventArgs e)
    {
        Response.Redirect("TA_UI_Master_CountryList.aspx");
    }

    protected void btn_Restore_Click(object sender, EventArgs e)
    {
        if (!btn_Restore.Visible)
        {
            return;
        }

        // The check runs in mode "M" with the displayed country name; a positive count blocks the
        // restore.
        int liCount = objgeneric.CheckCountryInsertUpdate("M", CID, lbl_Country.Text);

        if (liCount > 0)
        {
            Message(rm.GetString("Message_Cannot_Restore", ci));
            return;
        }

        objgeneric.Restore_lookupdata(CID.ToString(), auEmpId);

        MessageWithRedirect(rm.GetString("Alert_Countryrestoredsuccessfully", ci), "TA_UI_Master_CountryList.aspx");
    }

    protected void btn_PermanentDelete_Click(object sender, EventArgs e)
    {
        // Reachable only by SuperAdmin users, since the button is hidden for every other group; it
        // uses the same lookup-count block as the soft delete.
        if (!btn_PermanentDelete.Visible)
        {
            return;
        }

        int inCountryID = CID;

        int liCount = objgeneric.CountLookup(inCountryID);

        if (liCount > 0)
        {
            Message(rm.GetString("Master_Country_Cannot_Delete", ci));
            return;
        }

        objgeneric.PermanentDelete_lookupdata(inCountryID.ToString(), auEmpId);

        MessageWithRedirect(rm.GetString("Alert_Countrydeletedsuccessfully", ci), "TA_UI_Master_CountryList.aspx");
    }

    private void LoadStrings(CultureInfo ci)
    {
        lbl_CountryName.Text = rm.GetString("Country_Name", ci);
        lbl_HeaderCountry.Text = rm.GetString("Masters_Generic_Country", ci);
        btn_Modify.Text = rm.GetString("btn_Modify", ci);
        // The leading non-breaking spaces pad the button caption.
        btn_Delete.Text = "&nbsp;&nbsp;" + rm.GetString("btn_Delete", ci);
        btn_Cancel.Text = "&nbsp;&nbsp;" + rm.GetString("btn_Back", ci);
        btn_Restore.Text = "&nbsp;&nbsp;" + rm.GetString("btn_Restore", ci);
        btn_PermanentDelete.Text = "&nbsp;&nbsp;" + rm.GetString("btn_PermanentDelete", ci);
        lbl_DeleteStatus_Main.Text = rm.GetString("DeleteStatus", ci);
    }

    private void UserRights()
    {
        // Rights are read for menu 225, the same ID passed to objcommon.menu, and for the
        // session's user group; when no row comes back, the user is sent to the landing page.
        ds_Checkuser = objCheckUser.checkRights(225, Convert.ToInt32(this.Session["userGroup_Id"]), "");
        if (ds_Checkuser.Tables[0].Rows.Count > 0)
        {
            // A null or non-1 viewPrv sends the user back to the list; Response.Redirect(url) ends
            // the response, so the rest of the page does not run.
            if (ds_Checkuser.Tables[0].Rows[0]["viewPrv"] == System.DBNull.Value || Convert.ToInt32(ds_Checkuser.Tables[0].Rows[0]["viewPrv"]) != 1)
            {
                Response.Redirect("TA_UI_Master_CountryList.aspx");
            }
            // Modify and Delete are shown only when their flags are exactly 1; null or any other
            // value hides them.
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

    /// <summary>
    /// Rebuilds rm and uses a local ci that shadows the field; sets the page's dir attribute from
    /// the "Direction" resource.
    /// </summary>
    private void loadcss()
    {
        // LANGUAGE IMPLEMENTATION....
        string strSessionValue = Convert.ToString(Session["Session_ActiveLanguage"]);
        rm = new ResourceManager(strSessionValue, System.Reflection.Assembly.Load("App_GlobalResources"));
        CultureInfo ci = Thread.CurrentThread.CurrentCulture;
        htmlCountry.Attributes.Add("dir", rm.GetString("Direction", ci));

        // The Arabic resource set gets the RTL versions of the bootstrap, font-awesome, AdminLTE
        // and custom stylesheets; fonts.css is the same in both branches.
        if (strSessionValue == ("Resources.Resource_AR"))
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

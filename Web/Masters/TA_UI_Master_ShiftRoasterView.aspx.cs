/*
 * Shows one shift roster as a read-only page and offers modify, soft delete, restore and permanent
 * delete for it. On first load the roster id and day count come from the query string and are kept
 * in ViewState; GenerateHtmlTable then builds one numbered label per pattern slot, and FillValues
 * reads the roster and the pattern list and writes pattern names into those labels. Page_Load sets
 * the language, checks rights and sets button visibility on every request. The action handlers
 * read the id back from ViewState, call ShiftRosterEventData, and send the browser back to the
 * roster list with a localized alert.
 */
#region NameSpaces
using System;
using System.Data;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Resources;
using System.Reflection;
using System.Globalization;
using System.Threading;
#endregion

public partial class Masters_TA_UI_Master_ShiftRoasterView : Base.BasePage
{
    #region Declarations
    /// <summary>
    /// Filled by FillValues with the selectable shift patterns; each row's ShiftPattern_Id is
    /// matched against the roster's PatternN columns.
    /// </summary>
    private DataSet ds_Shiftpattern = new DataSet();
    /// <summary>
    /// Holds the roster record; FillValues reads only the first row of its first table.
    /// </summary>
    private DataSet ds_ShiftRoaster = new DataSet();
    private ShiftRoasterEventData objShiftRoaster = new ShiftRoasterEventData();
    private Cls_CheckUser objCheckUser = new Cls_CheckUser();
    private DataSet ds_Checkuser = new DataSet();
    private cls_Common objCommon = new cls_Common();

    /// <summary>
    /// The session's user group name; "SuperAdmin" unlocks restore and permanent delete, and the
    /// name is also passed to the pattern query.
    /// </summary>
    private string gstrUserGroupName = string.Empty;
    private ResourceManager rm;
    private CultureInfo ci;
    /// <summary>
    /// Set only on the first load from the query string; on postbacks the handlers use
    /// ViewState["ShiftRoasterId"] instead.
    /// </summary>
    private int ShiftRoasterId;
    /// <summary>
    /// Number of pattern slots in the roster; it controls how many labels are built and how many
    /// PatternN columns are read.
    /// </summary>
    private int Nodays;
    /// <summary>
    /// Shared buffer for the older-style startup scripts; each handler rebuilds it from scratch
    /// before registering it.
    /// </summary>
    private string strScript = string.Empty;
    #endregion

    #region Predefined
    protected override void Page_Load(object sender, EventArgs e)
    {
        base.Page_Load(sender, e);

        string strLanguage = Convert.ToString(Session["Session_ActiveLanguage"]);
        // The active language session value names the resource set inside App_GlobalResources, so
        // every later GetString call on rm uses it.
        rm = new ResourceManager(strLanguage, Assembly.Load("App_GlobalResources"));
        ci = System.Threading.Thread.CurrentThread.CurrentCulture;
        LoadStrings(ci);
        gstrUserGroupName = Convert.ToString(Session["UserGroupName"]);
        // Runs on every request; without view rights, or with no rights row, Response.Redirect
        // leaves the page before any data is loaded.
        UserRights();
        loadcss();
        //defines whether the user may view and handle deleted records
        if (gstrUserGroupName == "SuperAdmin")
        {
            btn_Restore.Visible = true;
            btn_PermanentDelete.Visible = true;
        }
        else
        {
            btn_Restore.Visible = false;
            btn_PermanentDelete.Visible = false;
            lblDeleted.Visible = false;
            lblDeletedData.Visible = false;
        }
        // On first load FillValues runs after this block and sets btn_Delete and btn_Restore again
        // from the record's deleted flag, so that flag decides their final visibility.
        if (!Page.IsPostBack)
        {
            btn_Delete.OnClientClick = "return confirm('" + rm.GetString("Alert_ConfirmDelete", ci) + "')";
            btn_Restore.OnClientClick = "return confirm('" + rm.GetString("Alert_Areyousuretorestore", ci) + "')";
            btn_PermanentDelete.OnClientClick = "return confirm('" + rm.GetString("Alert_AreyouwantDeleteRecordPermanently", ci) + "')";

            // A missing or non-numeric RoasterId or Nodays throws here and is absorbed by the
            // empty catch, so no labels are built and ViewState keeps no id.
            try
            {
                ShiftRoasterId = Convert.ToInt16(Request.QueryString["RoasterId"].ToString());
                Nodays = Convert.ToInt16(Request.QueryString["Nodays"].ToString());
                ViewState["ShiftRoasterId"] = ShiftRoasterId;
                ViewState["NoDays"] = Nodays;
                // Must run before FillValues, which finds the labels by the IDs "lbl1", "lbl2" and
                // so on that this creates.
                GenerateHtmlTable();
                FillValues(Nodays);
            }
            catch
            {
            }
            // Runs on every first load, even when reading the query string failed.
            objCommon.menu("ShiftMaster", "69");
        }
    }
    #endregion

    #region PrivateMethods


    protected void btn_Delete_Click(object sender, EventArgs e)
    {
        try
        {
            // The id comes from ViewState and not from the field, because the field is set only
            // during the first load.
            if (Convert.ToString(ViewState["ShiftRoasterId"]) != "0" && Convert.ToString(ViewState["ShiftRoasterId"]) != null)
            {
                // The false argument selects an ordinary delete; btn_PermanentDelete_Click passes
                // true for the same call.
                objShiftRoaster.DeleteShiftRoaster(Convert.ToString(ViewState["ShiftRoasterId"]), false);
                // location.replace swaps the current history entry for the list page, so the
                // browser's Back button does not return to this roster.
                string strredirectpage = "alert('" + rm.GetString("Alert_Shiftrosterdeletedsuccessfully", ci) + "');" +
                                "location.replace('TA_UI_Master_ShiftRoaster.aspx');";
                Page.ClientScript.RegisterStartupScript(this.GetType(), "alertBox", strredirectpage, true);
            }
            else
            {
                strScript = "<script language='javascript'>";
                strScript += "alert('" + rm.GetString("DeletionRecordAlert", ci) + "')";
                strScript += "</script>";
                Page.RegisterStartupScript("DelAlert1", strScript);
            }
        }
        catch (Exception ex)
        {
            strScript = "<script language='javascript'>";
            strScript += "alert('" + ex.Message + "')";
            strScript += "</script>";
            Page.RegisterStartupScript("Error", strScript);
        }
    }

    /// <summary>
    /// Restores a deleted roster and picks the alert key from the text in the first cell of the
    /// result. Text containing "Failed" gives the failure key, text containing "Exists" gives
    /// Message_Cannot_Restore, and any other text gives the success key; an empty result keeps the
    /// failure key.
    /// </summary>
    protected void btn_Restore_Click(object sender, EventArgs e)
    {
        try
        {
            if (Convert.ToString(ViewState["ShiftRoasterId"]) != "0" && Convert.ToString(ViewState["ShiftRoasterId"]) != null)
            {
                DataSet ds = objShiftRoaster.RestoreShiftRoaster(Convert.ToString(ViewState["ShiftRoasterId"]));
                string strMessage = "Alert_ShiftrosterRestoreFailed";
                if (ds.Tables.Count > 0 && ds.Tables[0].Rows.Count > 0)
                {
                    strMessage = Convert.ToString(ds.Tables[0].Rows[0][0]);
                    strMessage = strMessage.Contains("Failed") ? "Alert_ShiftrosterRestoreFailed" : strMessage.Contains("Exists") ? "Message_Cannot_Restore" : "Alert_ShiftrosterRestoresuccessfully";
                }
                string strredirectpage = "alert('" + rm.GetString(strMessage, ci) + "');" +
                                "location.replace('TA_UI_Master_ShiftRoaster.aspx');";
                Page.ClientScript.RegisterStartupScript(this.GetType(), "alertBox", strredirectpage, true);
            }
            else
            {
                strScript = "<script language='javascript'>";
                strScript += "alert('" + rm.GetString("DeletionRecordAlert", ci) + "')";
                strScript += "</script>";
                Page.RegisterStartupScript("DelAlert1", strScript);
            }
        }
        catch (Exception ex)
        {
            strScript = "<script language='javascript'>";
            strScript += "alert('" + ex.Message + "')";
            strScript += "</script>";
            Page.RegisterStartupScript("Error", strScript);
        }
    }

    /// <summary>
    /// Same flow as btn_Delete_Click, but passes true to DeleteShiftRoaster and shows the same
    /// success message.
    /// </summary>
    protected void btn_PermanentDelete_Click(object sender, EventArgs e)
    {
        try
        {
            if (Convert.ToString(ViewState["ShiftRoasterId"]) != "0" && Convert.ToString(ViewState["ShiftRoasterId"]) != null)
            {
                objShiftRoaster.DeleteShiftRoaster(Convert.ToString(ViewState["ShiftRoasterId"]), true);
                string strredirectpage = "alert('" + rm.GetString("Alert_Shiftrosterdeletedsuccessfully", ci) + "');" +
                                "location.replace('TA_UI_Master_ShiftRoaster.aspx');";
                Page.ClientScript.RegisterStartupScript(this.GetType(), "alertBox", strredirectpage, true);
            }
            else
            {
                strScript = "<script language='javascript'>";
                strScript += "alert('" + rm.GetString("DeletionRecordAlert", ci) + "')";
                strScript += "</script>";
                Page.RegisterStartupScript("DelAlert1", strScript);
            }
        }
        catch (Exception ex)
        {
            strScript = "<script language='javascript'>";
            strScript += "alert('" + ex.Message + "')";
            strScript += "</script>";
            Page.RegisterStartupScript("Error", strScript);
        }
    }

    protected void btn_Modify_Click(object sender, EventArgs e)
    {
        // companyId is the Level_Id stored by FillValues, so it is empty when the first load did
        // not read the record.
        Response.Redirect("TA_UI_Master_ShiftRoasterModify.aspx?Id=" + Convert.ToInt16(ViewState["ShiftRoasterId"]) + "&Nodays=" + Convert.ToInt16(ViewState["NoDays"]) + "&companyId=" + ViewState["companyId"]);
    }

    protected void btn_Back_Click(object sender, EventArgs e)
    {
        Response.Redirect("TA_UI_Master_ShiftRoaster.aspx");
    }


    /// <summary>
    /// Fills the static captions from rm; the leading non-breaking spaces put a gap between each
    /// button's icon and its text.
    /// </summary>
    private void LoadStrings(CultureInfo ci)
    {
        lbl_OrganizationLevel.Text = rm.GetString("EntranceMaster_Company", ci);
        lbl_Header.Text = rm.GetString("Masters_ShiftRoster", ci);
        lbl_RoasterName.Text = rm.GetString("ShiftRoster_Name", ci);
        lbl_Nopatterns.Text = rm.GetString("ShiftRoster_NofPatterns", ci);
        lblDeleted.Text = rm.GetString("DeleteStatus", ci);
        btn_Modify.Text = rm.GetString("btn_Modify", ci);
        btn_Delete.Text = "&nbsp;&nbsp;" + rm.GetString("btn_Delete", ci);
        btn_Restore.Text = "&nbsp;&nbsp;" + rm.GetString("btn_Restore", ci);
        btn_PermanentDelete.Text = "&nbsp;&nbsp;" + rm.GetString("btn_PermanentDelete", ci);
        btn_Back.Text = "&nbsp;&nbsp;" + rm.GetString("btn_Back", ci);
    }



    /// <summary>
    /// Builds the pattern slots as Bootstrap grid divs added straight into tbl_ShiftRoaster, with a
    /// caption, a form-control label and a spacer. Each slot takes 2+3+1 of the grid's 12 columns,
    /// so two slots share one visual line.
    /// </summary>
    private void GenerateHtmlTable()
    {
        try
        {
            int rows = 0, cols = 0;
            int j = 1;
            rows = Nodays;

            int noofdays = Nodays;
            cols = 1;

            //decides the height of the list item class based on no of days
            if (rows != 0)
            {
                tbl_ShiftRoaster.Style.Add("border", "1px solid #c5dffc;");
            }

            if (rows == 0)
            {

                tbl_ShiftRoaster.Style.Add("height", "0px");
                tbl_ShiftRoaster.Style.Add("border", "none");
            }
            else if (rows == 1 || rows == 2)
            {
                tbl_ShiftRoaster.Style.Add("height", "50px");
            }
            else if (rows == 3 || rows == 4)
            {
                tbl_ShiftRoaster.Style.Add("height", "90px");
            }
            else if (rows == 5 || rows == 6)
            {
                tbl_ShiftRoaster.Style.Add("height", "130px");
            }
            else if (rows == 7 || rows == 8)
            {
                tbl_ShiftRoaster.Style.Add("height", "170px");
            }
            else if (rows == 9 || rows == 10)
            {
                tbl_ShiftRoaster.Style.Add("height", "210px");
            }

            //divides the no of days by 1 and returns value that is the no of rows in the table.
            if (rows >= 1)
            {
                if (rows % 1 == 0)
                {
                    rows = rows / 1;
                }
                else
                {
                    rows = rows + 1;
                }
            }
            else
            {
                rows = 1;
            }

            //generates the html and panel in the container
            for (int i = 1; i <= rows; i++)
            {

                TableRow trow = new TableRow();

                for (int k = 1; k <= cols; k++)
                {
                    // j counts slots across all rows and stops creating slots once it passes the
                    // day count.
                    if (j <= noofdays)
                    {
                        TableCell cell = new TableCell();

                        System.Web.UI.HtmlControls.HtmlGenericControl cont = new System.Web.UI.HtmlControls.HtmlGenericControl("div");
                        cont.Attributes.Add("class", "col-md-2");
                        cont.Style.Add("padding-top", "10px");
                        if (j < 10)
                        {
                            cont.Controls.Add(new LiteralControl(rm.GetString("ShiftPattern", ci) + " " + j));
                        }
                        else
                        {
                            cont.Controls.Add(new LiteralControl(rm.GetString("ShiftPattern", ci) + " " + j));
                        }
                        tbl_ShiftRoaster.Controls.Add(cont);

                        System.Web.UI.HtmlControls.HtmlGenericControl div = new System.Web.UI.HtmlControls.HtmlGenericControl("div");
                        div.Attributes.Add("class", "col-md-3");
                        div.Style.Add("padding-top", "10px");
                        div.Style.Add("padding-left", "14px");
                        div.Style.Add("padding-right", "14px");

                        Label lblshiftpattern = new Label();
                        // FillValues finds the label by this ID; until a pattern name replaces it,
                        // the label shows the slot number.
                        lblshiftpattern.ID = "lbl" + j;
                        lblshiftpattern.Text = "" + j;
                        lblshiftpattern.CssClass = "form-control";
                        j++;

                        div.Controls.Add(lblshiftpattern);
                        tbl_ShiftRoaster.Controls.Add(div);
                        tbl_ShiftRoaster.Controls.Add(new LiteralControl("<div class='col-md-1'></div>"));
                    }
                }



            }
        }
        catch
        {

        }
    }

    /// <summary>
    /// Writes the roster's header fields and then the pattern names. For slot p+1 it reads column
    /// "Pattern"+(p+1) and scans every pattern row for an equal ShiftPattern_Id. For example, if
    /// Pattern2 holds 7 and the pattern with id 7 is named "Night", lbl2 shows "Night". Slots with
    /// no match keep their number. Any exception, such as an empty result set, is absorbed and
    /// leaves the later fields unset.
    /// </summary>
    private void FillValues(int NoDays)
    {
        try
        {
            ds_Shiftpattern = GetShiftPatternId();
            ds_ShiftRoaster = GetshiftRoasterDeatails();

            lbl_OrgLevel.Text = Convert.ToString(ds_ShiftRoaster.Tables[0].Rows[0]["Name"]);
            // Stored for btn_Modify_Click, which forwards it as companyId.
            ViewState["companyId"] = Convert.ToString(ds_ShiftRoaster.Tables[0].Rows[0]["Level_Id"]);
            lblRoasterName.Text = Convert.ToString(ds_ShiftRoaster.Tables[0].Rows[0]["ShiftRoaster_Name"]);
            lbl_Patterns.Text = Convert.ToString(ds_ShiftRoaster.Tables[0].Rows[0]["NumberOfPatterns"]);
            // The flag is compared as text: a value containing "True" shows Grid_True and Restore,
            // and one containing "False" shows Delete.
            if (Convert.ToString(ds_ShiftRoaster.Tables[0].Rows[0]["IsDeleted"]) != string.Empty)
            {
                string _sIsdeleted = Convert.ToString(ds_ShiftRoaster.Tables[0].Rows[0]["IsDeleted"]).Contains("True") ? rm.GetString("Grid_True", ci) : rm.GetString("Grid_False", ci);

                lblDeletedData.Text = _sIsdeleted;
                btn_Delete.Visible = Convert.ToString(ds_ShiftRoaster.Tables[0].Rows[0]["IsDeleted"]).Contains("False");
                btn_Restore.Visible = Convert.ToString(ds_ShiftRoaster.Tables[0].Rows[0]["IsDeleted"]).Contains("True");
            }

            int p = 0;
            int q = 0;

            for (p = 0; p < NoDays; p++)
            {
                for (q = 0; q < ds_Shiftpattern.Tables[0].Rows.Count; q++)
                {
                    string Pat = "Pattern" + (p + 1);
                    if (Convert.ToString(ds_Shiftpattern.Tables[0].Rows[q]["ShiftPattern_Id"]) == Convert.ToString(ds_ShiftRoaster.Tables[0].Rows[0][Pat]))
                    {
                        Label lblshiftroaster = new Label();
                        string controlVal = "lbl" + (p + 1);
                        lblshiftroaster = (Label)tbl_ShiftRoaster.FindControl(controlVal);
                        lblshiftroaster.Text = Convert.ToString(ds_Shiftpattern.Tables[0].Rows[q]["Pattern_Name"]);

                    }
                }
            }
        }
        catch
        {

        }
    }

    #region GetMethods
    /// <summary>
    /// Uses the ShiftRoasterId field, so it returns the record only during the first load; on
    /// failure it returns an empty DataSet.
    /// </summary>
    public DataSet GetshiftRoasterDeatails()
    {
        DataSet ds_Roasters = new DataSet();
        try
        {
            ds_Roasters = objShiftRoaster.GetShiftRoasterDetailsById(ShiftRoasterId);
        }
        catch
        {

        }
        return ds_Roasters;
    }


    /// <summary>
    /// The pattern list is limited by the user group name and by the LevelRights and parentLevelId
    /// session values; failures give an empty DataSet.
    /// </summary>
    public DataSet GetShiftPatternId()
    {
        DataSet ds_Shiftpattern = new DataSet();
        try
        {
            ds_Shiftpattern = objShiftRoaster.SelectShiftPattern(gstrUserGroupName, Convert.ToString(Session["LevelRights"]), Convert.ToInt16(Session["parentLevelId"]));
        }
        catch
        {

        }
        return ds_Shiftpattern;
    }
    #endregion

    #region UserRights
    /// <summary>
    /// Rights row 69 for the session's user group: view right not equal to 1 redirects to the
    /// roster list, no row redirects to the landing page, and the modify and delete rights switch
    /// their buttons.
    /// </summary>
    private void UserRights()
    {
        ds_Checkuser = objCheckUser.checkRights(69, Convert.ToInt32(Session["userGroup_Id"]), "");
        if (ds_Checkuser.Tables[0].Rows.Count > 0)
        {
            if (ds_Checkuser.Tables[0].Rows[0]["viewPrv"] == System.DBNull.Value || Convert.ToInt32(ds_Checkuser.Tables[0].Rows[0]["viewPrv"]) != 1)
            {
                Response.Redirect("TA_UI_Master_ShiftRoaster.aspx");
            }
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
            Response.Redirect("MasterLandingPage.aspx");
    }
    #endregion



    /// <summary>
    /// Sets the page direction from the Direction resource and uses the right-to-left stylesheets
    /// only when the language is Resources.Resource_AR. It rebuilds rm from the session, so rm ends
    /// up the same as the one Page_Load creates.
    /// </summary>
    private void loadcss()
    {
        string strLanguage = Convert.ToString(Session["Session_ActiveLanguage"]);
        rm = new ResourceManager(strLanguage, Assembly.Load("App_GlobalResources"));
        CultureInfo ci = System.Threading.Thread.CurrentThread.CurrentCulture;
        htmlShiftRoaster.Attributes.Add("dir", rm.GetString("Direction", ci));

        if (strLanguage == "Resources.Resource_AR")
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
}

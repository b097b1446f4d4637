/*
 * Runs a web page that maintains geographic landmarks (named street-address or map-coordinate
 * points with a radius) and geofences built from groups of those landmarks, each tied to a
 * company. On every request Page_Load rebinds the landmark grid, the fencing grid and the landmark
 * picker grid; first loads also apply access rights from a cached rights DataSet, localize
 * captions and register the map script. Edit and save state travels between postbacks in ViewState
 * keys (Id, strEditLandMarkId, FencingId, strEditFencingId, CanAdd, CanView) and in hidden fields
 * that carry comma-separated landmark ids, latitudes and longitudes. Server handlers save through
 * the Geofencing object and then emit startup scripts that redraw the map or show alerts in the
 * browser.
 */
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Data;
using System.Linq;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Resources;
using System.Globalization;
using System.Threading;
using BusinessAccessLayer;
using System.Text;
using DevExpress.Web;

public partial class Masters_Landmarks : Base.BasePage, System.Web.SessionState.IRequiresSessionState
{
    #region variable Declaration
    EmployeeEventData objEmployee = new EmployeeEventData();
    cls_Common objcommon = new cls_Common();
    Cls_CheckUser objCheckUser = new Cls_CheckUser();
    DemoVersion objDemoVersion = new DemoVersion();
    DataSet ds_Checkuser = new DataSet();
    LeaveEventData objLeave = new LeaveEventData();
    Licensing objLicense = new Licensing();
    string strScript = string.Empty;
    private ResetPwd obj_ResetPwd = new ResetPwd();
    private Email_Triggering objEmail = new Email_Triggering();
    /// <summary>
    /// Typed shortcut to the running application object; the cast throws InvalidCastException if
    /// the application instance is not ASP.global_asax.
    /// </summary>
    protected ASP.global_asax ApplicationInstance
    {
        get
        {
            return (ASP.global_asax)this.Context.ApplicationInstance;
        }
    }

    /// <summary>
    /// Typed view of the request profile; the cast assumes the site uses the default profile type.
    /// </summary>
    protected System.Web.Profile.DefaultProfile Profile
    {
        get
        {
            return (System.Web.Profile.DefaultProfile)this.Context.Profile;
        }
    }
    /// <summary>
    /// Resource manager whose base name is the session's active language; Page_Load builds it fresh
    /// on every request, and all caption and message lookups use it.
    /// </summary>
    System.Resources.ResourceManager rm;
    CultureInfo ci;
    /// <summary>
    /// Logged-in employee's id from session; it is 0 when the session value is missing, and 0
    /// blocks fencing saves in LoadLandmarkGrid.
    /// </summary>
    private int EmployeeID;
    private string source_Language;
    int isTriggered;
    int intIndividualUser;
    long geoLandMarkID;
    long geoFencingID;
    string[] arrayHdnChk;
    /// <summary>
    /// Company chosen in ddlCompany when a fence is saved; 0 means none and stops the save.
    /// </summary>
    int CompanyID;
    Geofencing objgeo = new Geofencing();
    string gstrUserGroupName = string.Empty;
    private ShiftEvenData objShift = new ShiftEvenData();
    Table tbl_FencingLocation = new Table();
    /// <summary>
    /// Landmark rows of the current request, filled by whichever of BindGridview or
    /// BindLandamrkIdsGridView ran last. LoadLandmarkGrid matches selected ids against it, so it
    /// must be filled before a fencing save runs, and Page_Load's unconditional picker bind does
    /// that.
    /// </summary>
    DataTable dt_Landmarkvalue = new DataTable();
    #endregion
    #region Events

    #region Page Events

    /// <summary>
    /// PageLoad Event
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    protected override void Page_Load(object sender, System.EventArgs e)
    {
        // The base page load runs first so its setup is in place before the session values below
        // are read.
        base.Page_Load(sender, e);
        source_Language = Convert.ToString(Session["Session_ActiveLanguage"]);
        // Resources are looked up by the active language name inside the App_GlobalResources
        // assembly.
        rm = new System.Resources.ResourceManager(source_Language, System.Reflection.Assembly.Load("App_GlobalResources"));
        ci = Thread.CurrentThread.CurrentCulture;
        site.SiteMapProvider = Convert.ToString(Session["SiteMapProvider"]);
        EmployeeID = Convert.ToInt32(Session["EmpAutoID"]);
        grvLandmarks.Styles.CssFilePath = Convert.ToString(Session["GridCSS"]);
        gstrUserGroupName = Convert.ToString(Session["UserGroupName"]);


        // Rights, captions, dropdown items and the company list persist in ViewState, so they are
        // set up only on the first request.
        if (!Page.IsPostBack)
        {
            CheckPages(18);
            // UserRights caches the rights DataSet and the CanAdd/CanView flags in ViewState, and
            // later binds read CanView. A user with no rights row is redirected before the rest of
            // the setup runs.
            UserRights();
            LoadStrings(ci);
            Session["Level"] = string.Empty;
            Session["EmployeeData"] = null;
            // The same screen value 286 is passed to checkRights in UserRights.
            objcommon.menu("Geofencing", "286");
            StringBuilder googleMapScript = new StringBuilder();
            // The appSetting googleMapKey holds the full script source and is written as the src
            // of a script tag; a missing setting makes ToString throw NullReferenceException. This
            // script is registered before the loadMapControl call so the map library is present
            // when that call runs.
            googleMapScript.Append("<script type='text/javascript' src='" + System.Configuration.ConfigurationManager.AppSettings["googleMapKey"].ToString() + "'></script>");
            Page.ClientScript.RegisterStartupScript(this.GetType(), "scriptsKey", googleMapScript.ToString());
            string scriptPageLoad = "";
            scriptPageLoad += "<script language='javascript'>";
            scriptPageLoad += "loadMapControl();";
            scriptPageLoad += "</script>";
            Page.RegisterStartupScript("MaxLengthh", scriptPageLoad);
            GetLandmarkStatus();
            // Clearing the inputs also resets ddlType to the placeholder item and queues a
            // loadMapControl call.
            ClearFields(this);
            CompanyBinding();
        }

        // The three grids are rebound on every request, postbacks included, so they hold data when
        // the postback's handlers and row-created hooks look up rows by key.
        BindLandmarkGridview(0);
        BindFencingGridview(0);
        // The selection is stashed and the hidden field blanked so BindLandamrkIdsGridView takes
        // its plain branch. That branch fills dt_Landmarkvalue and the session copy without
        // checking boxes, registering the polygon script or clearing the field. Restoring the
        // value afterwards lets click handlers such as LoadLandmarkGrid still read the user's
        // selection.
        string selectedLandmarkIds = hdnSelectLandamrkIdsRow.Value;
        hdnSelectLandamrkIdsRow.Value = "";
        BindLandamrkIdsGridView(0);
        hdnSelectLandamrkIdsRow.Value = selectedLandmarkIds;
    }
    #endregion
    /// <summary>
    /// Binds the main landmark grid; it works like BindGridview except that it saves the DataSet to
    /// session rather than to dt_Landmarkvalue.
    /// </summary>
    public void BindLandmarkGridview(int landMarkID)
    {
        // A null CanView flag (rights not yet loaded) counts as allowed; only an explicit false
        // hides the grid and skips the query.
        if (this.ViewState["CanView"] != null && Convert.ToBoolean(this.ViewState["CanView"]) == false)
        {
            grvLandmarks.Visible = false;
            return;
        }
        DataSet ds = new DataSet();
        ds = objgeo.GetLandmarkDetails(landMarkID);
        // An empty result leaves the grid as it was, neither hidden nor cleared, and the session
        // copy is not replaced.
        if (ds.Tables.Count > 0 && ds.Tables[0].Rows.Count > 0)
        {
            grvLandmarks.Visible = true;
            grvLandmarks.DataSource = ds;
            grvLandmarks.DataBind();
            Session["LandamrkGrid"] = ds;
        }


    }
    /// <summary>
    /// Binds the landmark picker used when building a fence, in one of three modes. A positive id
    /// binds that landmark alone. Zero with a selection in hdnSelectLandamrkIdsRow binds the full
    /// list and pre-checks the selected rows. Any other call binds the full list and keeps it in
    /// session and dt_Landmarkvalue.
    /// </summary>
    private void BindLandamrkIdsGridView(int landmarkIds)
    {
        DataSet ds = new DataSet();
        if (landmarkIds > 0)
        {
            ds = objgeo.GetLandmarkDetails(landmarkIds);
            grvLandmarkIds.DataSource = ds;
            grvLandmarkIds.DataBind();

            // Only the first table of the result is kept for later id matching.
            dt_Landmarkvalue = ds.Tables[0];
        }
        else if (landmarkIds == 0 && Convert.ToString(hdnSelectLandamrkIdsRow.Value) != "")
        {
            ds = objgeo.GetLandmarkDetails(landmarkIds);
            grvLandmarkIds.DataSource = ds;
            grvLandmarkIds.DataBind();
            int count = Convert.ToInt32(grvLandmarkIds.Rows.Count.ToString());
            string lnID = "";
            string latit = "";
            string longti = "";
            string strValues = string.Empty;
            string strValue = string.Empty;
            // Each grid row is compared with every id in the selection. Example: selection "3,7"
            // with rows labelled 1, 3 and 7 checks rows 3 and 7 and appends "3,7," to
            // hdnSelectedLandmarkValue. The matching latitudes and longitudes are appended to the
            // other two fields in the same order, so the three lists stay aligned by position.
            for (int i = 0; i < count; i++)
            {
                // The selection is read and split again on every row, so the field must not change
                // inside the loop.
                strValues = Convert.ToString(hdnSelectLandamrkIdsRow.Value);
                string[] arrValue = strValues.Split(',');
                lnID = ((Label)grvLandmarkIds.Rows[i].FindControl("lblLandID")).Text;
                foreach (string str in arrValue)
                {
                    strValue = str;
                    if (lnID == strValue)
                    {
                        ((HtmlInputCheckBox)grvLandmarkIds.Rows[i].FindControl("chkSelects")).Checked = true;
                        latit = ((Label)grvLandmarkIds.Rows[i].FindControl("lbllatitude")).Text;
                        longti = ((Label)grvLandmarkIds.Rows[i].FindControl("lbllongitude")).Text;
                        // Values are appended, not replaced, so anything already in the hidden
                        // fields stays ahead of the new entries, each followed by a comma.
                        hdnSelectedLandmarkValue.Value += strValue + ",";
                        hdnSelectedLat.Value += latit + ",";
                        hdnSelectedLong.Value += longti + ",";
                    }
                }
            }

            string script = string.Empty;
            string scriptPageLoad = "<script>";
            scriptPageLoad += " FencingPolygon(1,1); ";
            scriptPageLoad += "</script>";
            // FencingPolygon is asked to draw the polygon from the hidden latitude and longitude
            // lists filled above.
            ScriptManager.RegisterStartupScript(this, this.GetType(), "viewLandmark", scriptPageLoad, false);
            // The selection is consumed here, so a second call in the same request takes the plain
            // branch.
            hdnSelectLandamrkIdsRow.Value = "";
        }
        else
        {
            ds = objgeo.GetLandmarkDetails(landmarkIds);
            grvLandmarkIds.DataSource = ds;
            grvLandmarkIds.DataBind();
            // This branch does not touch the check boxes, so rows start unchecked.
            Session["LandamarkIdsGrid"] = ds;
            dt_Landmarkvalue = ds.Tables[0];
        }
    }
    /// <summary>
    /// Binds the geofence grid and keeps its DataSet in session; an empty result leaves the grid
    /// unchanged.
    /// </summary>
    private void BindFencingGridview(int fecningId)
    {

        DataSet ds = new DataSet();
        ds = objgeo.GetFencingDetails(fecningId);
        if (ds.Tables.Count > 0 && ds.Tables[0].Rows.Count > 0)
        {
            grvFencing.Visible = true;
            grvFencing.DataSource = ds;
            grvFencing.DataBind();
            Session["FencingGrid"] = ds;
        }
    }
    #region Access Rights
    /// <summary>
    /// Applies the add, view, modify and delete privileges for this screen and the current user
    /// group. It queries only once per page lifetime because the DataSet is then held in ViewState.
    /// </summary>
    private void UserRights()
    {
        if (this.ViewState["vs_ds_Checkuser"] == null)
        {
            ds_Checkuser = objCheckUser.checkRights(286, Convert.ToInt32(Session["userGroup_Id"]), "");
            this.ViewState["vs_ds_Checkuser"] = ds_Checkuser;
        }
        else
        {
            ds_Checkuser = (DataSet)this.ViewState["vs_ds_Checkuser"];
        }
        // Only the first row of the rights table is read, and a null or non-1 privilege counts as
        // denied.
        if (ds_Checkuser.Tables[0].Rows.Count > 0)
        {
            if (ds_Checkuser.Tables[0].Rows[0]["addPrv"] != DBNull.Value && Convert.ToInt32(ds_Checkuser.Tables[0].Rows[0]["addPrv"]) == 1)
            {
                lnkbtnSave.Visible = true;
                this.ViewState["CanAdd"] = true;

            }
            else
            {
                lnkbtnSave.Visible = false;
                this.ViewState["CanAdd"] = false;
            }
            if (ds_Checkuser.Tables[0].Rows[0]["viewPrv"] != DBNull.Value && Convert.ToInt32(ds_Checkuser.Tables[0].Rows[0]["viewPrv"]) == 1)
            {
                this.ViewState["CanView"] = true;

            }
            else
            {
                this.ViewState["CanView"] = false;
                grvLandmarks.Visible = false;

            }

            // Column 1 of the landmark grid follows the modify privilege and column 2 the delete
            // privilege, so the column order in the markup must match these indexes.
            if (ds_Checkuser.Tables[0].Rows[0]["modifyPrv"] != DBNull.Value && Convert.ToInt32(ds_Checkuser.Tables[0].Rows[0]["modifyPrv"]) == 1)
            {
                grvLandmarks.Columns[1].Visible = true;

            }
            else
            {
                grvLandmarks.Columns[1].Visible = false;
            }
            if (ds_Checkuser.Tables[0].Rows[0]["deletePrv"] != DBNull.Value && Convert.ToInt32(ds_Checkuser.Tables[0].Rows[0]["deletePrv"]) == 1)
            {
                lnkbtnDelete.Visible = true;
                grvLandmarks.Columns[2].Visible = true;

            }
            else
            {
                lnkbtnDelete.Visible = false;
                grvLandmarks.Columns[2].Visible = false;
            }

        }
        else
        {
            // No rights row means no access to the screen, and Response.Redirect ends the request
            // here.
            Response.Redirect("MasterLandingPage.aspx");
        }
    }
    #endregion
    #region Label Captionchange

    /// <summary>
    /// Fills captions from the resource manager using the thread's current culture; a key missing
    /// from the resources gives a null caption.
    /// </summary>
    private void LoadStrings(CultureInfo ci)
    {
        //Label Caption Changes
        lblfenchType.Text = rm.GetString("fenchType", ci);
        lblLocat.Text = rm.GetString("LocationName", ci);
        lblDescript.Text = rm.GetString("Description", ci);
        lblAddress.Text = rm.GetString("Address", ci);
        lbllatelng.Text = rm.GetString("LatLng", ci);
        btnAddress.Text = rm.GetString("LocateMe", ci);
        // The two non-breaking spaces pad the caption; ibEdit_Click and btn_Add_Click use the same
        // prefix when they switch the caption.
        lnkbtnSave.Text = "&nbsp;&nbsp;" + rm.GetString("AddLocation", ci);
        lblcompany.Text = rm.GetString("EntranceMaster_Company", ci);
        btnCancel.Text = rm.GetString("btn_Cancel", ci);
    }
    #endregion
    /// <summary>
    /// Save Record
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    protected void lnkbtnSave_Click(object sender, System.EventArgs e)
    {
        // Validation runs in this order: location name first, then the fields required by the
        // chosen type. The placeholder type "0" passes without any address or coordinate check.
        if (txtLocationName.Text == string.Empty)
        {
            Message("Enter Location Name");
            return;
        }
        else
        {
            if (ddlType.SelectedItem.Value == "addr")
            {
                if (txtstreet.Text == string.Empty)
                {
                    Message("Enter Address");
                    return;
                }
            }
            else if (ddlType.SelectedItem.Value == "ltlng")
            {
                if (txtlat.Text == string.Empty)
                {
                    Message("Enter Address");
                    return;
                }
                if (txtlong.Text == string.Empty)
                {
                    Message("Enter Address");
                    return;
                }
            }
        }
        // When a record is being edited, an empty string is sent instead of the typed name.
        bool checkDup = objgeo.CheckDuplicateLandmarkName(this.ViewState["Id"] != null ? "" : txtLocationName.Text.Trim());
        if (checkDup == true)
        {
            // The alert script also re-shows the controls for the selected type and recentres the
            // map after the postback. The element id ctl00_BodyContentPH_ddlType depends on the
            // master page's control naming.
            string strDupScript = "<script>alert('Given Location Name is already available, please give some other name');showControls(document.getElementById('ctl00_BodyContentPH_ddlType').selectedIndex);SetCenter();</script>";
            ScriptManager.RegisterStartupScript(this.Page, this.GetType(), "regJSDupLandmark", strDupScript, false);
            txtLocationName.Focus();
            return;
        }



        int radius = 0;
        // An empty radius box saves 0. Text that is not a whole number throws FormatException, and
        // a value outside -32768 to 32767 throws OverflowException from Convert.ToInt16.
        if (Convert.ToString(txtRadius.Text) != "")
        {
            radius = Convert.ToInt16(txtRadius.Text);
        }
        else
        {
            radius = 0;
        }


        // The type's display text is saved, not its value, and ibEdit_Click maps it back by
        // comparing with "Street Address". The mode is "I" while ViewState Id is null and "U"
        // after ibEdit_Click has set it. The id sent is strEditLandMarkId, or 0 for a new row.
        objgeo.InsertGeoLocationDetails(Convert.ToString(ddlType.SelectedItem.Text), Convert.ToString(txtLocationName.Text), Convert.ToInt32(radius), Convert.ToString(txtLocationDesc.Text),
Convert.ToString(txtstreet.Text), Convert.ToString(txtcity.Text), Convert.ToString(txtstate.Text), Convert.ToString(txtCountry.Text), Convert.ToString(txtlat.Text),
Convert.ToString(txtlong.Text), Convert.ToString(Session["EmpAutoID"]), (this.ViewState["Id"] == null ? "I" : "U"), (this.ViewState["strEditLandMarkId"] == null ? 0 : Convert.ToInt64(this.ViewState["strEditLandMarkId"])));
        if (this.ViewState["Id"] == null)
        {
            Altermessage("add");
        }
        else
        {
            Altermessage("modify");
        }
        // Both the landmark grid and the picker list are refreshed so a new or changed landmark
        // can be chosen for fencing at once.
        BindGridview(0);
        BindLandamrkIdsGridView(0);
    }
    /// <summary>
    /// Builds the success alert: "add" selects the saved text and any other value selects the
    /// modified text. The alert is registered under the fixed key "Alert".
    /// </summary>
    private void Altermessage(string isAddOrupdate)
    {
        string scriptPageLoad = "";
        scriptPageLoad += "<script language='javascript'>";

        string msg = isAddOrupdate == "add" ? "Location Details Saved Successfully" : "Location Details Modified Successfully";
        scriptPageLoad += "showControls(document.getElementById('ctl00_BodyContentPH_ddlType').selectedIndex);alert('" + msg + "');";

        scriptPageLoad += "</script>";
        ScriptManager.RegisterStartupScript(this, this.GetType(), "Alert", scriptPageLoad, false);
    }

    /// <summary>
    /// Bind Location
    /// </summary>
    public void GetLandmarkStatus()
    {
        // Items survive postbacks in ViewState, so they are added only when the list is empty. The
        // index order (placeholder 0, address 1, coordinates 2) is relied on by ibEdit_Click and
        // the showControls calls.
        if (ddlType.Items.Count == 0)
        {
            ListItem li = new ListItem();
            li.Text = "--- Select----";
            li.Value = "0";
            ddlType.Items.Add(li);
            ListItem li2 = new ListItem();
            li2.Text = "Street Address";
            li2.Value = "addr";
            ddlType.Items.Add(li2);
            ListItem li3 = new ListItem();
            li3.Text = "Map Coordinates";
            li3.Value = "ltlng";
            ddlType.Items.Add(li3);
            ddlType.SelectedIndex = 0;
        }
    }
    /// <summary>
    /// Get map Address
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    protected void btnAddress_Click(object sender, System.EventArgs e)
    {
        // Geocoding happens in the browser; the handler only queues showControls and showAddress,
        // with the grid as the registering control.
        string script = string.Empty;
        string scriptPageLoad = "<script>";
        scriptPageLoad += "showControls(document.getElementById('ctl00_BodyContentPH_ddlType').selectedIndex);";
        scriptPageLoad += "showAddress(); ";
        scriptPageLoad += "</script>";
        ScriptManager.RegisterStartupScript(grvLandmarks, this.GetType(), "viewLandmark", scriptPageLoad, false);
    }


    /// <summary>
    /// Rebinds the landmark grid after a save, edit or delete and leaves its table in
    /// dt_Landmarkvalue, replacing the picker table that Page_Load stored there.
    /// </summary>
    public void BindGridview(int landMarkID)
    {
        if (this.ViewState["CanView"] != null && Convert.ToBoolean(this.ViewState["CanView"]) == false)
        {
            grvLandmarks.Visible = false;
            return;
        }
        DataSet ds = new DataSet();
        ds = objgeo.GetLandmarkDetails(landMarkID);
        if (ds.Tables.Count > 0 && ds.Tables[0].Rows.Count > 0)
        {
            grvLandmarks.Visible = true;
            grvLandmarks.DataSource = ds;
            grvLandmarks.DataBind();
            dt_Landmarkvalue = ds.Tables[0];

        }
    }
    /// <summary>
    /// Edit grdview records
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    protected void ibEdit_Click(object sender, System.EventArgs e)
    {
        LinkButton btnsender = (LinkButton)sender;
        // The command argument is the row key of the clicked landmark.
        string srtQueryStringValue = btnsender.CommandArgument.ToString();

        // Clicking edit again on the row already open does nothing, so the form keeps the user's
        // unsaved changes; btnCancel_Click clears the key so the row can be reopened.
        if (this.ViewState["strEditLandMarkId"] == null || this.ViewState["strEditLandMarkId"].ToString() != srtQueryStringValue)
        {
            ClearFields(this);
            // Each value is fetched from the bound grid by row key, which is why Page_Load binds
            // the grid on postbacks too.
            string option = Convert.ToString(grvLandmarks.GetRowValuesByKeyValue(srtQueryStringValue, new string[] { "Options" }));
            string LocationName = Convert.ToString(grvLandmarks.GetRowValuesByKeyValue(srtQueryStringValue, new string[] { "LocationName" }));
            string radius = Convert.ToString(grvLandmarks.GetRowValuesByKeyValue(srtQueryStringValue, new string[] { "Radius" }));
            string Description = Convert.ToString(grvLandmarks.GetRowValuesByKeyValue(srtQueryStringValue, new string[] { "Description" }));
            // Line breaks are stripped so the address fits the single-line street box.
            string Address = Convert.ToString(grvLandmarks.GetRowValuesByKeyValue(srtQueryStringValue, new string[] { "Address" })).Replace("\r\n", "");
            string latitude = Convert.ToString(grvLandmarks.GetRowValuesByKeyValue(srtQueryStringValue, new string[] { "latitude" }));
            string longitude = Convert.ToString(grvLandmarks.GetRowValuesByKeyValue(srtQueryStringValue, new string[] { "longitude" }));
            string state = Convert.ToString(grvLandmarks.GetRowValuesByKeyValue(srtQueryStringValue, new string[] { "State" }));
            string city = Convert.ToString(grvLandmarks.GetRowValuesByKeyValue(srtQueryStringValue, new string[] { "City" }));
            string country = Convert.ToString(grvLandmarks.GetRowValuesByKeyValue(srtQueryStringValue, new string[] { "Country" }));
            // Setting Id switches the next save to update mode.
            this.ViewState["Id"] = srtQueryStringValue;

            // Any option text other than "Street Address" is treated as map coordinates (index 2).
            ddlType.SelectedIndex = option == "Street Address" ? Convert.ToInt16(1) : 2;
            txtLocationName.Text = LocationName;
            txtRadius.Text = radius;
            txtLocationDesc.Text = Description;
            txtstreet.Text = Address;
            txtlat.Text = latitude;
            txtlong.Text = longitude;
            txtstate.Text = state;
            txtcity.Text = city;
            txtCountry.Text = country;

            string scriptMpas = "<script>showControls(document.getElementById('ctl00_BodyContentPH_ddlType').selectedIndex);";
            // For a street address the map control is reloaded before the address is plotted; for
            // coordinates only showAddress runs.
            if (ddlType.SelectedIndex == 1)
            {
                scriptMpas += "loadMapControl(); showAddress();";
            }
            else
            {
                scriptMpas += "showAddress();";
            }
            scriptMpas += "collapeshow();";
            scriptMpas += "</script>";
            // A new GUID key gives each registration its own key, so this script is not dropped as
            // a repeat of an earlier one.
            ScriptManager.RegisterStartupScript(grvLandmarks, this.GetType(), Guid.NewGuid().ToString(), scriptMpas, false);
            // Both update panels are refreshed because the form inputs and the landmark grid lie
            // in different panels.
            updPanel.Update();
            UpdPanel3.Update();
            this.ViewState["strEditLandMarkId"] = srtQueryStringValue;
            BindGridview(0);
            lnkbtnSave.Text = "&nbsp;&nbsp;" + Convert.ToString(rm.GetString("ModifyLoaction", ci));
            landamarkDiv.Visible = true;
            landmarkGrid.Visible = false;
            // While editing, the list and the bulk delete are hidden and the form is shown;
            // btnCancel_Click and btn_Back_Click restore them.
            lnkbtnDelete.Visible = false;
            btn_Add.Visible = false;
        }
    }

    /// <summary>
    /// Delete grdview records
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    protected void ibDelete_Click(object sender, System.EventArgs e)
    {

        // Deletes a single landmark from its row link. Rows whose landmark is in use have this
        // link disabled by grvLandmarks_HtmlRowCreated, and this handler makes no usage check of
        // its own.
        LinkButton btnsender = (LinkButton)sender;
        string srtQueryStringValue = btnsender.CommandArgument.ToString();
        if (srtQueryStringValue != null)
        {
            // The id is passed as a string, the same form lnkbtnDelete_Click uses for a comma
            // list.
            objgeo.DeleteGEOLocationDetails(Convert.ToString(srtQueryStringValue));
            BindGridview(0);
            BindLandamrkIdsGridView(0);
            UpdPanel3.Update();
            ClearFields(this);



            string scriptt = "";
            scriptt += "<script language='javascript'>";
            scriptt += "alert('Location Details Deleted Successfully');";

            scriptt += "</script>";
            ScriptManager.RegisterStartupScript(this, this.GetType(), "Alert", scriptt, false);
        }
    }
    /// <summary>
    /// Clear the Controls
    /// </summary>
    /// <param name="ctrl"></param>
    public void ClearFields(Control ctrl)
    {
        // Resets the landmark inputs and queues a fresh map load under a new GUID key; the
        // addScriptTags flag wraps the call in script tags. The ctrl argument does not affect
        // which controls are cleared.
        txtcity.Text = string.Empty;
        txtCountry.Text = string.Empty;
        txtlat.Text = string.Empty;
        txtLocationDesc.Text = string.Empty;
        txtLocationName.Text = string.Empty;
        txtlong.Text = string.Empty;
        txtRadius.Text = string.Empty;
        txtstate.Text = string.Empty;
        txtstreet.Text = string.Empty;
        ddlType.SelectedIndex = 0;

        ScriptManager.RegisterStartupScript(this.btnCancel, this.GetType(), Guid.NewGuid().ToString(), "loadMapControl();", true);
    }
    /// <summary>
    /// Clear the Controls
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    protected void btnCancel_Click(object sender, System.EventArgs e)
    {
        // Leaves edit mode by clearing both edit keys so the next save inserts; the inputs stay
        // disabled when the user lacks add rights.
        this.ViewState["strEditLandMarkId"] = null;
        this.ViewState["Id"] = null;
        if (this.ViewState["CanAdd"] != null && Convert.ToBoolean(this.ViewState["CanAdd"]) == false)
        {
            ControlVisibility(false);
        }
        else
        {
            ControlVisibility(true);
        }
        grvLandmarks.Selection.UnselectAll();
        ClearFields(this.btnCancel);
        // showControls gets the index after ClearFields has reset it, so it receives 0, the
        // placeholder index.
        ScriptManager.RegisterClientScriptBlock(this.ddlType, this.GetType(), Guid.NewGuid().ToString(), "showControls(" + ddlType.SelectedIndex + ");", true);
        btn_Add.Visible = true;
        landamarkDiv.Visible = false;
        landmarkGrid.Visible = true;
        lnkbtnDelete.Visible = true;
    }
    /// <summary>
    /// Enables or disables every landmark input and the locate button together.
    /// </summary>
    private void ControlVisibility(bool isEnable)
    {
        ddlType.Enabled = isEnable;
        txtLocationName.Enabled = isEnable;
        txtRadius.Enabled = isEnable;
        txtLocationDesc.Enabled = isEnable;
        txtstreet.Enabled = isEnable;
        txtcity.Enabled = isEnable;
        txtstate.Enabled = isEnable;
        txtCountry.Enabled = isEnable;
        txtlat.Enabled = isEnable;
        txtlong.Enabled = isEnable;
        btnAddress.Enabled = isEnable;
    }

    /// <summary>
    /// Delete List Bind
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    protected void lnkbtnDelete_Click(object sender, System.EventArgs e)
    {

        // hdnSelectRow holds the comma-separated ids of the checked grid rows, filled in the
        // browser.
        if (hdnSelectRow.Value != string.Empty && hdnSelectRow.Value != null)
        {
            string[] strArray = objLeave.commaStringToArray(hdnSelectRow.Value);
            // Every selected landmark is checked for use before anything is deleted, so one used
            // landmark stops the whole batch. Example: "4,9" with 9 in use shows the refusal and
            // deletes neither. An id that is not an integer throws FormatException.
            for (int i = 0; i < strArray.Length; i++)
            {
                int IsUsed = objgeo.CheckGEOLocationUtilization(Convert.ToInt32(strArray[i]));
                if (IsUsed > 0)
                {
                    Message("Location cant be deleted");
                    return;
                }
            }
            // The whole comma list is passed in one call.
            objgeo.DeleteGEOLocationDetails(Convert.ToString(hdnSelectRow.Value));
            BindGridview(0);
            UpdPanel3.Update();
            BindLandamrkIdsGridView(0);
            Message("Location details was deleted Successfully");

        }

        else
        {
            // The DeletionRecordAlert message is shown when nothing is selected.
            Message(rm.GetString("DeletionRecordAlert", ci));
        }

    }
    /// <summary>
    /// Grid view data bount 
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    protected void grvLandmarks_HtmlRowCreated(object sender, DevExpress.Web.ASPxGridViewTableRowEventArgs e)
    {
        // Runs for each rendered data row and makes one usage query per row. Landmarks in use get
        // a disabled check box and delete link, so they cannot be picked for deletion.
        if (e.RowType == DevExpress.Web.GridViewRowType.Data)
        {
            HtmlInputCheckBox selectCheckbox = (HtmlInputCheckBox)(grvLandmarks.FindRowCellTemplateControl(e.VisibleIndex, null, "chkSelect"));
            if (selectCheckbox != null)
            {
                geoLandMarkID = Convert.ToInt16(e.GetValue("id"));
                int isUsed = objgeo.CheckGEOLocationUtilization(geoLandMarkID);
                LinkButton lnkDelete = (LinkButton)(grvLandmarks.FindRowCellTemplateControl(e.VisibleIndex, null, "ibDelete"));
                if (isUsed > 0)
                {
                    selectCheckbox.Disabled = true;
                    if (lnkDelete != null)
                    {
                        lnkDelete.Enabled = false;
                        // Clearing OnClientClick removes any client-side handler from the disabled
                        // link.
                        lnkDelete.OnClientClick = null;

                    }
                }
                else
                {

                    selectCheckbox.Disabled = false;
                    if (lnkDelete != null)
                    {
                        lnkDelete.Enabled = true;

                    }
                }
            }
        }
    }
    /// <summary>
    /// Rise callback event
    /// </summary>
    /// <param name="eventArgument"></param>
    public void RaiseCallbackEvent(string eventArgument)
    {

    }
    string callbackResult;
    public string GetCallbackResult()
    {
        return callbackResult;
    }
    #region Fencing
    protected void btnFencing_Click(object sender, System.EventArgs e)
    {
        // Polygon drawing happens in the browser; the handler only queues the client functions
        // under the key viewLandmark.
        string script = string.Empty;
        string scriptPageLoad = "<script>";
        scriptPageLoad += "showControls(document.getElementById('ctl00_BodyContentPH_ddlType').selectedIndex);";
        scriptPageLoad += "Fencingpolygon(); ";
        scriptPageLoad += "</script>";
        ScriptManager.RegisterStartupScript(grvLandmarks, this.GetType(), "viewLandmark", scriptPageLoad, false);
    }
    /// <summary>
    /// Loads the companies visible to the user's group and level rights. An empty result leaves the
    /// dropdown unbound, and ds.Tables[0] requires at least one table in the result.
    /// </summary>
    private void CompanyBinding()
    {
        DataSet ds = new DataSet();
        ds = objShift.SelectCompany(gstrUserGroupName, Convert.ToString(Session["LevelRights"]), 0);
        if (ds != null)
        {
            if (ds.Tables[0].Rows.Count > 0)
            {
                BindDropDown(ds, ddlCompany);

            }
        }
    }
    /// <summary>
    /// Binds company names as text and ids as values, then adds tooltips.
    /// </summary>
    private void BindDropDown(DataSet dsCompany, DropDownList ddl)
    {

        ddl.DataSource = dsCompany;
        ddl.DataTextField = "CompanyName";
        ddl.DataValueField = "CompanyId";
        ddl.DataBind();
        FillTitle(ddl);
    }
    private void FillTitle(DropDownList ddl)
    {
        foreach (ListItem item in ddl.Items)
        {
            // The title attribute shows each item's full text as a tooltip.
            item.Attributes.Add("title", item.Text);
        }
    }
    protected void lbtnAddFencing_Click(object sender, EventArgs e)
    {
        LoadLandmarkGrid();
    }
    /// <summary>
    /// Saves a geofence from the landmark selection, then returns to the fence list. With
    /// hdnSelectLandamrkIdsRow set, the ids are rebuilt from dt_Landmarkvalue into
    /// hdnSelectedLandmarkValue; otherwise the comma list in hdnSelectRow is used as is. The mode
    /// is insert while ViewState FencingId is empty, and update with that id after
    /// ibtnFencingEdit_Click.
    /// </summary>
    private void LoadLandmarkGrid()
    {
        if (hdnSelectLandamrkIdsRow.Value != "")
        {
            List<string> arraySelectedDevice = hdnSelectLandamrkIdsRow.Value.Split(',').ToList();
            Int16 i = 0;

            if (dt_Landmarkvalue.Rows.Count > 0)
            {
                // A single cursor walks the selection in step with the table and moves on only
                // when the current id matches, so ids must appear in the same order as the table
                // rows. Example: selection "3,7" over rows 1, 3, 5, 7 matches 3 then 7; selection
                // "7,3" matches only 7.
                foreach (DataRow dr in dt_Landmarkvalue.Rows)
                {
                    if (arraySelectedDevice.Count == i)
                    {
                        break;
                    }
                    if (Convert.ToString(dr["id"]) == arraySelectedDevice[i])
                    {
                        hdnSelectedLandmarkValue.Value += arraySelectedDevice[i] + ",";
                        // Coordinates are appended along with each id, so FencingPolygon gets
                        // three aligned lists.
                        hdnSelectedLat.Value += (dr["latitude"]) + ",";
                        hdnSelectedLong.Value += (dr["longitude"]) + ",";
                        i++;

                    }

                }

            }

            string script = string.Empty;
            string scriptPageLoad = "<script>";
            scriptPageLoad += " FencingPolygon(1,1); ";
            scriptPageLoad += "</script>";
            ScriptManager.RegisterStartupScript(this, this.GetType(), "viewLandmark", scriptPageLoad, false);
            // An empty company dropdown yields an empty SelectedValue, which Convert.ToInt32
            // rejects with FormatException.
            CompanyID = Convert.ToInt32(ddlCompany.SelectedValue);
            string name = Convert.ToString(txtFencName.Text);
            int empId = Convert.ToInt32(EmployeeID);
            string landmarkId = Convert.ToString(hdnSelectedLandmarkValue.Value);
            // All four values must be present; otherwise nothing is saved, no message is shown,
            // and only the view switch below happens. The id list keeps its trailing comma, e.g.
            // "3,7,".
            if (CompanyID != 0 && name != "" && empId != 0 && landmarkId != "")
            {
                DataSet ds = new DataSet();
                if (Convert.ToString(this.ViewState["FencingId"]) == "")
                {
                    objgeo.InsertUpdateGeoFencing("I", name, CompanyID, empId, landmarkId, 0);
                    ScriptManager.RegisterStartupScript(this, this.GetType(), "Alert", "alert('Geofecning saved sucessfully')", true);
                    // After saving, the fence grid and the landmark picker are rebound and their
                    // panel refreshed so the new fence is listed.
                    BindFencingGridview(0);
                    BindLandamrkIdsGridView(0);
                    UpdPanel4.Update();
                }
                else
                {
                    objgeo.InsertUpdateGeoFencing("U", name, CompanyID, empId, landmarkId, Convert.ToInt32(this.ViewState["FencingId"]));
                    ScriptManager.RegisterStartupScript(this, this.GetType(), "Alert", "alert('Geofecing modify sucessfully')", true);
                    BindFencingGridview(0);
                    BindLandamrkIdsGridView(0);
                    UpdPanel4.Update();
                }
            }
        }
        else
        {
            //load map
            string script = string.Empty;
            string scriptPageLoad = "<script>";
            scriptPageLoad += " FencingPolygon(1,1); ";
            scriptPageLoad += "</script>";
            ScriptManager.RegisterStartupScript(this, this.GetType(), "viewLandmark", scriptPageLoad, false);
            CompanyID = Convert.ToInt32(ddlCompany.SelectedValue);
            string name = Convert.ToString(txtFencName.Text);
            int empId = Convert.ToInt32(EmployeeID);
            // In this branch the landmark grid's checked-row list, the same field
            // lnkbtnDelete_Click reads, becomes the fence's landmark list.
            string landmarkId = Convert.ToString(hdnSelectRow.Value);

            if (CompanyID != 0 && name != "" && empId != 0 && landmarkId != "")
            {
                DataSet ds = new DataSet();

                if (Convert.ToString(this.ViewState["FencingId"]) == "")
                {
                    objgeo.InsertUpdateGeoFencing("I", name, CompanyID, empId, landmarkId, 0);
                    ScriptManager.RegisterStartupScript(this, this.GetType(), "Alert", "alert('Geofecning saved sucessfully')", true);
                    BindFencingGridview(0);
                    BindLandamrkIdsGridView(0);
                    UpdPanel4.Update();
                }
                else
                {
                    objgeo.InsertUpdateGeoFencing("U", name, CompanyID, empId, landmarkId, Convert.ToInt32(this.ViewState["FencingId"]));
                    ScriptManager.RegisterStartupScript(this, this.GetType(), "Alert", "alert('Geofecing modify sucessfully')", true);
                    BindFencingGridview(0);
                    BindLandamrkIdsGridView(0);
                    UpdPanel4.Update();
                }
            }

        }

        // Whether or not a save happened, the fence list is shown again and the entry form hidden.
        FencingGrid.Visible = true;
        lbtnFecingAdd.Visible = true;
        lbtnFencingDelete.Visible = false;
        FencingDiv.Visible = false;
    }

    protected void grvLandmarkFencing_HtmlRowCreated(object sender, DevExpress.Web.ASPxGridViewTableRowEventArgs e)
    {
        // Applies the same per-row guard as grvLandmarks_HtmlRowCreated, for fences: fences in use
        // get a disabled check box and delete link, at the cost of one usage query per row.
        if (e.RowType == DevExpress.Web.GridViewRowType.Data)
        {
            HtmlInputCheckBox selectCheckbox = (HtmlInputCheckBox)(grvFencing.FindRowCellTemplateControl(e.VisibleIndex, null, "chkSelect"));
            if (selectCheckbox != null)
            {
                geoFencingID = Convert.ToInt16(e.GetValue("FencingId"));
                int isUsed = objgeo.CheckGEOFencingUtilization(geoFencingID);
                LinkButton lnkDelete = (LinkButton)(grvFencing.FindRowCellTemplateControl(e.VisibleIndex, null, "ibFencingDelete"));
                if (isUsed > 0)
                {
                    selectCheckbox.Disabled = true;
                    if (lnkDelete != null)
                    {
                        lnkDelete.Enabled = false;
                        lnkDelete.OnClientClick = null;

                    }
                }
                else
                {

                    selectCheckbox.Disabled = false;
                    if (lnkDelete != null)
                    {
                        lnkDelete.Enabled = true;

                    }
                }
            }
        }
    }
    protected void ibtnFencingEdit_Click(object sender, EventArgs e)
    {
        // Opens a fence for editing by filling the company and name from the grid row. Its stored
        // landmark list is fed to BindLandamrkIdsGridView, which checks the matching rows, fills
        // the hidden coordinate lists and draws the polygon. Reopening the fence already being
        // edited does nothing until lbtnCancel_Click clears the key.
        LinkButton btnsender = (LinkButton)sender;
        string srtQueryStringValue = btnsender.CommandArgument.ToString();

        if (this.ViewState["strEditFencingId"] == null || this.ViewState["strEditFencingId"].ToString() != srtQueryStringValue)
        {
            ClearFields(this);
            string company = Convert.ToString(grvFencing.GetRowValuesByKeyValue(srtQueryStringValue, new string[] { "CompanyId" }));
            string fencingName = Convert.ToString(grvFencing.GetRowValuesByKeyValue(srtQueryStringValue, new string[] { "Fencing_Name" }));
            string landmarkId = Convert.ToString(grvFencing.GetRowValuesByKeyValue(srtQueryStringValue, new string[] { "LandmarkId" }));
            // Setting FencingId turns the next save in LoadLandmarkGrid into an update of this
            // fence.
            this.ViewState["FencingId"] = srtQueryStringValue;
            // FindByValue returns null for an unknown company, IndexOf then gives -1, and the
            // dropdown ends with no selection.
            ddlCompany.SelectedIndex = ddlCompany.Items.IndexOf(ddlCompany.Items.FindByValue(company));
            txtFencName.Text = fencingName;
            hdnSelectLandamrkIdsRow.Value = landmarkId;
            BindLandamrkIdsGridView(0);
            //load map
            FencingDiv.Visible = true;
            FencingGrid.Visible = false;
            string script = string.Empty;
            string scriptPageLoad = "<script>";
            scriptPageLoad += "FencingPolygon(1,1);";

            scriptPageLoad += "</script>";
            ScriptManager.RegisterStartupScript(grvFencing, this.GetType(), Guid.NewGuid().ToString(), scriptPageLoad, false);
            UpdPanel2.Update();
            landmarkGrid.Visible = true;
            this.ViewState["strEditFencingId"] = srtQueryStringValue;
            BindFencingGridview(0);
            lbtnAddFencing.Text = "&nbsp;&nbsp;" + "Modify Fencing";
            lbtnFecingAdd.Visible = false;
            lbtnFencingDelete.Visible = false;
        }
    }
    protected void ibFencingDelete_Click(object sender, EventArgs e)
    {
        // Deletes one fence from its row link; fences in use have this link disabled in
        // grvLandmarkFencing_HtmlRowCreated, and this handler makes no usage check of its own.
        LinkButton btnsender = (LinkButton)sender;
        string srtQueryStringValue = btnsender.CommandArgument.ToString();
        if (srtQueryStringValue != null)
        {
            objgeo.DeleteGEOFencingDetails(Convert.ToString(srtQueryStringValue));
            BindFencingGridview(0);
            ClearFecningFields();
            string script3 = "";
            script3 += "<script language='javascript'>";
            script3 += "alert('Geofencing Details Deleted Successfully');";
            script3 += "</script>";
            ScriptManager.RegisterStartupScript(this, this.GetType(), "Alert", script3, false);

        }
    }
    private void ClearFecningFields()
    {
        // Resets the fence inputs and the picker, refreshes the three panels that hold them, and
        // reloads the map under a unique key.
        ddlCompany.SelectedIndex = 0;
        txtFencName.Text = "";

        BindLandamrkIdsGridView(0);
        UpdPanel2.Update();
        UpdPanel3.Update();
        UpdPanel4.Update();
        ScriptManager.RegisterStartupScript(this, this.GetType(), Guid.NewGuid().ToString(), "loadMapControl();", true);
    }
    protected void lbtnFencingDelete_Click(object sender, EventArgs e)
    {
        // Follows the same batch rule as lnkbtnDelete_Click: any fence in hdnSelectFencingRow that
        // is in use stops the delete of all of them.
        if (hdnSelectFencingRow.Value != string.Empty && hdnSelectFencingRow.Value != null)
        {
            string[] strArray = objLeave.commaStringToArray(hdnSelectFencingRow.Value);
            for (int i = 0; i < strArray.Length; i++)
            {
                int IsUsed = objgeo.CheckGEOFencingUtilization(Convert.ToInt32(strArray[i]));
                if (IsUsed > 0)
                {
                    Message("Geofencing cant be deleted");
                    return;
                }
            }
            objgeo.DeleteGEOFencingDetails(Convert.ToString(hdnSelectFencingRow.Value));
            BindFencingGridview(0);
            ClearFecningFields();
            Message("Geofencing details was deleted Successfully");

        }

        else
        {
            Message(rm.GetString("DeletionRecordAlert", ci));
        }

    }
    /// <summary>
    /// Cancel Button for Fencing
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    protected void lbtnCancel_Click(object sender, EventArgs e)
    {
        // Clears the edit key and the grid selection so the same fence can be reopened, then
        // resets the fence inputs.
        this.ViewState["strEditFencingId"] = null;
        grvFencing.Selection.UnselectAll();
        ClearFecningFields();
    }
    #endregion

    #region Btn Click
    protected void btn_Landmark_blur_Click(object sender, EventArgs e)
    {
        // Rebinds the landmark grid when this button is triggered.
        BindLandmarkGridview(0);
    }
    protected void btn_Add_Click(object sender, EventArgs e)
    {
        // Shows the empty landmark form in add mode and registers the map library and
        // loadMapControl again, because on postbacks Page_Load does not register them.
        landamarkDiv.Visible = true;
        landmarkGrid.Visible = false;
        lnkbtnDelete.Visible = false;
        string script = string.Empty;
        StringBuilder googleMapScript = new StringBuilder();
        googleMapScript.Append("<script type='text/javascript' src='" + System.Configuration.ConfigurationManager.AppSettings["googleMapKey"].ToString() + "'></script>");
        Page.ClientScript.RegisterStartupScript(this.GetType(), "scriptsKey", googleMapScript.ToString());
        string scriptPageLoad = "";
        scriptPageLoad += "<script language='javascript'>";
        scriptPageLoad += "loadMapControl();";
        scriptPageLoad += "</script>";
        Page.RegisterStartupScript("MaxLengthh", scriptPageLoad);
        btn_Add.Visible = false;
        // Restores the add caption, which ibEdit_Click may have changed to the modify caption.
        lnkbtnSave.Text = "&nbsp;&nbsp;" + rm.GetString("AddLocation", ci);
    }
    protected void btn_Back_Click(object sender, EventArgs e)
    {
        // Returns to the landmark list view.
        btn_Add.Visible = true;
        landamarkDiv.Visible = false;
        landmarkGrid.Visible = true;
        lnkbtnDelete.Visible = true;
    }
    protected void lbtnFecingAdd_Click(object sender, EventArgs e)
    {
        // Switches the fencing area from the list to the entry form; lbtnFencingCancel_Click
        // reverses these flags.
        FencingDiv.Visible = true;
        FencingGrid.Visible = false;
        lbtnFencingCancel.Visible = true;
        lbtnFencingDelete.Visible = false;
        lbtnFecingAdd.Visible = false;
    }
    protected void lbtnFencingCancel_Click(object sender, EventArgs e)
    {
        lbtnAddFencing.Visible = true;
        FencingDiv.Visible = false;
        FencingGrid.Visible = true;
        lbtnFencingCancel.Visible = false;
        lbtnFencingDelete.Visible = true;
        lbtnFecingAdd.Visible = true;
    }
    #endregion
    #region NOT use use code
    public void GetEmptyText(object sender, EventArgs e)
    {

        // Sets an empty-data label from the resource Alert_Norecordsfound; the sender must be a
        // Label.
        Label lblGridViewNumber = (Label)sender;
        lblGridViewNumber.Text = rm.GetString("Alert_Norecordsfound", ci);


    }







    #endregion

    protected void chkLandamrkIdsChecked_CheckedChanged(object sender, EventArgs e)
    {

    }
    protected void chkAllLandamrkIdsChecked_CheckedChanged(object sender, EventArgs e)
    {
        // Copies the header check box state to each row's check box in grvLandmarkIds; every row
        // must contain chkLandamrkIdsChecked.
        CheckBox chkAllSelectid = (CheckBox)grvLandmarkIds.HeaderRow.FindControl("chkAllLandamrkIdsChecked");
        foreach (GridViewRow gvrow in grvLandmarkIds.Rows)
        {

            CheckBox chkselectid = (CheckBox)gvrow.FindControl("chkLandamrkIdsChecked");

            if (chkAllSelectid.Checked)
            {
                chkselectid.Checked = true;
            }
            else
            {
                chkselectid.Checked = false;
            }

        }
    }
    protected void checkallLandmarkIds_CheckedChanged(object sender, EventArgs e)
    {
        CheckBox checkall = new CheckBox();
        checkall = (CheckBox)grvLandmarkIds.HeaderRow.Cells[0].FindControl("checkallLandmarkIds");
        string checkboxValues = string.Empty;
        // Sets each row's deletethis check box to the sender's checked state.
        foreach (GridViewRow gvrow in grvLandmarkIds.Rows)
        {
            checkall = (CheckBox)gvrow.Cells[0].FindControl("deletethis");
            checkall.Checked = ((CheckBox)sender).Checked;
        }
    }
    protected void checkallIds_CheckedChanged(object sender, EventArgs e)
    {
    }
    protected void NewCheck_CheckedChanged(object sender, EventArgs e)
    {
    }
    #endregion
}

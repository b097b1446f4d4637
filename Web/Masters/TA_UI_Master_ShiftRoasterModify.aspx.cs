/*
 * Edits an existing shift roster named by the Id, Nodays and companyId query values. Every request
 * checks the modify right and loads localized texts. The first request also copies those ids into
 * ViewState and loads the roster row into Session, and GenerateTable then adds one pattern
 * dropdown per place. On postbacks the dropdowns are rebuilt only by the count-change and save
 * handlers. Saving checks that the name is unique in the company and then writes the session copy
 * of the row back through UpdateShiftRoaster.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using System.Data;
using System.Web.Security;
using System.Web.UI.WebControls.WebParts;

using BusinessAccessLayer.Masters;
using BusinessAccessLayer.General;
using System.Globalization;
using System.Threading;
using System.Resources;
using System.Reflection;

using Utility;
using System.Text;
using System.Collections;
using DataAccessLayer.General;


using System.Data.SqlClient;
using System.Web.Profile;
using ASP;

public partial class Masters_TA_UI_Master_ShiftRoasterModify : Base.BasePage
{
    /// <summary>
    /// Place counter shared by GenerateTable across its loops. It starts at 1 on each request
    /// because the page object is new, and it gives dropdown ids ddl_SRoaster1, ddl_SRoaster2 and
    /// so on.
    /// </summary>
    int count = 1;
    ShiftRoasterEventData obj_ShiftRoaster = new ShiftRoasterEventData();
    DataSet ds_Shift = new DataSet();
    DataSet ds_Roaster = new DataSet();
    DataSet ds_ShiftPattern = new DataSet();
    Hashtable hs = new Hashtable();
    cls_Common objCommon = new cls_Common();
    Cls_CheckUser objCheckUser = new Cls_CheckUser();
    DataSet ds_Checkuser = new DataSet();
    ShiftEvenData objShift = new ShiftEvenData();
    string gstrUserGroupName = string.Empty;
    int RoasterId;
    int Nodays;
    int numrows;
    int numcells;
    int intCompanyId;
    string Rid;
    /// <summary>
    /// These two properties cast the context's profile and application instance to the site's
    /// generated types.
    /// </summary>
    protected new DefaultProfile Profile
    {
        get { return (DefaultProfile)base.Context.Profile; }
    }
    protected new global_asax ApplicationInstance
    {
        get { return (global_asax)base.Context.ApplicationInstance; }
    }
    ResourceManager rm;
    CultureInfo ci;
    
    /// <summary>
    /// The resource manager and culture are rebuilt on every request because later steps, including
    /// postback handlers, read rm and ci.
    /// </summary>
    protected override void Page_Load(object sender, EventArgs e)
    {
        base.Page_Load(sender, e);
        string language = Convert.ToString(Session["Session_ActiveLanguage"]);
        rm = new ResourceManager(language, Assembly.Load("App_GlobalResources"));
        ci = Thread.CurrentThread.CurrentCulture;
        site.SiteMapProvider = Convert.ToString(Session["SiteMapProvider"]);
        LoadStrings(ci);
        gstrUserGroupName = Convert.ToString(Session["UserGroupName"]);
        // Runs before the first-load branch, so postbacks also lose access when the right is
        // missing.
        UserRights();
        if (!Page.IsPostBack)
        {
            txt_RoasterName.Focus();
            // A missing query value converts to 0, and a value outside the Int16 range throws.
            RoasterId = Convert.ToInt16(Request.QueryString["Id"]);
            Nodays = Convert.ToInt16(Request.QueryString["Nodays"]);
            intCompanyId = Convert.ToInt16(Request.QueryString["companyId"]);
            CompanyBinding();
            // Fields reset on every request, so the ids are kept in ViewState for the save
            // handler.
            ViewState["companyId"] = intCompanyId;
            ViewState["RoasterId"] = RoasterId;
            ViewState["Nodays"] = Nodays;
            // ViewRoasterDetails must run before GenerateTable because it sets the count dropdown
            // that GenerateTable reads.
            ViewRoasterDetails();
            GenerateTable(Nodays);
            // Passes localized alert texts into client-side functions once the page starts.
            string strAlert = "";
            strAlert += "<script language='javascript'>";
            strAlert += "MaxLengthh('" + rm.GetString("Alert_MaximumLengthis", ci) + "');";
            strAlert += "SetAlertMessages('" + rm.GetString("Alert_SelectShiftPattern" ) + "','" + rm.GetString("Alert_ConfirmSave") + "');";
            strAlert += "</script>";
            Page.RegisterStartupScript("SetAlertMessages", strAlert);
            objCommon.menu("ShiftMaster", "69");
        }
    }
    /// <summary>
    /// Shows the name of the query's company by filtering the companies this user may see; if none
    /// match, the label keeps its markup text.
    /// </summary>
    private void CompanyBinding()
    {
        DataSet ds = new DataSet();
        ds = objShift.SelectCompany(gstrUserGroupName, Convert.ToString(Session["LevelRights"]), 0);
        if (ds != null && ds.Tables[0].Rows.Count > 0)
        {
            ds.Tables[0].DefaultView.RowFilter = "CompanyId = '" + intCompanyId + "'";
            if (ds.Tables[0].DefaultView.Count > 0)
                lblCompanyName.Text = ds.Tables[0].DefaultView[0]["CompanyName"].ToString();
        }
    }
    /// <summary>
    /// Runs on every request, so the labels, validator messages and the first count item follow the
    /// session language. The two non-breaking spaces put a gap before the button text.
    /// </summary>
    private void LoadStrings(CultureInfo ci)
    {
        lbl_IndicatesMandatoryFields.Text = rm.GetString("IndicatesMandatoryFields", ci);
        lbl_Header.Text = rm.GetString("Masters_ShiftRoster",ci);
        lbl_RoasterName.Text = rm.GetString("ShiftRoster_Name", ci);
        lbl_Nopatterns.Text = rm.GetString("ShiftRoster_NofPatterns", ci);
        RequiredFieldValidator1.ErrorMessage = rm.GetString("Req_ShiftRoasterName",ci);
        RequiredFieldValidator2.ErrorMessage = rm.GetString("Req_NumberofPatterns",ci);
        lblCompany.Text = rm.GetString("EntranceMaster_Company", ci);
        btn_Save.Text = "&nbsp;&nbsp;" + rm.GetString("btn_Save", ci);
        btn_Back.Text = "&nbsp;&nbsp;" + rm.GetString("btn_Back", ci);
        ddl_Nopatterns.Items[0].Text = rm.GetString("Select",ci);

    }

    /// <summary>
    /// The count dropdown's value wins over rows unless it is still "-Select-". The table height
    /// then steps with the count: for example, 5 falls in the 5–6 range and gives 160px, and 0
    /// gives a 0px table with no border.
    /// </summary>
    private void GenerateTable(int rows)
    {
        try
        {
            if (ddl_Nopatterns.SelectedValue != "-Select-")
            {
                numrows = Convert.ToInt16(ddl_Nopatterns.SelectedValue);
            }
            else
            {
                numrows = rows;
            }
            if (numrows != 0)
            {
                tbl_ShiftRoaster.Style.Add("border", "1px solid #c5dffc;");
            }
            if (numrows == 0)
            {
                tbl_ShiftRoaster.Style.Add("height", "0px");
                tbl_ShiftRoaster.Style.Add("border", "none");
            }
            else if (numrows >= 1 && numrows <= 2)
            {
                tbl_ShiftRoaster.Style.Add("height", "80px");
            }
            else if (numrows >= 3 && numrows <= 4)
            {
                tbl_ShiftRoaster.Style.Add("height", "120px");
            }
            else if (numrows >= 5 && numrows <= 6)
            {
                tbl_ShiftRoaster.Style.Add("height", "160px");
            }
            else if (numrows >= 7 && numrows <= 8)
            {
                tbl_ShiftRoaster.Style.Add("height", "200px");
            }
            else if (numrows >= 9 && numrows <= 10)
            {
                tbl_ShiftRoaster.Style.Add("height", "210px");
            }
            else
            {
                tbl_ShiftRoaster.Style.Add("height", "207px");
                tbl_ShiftRoaster.Style.Add("border", "1px solid #c5dffc;");
            }
            // There is one cell per row. Because any integer modulo 1 is 0, numrows keeps its
            // value, and a count below 1 becomes 1.
            numcells = 1;
            if (numrows >= 1)
            {
                if (numrows % 1 == 0)
                    numrows = numrows / 1;
                else
                    numrows = numrows + 1;
            }
            else { numrows = 1; }
            if (ddl_Nopatterns.SelectedValue != "-Select-")
            {

                // Dropdowns are added only while count is at most the selected number, so a count
                // of 4 yields ddl_SRoaster1 through ddl_SRoaster4. The divs go directly into
                // tbl_ShiftRoaster.
                for (int r = 1; r <= numrows; r++)
                {
                    TableRow row = new TableRow();
                    for (int c = 1; c <= numcells; c++)
                    {
                        if (count <=Convert.ToInt16( ddl_Nopatterns.SelectedValue))
                        {
                            TableCell cell = new TableCell();
                            HtmlGenericControl div_txtPattern = new HtmlGenericControl("div");
                            div_txtPattern.Attributes.Add("class", "col-md-2");
                            div_txtPattern.Style.Add("padding-top", "10px");
                            if (count < 10)
                            {
                                div_txtPattern.Controls.Add(new LiteralControl(rm.GetString("ShiftPattern", ci)+"&nbsp;&nbsp;"+ count));
                            }
                            else
                            {
                                div_txtPattern.Controls.Add(new LiteralControl(rm.GetString("ShiftPattern", ci) + "&nbsp;&nbsp;" + count));
                            }
                            tbl_ShiftRoaster.Controls.Add(div_txtPattern);

                            HtmlGenericControl div_ddlPattern = new HtmlGenericControl("div");
                            div_ddlPattern.Attributes.Add("class", "col-md-3");
                            div_ddlPattern.Style.Add("padding-top", "10px");
                            div_ddlPattern.Style.Add("padding-left", "14px");
                            div_ddlPattern.Style.Add("padding-right", "14px");
                            DropDownList ShiftPattern = new DropDownList();
                            ShiftPattern.CssClass = "form-control select2";
                            ShiftPattern.ID = "ddl_SRoaster" + count;
                            ShiftPattern.DataSource = FillDropDown();
                            ShiftPattern.DataValueField = "ShiftPattern_Id";
                            ShiftPattern.DataTextField = "Pattern_Name";
                            ShiftPattern.DataBind();
                            // The placeholder's value is overwritten to "0", so an unchosen place
                            // posts 0. Each item's title repeats its text for a hover hint.
                            ListItem li = new ListItem();
                            li.Text = rm.GetString("Select",ci);
                            li.Value = "-Select-";
                            ShiftPattern.Items.Insert(0, li);
                            ShiftPattern.Items[0].Value = "0";
                            foreach (ListItem l in ShiftPattern.Items)
                            {
                                l.Attributes.Add("title", l.Text);
                            }

                            // The stored pattern is preselected only on first load; on postbacks
                            // the dropdown is left at its first item.
                            if (!Page.IsPostBack)
                            {
                                ShiftPattern.SelectedValue = ShowRoasterValues(count);
                            }
                            // The client handler gets this place's number and the total count.
                            ShiftPattern.Attributes.Add("onchange", "CheckShift(this," + count + "," + Convert.ToInt16(ddl_Nopatterns.SelectedValue) + ");" + "changeShiftRoaster(" + count + ",this.id)");

                            div_ddlPattern.Controls.Add(ShiftPattern);
                            tbl_ShiftRoaster.Controls.Add(div_ddlPattern);
                            tbl_ShiftRoaster.Controls.Add(new LiteralControl("<div class='col-md-1'></div>"));
                            // Counting continues from the previous row, which keeps ids and labels
                            // unique within one build.
                            count = count + 1;
                        }
                    }
                }
            }
        }
        catch (Exception ex)
        {
            Response.Write(ex.ToString());
        }
    }

    /// <summary>
    /// Runs once per dropdown, so each place makes its own query for the query-string company. If
    /// the call fails, the error is swallowed and ds_Shift is returned as it was left.
    /// </summary>
    private DataSet FillDropDown()
    {
        try
        {
            ds_Shift = obj_ShiftRoaster.SelectShiftPatternForShiftRoster(Convert.ToInt16(Request.QueryString["companyId"]));
        }
        catch
        {
        }
        return ds_Shift;
    }

    private string ShowRoasterValues(int count)
    {
        try
        {
            ds_Roaster = obj_ShiftRoaster.GetShiftRoasterDetailsById(Convert.ToInt16(ViewState["RoasterId"]));
            ds_ShiftPattern = obj_ShiftRoaster.SelectShiftPattern(gstrUserGroupName, Convert.ToString(Session["LevelRights"]), Convert.ToInt16(Session["parentLevelId"]));
            // The place number picks the column; place 3 reads "Pattern3". That value is kept only
            // if it matches a pattern id the user's group may see.
            string col = "Pattern" + count;
            string RId = ds_Roaster.Tables[0].Rows[0][col].ToString();
            foreach (DataRow dr in ds_ShiftPattern.Tables[0].Rows)
            {
                if (dr["ShiftPattern_Id"].ToString().Trim() == RId.ToString().Trim())
                {
                    Rid = Convert.ToString(dr["ShiftPattern_Id"]);
                    return Rid;
                }
            }
        }
        catch
        {
        }
        // If no id matches or the lookup throws, the value last stored in Rid is returned: the
        // previous place's match, or null before any match.
        return Rid;
    }

    /// <summary>
    /// Loads the name and pattern count into the form and keeps the whole DataSet in Session,
    /// because the save handler writes from that copy.
    /// </summary>
    private void ViewRoasterDetails()
    {
        ds_Roaster = obj_ShiftRoaster.GetShiftRoasterDetailsById(Convert.ToInt16(ViewState["RoasterId"]));
        txt_RoasterName.Text = ds_Roaster.Tables[0].Rows[0]["ShiftRoaster_Name"].ToString();
        ddl_Nopatterns.SelectedValue = Convert.ToString( ds_Roaster.Tables[0].Rows[0]["NumberOfPatterns"]);
        Session["RoasterDetails"] = ds_Roaster;
    }

    /// <summary>
    /// Rebuilds the place dropdowns for the newly chosen count.
    /// </summary>
    protected void ddl_Nopatterns_SelectedIndexChanged(object sender, EventArgs e)
    {
        if (ddl_Nopatterns.SelectedValue != "-Select-")
        {
            GenerateTable(Convert.ToInt16(ddl_Nopatterns.SelectedValue));
        }
    }

    protected void btn_Save_Click(object sender, EventArgs e)
    {
        try
        {
            // The dynamic dropdowns exist only if rebuilt during this request.
            GenerateTable(Convert.ToInt16(ddl_Nopatterns.SelectedValue));
            // The roster's own id is passed so it does not count against its own name; 0 means the
            // name is free.
            if (obj_ShiftRoaster.CheckShiftRoasterNameUpdate(Convert.ToInt32(ViewState["companyId"]), txt_RoasterName.Text.Trim().Replace("'", "''"), Convert.ToInt16(ViewState["RoasterId"])) == 0)
            {
                ds_Roaster = (DataSet)Session["RoasterDetails"];
                // Only the name, with single quotes doubled, and the count are changed in the
                // session row. Pattern1 to Pattern10 are sent as they were loaded on first visit.
                ds_Roaster.Tables[0].Rows[0]["NumberOfPatterns"] = Convert.ToInt16(ddl_Nopatterns.SelectedValue);
                ds_Roaster.Tables[0].Rows[0]["ShiftRoaster_Name"] = txt_RoasterName.Text.Trim().Replace("'", "''");

                obj_ShiftRoaster.UpdateShiftRoaster(Convert.ToInt32(ViewState["companyId"]), Convert.ToInt16(ViewState["RoasterId"]), ds_Roaster.Tables[0].Rows[0]["ShiftRoaster_Name"].ToString(), Convert.ToInt16(ds_Roaster.Tables[0].Rows[0]["NumberOfPatterns"]), Convert.ToInt32(ds_Roaster.Tables[0].Rows[0]["Pattern1"]), Convert.ToInt32(ds_Roaster.Tables[0].Rows[0]["Pattern2"]), Convert.ToInt32(ds_Roaster.Tables[0].Rows[0]["Pattern3"]), Convert.ToInt32(ds_Roaster.Tables[0].Rows[0]["Pattern4"]), Convert.ToInt32(ds_Roaster.Tables[0].Rows[0]["Pattern5"]), Convert.ToInt32(ds_Roaster.Tables[0].Rows[0]["Pattern6"]), Convert.ToInt32(ds_Roaster.Tables[0].Rows[0]["Pattern7"]), Convert.ToInt32(ds_Roaster.Tables[0].Rows[0]["Pattern8"]), Convert.ToInt32(ds_Roaster.Tables[0].Rows[0]["Pattern9"]), Convert.ToInt32(ds_Roaster.Tables[0].Rows[0]["Pattern10"]), Session["EmpAutoID"].ToString());

                // After a successful save, an alert is shown and then location.replace opens the
                // roster list.
                string strAlert = "";
                strAlert += "<script language='javascript'>";
                strAlert += "alert('" + rm.GetString("Alert_Shiftrostersavedsuccessfully",ci) + "');";
                strAlert += "location.replace('TA_UI_Master_ShiftRoaster.aspx');";
                strAlert += "</script>";
                ScriptManager.RegisterStartupScript(this, GetType(), "Alert", strAlert, false);
            }
            else
            {
                // For a name already in use, only an alert is shown and nothing is written.
                ScriptManager.RegisterStartupScript(this, GetType(), "Alert", "alert('" + rm.GetString("Alert_Shiftrosteralreadyexists",ci) + "');", true);
            }
        }
        catch
        {
            throw;
        }
    }

    protected void btn_Back_Click(object sender, EventArgs e)
    {
        Response.Redirect("TA_UI_Master_ShiftRoaster.aspx");
    }

    /// <summary>
    /// Checks the same rights number as the add page but with modifyPrv; an empty first table
    /// redirects.
    /// </summary>
    private void UserRights()
    {
        ds_Checkuser = objCheckUser.checkRights(69, Convert.ToInt32(Session["userGroup_Id"]), "modifyPrv");
        if (ds_Checkuser.Tables[0].Rows.Count == 0)
        {
            Response.Redirect("MasterLandingPage.aspx");
        }
    }
}

/*
 * Builds a late-punctuality graph report and opens it in a separate viewer window. Every Page_Load
 * loads localized strings and view rights, and converts the from and to text boxes through the
 * session MDateFormat into strFromdate and strTodate. The drop-downs are filled only on first
 * load. Three server validators reject future dates and a to-date earlier than the from-date. The
 * View click collects the filters, runs the report query and leaves a header table, the data table
 * and the .rpt path in Session. It then writes a script that opens TA_UI_Report_ReportViewer.aspx.
 * Individual users are limited to their own employee code.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Globalization;
using System.Resources;

public partial class Reports_TA_UI_GReport_LatePunctuality : Base.BasePage
{
    /// <summary>
    /// Resource lookup for the active language, rebuilt on every Page_Load from
    /// Session_ActiveLanguage; LoadStrings and the no-record alert in btn_View_Click read from it,
    /// so it must be set before either runs.
    /// </summary>
    private ResourceManager rm;
    private CultureInfo ci;
    Cls_CheckUser objCheckUser = new Cls_CheckUser();
    EmployeeEventData objEmployee = new EmployeeEventData();
    /// <summary>
    /// Holds the converted from-date. Page_Load fills it on every request and the validators refill
    /// it the same way. btn_View_Click reads it without converting again, so that handler depends
    /// on Page_Load having run first, which the page lifecycle guarantees.
    /// </summary>
    private string strFromdate;
    private string gstrDateFormat;
    private string strTodate;
    DataSet ds_Checkuser = new DataSet();
    HeaderInformation hdrTable = new HeaderInformation();
    GetReports rptEmp = new GetReports();
    Rpt_Common rptcommon = new Rpt_Common();
    cls_Common objCommon = new cls_Common();
    /// <summary>
    /// Set on every Page_Load from the user group; 1 or more selects individual mode, which hides
    /// the employee filters and makes the query use the session's own employee code.
    /// </summary>
    private int intIndividualUser;

    protected override void Page_Load(object sender, EventArgs e)
    {
        base.Page_Load(sender, e);
        // Calling ToString on a missing Session_ActiveLanguage entry throws, so a session without
        // a language cannot load this page.
        string pref = Session["Session_ActiveLanguage"].ToString();
        rm = new ResourceManager(pref, System.Reflection.Assembly.Load("App_GlobalResources"));
        ci = System.Threading.Thread.CurrentThread.CurrentCulture;
        // LoadStrings and UserRights run on postbacks too, so button text and visibility are
        // reapplied on each request; UserRights may redirect away before the rest of the load
        // runs.
        LoadStrings(ci);
        UserRights();

        if (!IsPostBack)
        {
            // On first load both boxes show today: the short date string is parsed back to a
            // midnight DateTime and reformatted with MDateFormat, so the text matches the format
            // DateConvertion later expects.
            txtFromDate.Text = System.Convert.ToDateTime(System.DateTime.Now.ToShortDateString()).ToString(Session["MDateFormat"].ToString());
            txtToDate.Text = System.Convert.ToDateTime(System.DateTime.Now.ToShortDateString()).ToString(Session["MDateFormat"].ToString());
            fillShift();
            BindingEmployeeCategoryandType();
        }

        // Checking for Individual user Mode
        intIndividualUser = objCheckUser.CheckIndividualUser(Session["UserGroupName"].ToString());
        // Runs after the first-load binding and on every request, so the employee name and ID
        // filters stay removed for individual users across postbacks.
        if (intIndividualUser >= 1)
        {
            PlaceHolderPuntuality.Controls.Clear();
            divEmployeeDetails.Visible = false;
        }

        // Converts both boxes from the user's MDateFormat into text that DateTime.Parse accepts
        // later; an empty box is still passed through DateConvertion here.
        gstrDateFormat = System.Convert.ToString(Session["MDateFormat"]);

        strFromdate = txtFromDate.Text;
        strFromdate = objCommon.DateConvertion(gstrDateFormat, strFromdate);
        strTodate = txtToDate.Text;
        strTodate = objCommon.DateConvertion(gstrDateFormat, strTodate);
    }

    public void fillShift()
    {
        ShiftEvenData objShift = new ShiftEvenData();
        DataSet myDataSet = new DataSet();
        myDataSet = objShift.SelectShift(Session["UserGroupName"].ToString(), System.Convert.ToString(Session["LevelRights"]), 0);
        // Binds only when the shift query returns rows. The All item with value 0 is inserted
        // either way, so the list always has a first item, and btn_View_Click sends 0 as shiftId
        // when it is chosen.
        if (myDataSet.Tables[0].Rows.Count > 0)
        {
            ddlShift.DataSource = myDataSet;
            ddlShift.DataTextField = "Shift_Name";
            ddlShift.DataValueField = "Shift_Id";
            ddlShift.DataBind();

        }
        ListItem item = new ListItem();
        item.Value = "0";
        item.Text = "All";
        ddlShift.Items.Insert(0, item);
        // Each item's text becomes its title attribute, giving a hover tooltip for names the
        // drop-down cuts off; ListItem attributes are not kept in view state, so they exist only
        // on the first render.
        foreach (ListItem list in ddlShift.Items)
        {
            list.Attributes.Add("title", list.Text);
        }

    }

    /// <summary>
    /// Fills the category and type lists. A null DataSet skips that list entirely. An empty first
    /// table leaves the items declared in markup, whose first item LoadStrings relabels.
    /// </summary>
    private void BindingEmployeeCategoryandType()
    {
        DataSet dsCategory = new DataSet();
        dsCategory = objEmployee.SelectCategoryDetailsEmployee("");
        if (dsCategory != null)
        {
            if (dsCategory.Tables[0].Rows.Count > 0)
            {
                ddlEmpCatagory.DataSource = dsCategory;
                ddlEmpCatagory.DataTextField = "CategoryName";
                ddlEmpCatagory.DataValueField = "CategoryId";
                ddlEmpCatagory.DataBind();
            }
            // DataBind has already copied the rows into list items, so the list no longer reads
            // this DataSet.
            dsCategory.Dispose();
            foreach (ListItem list in ddlEmpCatagory.Items)
            {
                list.Attributes.Add("title", list.Text);
            }
        }
        DataSet dsEmpType = new DataSet();
        dsEmpType = objEmployee.SelectTypeDetailsEmployee("");
        if (dsEmpType != null)
        {
            if (dsEmpType.Tables[0].Rows.Count > 0)
            {
                ddlEmpType.DataSource = dsEmpType;
                ddlEmpType.DataTextField = "TypeName";
                ddlEmpType.DataValueField = "TypeId";
                ddlEmpType.DataBind();
            }
            dsEmpType.Dispose();
            foreach (ListItem list in ddlEmpType.Items)
            {
                list.Attributes.Add("title", list.Text);
            }

        }
    }

    /// <summary>
    /// Accepts the from-date only if it is today or earlier. The parsed date minus today is taken
    /// in whole days: tomorrow gives 1 and fails, today gives 0 and passes. If conversion or
    /// parsing throws, the empty catch leaves IsValid unchanged.
    /// </summary>
    public void ValidateFromDate(Object s, ServerValidateEventArgs e)
    {
        try
        {
            strFromdate = txtFromDate.Text;
            gstrDateFormat = System.Convert.ToString(Session["MDateFormat"]);
            strFromdate = objCommon.DateConvertion(gstrDateFormat, strFromdate);
            DateTime nowdate, fromdate;
            TimeSpan span;
            int days;
            nowdate = System.Convert.ToDateTime(DateTime.Today.Date);
            fromdate = DateTime.Parse(strFromdate.ToString());

            span = fromdate.Subtract(nowdate);
            days = span.Days;
            if (days <= 0)
            {
                e.IsValid = true;
            }
            else
            {
                e.IsValid = false;
            }

        }
        catch
        {

        }

    }

    /// <summary>
    /// Same rule as the from-date check, applied to the to box: any day after today gives Days of 1
    /// or more and is rejected.
    /// </summary>
    public void ValidateToDate(Object s, ServerValidateEventArgs e)
    {
        try
        {
            gstrDateFormat = System.Convert.ToString(Session["MDateFormat"]);
            strTodate = txtToDate.Text;
            strTodate = objCommon.DateConvertion(gstrDateFormat, strTodate);


            DateTime nowdate, todate;
            TimeSpan span;
            int days;
            nowdate = System.Convert.ToDateTime(DateTime.Today.Date);
            todate = DateTime.Parse(strTodate.ToString());

            span = todate.Subtract(nowdate);

            days = span.Days;
            if (days <= 0)
            {
                e.IsValid = true;
            }
            else
            {
                e.IsValid = false;
            }

        }
        catch
        {

        }

    }

    /// <summary>
    /// Accepts when the to-date is on or after the from-date. Todate minus FromDate is taken in
    /// days: from the 10th to the 9th gives -1 and fails, while the same day gives 0 and passes.
    /// </summary>
    public void CompareDate(Object s, ServerValidateEventArgs e)
    {
        try
        {
            strFromdate = txtFromDate.Text;

            strTodate = txtToDate.Text;
            gstrDateFormat = System.Convert.ToString(Session["MDateFormat"]);
            strTodate = objCommon.DateConvertion(gstrDateFormat, strTodate);
            strFromdate = objCommon.DateConvertion(gstrDateFormat, strFromdate);
            DateTime Todate, FromDate;
            TimeSpan span;
            int days;

            Todate = DateTime.Parse(strTodate.ToString());
            FromDate = DateTime.Parse(strFromdate.ToString());

            span = Todate.Subtract(FromDate);
            days = span.Days;
            if (days >= 0)
            {
                e.IsValid = true;
            }
            else
            {
                e.IsValid = false;
            }

        }
        catch
        {

        }

    }

    protected void btn_View_Click(object sender, EventArgs e)
    {
        int EmployeeCatagory = 0;
        int EmployeeType = 0;
        try
        {
            // IsValid covers the required-field and custom date validators, so the report runs
            // only when every date check passed.
            if (Page.IsValid)
            {
                // A one-row header table built from the HeaderInformation schema, holding fixed
                // heading text and the range as dd-MMM-yyyy text, or empty text for a blank box;
                // it is stored later as Session Hdr.
                DataTable strheader = new DataTable();

                strheader = hdrTable.CreateHeader();
                strheader.TableName = "Header";
                DataRow drowHrd;
                drowHrd = strheader.NewRow();
                drowHrd["Link"] = 1;
                drowHrd["Hdr1"] = "Example Holdings";
                drowHrd["Hdr2"] = "EXAMPLE";
                drowHrd["Address1"] = "HeadOffice";
                drowHrd["Address2"] = "Example City";
                drowHrd["ReportName"] = "Early Exit Report";
                if (txtFromDate.Text != "")
                {
                    DateTime f = DateTime.Parse(strFromdate.ToString());
                    drowHrd["FromDate"] = (f.ToString("dd-MMM-yyyy"));
                }
                else
                {
                    drowHrd["FromDate"] = "";
                }
                if (txtToDate.Text != "")
                {
                    DateTime f1 = DateTime.Parse(strTodate.ToString());
                    drowHrd["ToDate"] = (f1.ToString("dd-MMM-yyyy"));
                }
                else
                {
                    drowHrd["ToDate"] = "";
                }
                strheader.Rows.Add(drowHrd);

                // A blank box sends an empty date string to the query instead of a converted one.
                String strFromdat1 = "";
                String strTodat1 = "";

                if (txtFromDate.Text != "")
                {

                    strFromdat1 = strFromdate;

                }
                if (txtToDate.Text != "")
                {

                    strTodat1 = strTodate;
                }


                // Category and type stay 0 unless a nonzero value is chosen. A non-numeric
                // SelectedValue throws into the catch below.
                if (System.Convert.ToInt32(ddlEmpCatagory.SelectedValue) != 0)
                {
                    EmployeeCatagory = System.Convert.ToInt32(ddlEmpCatagory.SelectedValue);
                }
                if (System.Convert.ToInt32(ddlEmpType.SelectedValue) != 0)
                {
                    EmployeeType = System.Convert.ToInt32(ddlEmpType.SelectedValue);
                }
                int shiftId = 0;
                string empCode = string.Empty;

                string empname = string.Empty;
                string empCodeSearch = string.Empty;
                shiftId = System.Convert.ToInt16(ddlShift.SelectedValue);
                if (intIndividualUser >= 1)
                {
                    empCode = string.Empty;
                    empCodeSearch = System.Convert.ToString(Session["EmployeeCodeId"]);
                }
                else
                {
                    empCodeSearch = txtEmployeeId.Text.Trim().ToString();
                    // Single quotes are doubled and spaces become % wildcards, so ann lee is sent
                    // as ann%lee.
                    empname = txtEmployeeName.Text.Replace("'", "''");
                    empname = empname.Replace(' ', '%');
                    // The level node list is requested only when a parent level is set in Session;
                    // otherwise empCode stays empty.
                    if (System.Convert.ToInt16(Session["parentLevelId"]) != 0)
                    {
                        empCode = rptcommon.getNodes(System.Convert.ToInt16(Session["parentLevelId"]), System.Convert.ToString(Session["LevelRights"]));
                    }
                }


                DataSet Dsheader = new DataSet();
                Dsheader = rptEmp.Select_Graph_Late_PunctualityReport(empCodeSearch, empCode, strFromdat1, strTodat1, empname, shiftId, EmployeeCatagory, EmployeeType, Session["UserGroupName"].ToString(), System.Convert.ToString(Session["GradeLevel"]), "", System.Convert.ToInt32(Session["EmpAutoID"]));
                // The chosen parent level is read, then cleared from Session so the next request
                // starts without one. When none was chosen, the smallest ID from getMinLevel is
                // used for the level lookup instead.
                int ParentLvl = System.Convert.ToInt16(Session["parentLevelId"]);
                int intSelectedParentLvl = ParentLvl;
                Session["parentLevelId"] = null;
                if (ParentLvl == 0)
                {
                    DataSet dsOflvlID;
                    dsOflvlID = new DataSet();
                    dsOflvlID = rptEmp.getMinLevel();
                    if (dsOflvlID.Tables[0].Rows.Count > 0)
                    {
                        if (dsOflvlID.Tables[0].Rows[0]["minID"] != System.DBNull.Value)
                        {
                            ParentLvl = System.Convert.ToInt16(dsOflvlID.Tables[0].Rows[0]["minID"]);
                        }
                    }
                }
                int strlevelID = 0;

                org_levelsEventData objLevelsEvent = new org_levelsEventData();
                // Called first with ParentLvl; GetOrgParentLevels then supplies the rows, and the
                // levelID of the first row is passed to getHeader.
                objLevelsEvent.GetOrgParentLevels_FromID(ParentLvl);
                DataSet DsParentname = new DataSet();
                DsParentname = objLevelsEvent.GetOrgParentLevels();
                if (DsParentname.Tables[0].Rows.Count > 0)
                {

                    strlevelID = System.Convert.ToInt16(DsParentname.Tables[0].Rows[0]["levelID"]);
                }
                DataTable reportHeader = new DataTable();
                // getHeader runs only when the user had picked a level; otherwise an empty
                // DataTable is stored, so Session reportHeader is always set after this point.
                if (intSelectedParentLvl != 0)
                {
                    reportHeader = rptEmp.getHeader(strlevelID);
                    Session["reportHeader"] = reportHeader;
                }
                else
                {
                    Session["reportHeader"] = reportHeader;
                }
                Session["parentLevelId"] = null;
                DataTable strrpt = new DataTable();
                // A missing Table or zero rows shows the localized no-record alert and returns
                // before Hdr, Source or Path are written to Session.
                if (Dsheader.Tables["Table"] == null || Dsheader.Tables["Table"].Rows.Count == 0)
                {
                    //report not exists
                    string strScript;
                    strScript = "<script language='javascript'>";
                    strScript = strScript + "alert('" + rm.GetString("Alert_Thereisnorecord", ci) + "');";
                    strScript += "</script>";

                    RegisterStartupScript("Display Message", strScript);

                    return;
                }


                // Copying leaves the query's DataSet untouched. The added Int32 Link column is set
                // to 1 on every row, the same value as the header row's Link.
                strrpt = Dsheader.Tables["Table"].Copy();
                DataColumn newColumn = new DataColumn("Link", System.Type.GetType("System.Int32"));
                strrpt.Columns.Add(newColumn);

                for (int i = 0; i < strrpt.Rows.Count; i++)
                {
                    strrpt.Rows[i]["Link"] = 1;
                }


                // Hdr, Source and Path stay in Session for the window opened next. Response.Write
                // places the window.open script in the response ahead of the page markup.
                Session["Hdr"] = strheader;
                Session["Source"] = strrpt;
                Session["Path"] = Server.MapPath("LatePunctualityGraph.rpt");

                String strRedirect = "";
                String Redirectpage = "TA_UI_Report_ReportViewer.aspx";
                strRedirect = "<script language='javascript'>";
                strRedirect = strRedirect + "window.open('" + Redirectpage + "');";
                strRedirect += "</script>";

                Response.Write(strRedirect);

            }
        }
        catch (Exception Ex)
        {
            // Any exception in the handler, such as a failed Parse or a non-numeric drop-down
            // value, is traced and replaced by a generic message.
            System.Diagnostics.Trace.TraceError(Ex.ToString());
            Message("Unable to open the report.");
        }
    }


    /// <summary>
    /// Items[0] of both drop-downs must already exist when this runs, which on first load is before
    /// they are bound.
    /// </summary>
    private void LoadStrings(CultureInfo ci)
    {
        btn_View.Text = rm.GetString("btn_View", ci);
        ddlEmpCatagory.Items[0].Text = rm.GetString("Select", ci);
        ddlEmpType.Items[0].Text = rm.GetString("Select", ci);
    }

    private void UserRights()
    {
        // Reads the rights row for entry 39 and the current user group. A null or 1 viewPrv shows
        // View and any other value hides it. No row at all redirects to the reports landing page,
        // which ends this request.
        ds_Checkuser = objCheckUser.checkRights(39, System.Convert.ToInt32(Session["userGroup_Id"]), "viewPrv");
        if (ds_Checkuser.Tables[0].Rows.Count > 0)
        {
            if (ds_Checkuser.Tables[0].Rows[0]["viewPrv"] == DBNull.Value || System.Convert.ToInt32(ds_Checkuser.Tables[0].Rows[0]["viewPrv"]) == 1)
            {
                btn_View.Visible = true;
            }
            else
            {
                btn_View.Visible = false;
            }
        }
        else
        {
            Response.Redirect("ReportsLandingPage.aspx");
        }
    }

}

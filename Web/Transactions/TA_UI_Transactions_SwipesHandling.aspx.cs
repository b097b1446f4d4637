/*
 * Lists clock punches matching filters passed in the query string and lets the user mark the
 * selected punches void or not void. The first load runs the query, binds the rows to a paged grid
 * and keeps the full result table in ViewState. Selections on pages not in view live in
 * Session["SwipesID"] as comma-separated Clk_ID values: paging adds the current page's checked IDs
 * and removes those shown on the new page, and select-all adds every off-page ID. The void and
 * unvoid buttons update the checked rows on the page plus every ID in that list, or the whole
 * table in one group call when the header box is checked.
 */
using System;
using System.Data;
using System.Globalization;
using System.IO;
using System.Reflection;
using System.Web.UI.WebControls;

public partial class Transactions_TA_UI_Transactions_SwipesHandling : System.Web.UI.Page
{
    /// <summary>
    /// Resource set for the session's language, rebuilt on each request that has a language (and
    /// again in loadcss) so postback handlers can look up text.
    /// </summary>
    System.Resources.ResourceManager rm;
    CultureInfo ci;
    /// <summary>
    /// Row count of the cached table, set by the void and unvoid handlers before their matching
    /// loops.
    /// </summary>
    int intCount = 0;
    /// <summary>
    /// Set by btnVoid_Click when any update is sent; btnUnVoid_Click uses its own local flag of the
    /// same name.
    /// </summary>
    Boolean CheckGrid = false;
    cls_Common objClassCommon = new cls_Common();

    protected void Page_Load(object sender, EventArgs e)
    {
        // Without a language there is no resource set, so the page only alerts and closes the
        // parent modal; nothing is bound.
        if (Session["Session_ActiveLanguage"] == null)
        {
            string strScript;
            strScript = "<script language='javascript' type='text/javascript'>";
            strScript = strScript + "alert('" + "Session expired." + "');parent.$('#myModal').modal('hide');";
            strScript = strScript + " </script>";
            RegisterStartupScript("closeScript1", strScript);
            return;
        }
        string theme = Convert.ToString(Session["Session_ActiveLanguage"]);

        rm = new System.Resources.ResourceManager(theme, Assembly.Load("App_GlobalResources"));
        ci = System.Threading.Thread.CurrentThread.CurrentCulture;
        // The resource string Direction becomes the form's CSS direction, so text flows in the
        // language's direction.
        aspnetForm.Attributes.CssStyle.Add("Direction", rm.GetString("Direction", ci));
        LoadStrings(ci);
        loadcss();
        if (!IsPostBack)
        {
            // Reset before the query, so it stays zero if no table comes back.
            Session["TotalSwipes"] = 0;
            // The confirm prompts return false on cancel, which stops the postback to the button
            // handlers.
            btnVoid.OnClientClick = "return confirm('" + rm.GetString("Alert_AreyousuretoIgnorethePunches", ci) + "');";
            btnUnVoid.OnClientClick = "return confirm('" + rm.GetString("Alert_AreyousuretoIncludethePunches", ci) + "');";

            bool flag = true;

            // A missing or zero parentLevelId means no company is selected; the page alerts and
            // closes the modal before any query.
            if (Session["parentLevelId"] == null)
            {
                flag = false;
            }
            else
            {
                if (Convert.ToInt32(Session["parentLevelId"]) == 0)
                {
                    flag = false;
                }
            }

            if (!flag)
            {
                string strScript;
                strScript = "<script language='javascript'>";
                strScript = strScript + "alert('" + rm.GetString("Alert_SelectCompany", ci) + "');parent.$('#myModal').modal('hide');";
                strScript = strScript + "</script>";

                Page.RegisterStartupScript("AlertManualApproval", strScript);                

                return;
            }

            string strEmployeeId = "";
            string strFullName = "";
            int intEmpCategory = 0;
            int intEmpType = 0;
            string strFromDate = "";
            string strToDate = "";
            string strSwipesType = "";
            string strvoidUnVoid = "";
            string levelNode = "";
            Rpt_Common objCommon = new Rpt_Common();

            // getNodes combines the level with the session's LevelRights into levelNode, which
            // SelectPunches receives; the level passes through Convert.ToInt16, so it must fit in
            // a 16-bit integer.
            levelNode = objCommon.getNodes((int)Convert.ToInt16(Session["parentLevelId"]), Convert.ToString(Session["LevelRights"]));

            // Each filter keeps its empty-string or zero default unless the query string carries a
            // non-empty value; EmpCategory and EmpType must parse as 16-bit integers or
            // Convert.ToInt16 throws.
            if (Request.QueryString["EmpId"] != null && Convert.ToString(Request.QueryString["EmpId"]) != "")
            {
                strEmployeeId = Convert.ToString(Request.QueryString["EmpId"]);
            }

            if (Request.QueryString["EmpName"] != null && Convert.ToString(Request.QueryString["EmpName"]) != "")
            {
                strFullName = Convert.ToString(Request.QueryString["EmpName"]);
            }

            if (Request.QueryString["EmpCategory"] != null && Convert.ToString(Request.QueryString["EmpCategory"]) != "")
            {
                intEmpCategory = Convert.ToInt16(Request.QueryString["EmpCategory"]);
            }

            if (Request.QueryString["EmpType"] != null && Convert.ToString(Request.QueryString["EmpType"]) != "")
            {
                intEmpType = Convert.ToInt16(Request.QueryString["EmpType"]);
            }

            if (Request.QueryString["FromDate"] != null && Convert.ToString(Request.QueryString["FromDate"]) != "")
            {
                strFromDate = Convert.ToString(Request.QueryString["FromDate"]);
            }

            if (Request.QueryString["ToDate"] != null && Convert.ToString(Request.QueryString["ToDate"]) != "")
            {
                strToDate = Convert.ToString(Request.QueryString["ToDate"]);
            }

            if (Request.QueryString["SwipesType"] != null && Convert.ToString(Request.QueryString["SwipesType"]) != "")
            {
                strSwipesType = Convert.ToString(Request.QueryString["SwipesType"]);
            }

            if (Request.QueryString["VoidUnVoid"] != null && Convert.ToString(Request.QueryString["VoidUnVoid"]) != "")
            {
                strvoidUnVoid = Convert.ToString(Request.QueryString["VoidUnVoid"]);
            }

            string strSwipeCard = "";

            if (Request.QueryString["SwipeCard"] != null && Convert.ToString(Request.QueryString["SwipeCard"]) != "")
            {
                strSwipeCard = Convert.ToString(Request.QueryString["SwipeCard"]);
            }

            DataSet dsSwipes = new DataSet();
            SwipesHandlingEventData objSwipes = new SwipesHandlingEventData();
            string strFDate = "";
            string strTDate = "";
            string sMDateForamt = Convert.ToString(Session["MDateFormat"]);
            cls_Common objComm = new cls_Common();
            
            // Both dates are rewritten by DateConvertion with the session's MDateFormat before
            // they reach SelectPunches; BindGrid repeats this step so both queries see the same
            // dates.
            strFDate = objComm.DateConvertion(sMDateForamt, strFromDate);
            strTDate = objComm.DateConvertion(sMDateForamt, strToDate);

            strFromDate = strFDate;
            strToDate = strTDate;

            dsSwipes = objSwipes.SelectPunches(Convert.ToInt32(Session["EmpAutoID"]), strEmployeeId, strFullName, intEmpCategory, intEmpType,
                        strFromDate, strToDate, strSwipesType, strvoidUnVoid, levelNode, strSwipeCard, Convert.ToString(Session["UserGroupName"]), (int)Convert.ToInt16(Session["parentLevelId"]));
            // A null result or one without tables leaves the grid empty and TotalSwipes at zero.
            if (dsSwipes != null && dsSwipes.Tables.Count > 0)
            {
                grd.DataSource = dsSwipes;
                grd.DataBind();
                // The full result, not just the visible page, is kept in ViewState; the void
                // handlers and GetEmployeeIdsInOtherPagesOfGrid read Clk_ID from it, and BindGrid
                // does not refresh it.
                this.ViewState["dtSwipes"] = dsSwipes.Tables[0];
                // Total row count across all pages, used by grv_Check_CheckedChanged to decide
                // when every punch is selected.
                Session["TotalSwipes"] = Convert.ToInt32(dsSwipes.Tables[0].Rows.Count);

                // With no punches both buttons are hidden and the user is told before the modal
                // closes.
                if (dsSwipes.Tables[0].Rows.Count == 0)
                {
                    btnUnVoid.Visible = false;
                    btnVoid.Visible = false;
                    string strScriptSuccess;
                    strScriptSuccess = "<script language='javascript' type='text/javascript'>";
                    strScriptSuccess = strScriptSuccess + "alert('" + rm.GetString("Alert_NoPunchesFound", ci) + "');parent.$('#myModal').modal('hide');";
                    strScriptSuccess = strScriptSuccess + " </script>";
                    RegisterStartupScript("closeScript", strScriptSuccess);
                }
            }

            // Starts the off-page selection list empty; CheckSwipes_CheckBox casts it to string
            // and reads its Length, so it must hold a string by the time paging occurs.
            Session["SwipesID"] = "";
        }
    }   

    /// <summary>
    /// Fills the header label, button captions and grid header texts from resources; the column
    /// indexes 3 to 6 must match the column order declared for grd.
    /// </summary>
    private void LoadStrings(CultureInfo ci)
    {
        lbl_Header.Text = rm.GetString("Transaction_SwipesHandling", ci);
        btnUnVoid.Text = "&nbsp;&nbsp;" + rm.GetString("btnUnVoid", ci);
        btnVoid.Text = "&nbsp;&nbsp;" + rm.GetString("btnVoid", ci);
        grd.Columns[3].HeaderText = rm.GetString("email_EmployeeName", ci);
        grd.Columns[4].HeaderText = rm.GetString("ManualTimeEntry_InDate", ci);
        grd.Columns[5].HeaderText = rm.GetString("ManualTimeEntry_In_Time", ci);
        grd.Columns[6].HeaderText = rm.GetString("SwipesHandling_IgnorePunches", ci);
    }

    #region Set Stylesheet
    /// <summary>
    /// Sets the page's dir attribute from the Direction resource and, for the Resource_AR resource
    /// set, swaps in the right-to-left Bootstrap, Font Awesome, AdminLTE and custom stylesheets;
    /// fonts.css is the same in both cases.
    /// </summary>
    private void loadcss()
    {
        String sTheme = Convert.ToString(Session["Session_ActiveLanguage"]);
        rm = new System.Resources.ResourceManager(sTheme, Assembly.Load("App_GlobalResources"));
        CultureInfo ci;
        ci = System.Threading.Thread.CurrentThread.CurrentCulture;
        htmlSwipesList.Attributes.Add("dir", rm.GetString("Direction", ci));

        if (sTheme == "Resources.Resource_AR")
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

    /// <summary>
    /// Shows an alert without closing the modal, used when nothing was selected so the user can try
    /// again; messageContent is placed inside a single-quoted script string.
    /// </summary>
    private void Message(String messageContent)
    {
        string strScript;
        strScript = "<script language='javascript' type='text/javascript'>";
        strScript = strScript + "alert('" + messageContent + "');";
        strScript = strScript + " </script>";
        RegisterStartupScript("setScript", strScript);
    }

    /// <summary>
    /// Re-runs the first-load query with the same query-string filters and binds the grid at its
    /// current PageIndex; called after paging so the new page is rendered.
    /// </summary>
    public void BindGrid()
    {
        string strEmployeeId = "";
        string strFullName = "";
        int intEmpCategory = 0;
        int intEmpType = 0;
        string strFromDate = "";
        string strToDate = "";
        string strSwipesType = "";
        string strvoidUnVoid = "";
        string levelNode = "";
        Rpt_Common objCommon = new Rpt_Common();
        levelNode = objCommon.getNodes((int)Convert.ToInt16(Session["parentLevelId"]), Convert.ToString(Session["LevelRights"]));

        if (Request.QueryString["EmpId"] != null && Convert.ToString(Request.QueryString["EmpId"]) != "")
        {
            strEmployeeId = Convert.ToString(Request.QueryString["EmpId"]);
        }

        if (Request.QueryString["EmpName"] != null && Convert.ToString(Request.QueryString["EmpName"]) != "")
        {
            strFullName = Convert.ToString(Request.QueryString["EmpName"]);
        }

        if (Request.QueryString["EmpCategory"] != null && Convert.ToString(Request.QueryString["EmpCategory"]) != "")
        {
            intEmpCategory = Convert.ToInt16(Request.QueryString["EmpCategory"]);
        }

        if (Request.QueryString["EmpType"] != null && Convert.ToString(Request.QueryString["EmpType"]) != "")
        {
            intEmpType = Convert.ToInt16(Request.QueryString["EmpType"]);
        }

        if (Request.QueryString["FromDate"] != null && Convert.ToString(Request.QueryString["FromDate"]) != "")
        {
            strFromDate = Convert.ToString(Request.QueryString["FromDate"]);
        }

        if (Request.QueryString["ToDate"] != null && Convert.ToString(Request.QueryString["ToDate"]) != "")
        {
            strToDate = Convert.ToString(Request.QueryString["ToDate"]);
        }

        if (Request.QueryString["SwipesType"] != null && Convert.ToString(Request.QueryString["SwipesType"]) != "")
        {
            strSwipesType = Convert.ToString(Request.QueryString["SwipesType"]);
        }

        if (Request.QueryString["VoidUnVoid"] != null && Convert.ToString(Request.QueryString["VoidUnVoid"]) != "")
        {
            strvoidUnVoid = Convert.ToString(Request.QueryString["VoidUnVoid"]);
        }

        string strSwipeCard = "";

        if (Request.QueryString["SwipeCard"] != null && Convert.ToString(Request.QueryString["SwipeCard"]) != "")
        {
            strSwipeCard = Convert.ToString(Request.QueryString["SwipeCard"]);
        }

        cls_Common objComm = new cls_Common();
        DataSet dsSwipes = new DataSet();
        SwipesHandlingEventData objSwipes = new SwipesHandlingEventData();
        string sMDateForamt = Convert.ToString(Session["MDateFormat"]);
        strFromDate = objComm.DateConvertion(sMDateForamt, strFromDate);
        strToDate = objComm.DateConvertion(sMDateForamt, strToDate);

        dsSwipes = objSwipes.SelectPunches(Convert.ToInt32(Session["EmpAutoID"]), strEmployeeId, strFullName, intEmpCategory, intEmpType,
                    strFromDate, strToDate, strSwipesType, strvoidUnVoid, levelNode, strSwipeCard, Convert.ToString(Session["UserGroupName"]), (int)Convert.ToInt16(Session["parentLevelId"]));
        if (dsSwipes != null && dsSwipes.Tables.Count > 0)
        {
            grd.DataSource = dsSwipes;
            grd.DataBind();

            //Check the checkall box for para entry if selected
            CheckBox chkCommon = new CheckBox();

            chkCommon = ((CheckBox)grd.HeaderRow.Cells[0].FindControl("checkall"));
            chkCommon.Checked = Convert.ToBoolean(Session["SelectAllStatus"]);
        }
    }
    
    /// <summary>
    /// Runs after a page change: checks every row on the newly bound page whose Clk_ID is in
    /// Session["SwipesID"] and removes that ID from the list, so the list keeps only selections
    /// from pages not in view.
    /// </summary>
    public void CheckSwipes_CheckBox()
    {
        string str = "";
        str = (string)Session["SwipesID"];
        // TmpLen tracks the current length of str and is refreshed after each removal.
        int TmpLen = str.Length;
        char[] delimiter = new char[] { ',' };
        // split is taken from the list before any removal; str is the copy that shrinks.
        string[] split = str.Split(delimiter);
        
        CheckBox chkheckCommon = new CheckBox();

        foreach (GridViewRow grow in grd.Rows)
        {
            string clkid = Convert.ToString(((Label)grow.FindControl("lblClkID")).Text);
            
            foreach (string s in split)
            {
                if (s == clkid)
                {
                    chkheckCommon = ((CheckBox)grow.Cells[0].FindControl("deletethis"));
                    chkheckCommon.Checked = true;

                    int len = clkid.Length;
                    // When the list holds more than this ID, the ID and one comma are cut: with
                    // str "12,34,56", removing 34 finds ",34," at index 2 and Remove(2,3) gives
                    // "12,56"; removing 12 matches "12," at index 0 and gives "34,56"; removing 56
                    // matches ",56" ending at length 8 and Substring(0,5) gives "12,34".
                    if (TmpLen > len)
                    {
                        int index = str.IndexOf("," + s + ",");
                        if (index != -1)
                        {
                            str = str.Remove(index, len + 1);
                        }
                        else if (str.IndexOf(s + ",") != -1 && str.IndexOf(s + ",") == 0)
                        {
                            str = str.Remove(0, len + 1);
                        }
                        else if (str.IndexOf("," + s) != -1 && str.IndexOf("," + s) + len + 1 == TmpLen)
                        {
                            str = str.Substring(0, TmpLen - (len + 1));
                        }
                    }
                    else
                    {
                        // The list is no longer than this ID, so replacing the ID leaves it empty.
                        str = str.Replace(clkid, "");
                    }
                    TmpLen = str.Length;
                    // The shortened list is written back at once, and the break moves on to the
                    // next grid row after the first match.
                    Session["SwipesID"] = str;
                    break;
                }
            }
        }
    }

    /// <summary>
    /// Returns, comma-separated, the Clk_ID of every cached row that is not on the grid page in
    /// view: with IDs 1 to 5 and the page showing 1 and 2, it returns "3,4,5". The scan of the page
    /// for each cached row also stops at the first grid row whose checkbox is disabled, and that
    /// cached row is then left out; with no rows left the result is empty.
    /// </summary>
    protected string GetEmployeeIdsInOtherPagesOfGrid()
    {
        DataTable dtCommon = new DataTable();
        dtCommon = (DataTable)this.ViewState["dtSwipes"];
        string sEmpId = string.Empty;
        string sSelEmpId = string.Empty;

        foreach (DataRow row in dtCommon.Rows)
        {
            bool skipRow = false;
            foreach (GridViewRow grow in grd.Rows)
            {
                sEmpId = Convert.ToString(((Label)grow.FindControl("lblClkID")).Text);
                CheckBox chkCommon = (CheckBox)grow.FindControl("deletethis");
                if (!chkCommon.Enabled)
                {
                    skipRow = true;
                    break;
                }
                if (sEmpId == Convert.ToString(row["Clk_ID"]))
                {
                    skipRow = true;
                    break;
                }
            }

            if (skipRow)
                continue;

            if (sSelEmpId == "")
            {
                sSelEmpId = Convert.ToString(row["Clk_ID"]);
            }
            else
            {
                sSelEmpId = sSelEmpId + "," + Convert.ToString(row["Clk_ID"]);
            }
        }
        return sSelEmpId;
    }

    /// <summary>
    /// Marks punches void. With the header box checked the whole cached table, written as XML, goes
    /// to UpdateSwipes_Group in one call; otherwise every checked row on this page and every ID in
    /// Session["SwipesID"] is matched against the cached table and sent to UpdateSwipes one at a
    /// time.
    /// </summary>
    protected void btnVoid_Click(object sender, EventArgs e)
    {
        SwipesHandlingEventData objSwipes = new SwipesHandlingEventData();
        int counter = 0;
        int iClkID = 0;
        string strClkDate = string.Empty;
        string strClkTime = string.Empty;
        DataTable dtCommon = new DataTable();
        dtCommon = (DataTable)this.ViewState["dtSwipes"];
        string str = Convert.ToString(Session["SwipesID"]);
        char[] delimiter = new char[] { ',' };
        // An empty list splits into one empty string, which matches no Clk_ID, so then only the
        // visible page is updated.
        string[] split = str.Split(delimiter);
        
        CheckBox chkheckCommon = new CheckBox();
        CheckBox chkChildCommon = new CheckBox();

        // intCount bounds the matching loops to the cached table's rows.
        intCount = dtCommon.Rows.Count;
        chkChildCommon = ((CheckBox)grd.HeaderRow.Cells[0].FindControl("checkall"));
        if (chkChildCommon.Checked)
        {
            if (dtCommon.Rows.Count > 0)
            {
                StringWriter sw = new StringWriter();
                dtCommon.WriteXml(sw);
                objSwipes.UpdateSwipes_Group("Void", Convert.ToString(sw));
                CheckGrid = true;
            }
        }
        else
        {
            foreach (GridViewRow grow in grd.Rows)
            {
                chkheckCommon = ((CheckBox)grow.Cells[0].FindControl("deletethis"));
                if (chkheckCommon.Checked)
                {
                    string clkid = Convert.ToString(((Label)grow.FindControl("lblClkID")).Text);
                    counter = 0;
                    // An ID is only sent when it is found in the cached table, so values absent
                    // from the first-load result are ignored.
                    for (counter = 0; counter < intCount; counter++)
                    {
                        if (Convert.ToString(dtCommon.Rows[counter]["Clk_ID"]) == clkid)
                        {
                            iClkID = Convert.ToInt32(dtCommon.Rows[counter]["Clk_ID"]);
                            objSwipes.UpdateSwipes(iClkID, "Void");
                            CheckGrid = true;
                        }
                    }
                }
            }
            // These are the selections kept from other pages; IDs shown on this page were taken
            // out of the list by CheckSwipes_CheckBox when the page was bound.
            foreach (string s in split)
            {
                counter = 0;
                for (counter = 0; counter < intCount; counter++)
                {
                    if (Convert.ToString(dtCommon.Rows[counter]["Clk_ID"]) == s)
                    {
                        iClkID = Convert.ToInt32(dtCommon.Rows[counter]["Clk_ID"]);
                        objSwipes.UpdateSwipes(iClkID, "Void");
                        CheckGrid = true;
                    }
                }
            }
        }
        // CheckGrid stays false only when nothing matched; then a plain alert keeps the modal
        // open, while success alerts and closes the parent modal.
        if (CheckGrid == false)
        {
            Message(rm.GetString("Alert_SelectAnyRecord", ci));
            return;
        }
        else
        {
            string strScriptSuccess;
            strScriptSuccess = "<script language='javascript' type='text/javascript'>";
            strScriptSuccess = strScriptSuccess + "alert('" + rm.GetString("Alert_SwipesflagUpdatedSuccessfully", ci) + "');parent.$('#myModal').modal('hide');";
            strScriptSuccess = strScriptSuccess + " </script>";
            RegisterStartupScript("closeScript", strScriptSuccess);
        }
    }

    /// <summary>
    /// Same flow as btnVoid_Click but sends UnVoid instead of Void, with the same group path for
    /// the header box and the same page-plus-list path otherwise.
    /// </summary>
    protected void btnUnVoid_Click(object sender, EventArgs e)
    {
        SwipesHandlingEventData objSwipes = new SwipesHandlingEventData();
        // Local flag, so this handler starts from false on every click.
        Boolean CheckGrid = false;
        int counter = 0;
        int iClkID = 0;
        string strClkDate = string.Empty;
        string strClkTime = string.Empty;
        DataTable dtCommon = new DataTable();
        dtCommon = (DataTable)this.ViewState["dtSwipes"];
        string str = Convert.ToString(Session["SwipesID"]);
        char[] delimiter = new char[] { ',' };
        string[] split = str.Split(delimiter);
        
        CheckBox chkheckCommon = new CheckBox();
        CheckBox chkChildCommon = new CheckBox();

        intCount = dtCommon.Rows.Count;
        chkChildCommon = ((CheckBox)grd.HeaderRow.Cells[0].FindControl("checkall"));
        if (chkChildCommon.Checked)
        {
            if (dtCommon.Rows.Count > 0)
            {
                StringWriter sw = new StringWriter();
                dtCommon.WriteXml(sw);
                objSwipes.UpdateSwipes_Group("UnVoid", Convert.ToString(sw));
                CheckGrid = true;
            }
        }
        else
        {
            foreach (GridViewRow grow in grd.Rows)
            {
                chkheckCommon = ((CheckBox)grow.Cells[0].FindControl("deletethis"));
                if (chkheckCommon.Checked)
                {
                    string clkid = Convert.ToString(((Label)grow.FindControl("lblClkID")).Text);
                    counter = 0;
                    for (counter = 0; counter < intCount; counter++)
                    {
                        if (Convert.ToString(dtCommon.Rows[counter]["Clk_ID"]) == clkid)
                        {
                            iClkID = Convert.ToInt32(dtCommon.Rows[counter]["Clk_ID"]);
                            objSwipes.UpdateSwipes(iClkID, "UnVoid");
                            CheckGrid = true;
                        }
                    }
                }
            }

            // Adds the off-page selections kept in Session["SwipesID"].
            foreach (string s in split)
            {
                counter = 0;
                for (counter = 0; counter < intCount; counter++)
                {
                    if (Convert.ToString(dtCommon.Rows[counter]["Clk_ID"]) == s)
                    {
                        iClkID = Convert.ToInt32(dtCommon.Rows[counter]["Clk_ID"]);
                        objSwipes.UpdateSwipes(iClkID, "UnVoid");
                        CheckGrid = true;
                    }
                }
            }
        }
        if (CheckGrid == false)
        {
            Message(rm.GetString("Alert_SelectAnyRecord", ci));
            return;
        }
        else
        {
            string strScriptSuccess;
            strScriptSuccess = "<script language='javascript' type='text/javascript'>";
            strScriptSuccess = strScriptSuccess + "alert('" + rm.GetString("Alert_SwipesflagUpdatedSuccessfully", ci) + "');parent.$('#myModal').modal('hide');";
            strScriptSuccess = strScriptSuccess + " </script>";
            RegisterStartupScript("closeScript", strScriptSuccess);
        }
    }

    /// <summary>
    /// Replaces the IsVoid text True or False with the localized Yes in red or No in black; any
    /// other text is left as bound.
    /// </summary>
    protected void grd_RowDataBound(object sender, GridViewRowEventArgs e)
    {
        if (e.Row.RowType == DataControlRowType.DataRow)
        {
            Label lblInDate = (Label)e.Row.Cells[1].FindControl("lblInDate");
            Label lblInTime = (Label)e.Row.Cells[1].FindControl("lblInTime");
            Label lblIsVoid = (Label)e.Row.Cells[1].FindControl("lblIsVoid");
            if (lblIsVoid.Text == "True")
            {
                lblIsVoid.ForeColor = System.Drawing.Color.Red;
                lblIsVoid.Text = rm.GetString("ShiftSetting_Yes", ci);
            }
            if (lblIsVoid.Text == "False")
            {
                lblIsVoid.ForeColor = System.Drawing.Color.Black;
                lblIsVoid.Text = rm.GetString("ShiftSetting_No", ci);
            }
        }
    }
    /// <summary>
    /// Checking the header box appends every off-page Clk_ID to Session["SwipesID"] so later paging
    /// and the void handlers cover all pages; unchecking clears the list. Either way every row
    /// checkbox on the page follows the header.
    /// </summary>
    protected void grv_CheckAll_CheckedChanged(object sender, System.EventArgs e)
    {
        CheckBox chkheckCommon = new CheckBox();
        chkheckCommon = ((CheckBox)grd.HeaderRow.Cells[0].FindControl("checkall"));

        string prevSelected = string.Empty;

        if (chkheckCommon.Checked)
        {
            prevSelected = GetEmployeeIdsInOtherPagesOfGrid();

            // An empty list takes prevSelected as it is, avoiding a leading comma; an empty
            // prevSelected adds nothing.
            if (Convert.ToString(Session["SwipesID"]) == "")
                Session["SwipesID"] = prevSelected;
            else if (prevSelected != "")
                Session["SwipesID"] = Session["SwipesID"] + "," + prevSelected;
        }
        else
            Session["SwipesID"] = string.Empty;

        foreach (GridViewRow grow in grd.Rows)
        {
            chkheckCommon = ((CheckBox)grow.Cells[0].FindControl("deletethis"));
            chkheckCommon.Checked = ((CheckBox)sender).Checked;
        }
    }

    /// <summary>
    /// Keeps the header box in step with row checks. Unchecking a row clears the header; checking
    /// one sets it when every punch is selected, judged from the page alone or from the page plus
    /// the off-page list.
    /// </summary>
    protected void grv_Check_CheckedChanged(object sender, System.EventArgs e)
    {
        string prevSelected = string.Empty;
        int selCount = 0;
        int pagesize = grd.PageSize;
        int PageCount = grd.PageCount;
        bool flag = false;
        CheckBox chkheckCommon = new CheckBox();
        CheckBox Headerchk = new CheckBox();
        Headerchk = ((CheckBox)grd.HeaderRow.Cells[0].FindControl("checkall"));
        if (((CheckBox)sender).Checked == false)
        {
            Headerchk.Checked = false;
            return;
        }

        // Counts the checked rows on this page only.
        foreach (GridViewRow r in grd.Rows)
        {
            chkheckCommon = ((CheckBox)r.Cells[0].FindControl("deletethis"));
            if (chkheckCommon.Checked)
                selCount = selCount + 1;
        }

        // Equality here means all punches fit on this page and all of them are checked.
        if (Convert.ToInt32(Session["TotalSwipes"]) == selCount)
        {
            Headerchk.Checked = true;
        }
        
        else if (selCount > 0 && Convert.ToInt32(Session["TotalSwipes"]) > selCount && Convert.ToInt32(Session["TotalSwipes"]) > pagesize)
        {
            // With more punches than fit on a page and this page fully checked, the header is set
            // only if the off-page list equals the set of all off-page IDs.
            if (selCount == pagesize)
            {
                if (Session["SwipesID"] != null || Convert.ToString(Session["SwipesID"]) != string.Empty)
                {
                    prevSelected = GetEmployeeIdsInOtherPagesOfGrid();
                    char[] delimiter = new char[] { ',' };
                    string[] sessionsplit = Convert.ToString(Session["SwipesID"]).Split(delimiter);
                    string[] othersplit = prevSelected.Split(delimiter);
                    // Both arrays are sorted as strings, so an element-by-element match means the
                    // same IDs in any order; differing lengths leave flag false.
                    Array.Sort(sessionsplit);
                    Array.Sort(othersplit);
                    if (sessionsplit.Length == othersplit.Length)
                    {
                        for (int i = 0; i < othersplit.Length; i++)
                        {
                            if (sessionsplit[i] != othersplit[i])
                            {
                                flag = false;
                                break;
                            }
                            else
                            {
                                flag = true;
                            }
                        }
                    }
                    if (flag == true)
                    {
                        Headerchk.Checked = true;
                        return;
                    }
                }
            }
            else if (grd.PageIndex == (PageCount - 1))
            {
                // The last page holds what the full pages leave: with 23 punches, page size 10 and
                // 3 pages it holds 23 - 10*2 = 3 rows, and the header is set when all 3 are
                // checked and the list covers every other ID.
                int remainingcount = Convert.ToInt32(Session["TotalSwipes"]) - (pagesize*(PageCount-1));
                if (selCount == remainingcount)
                {
                    if (Session["SwipesID"] != null || Convert.ToString(Session["SwipesID"]) != string.Empty)
                    {
                        prevSelected = GetEmployeeIdsInOtherPagesOfGrid();
                        char[] delimiter = new char[] { ',' };
                        string[] sessionsplit = Convert.ToString(Session["SwipesID"]).Split(delimiter);
                        string[] othersplit = prevSelected.Split(delimiter);
                        Array.Sort(sessionsplit);
                        Array.Sort(othersplit);
                        if (sessionsplit.Length == othersplit.Length)
                        {
                            for (int i = 0; i < othersplit.Length; i++)
                            {
                                if (sessionsplit[i] != othersplit[i])
                                {
                                    flag = false;
                                    break;
                                }
                                else
                                {
                                    flag = true;
                                }
                            }
                        }
                        if (flag == true)
                        {
                            Headerchk.Checked = true;
                        }
                    }
                }
            }
        }
    }
    /// <summary>
    /// Before moving to another page, saves this page's checked IDs into Session["SwipesID"] and
    /// the header state into SelectAllStatus, since rebinding recreates the rows and the header.
    /// </summary>
    protected void grd_PageIndexChanging(object sender, GridViewPageEventArgs e)
    {
        grd.EnableViewState = true;

        string str = "";
        string sClkID = "";
        CheckBox headchk = new CheckBox();

        foreach (GridViewRow grow in grd.Rows)
        {
            headchk = ((CheckBox)grow.Cells[0].FindControl("deletethis"));
            if (headchk.Checked)
            {
                if (str == "")
                {
                    sClkID = Convert.ToString(((Label)grow.FindControl("lblClkID")).Text);
                    str = sClkID;
                }
                else
                {
                    sClkID = Convert.ToString(((Label)grow.FindControl("lblClkID")).Text);
                    str = str + "," + sClkID;
                }
            }
        }

        // An empty list takes the IDs as they are; otherwise they are appended after a comma, and
        // an empty str adds nothing.
        if (Convert.ToString(Session["SwipesID"]) == "")
            Session["SwipesID"] = str;
        else if (str != "")
            Session["SwipesID"] = Session["SwipesID"] + "," + str;

        CheckBox chkHeaderColumCommon = new CheckBox();
        chkHeaderColumCommon = ((CheckBox)grd.HeaderRow.Cells[0].FindControl("checkall"));
        Session["SelectAllStatus"] = chkHeaderColumCommon.Checked;
        
        // Order matters: PageIndex is set before BindGrid so the new page is bound, and
        // CheckSwipes_CheckBox runs last because it needs the new rows to re-check and prunes
        // their IDs from the list.
        grd.PageIndex = e.NewPageIndex;
        BindGrid();
        CheckSwipes_CheckBox();
    }
}

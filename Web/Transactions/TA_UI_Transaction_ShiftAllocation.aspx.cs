/*
 * Sets up the shift allocation page and decides which shift panels it shows. The base page load
 * runs first. On the first request the code checks rights for page 28 and builds the menu. On
 * every request it loads labels from the resource set named by the session language and hides the
 * terminal panel for the Express demo. It then shows or hides the allocation, request and approval
 * panels by the group that the approval lookup returns for the signed-in employee. When that
 * lookup returns any row, the method returns before it reaches the session and package handling at
 * its end.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Resources;
using System.Reflection;
using System.Threading;
using System.Globalization;
using System.Data;
using System.Data.SqlClient;
using BusinessAccessLayer;

public partial class Transactions_TA_UI_Transaction_ShiftAllocation : Base.BasePage
{
    /// <summary>
    /// Shared helper; here it is used only to build the menu on the first request.
    /// </summary>
    private cls_Common objcommon = new cls_Common();
    /// <summary>
    /// Supplies the approval lookup that decides panel visibility for the current employee.
    /// </summary>
    GetReports objapprove = new GetReports();
    /// <summary>
    /// Created on every request in Page_Load, before LoadStrings reads from it.
    /// </summary>
    ResourceManager rm;
    protected override void Page_Load(object sender, EventArgs e)
    {
        base.Page_Load(sender, e);
        if (!Page.IsPostBack)
        {
            //User Rights
            CheckPages(28);
            objcommon.menu("ShiftTransaction", "28");
        }

        //Strings Declarations
        string source_Language;
        CultureInfo ci;

        source_Language = Convert.ToString(Session["Session_ActiveLanguage"]);
        // The resource base name is the session language string itself, so each language needs its
        // own resource set in App_GlobalResources.
        rm = new ResourceManager(source_Language, Assembly.Load("App_GlobalResources"));
        ci = Thread.CurrentThread.CurrentCulture;
        site.SiteMapProvider = Convert.ToString(Session["SiteMapProvider"]);
        LoadStrings(ci);

        // Convert.ToString turns a missing Demo value into an empty string, so that case skips the
        // Express check.
        if (Convert.ToString(Session["Demo"]) != string.Empty)
        {
            if (Convert.ToString(Session["Demo"]) == "Express")
            {
                TerminalMaster.Visible = false;
            }
        }

        // A missing EmpAutoID converts to 0 and is still passed to the lookup.
        int Employschk = Convert.ToInt32(Session["EmpAutoID"]);
        DataSet ds = new DataSet();
        ds = objapprove.Proc_TA_ShiftRequsitionApprovalShow(Employschk);

        // Only the first row's groupName is read.
        if (ds.Tables[0].Rows.Count != 0)
        {
            string group = ds.Tables[0].Rows[0]["groupName"].ToString();
            // For SuperAdmin the allocation panel shows and both the request and approval panels
            // are hidden. Each panel's second Style.Add replaces the first value for the same key,
            // so that later value is what renders.
            if (group == "SuperAdmin")
            { 
                ShiftAll.Style.Add("display", "");
                ShiftAll.Style.Add("display", "block");


                ShiftReq.Style.Add("display", "");
                ShiftReq.Style.Add("display", "none");


                ShiftReqApproval.Style.Add("display", "");
                ShiftReqApproval.Style.Add("display", "none");
                return;
            }
            else
            {
                // For other groups the request panel is hidden, the allocation panel shows, and
                // the approval panel keeps its markup styling.
                ShiftReq.Style.Add("display", "");
                ShiftReq.Style.Add("display", "none");

                ShiftAll.Style.Add("display", "");
                ShiftAll.Style.Add("display", "block");

                return; 
            }
            
        }
          // Reached only when the lookup returned no rows.
          Session["ShiftAllocaData"] = null;

        if (Convert.ToString(Session["packageID"]) != "")
        {
            // Convert.ToInt32 runs only after the empty check above, so a missing packageID does
            // not reach it.
            if (Convert.ToInt32(Session["packageID"]) >= 173)
            {
                ShiftReq.Style.Add("display", "");
                ShiftReq.Style.Add("display", "none");
            }
            else
            {
                ShiftReq.Style.Add("display", "");
                ShiftReq.Style.Add("display", "none");
            }
        }
           


    }

    #region "LoadStrings"

    /// <summary>
    /// Needs rm to be set already. The non-breaking spaces indent the two action labels.
    /// </summary>
    private void LoadStrings(CultureInfo ci)
    {
        //Strings Loading
        lbl_HeaderTerminal.Text = rm.GetString("Menu_Transactions_ShiftAllocation", ci);
        lbl_TerminalDataType.Text = "&nbsp;&nbsp;" + rm.GetString("Shift_Allocation_Add", ci);
        lbl_TerminalMaster.Text = "&nbsp;&nbsp;" + rm.GetString("UserGroups_ShiftAllocationDelete", ci);
    }
    #endregion
}

/*
 * Lets a user choose a company and filters, then opens the manual time entry approval pop-up with
 * them. The first load binds the company list from SelectCompany for the session's user group and
 * level rights. The Show button stores the chosen company in session and redirects with the
 * filters in the query string.
 */
using System;
using System.Data;
using System.Web;

/// <summary>
/// The manual time entry sanction page that the approval pop-up returns to: chooses the company
/// (Session["parentLevelId"]) and the filters, and opens the approval list with them.
/// </summary>
public partial class Transactions_TA_UI_Transactions_ManualTimeEntrySanction : Base.BasePage
{
    ShiftEvenData objShift = new ShiftEvenData();

    protected override void Page_Load(object sender, EventArgs e)
    {
        base.Page_Load(sender, e);
        if (!IsPostBack)
        {
            CheckPages(98);
            DataSet ds = objShift.SelectCompany(Convert.ToString(Session["UserGroupName"]), Convert.ToString(Session["LevelRights"]), 0);
            ddlCompany.DataSource = ds.Tables[0];
            ddlCompany.DataTextField = "CompanyName";
            ddlCompany.DataValueField = "CompanyId";
            ddlCompany.DataBind();
            // Inserted after DataBind so the placeholder stays first; btn_Show_Click reads its
            // value "0" as no company chosen.
            ddlCompany.Items.Insert(0, new System.Web.UI.WebControls.ListItem("-Select-", "0"));
        }
    }

    protected void btn_Show_Click(object sender, EventArgs e)
    {
        if (ddlCompany.SelectedValue == "0")
        {
            Message("Select the company");
            return;
        }
        Session["parentLevelId"] = ddlCompany.SelectedValue;
        Session["SelectAllStatus"] = false;
        Session["DataManualEntrySanction"] = null;
        // Typed filters are URL-encoded so an & or a space cannot split the query string; the
        // remaining filters are sent as empty or 0.
        Response.Redirect("PopUpManualTimeEntryApproval.aspx?Status=" + HttpUtility.UrlEncode(ddlStatus.SelectedValue)
            + "&FromDate=" + HttpUtility.UrlEncode(txtFromDate.Text.Trim()) + "&ToDate=" + HttpUtility.UrlEncode(txtToDate.Text.Trim())
            + "&EmpId=" + HttpUtility.UrlEncode(txtEmployeeId.Text.Trim()) + "&EmpName=&EmpCategory=0&EmpType=0&SwipeCard=");
    }
}

/*
 * Shows every department with its To and CC mail ids in grv_Departments and lets one row at a time
 * be edited in place. The grid is bound in code from GetDepartmentMailIds on the first load and
 * after every edit, update or cancel. EditIndex decides which row shows text boxes. Updating saves
 * that row's two mail-id strings against its level id and returns the grid to read-only.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Data.OleDb;

public partial class Organization_Settings_Organization_LeaveSettingsDepartment : System.Web.UI.Page
{
    DataSet dsDepartmentDetails = new DataSet();
    LeaveSettingsEventData_Angler objLeaveSettingsEventData = new LeaveSettingsEventData_Angler();
    cls_Common objClassCommon = new cls_Common();

    protected void Page_Load(object sender, EventArgs e)
    {
        if (!IsPostBack)
        {
            // Clearing DataSourceID lets bindDepartmentDetails assign DataSource directly, because
            // a GridView does not accept both being set.
            grv_Departments.DataSourceID = "";
            bindDepartmentDetails();
            objClassCommon.menu("LeaveSettings", "Departments ");
        }
        site.SiteMapProvider = Convert.ToString(Session["SiteMapProvider"]);
    }

    protected void grv_Departments_RowEditing(object sender, GridViewEditEventArgs e)
    {
        grv_Departments.EditIndex = e.NewEditIndex;
        lblError.Text = "";
        bindDepartmentDetails();
    }
    protected void grv_Departments_RowUpdating(object sender, GridViewUpdateEventArgs e)
    {
        // These controls come from the row being saved, which is in edit mode, and their text is
        // stored exactly as typed.
        Label lblLevelId = (Label)grv_Departments.Rows[e.RowIndex].FindControl("lblLevelId");
        TextBox txtToMaildIds = (TextBox)grv_Departments.Rows[e.RowIndex].FindControl("txt_ToMaildIds");        
        TextBox txtCCMaildIds = (TextBox)grv_Departments.Rows[e.RowIndex].FindControl("txt_CCMaildIds");
        objLeaveSettingsEventData.UpdateDepartmentToCCMailIds(Convert.ToInt32(lblLevelId.Text), txtToMaildIds.Text, txtCCMaildIds.Text);

        // Setting EditIndex to -1 leaves edit mode, and rebinding afterwards shows the saved
        // values.
        grv_Departments.EditIndex = -1;
        bindDepartmentDetails();
    }
    protected void grv_Departments_RowCancelingEdit(object sender, GridViewCancelEditEventArgs e)
    {
        grv_Departments.EditIndex = -1;
        lblError.Text = "";
        bindDepartmentDetails();
    }
    public void bindDepartmentDetails()
    {
        dsDepartmentDetails = objLeaveSettingsEventData.GetDepartmentMailIds(0);
        grv_Departments.DataSource = dsDepartmentDetails;
        grv_Departments.DataBind();
    }
    protected void grv_Departments_RowDataBound(object sender, GridViewRowEventArgs e)
    {
         if (e.Row.RowType == DataControlRowType.DataRow)
         {            
            // Cells 2 and 3 (zero-based) get word-breaking styles, so long text without spaces
            // wraps instead of widening the grid. This depends on the column order.
            e.Row.Cells[2].Attributes.Add("style", "word-break:break-all;word-wrap:break-word");
            e.Row.Cells[3].Attributes.Add("style", "word-break:break-all;word-wrap:break-word");
         }
    }

    protected void btn_Cancel_Click(object sender, EventArgs e)
    {
        Response.Redirect("Organization_LeaveSettings.aspx");
    }
}

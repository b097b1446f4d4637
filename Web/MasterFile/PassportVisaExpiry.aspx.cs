/*
 * Shows the signed-in employee's passport and visa expiry rows in a grid and lets the user set
 * reminder days for the selected row. Page_Load fetches the rows, then either binds them and
 * caches them in Session["passvisaExpiry"] or clears the grid and hides the parent modal. When
 * IsFrom is "1", which is the default, only the record flag "1" or "0" is written and the response
 * ends. Row clicks post back "Select$n" and are highlighted in SelectedIndexChanged. btn_Add_Click
 * saves the reminder days and rebinds the grid through the same helpers.
 */
using System;
using System.Data;
        using System.Web;
        using System.Web.Security;
        using System.Web.UI;
        using System.Web.UI.WebControls;
        using System.Web.UI.WebControls.WebParts;
        using System.Web.UI.HtmlControls;
using System.Data.SqlClient;
using System.Drawing;

public partial class MasterFile_PassportVisaExpiry : System.Web.UI.Page
{
    cls_Common objCommon = new cls_Common();
    EmployeeEventData objempEvent = new EmployeeEventData();  
    /// <summary>
    /// Defaults to "1", and only the first load reads IsFrom, so on every postback it is "1" again
    /// and BindPassportVisaExpiryDetails goes to the data layer instead of the session cache.
    /// </summary>
    string strIsFrom = "1";
    /// <summary>
    /// BindDataset binds and caches this field rather than taking a parameter, so callers must
    /// assign ds before calling it.
    /// </summary>
    DataSet ds = new DataSet();
    protected void Page_Load(object sender, EventArgs e)
    {
        if (!IsPostBack)
        {

            stylebootstrap.Href = "../bootstrap/css/bootstrap.min.css";
            stylefontawesome.Href = "../bootstrap/font-awesome/css/font-awesome.css";
            styleAdminLTE.Href = "../dist/css/AdminLTE.min.css";
            stylecustom.Href = "../dist/css/custom.css";
            stylefonts.Href = "../dist/css/fonts.css";
            
            if (Request.QueryString["IsFrom"] != null)
            {
                strIsFrom = Convert.ToString(Request.QueryString["IsFrom"]);
            }

            ds = BindPassportVisaExpiryDetails();
            if (ds.Tables.Count > 0)
            {
                if (ds.Tables[0].Rows.Count > 0)
                {
                    BindDataset();
                }
                else
                {
                    BindEmptyDataset();
                }
            }
            else
            {
                BindEmptyDataset();
            }

            if (strIsFrom == "1")
            {
                // Response.End stops the page here, so the caller receives only "1" (rows bound)
                // or "0" (empty) and never the grid markup.
                Response.Write(Convert.ToString(hdnrecord.Value));
                Response.End();
            }
        }
    }

    private void BindDataset()
    {
        hdnrecord.Value = "1";
        grvPassVisa.DataSource = ds;
        grvPassVisa.DataBind();
        Session["passvisaExpiry"] = ds;
    }
    private DataSet BindPassportVisaExpiryDetails()
    {
        DataSet ds = null;
        // The cached DataSet is reused only when strIsFrom is not "1". A request without IsFrom,
        // and every postback, therefore reloads the data.
        if (Session["passvisaExpiry"] != null && strIsFrom != "1")
        {
            ds = (DataSet)Session["passvisaExpiry"];
        }
        else
        {
            // Convert.ToInt32 turns a missing session id into 0, and Convert.ToString turns a
            // missing group name into "".
            ds = objCommon.GetPassportVisaExpiryDetails(Convert.ToInt32(Session["EmpAutoId"]), Convert.ToString(Session["UserGroupName"]));            
        }
        return ds;
    }
    protected void btn_Add_Click(object sender, EventArgs e)
    {
        if(Convert.ToString(txtRemindme.Text)!="")
        {
            foreach (GridViewRow gr in grvPassVisa.Rows)
            {
                // The selection check runs once per row. With no selection the alert is registered
                // on every iteration, but it shares the key "alert", so it is emitted only once.
                if (grvPassVisa.SelectedIndex >= 0)
                {
                    if (gr.RowIndex == grvPassVisa.SelectedIndex)
                    {
                        Label lblExpiryNumber = (Label)gr.FindControl("lblExpiryNumber");
                        if (lblExpiryNumber != null)
                        {
                            // Only expiry numbers "1" and "2" are saved. Any other value falls
                            // through to the outer break, which leaves the loop with nothing
                            // updated.
                            if ((Convert.ToString(lblExpiryNumber.Text) == "1") || (Convert.ToString(lblExpiryNumber.Text) == "2"))
                            {
                                // Int16.TryParse rejects non-numeric text or values outside
                                // -32768..32767 in the reminder box; such input saves nothing.
                                short remindDays;
                                if (!Int16.TryParse(txtRemindme.Text, out remindDays))
                                {
                                    ScriptManager.RegisterStartupScript(this, this.GetType(), "alert", "alert('enter a valid number of days')", true);
                                    // An invalid day count leaves the loop before
                                    // UpdateReminderDays, so no row is changed.
                                    break;
                                }
                                objempEvent.UpdateReminderDays(Convert.ToInt32(Session["EmpAutoId"]), remindDays, Convert.ToInt16(lblExpiryNumber.Text));
                                ds = BindPassportVisaExpiryDetails();

                                // Clearing the selection before rebinding lets
                                // grvPassVisa_DataBound select the first row again when rows
                                // remain.
                                grvPassVisa.SelectedIndex = -1;
                                if (ds.Tables.Count > 0)
                                {
                                    if (ds.Tables[0].Rows.Count > 0)
                                    {
                                        BindDataset();
                                    }
                                    else
                                    {
                                        BindEmptyDataset();
                                    }
                                }
                                else
                                {
                                    BindEmptyDataset();
                                }
                                break;
                            }
                        }
                        break;
                    }
                }
                else
                {
                    ScriptManager.RegisterStartupScript(this, this.GetType(), "alert", "alert('select data in listview')", true);
                }
            }
        }

    }
    private void BindEmptyDataset()
    {
        grvPassVisa.DataSource = null;
        grvPassVisa.DataBind();
        hdnrecord.Value = "0";
        string script = "";
        script += "<script language='javascript'>";
        script += "parent.$('#passport_visaExpiry').modal('hide');</script>";
        // Runs in the browser and closes the modal in the parent window, so an empty result hides
        // the popup instead of showing an empty grid.
        Page.RegisterStartupScript("AlertManualApproval", script);
    }
    protected void grvPassVisa_RowDataBound(object sender, GridViewRowEventArgs e)
    {
        if (e.Row.RowType == DataControlRowType.Header)
        {
            // Header rows get no click handler. Only data rows below are made selectable.
            return;
        }
        if (e.Row.RowType == DataControlRowType.DataRow)
        {
            // Clicking a row posts back the same "Select$n" command a select button would send,
            // which raises SelectedIndexChanged for row n.
            e.Row.Attributes["onclick"] = Page.ClientScript.GetPostBackClientHyperlink(grvPassVisa, "Select$" + e.Row.RowIndex);
            e.Row.ToolTip = "Click to select this row.";
        }
    }
    // Each row's click posts back "Select$n" (RowDataBound); event validation accepts only the arguments
    // registered while the page renders.
    protected override void Render(HtmlTextWriter writer)
    {
        foreach (GridViewRow gr in grvPassVisa.Rows)
            ClientScript.RegisterForEventValidation(grvPassVisa.UniqueID, "Select$" + gr.RowIndex);
        base.Render(writer);
    }
    protected void grvPassVisa_SelectedIndexChanged(object sender, EventArgs e)
    {
        foreach (GridViewRow gr in grvPassVisa.Rows)
        {
            if (gr.RowIndex == grvPassVisa.SelectedIndex)
            {
                // The selected row is highlighted and loses its click hint. Every other row is
                // reset to white with the hint restored.
                gr.BackColor = ColorTranslator.FromHtml("#A1DCF2");
                gr.ToolTip = string.Empty;                
            }
            else
            {
                gr.BackColor = ColorTranslator.FromHtml("#FFFFFF");
                gr.ToolTip = "Click to select this row.";
            }
        }
    }
    protected void grvPassVisa_DataBound(object sender, EventArgs e)
    {
        if (grvPassVisa.Rows.Count > 0)
        {
            // Preselects row 0 after each bind, so btn_Add_Click works without a click whenever
            // the grid has rows.
            grvPassVisa.Rows[0].RowState = DataControlRowState.Selected;
            grvPassVisa.SelectedIndex = 0;
        }
    }
}

/*
 * Handles the add-shift-pattern form's button and list events. Saving requires a company to be
 * chosen; otherwise a localized alert is shown and nothing is inserted. After InsertShiftPattern
 * runs, a localized success alert and a move to the shift pattern list are registered only when
 * Count is 0 and strflag is not "true".
 */
using System;
using System.Data;
using System.Resources;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

public partial class Masters_TA_UI_Master_ShiftPatternAdd : Base.BasePage
{
    private string strflag = "";
    DataSet ds_Shift = new DataSet();
    private ShiftPatternEventData objShiftpattern = new ShiftPatternEventData();
    private ShiftEvenData objShift = new ShiftEvenData();
    Cls_CheckUser objCheckUser = new Cls_CheckUser();
    DataSet ds_Checkuser = new DataSet();
    cls_Common objCommon = new cls_Common();
    string gstrUserGroupName = string.Empty;

    #region UserDefinedFunctions

    #region Events

    protected void btn_Add_Click(object sender, System.EventArgs e)
    {
        // The value "0" is treated as no company selected.
        if (ddlCompany.SelectedValue != "0")
        {
            intCompanyId = Convert.ToInt32(ddlCompany.SelectedValue);
        }
        else
        {
            System.Web.UI.ScriptManager.RegisterStartupScript(this, GetType(), "Alert", "alert('" + rm.GetString("Alert_Select_Company", ci) + "');", true);
            return;
        }
        InsertShiftPattern();
        if (Count == 0)
        {
            if (strflag != "true")
            {
                string strMsg = "";
                // The call below passes addScriptTags as false because this string carries its own
                // script element. location.replace swaps the current history entry, so Back does
                // not return to the add form.
                strMsg += "<script language='javascript'>";
                strMsg = strMsg + "alert('" + rm.GetString("Alert_ShiftPatternsavedsuccessfully", ci) + "');";
                strMsg += "location.replace('TA_UI_Master_ShiftPattern.aspx');";
                strMsg += "</script>";
                System.Web.UI.ScriptManager.RegisterStartupScript(this, GetType(), "Alert", strMsg, false);
            }
        }
    }


    protected void ddl_NoDays_SelectedIndexChanged(object sender, EventArgs e)
    {
    }

    protected void btn_Cancel_Click(object sender, EventArgs e)
    {
        Response.Redirect("../Masters/TA_UI_Master_ShiftPattern.aspx");
    }

    #endregion

    #endregion
    protected void butSelect_Click(object sender, EventArgs e)
    {

    }
    protected void ddlCompany_DataBound(object sender, EventArgs e)
    {
        // A sender that is not a DropDownList yields null and is skipped. Each item's title
        // attribute shows its full text as a hover tooltip. ListItem attributes are not kept in
        // view state, so the tooltips appear only on requests where the list is bound.
        DropDownList ddl = sender as DropDownList;
        if (ddl != null)
        {
            foreach (ListItem item in ddl.Items)
                item.Attributes["title"] = item.Text;
        }
    }
}

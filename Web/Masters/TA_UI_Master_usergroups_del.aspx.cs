/*
 * Deletes the user group named by the gid query value after confirming delete rights for screen
 * 21. CheckUserGroupForDel with "C" counts the employees mapped to the group. A positive count
 * shows an alert and steps the browser back; zero calls DelUserGroup with "D" and registers a
 * success alert that returns to the group view.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

public partial class Masters_TA_UI_Master_usergroups_del : Base.BasePage
{

    userRightsEventData delUserGrp = new userRightsEventData();
    cls_Common objCommon = new cls_Common();
    protected override void Page_Load(object sender, EventArgs e)
    {
        if (!IsPostBack)
            objCommon.menu("Previlege", "21");
        base.Page_Load(sender, e);
        Cls_CheckUser objCheckUser = new Cls_CheckUser();
        // Users with no row in the first table for the delete privilege are redirected to the
        // group view, which ends the request.
        DataSet checkuser = objCheckUser.checkRights(21, Convert.ToInt32(Session["userGroup_Id"]), "deletePrv");
        if (checkuser.Tables[0].Rows.Count > 0)
        {

        }
        else
        {
            Response.Redirect("TA_UI_Master_groupView.aspx");

        }
        int intGroupId;
        DataSet ds;
        bool blnMappedWithEmployee = false;
        if (Request.QueryString["gid"] != null)
        {
            // Convert.ToInt16 throws for non-numeric text or for values outside -32768 to 32767.
            intGroupId = Convert.ToInt16(Request.QueryString["gid"]);
            ds = new DataSet();
            ds = delUserGrp.CheckUserGroupForDel(intGroupId, "C");

            if (ds.Tables[0].Rows.Count > 0 && ds.Tables[0].Rows[0]["recCount"] != DBNull.Value)
            {
                // A recCount of 3 means three mapped employees: the group is kept, and
                // history.go(-1) returns the user to the previous page.
                if (Convert.ToInt16(ds.Tables[0].Rows[0]["recCount"]) > 0)
                {
                    blnMappedWithEmployee = true;
                    string strJavascript = "";
                    strJavascript = "";
                    strJavascript += "<script language='javascript'>";
                    strJavascript += "alert('Cannot Delete this Record, It is Already mapped with Employee');history.go(-1)";
                    strJavascript += "</script>";
                    Page.RegisterStartupScript("DelAlert", strJavascript);
                }
                else
                {
                    delUserGrp.DelUserGroup(intGroupId, "D");
                }
            }


        }
        string strJavascript1 = "alert('User Group Deleted Successfully.');location.replace('TA_UI_Master_groupView.aspx');";
        if (!blnMappedWithEmployee)
            Page.ClientScript.RegisterStartupScript(GetType(), "alertBox", strJavascript1, true);
    }
}

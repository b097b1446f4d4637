/*
 * Lists CC mail groups in a grid with search, clear, add, delete and back actions. Every load
 * first checks the rights of the user's group. Missing view rights or no rights row redirects to
 * the landing page, and the add and delete buttons are shown only when their value is exactly 1.
 * Delete collects the ids of the checked rows through CheckDelete, removes them and rebinds the
 * grid; clear and search reset or trim the search inputs and then rebind.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Resources;
using System.Reflection;
using System.Globalization;
using System.Threading;

public partial class Organization_Settings_Organization_CCMailGroup : Base.BasePage 
{
    ShiftEvenData objShift = new ShiftEvenData();
    cls_Common objClassCommon = new cls_Common();
    private CCGroupEventData_Angler objCcGroup = new CCGroupEventData_Angler();

    Cls_CheckUser objCheckUser = new Cls_CheckUser();
    DataSet ds_Checkuser = new DataSet();
    private string gstrUserGroupName = string.Empty;

    ResourceManager rm;

    protected override void Page_Load(object sender, EventArgs e)
    {
        base.Page_Load(sender, e);

        string lang = Session["Session_ActiveLanguage"].ToString();


        rm = new ResourceManager(lang, Assembly.Load("App_GlobalResources"));

        CultureInfo ci = Thread.CurrentThread.CurrentCulture;

        site.SiteMapProvider = Convert.ToString(Session["SiteMapProvider"]);

        LoadStrings(ci);

        gstrUserGroupName = Session["UserGroupName"].ToString();

        UserRights();


        txtSearch.Focus();

        //To display menu
        if (Page.IsPostBack == false)
        {
            objClassCommon.menu("LeaveSettings", "240");
        }
    }

    private void LoadStrings(CultureInfo ci)
    {
    }

    /// <summary>
    /// Uses only the first row of rights entry 115 for the session's user group. A null viewPrv
    /// leaves the page viewable, while a null add or delete value hides the matching button. The
    /// empty catch swallows errors from the rights lookup and leaves the buttons as they were.
    /// </summary>
    public void UserRights()
    {
        try
        {
            ds_Checkuser = objCheckUser.checkRights(115, Convert.ToInt32(Session["userGroup_Id"]), "");

            if (ds_Checkuser.Tables[0].Rows.Count > 0)
            {
                if (ds_Checkuser.Tables[0].Rows[0]["viewPrv"] != System.DBNull.Value)
                {
                    if (Convert.ToInt32(ds_Checkuser.Tables[0].Rows[0]["viewPrv"]) == 0)
                    {
                        Response.Redirect("OrganizationLandingPage.aspx");
                    }
                }
                if (ds_Checkuser.Tables[0].Rows[0]["addPrv"] != System.DBNull.Value && Convert.ToInt32(ds_Checkuser.Tables[0].Rows[0]["addPrv"]) == 1)
                {
                    btn_Add.Visible = true;
                }
                else
                {
                    btn_Add.Visible = false;
                }
                btn_Delete.Visible = ds_Checkuser.Tables[0].Rows[0]["deletePrv"] != System.DBNull.Value && Convert.ToInt32(ds_Checkuser.Tables[0].Rows[0]["deletePrv"]) == 1;
            }
            else
            {
                Response.Redirect("OrganizationLandingPage.aspx");
            }
        }
        catch
        { }
    }


    protected void btn_Add_Click(object sender, EventArgs e)
    {       
        Response.Redirect("Organization_CCMailGroupAdd.aspx");
    }
    /// <summary>
    /// When no row is checked, CheckDelete returns an empty string, so nothing is deleted and no
    /// alert is shown, but the grid is still rebound.
    /// </summary>
    protected void btn_Delete_Click(object sender, EventArgs e)
    {
        string strids = string.Empty;

        strids = CheckDelete();
        if (strids != string.Empty)
        {
            objCcGroup.delete_CCGroupsInChildTables(strids,"A");

            string str = "alert('Deleted Successfully')";
            Page.ClientScript.RegisterStartupScript(this.GetType(), "alertBox", str, true);
        }

        // Rebinding makes the grid reflect the deleted groups.
        gvCcGroup.DataBind();
    }
    protected void btn_Clear_Click(object sender, EventArgs e)
    {
        ddlSearchOption.SelectedValue = "0";
        txtSearch.Text = string.Empty;
        gvCcGroup.DataBind();
    }
    protected void btn_Search_Click(object sender, EventArgs e)
    {
        // Trims the text in the box itself, so surrounding spaces are gone before the grid is
        // rebound.
        txtSearch.Text = txtSearch.Text.Trim();
        gvCcGroup.DataBind();
    }


    /// <summary>
    /// Joins, with commas and in grid order, the id in the lblCCGroupId label of each checked row.
    /// With rows whose ids are 4 and 9 checked, the result is "4,9"; with none checked, it is
    /// empty. The empty catch returns whatever was collected before an error, such as a row that
    /// lacks the checkbox.
    /// </summary>
    private string CheckDelete()
    {
        string strids = "";
        try
        {
            foreach (GridViewRow gvrow in gvCcGroup.Rows)
            {
                CheckBox chk = (CheckBox)gvrow.FindControl("chkSelect");
                if (chk.Checked == true)
                {
                    if (strids == "")
                    {
                        strids = ((Label)gvrow.FindControl("lblCCGroupId")).Text.ToString();
                    }
                    else
                    {
                        strids = strids + "," + ((Label)gvrow.FindControl("lblCCGroupId")).Text.ToString();
                    }
                }
            }
        }
        catch { }
        return strids;


    }
    protected void btn_Back_Click(object sender, EventArgs e)
    {
        Response.Redirect("Organization_LeaveSettings.aspx");
    }
}

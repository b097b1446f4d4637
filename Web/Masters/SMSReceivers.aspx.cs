/*
 * Shows the user groups available for an SMS template as a check list. Groups whose status is "1"
 * are pre-checked. The group DataSet is cached in Session["ExistingTemplate"], so reopening the
 * dialog reuses the last choices instead of querying again. On OK, getSelectedGroup writes each
 * item's checked state back into that cached DataSet. It also joins the selected IDs and names
 * with ';'. btn_Ok_Click then pushes both strings into the parent page through script and hides
 * the parent's #divReceivers modal.
 */
using System;
using System.Data;
using System.Linq;
using System.Web;


using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using System.Resources;
using System.Threading;
using System.Globalization;
using System.Data.SqlClient;
using Resources;
using System.Text;
using Base;

public partial class Masters_SMSReceivers : Base.BasePage
{
    ResourceManager rm;
    CultureInfo ci;
    string source_Language;
    userRightsEventData objUserRights = new userRightsEventData();
    SMSNotification objSMS = new SMSNotification();
    bool chkchecked;
    string strScript = string.Empty;
    
    protected override void Page_Load(object sender, EventArgs e)
    {
        base.Page_Load(sender, e);
        source_Language = Convert.ToString(Session["Session_ActiveLanguage"]);
        rm = new ResourceManager(source_Language, System.Reflection.Assembly.Load("App_GlobalResources"));
        ci =Thread.CurrentThread.CurrentCulture;
        // Runs on every request, postbacks included, so captions are always set from the current
        // language.
        LoadStrings(ci);
        if (!IsPostBack)
        {
           
            // Binding happens only on the first load; on postback the list keeps its items and the
            // posted check states.
            BindUserGroup();
        }
    }

    private void LoadStrings(CultureInfo ci)
    {
        lblUsergroup.Text = rm.GetString("AddGroups_GroupName", ci)+" :";
        btn_Ok.Text = "&nbsp;&nbsp;" + rm.GetString("btn_Ok", ci);
        cbAll.Text = rm.GetString("cbAll", ci);
    }
    

    private void BindUserGroup()
    {
        DataSet ds = new DataSet();
        // Convert.ToString of a missing session value is "", while a stored DataSet converts to a
        // non-empty string. So this test means "nothing cached yet". A missing TemplateId converts
        // to 0.
        if (Convert.ToString(Session["ExistingTemplate"]) == "")
            ds = objSMS.selectUserGroupForSMS(Convert.ToInt32(Request.QueryString["TemplateId"]));
        else
            ds = (DataSet)Session["ExistingTemplate"];
        // An empty result leaves the list unbound, but the DataSet is still cached below.
        if (ds.Tables.Count > 0)
        {
            if (ds.Tables[0].Rows.Count > 0)
            {
                chklstuserGroup.DataSource = ds;
                chklstuserGroup.DataValueField = "groupId";
                chklstuserGroup.DataTextField = "groupName";
                chklstuserGroup.DataBind();

                // Checks each bound item whose row has status "1"; items with other statuses stay
                // unchecked.
                for (int count = 0; count < ds.Tables[0].Rows.Count; count++)
                {
                    ListItem lst= chklstuserGroup.Items.FindByValue(Convert.ToString(ds.Tables[0].Rows[count]["groupId"]));

                    if (lst != null && Convert.ToString(ds.Tables[0].Rows[count]["status"]) == "1")
                    {
                        lst.Selected = true;
                    }
                }
            }
        }       
        // Caching even an empty result makes later loads skip the database query.
        Session["ExistingTemplate"] = ds;
    }

    private void ToCheckExistingUsergroup(int TemplateID)
    {
        DataSet ds = new DataSet();
        // Same cache test as BindUserGroup, but this reads UsergroupId and Status columns from a
        // different query.
        if (Convert.ToString(Session["ExistingTemplate"]) == "")
        {
            ds = objSMS.SelectReceiversDetails(TemplateID);
        }
        else
        {
            ds = (DataSet)Session["ExistingTemplate"];
        }
        if (ds != null)
        {
            if (ds.Tables[0].Rows.Count > 0)
            {
                for (int j = 0; j < ds.Tables[0].Rows.Count; j++)
                {
                    ListItem lst = chklstuserGroup.Items.FindByValue(Convert.ToString(ds.Tables[0].Rows[j]["UsergroupId"]));

                    if (lst != null && Convert.ToString(ds.Tables[0].Rows[j]["Status"]) == "1")
                    {
                        lst.Selected = true;
                    }
                }
                // The "all" box is ticked only when the row count equals the list's item count.
                if (ds.Tables[0].Rows.Count == chklstuserGroup.Items.Count)
                {
                    cbAll.Checked = true;
                }
                // Returns early so the fallback below is not also applied.
                Session["ExistingTemplate"] = ds;
                return;
            }
            else
            {
                // With no rows, selections come from the ';'-separated ID list saved by the last
                // OK click.
                if (Convert.ToString(Session["hdnfldUsergroup"]) != string.Empty)
                {
                    string strEmployees = Convert.ToString(Session["hdnfldUsergroup"]);
                    string[] employees = new string[50];
                    employees = strEmployees.Split(';');
                    for (int k = 0; k < employees.Length; k++)
                    {
                        if (chklstuserGroup != null && chklstuserGroup.Items.Count > 0)
                        {
                            for (int i = 0; i < chklstuserGroup.Items.Count; i++)
                            {
                                if (chklstuserGroup.Items[i].Value == employees[k])
                                {
                                    chklstuserGroup.Items[i].Selected = true;
                                }
                            }
                        }
                    }
                }
            }
        }
    }
    /// <summary>
    /// Runs getSelectedGroup first, since that also stores Session["strUsergrpName"], which the
    /// script below reads.
    /// </summary>
    protected void btn_Ok_Click(object sender, EventArgs e)
    {
        string empIDs = "";
        empIDs = getSelectedGroup();
            Session["hdnfldUsergroup"] = empIDs;
            string strScript = "<script language=\"javascript\">";
            // Both values are JavaScript-string-encoded before going into quoted literals. The IDs
            // target fixed client IDs of controls on the top-level page.
            strScript = strScript + "{window.top.parent.document.getElementById('ctl00_BodyContentPH_hdnFilters').value='" + HttpUtility.JavaScriptStringEncode(empIDs) + "';}";
            strScript = strScript + "{window.top.parent.document.getElementById('ctl00_BodyContentPH_txtReceivers').value='" + HttpUtility.JavaScriptStringEncode(Convert.ToString(Session["strUsergrpName"])) + "';}";
            strScript += "parent.$('#divReceivers').modal('hide');";
            strScript += "</script>";
        Response.Write(strScript);
    }

    /// <summary>
    /// Example: items 1 (checked), 2 (unchecked) and 3 (checked) return "1;3" and store names like
    /// "A;C". The cached rows matching 1 and 3 get column 2 set to 1, and the row matching 2 gets
    /// 0. Rows are matched by column 0.
    /// </summary>
    public string getSelectedGroup()
    {
        string str = "";
        string Name = "";
        DataSet ds = new DataSet();
        // With no cached DataSet, ds stays empty, so the status updates are skipped and an empty
        // DataSet is cached.
        if (Convert.ToString(Session["ExistingTemplate"]) != "")
        {
            ds = (DataSet)Session["ExistingTemplate"];
        }
        if (chklstuserGroup != null && chklstuserGroup.Items.Count > 0)
        {

            for (int i = 0; i < chklstuserGroup.Items.Count; i++)
            {
                
                if (chklstuserGroup.Items[i].Selected)
                {
                    if (str == string.Empty)
                    {
                        str = chklstuserGroup.Items[i].Value;
                        Name = Convert.ToString(chklstuserGroup.Items[i].Text);
                    }
                    else
                    {
                        str = str + ";" + chklstuserGroup.Items[i].Value;
                        Name = Name + ";" + Convert.ToString(chklstuserGroup.Items[i].Text);
                    }
                    if (ds.Tables.Count > 0 && ds.Tables[0].Rows.Count > 0)
                    {
                        for (int j = 0; j < ds.Tables[0].Rows.Count; j++)
                        {
                            if (chklstuserGroup.Items[i].Value == Convert.ToString(ds.Tables[0].Rows[j][0]))
                            {
                                ds.Tables[0].Rows[j][2] = 1;
                                break;
                            }
                        }
                    }
                }
                else
                {
                    if (ds.Tables.Count > 0 && ds.Tables[0].Rows.Count > 0)
                    {
                        for (int j = 0; j < ds.Tables[0].Rows.Count; j++)
                        {
                            if (chklstuserGroup.Items[i].Value == Convert.ToString(ds.Tables[0].Rows[j][0]))
                            {
                                ds.Tables[0].Rows[j][2] = 0;
                                break;
                            }
                        }
                    }
                }
            }
        }
        if (ds.Tables.Count > 0)
            ds.Tables[0].AcceptChanges();
        Session["ExistingTemplate"] = ds;
        Session["strUsergrpName"] = Name;
        return str;
    }
    
}

/*
 * Returns one leave-policy row as an HTML fragment. The row holds the policy label, from and to
 * date inputs, a delete button and a hidden div with the policy id. The row is built only after
 * ValidateLeavePolicyByFilters confirms that the policy matches the employee category, type,
 * gender and religion given in the query string. If no match is found, the response is the plain
 * text "LeavePolicyNotExists" instead of markup. If controlID, Id or Policy is missing or empty,
 * no fragment is written and the page runs its normal lifecycle.
 */
using System;
using System.Data;
using System.Reflection;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Resources;
using System.Globalization;
using System.Threading;
using System.Text;
using System.Drawing.Imaging;
using AjaxControlToolkit;
using System.Web.UI.DataVisualization.Charting;
using System.Web.Configuration;
using System.Web.Caching;
public partial class Masters_LeavePolicy_Remote : Base.BasePage
{
	/// <summary>
	/// Used only for the policy-to-filter validation in Page_Load.
	/// </summary>
	EmployeeEventData objEmployee = new EmployeeEventData();
    int PolicyID;
    string Policy;
    /// <summary>
    /// Suffix for every element id in the fragment, so several rows can sit in one client page. For
    /// example, controlID 3 gives tbl_LeavePolicy3, txt_From3, txt_To3, Del_Button3 and div_3.
    /// </summary>
    int controlID;
    ResourceManager rm;
    CultureInfo ci;

    protected override void Page_Load(object sender, EventArgs e)
    {
        // Forces a full garbage collection on every request, before any other work.
        System.GC.Collect();
        base.Page_Load(sender, e);
        string lang = Convert.ToString(Session["Session_ActiveLanguage"]);
        rm = new System.Resources.ResourceManager(lang, Assembly.Load("App_GlobalResources"));
        ci = Thread.CurrentThread.CurrentCulture;

        // Only controlID, Id and Policy are checked here. Gender, Religion, EmployeeCategory and
        // EmployeeType are read below without checks.
        if (Request.QueryString["controlID"] != null && Request.QueryString["controlID"] != "" && Request.QueryString["Id"] != null && Request.QueryString["Id"] != "" && Request.QueryString["Policy"] != null && Request.QueryString["Policy"] != "")
        {
            controlID = Convert.ToInt32(Request.QueryString["controlID"].ToString());
            PolicyID = Convert.ToInt32(Request.QueryString["Id"].ToString());
            Policy = Request.QueryString["Policy"].ToString();
            // If Gender is absent, ToString on the null value throws. If any of the three numeric
            // filters is absent or non-numeric, the conversion throws.
            string Gender = Request.QueryString["Gender"].ToString();
            int Religion = Convert.ToInt32(Request.QueryString["Religion"].ToString());
            int EmployeeCategory = Convert.ToInt32(Request.QueryString["EmployeeCategory"].ToString());
            int EmployeeType = Convert.ToInt32(Request.QueryString["EmployeeType"].ToString());

            int count = objEmployee.ValidateLeavePolicyByFilters(EmployeeCategory, EmployeeType, Gender, Religion, PolicyID);
            // A count of 0 means no policy matched the filters. The client receives a fixed marker
            // string rather than HTML, so it can tell the two answers apart.
            if (count == 0)
            {
                Response.Write("LeavePolicyNotExists");
                Response.End();
                return;
            }

            GenerateControls();
        }
    }

    private void GenerateControls()
    {
        Response.Clear();
        string strContent = "";
        strContent = strContent + "<div id='tbl_LeavePolicy" + controlID + "'>";
        strContent += "<div class='row'>";
        // Policy is the only text from the query string written into the markup, and it is
        // HTML-encoded. controlID and PolicyID were parsed as integers, so they emit only digits.
        strContent += "<div class='col-md-2'>" + HttpUtility.HtmlEncode(Policy);
        strContent += "</div>";

        strContent += "<div class='col-md-3'>";
        // Both onselect and onmouseover open the date picker with the session date format and this
        // input's own id.
        strContent += "<input type='text' ID='txt_From" + controlID + "' style='margin-bottom:15px' Class='form-control' placeholder='From Date' onpaste='return false' ondrop='return false' oncut='return false' EnableViewState='true' runat='server' MaxLength='10' onselect=\"javascript:return DynamicDatePicker('" + Convert.ToString(Session["IDateFormat"]) + "','txt_From" + controlID + "');\" onmouseover=\"javascript:return DynamicDatePicker('" + Convert.ToString(Session["IDateFormat"]) + "','txt_From" + controlID + "');\" onblur=\"javascript:return assign_hidden_policy(this);\"/>";
        strContent += "</div>";

        strContent += "<div class='col-md-3'>";
        strContent += "<input type='text' ID='txt_To" + controlID + "' Class='form-control' style='margin-bottom:15px' placeholder='To Date' onpaste='return false' ondrop='return false' oncut='return false' EnableViewState='true' runat='server' MaxLength='10' onselect=\"javascript:return DynamicDatePicker('" + Convert.ToString(Session["IDateFormat"]) + "','txt_To" + controlID + "');\" onmouseover=\"javascript:return DynamicDatePicker('" + Convert.ToString(Session["IDateFormat"]) + "','txt_To" + controlID + "');\" onblur=\"javascript:return assign_hidden_policy(this);\"/>";
        strContent += "</div>";

        strContent += "<div class='col-md-4'>";
        // The delete button passes controlID to removeRowAdd. The hidden div_ element holds
        // PolicyID as text next to the row.
        strContent += "<input style='margin-bottom: 15px;' Class=\"btn save-btn fa-trash\" id=\"Del_Button" + controlID + "\" type=\"submit\" value=\"" + rm.GetString("btn_Delete", ci) + "\" runat=\"server\" OnClick=\"javascript:return removeRowAdd(" + controlID + ",this);\"/><div runat='server' id='div_" + controlID + "' style='display:none'>" + PolicyID + "</div>";
        strContent += "</div>";
        strContent += "</div>";
        strContent = strContent + "</div>";
        Response.Write(strContent);
        Response.End();
    }
}

/*
 * Serves an HTML fragment, not a full page, with one name box and one date-of-birth box for each
 * spouse. The number of spouses comes from the "No" query string. Page_Load builds the resource
 * manager from the session language before GenerateContols reads it. GenerateContols then writes
 * the markup straight to the response and ends it. A missing or empty "No" gives an empty
 * response.
 */
using System;
using System.Data;
using System.Linq;
using System.Reflection;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Resources;
using System.Web.Caching;
using System.Data.SqlClient;
using System.Globalization;
using System.Threading;
using System.Text;

public partial class Masters_Employee_Spouse : Base.BasePage
{
    /// <summary>
    /// Set only on the first, non-postback request. GenerateContols loops from 1 to this value, so
    /// 0 or a negative number yields just the empty outer div.
    /// </summary>
    int Spouse_No;
    System.Resources.ResourceManager rm;
    CultureInfo ci;

    protected override void Page_Load(object sender, EventArgs e)
    {
        base.Page_Load(sender, e);
        string lang = Convert.ToString(Session["Session_ActiveLanguage"]);
        rm = new System.Resources.ResourceManager(lang, Assembly.Load("App_GlobalResources"));
        ci = Thread.CurrentThread.CurrentCulture;
        if (!Page.IsPostBack)
        {          
            if (Request.QueryString["No"] != null && Request.QueryString["No"] != "")
            {
                // Convert.ToInt16 throws on non-numeric text or on values above 32767.
                Spouse_No = Convert.ToInt16(Request.QueryString["No"].ToString());
                GenerateContols();
            }
            else
            {
                Response.Clear();
                 Response.End();
            }
        }
    }

    private void GenerateContols()
    {
        // Clearing first and calling Response.End afterwards means only this fragment is sent, and
        // no page markup follows it.
        Response.Clear();
        string controlID = "";
        string DOBControlID = "";
        StringBuilder sb = new StringBuilder();
        sb.Append("<div id=\"tbl_spouse\" style='color:#5D5D5D'>");
        for (int i = 1; i <= Spouse_No; i++)
        {
            // Ids are numbered from 1. For example, Spouse_No 2 gives txt_SpName1, txt_SpName2,
            // txt_SpouseDOB1 and txt_SpouseDOB2.
            controlID = "txt_SpName" + i;
            DOBControlID = "txt_SpouseDOB" + i;
            sb.Append("<div class='row form-group'>");
            sb.Append("<div class='col-md-2'>");
            sb.Append(rm.GetString("Caption_Spouse", ci) + i + rm.GetString("OrgLevels_CompDetails_Name", ci) +
                  "</div><div class='col-md-3'><INPUT type='Text' class='form-control' ID='" + controlID + "'  onkeypress=\"return character_only(event,this)\" " +
                  "onchange=\"javascript:return assign_hidden_spouse('1');\" >");
            sb.Append("</div><div class='col-md-1'></div>");
            sb.Append("<div class='col-md-2'>");
            // The date picker format is read from Session["IDateFormat"] while the markup is
            // built, so each field carries the user's current format.
            sb.Append(rm.GetString("Caption_Spouse", ci) + i + rm.GetString("Caption_DOB", ci) +
                  "</div><div class='col-md-3'><INPUT type='Text' class='form-control' runat =\'Server\'  ID='" + DOBControlID + "' " +
                  "onmouseover=\"javascript:return DynamicDatePicker('" + Convert.ToString(Session["IDateFormat"]) + "','" + DOBControlID + "');\" " +
                  "onkeypress=\"return key_press_nokey(event)\" onpaste=\"return false\"  onblur=\"javascript:return assign_hidden_spouse(this);\">");
            sb.Append("</div><div class='col-md-1'></div>");
            sb.Append("</div>");
           
        }
        sb.Append("</div>");
        Response.Write(sb);
        Response.End();
    }
}

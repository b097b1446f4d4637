/*
 * Answers the request with a bare HTML fragment rather than a rendered page. A positive count in
 * the "No" query value produces that many rows, each holding a child-name box and a date-of-birth
 * box. Page_Load must set rm and ci before GenerateContols runs, because the labels come from the
 * resource set named by the session's active language. This happens only on a first request. A
 * missing or empty count ends the response with no body.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Text;
using System.Threading;
using System.Globalization;
using System.Resources;
using System.Reflection;

public partial class Masters_Employee_Children : Base.BasePage
{

    /// <summary>
    /// Loop bound for GenerateContols, set only from the query string on a first request.
    /// </summary>
    int Children_No;

    private ResourceManager rm;
    private CultureInfo ci;
    protected override void Page_Load(object sender, EventArgs e)
    {
        base.Page_Load(sender, e);
        String resourceFile = Convert.ToString(Session["Session_ActiveLanguage"]);
        rm = new ResourceManager(resourceFile, Assembly.Load("App_GlobalResources"));
        ci = Thread.CurrentThread.CurrentCulture;
        if (!Page.IsPostBack)
        {
            if (Request.QueryString["No"] != null && Request.QueryString["No"] != "")
            {
                // Convert.ToInt16 throws FormatException on non-numeric text and OverflowException
                // outside -32768..32767. Zero or a negative count gives no rows, only the outer
                // div.
                Children_No = Convert.ToInt16(Request.QueryString["No"].ToString());
                GenerateContols();
            }
            else
            {
                // Response.End stops the page here, so the caller receives an empty body.
                Response.Clear(); Response.End();
            }
        }
    }

    private void GenerateContols()
    {
        // Discards anything already buffered, so the reply holds only the fragment.
        Response.Clear();
        string txt_Children_Name = "";
        string txt_Children_DOB = "";
        StringBuilder strChildren = new StringBuilder();
        strChildren.Append("<div id=\"tbl_children\" style='color:#5D5D5D'>");
        for (int n = 1; n <= Children_No; n++)
        {
            // Ids are numbered from 1. For example, No=2 gives txt_ChName1, txt_ChName2,
            // txt_ChildDOB1 and txt_ChildDOB2.
            txt_Children_Name = "txt_ChName" + n;
            txt_Children_DOB = "txt_ChildDOB" + n;


            strChildren.Append("<div class='row form-group'>");
            strChildren.Append("<div class='col-md-2'>");
            // Caption, number and name caption are joined with no added spaces.
            strChildren.Append(rm.GetString("Caption_Child", ci) + n + rm.GetString("OrgLevels_CompDetails_Name", ci) +
                "</div> <div class='col-md-3'><INPUT type='Text' class='form-control' ID='" + txt_Children_Name + "' onkeypress=\"return character_only(event,this)\" onchange=\"javascript:return assign_hidden('1');\">");
            strChildren.Append("</div><div class='col-md-1'></div>");


            strChildren.Append("<div class='col-md-2'>");
            // The date picker receives the session's date format and this box's own id. Keypresses
            // go through key_press_nokey and pasting is blocked.
            strChildren.Append(rm.GetString("Caption_Child", ci) + n + rm.GetString("Caption_DOB", ci) +
    "</div> <div class='col-md-3'> <INPUT type='Text' class='form-control' runat ='Server'  ID='" + txt_Children_DOB + "' onmouseover=\"javascript:return DynamicDatePicker('" + Convert.ToString(Session["IDateFormat"]) + "','" + txt_Children_DOB + "');\" onkeypress=\"return key_press_nokey(event)\" onpaste=\"return false\"  onblur=\"javascript:return assign_hidden(this);\">");
            strChildren.Append("</div><div class='col-md-1'></div>");
            strChildren.Append("</div>");
        }
        strChildren.Append("</div>");
        Response.Write(strChildren);
        Response.End();
    }
}

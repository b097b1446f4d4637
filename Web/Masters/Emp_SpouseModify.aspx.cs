/*
 * Serves a bare HTML fragment of spouse name and date-of-birth inputs instead of a normal page.
 * The employee ID and the row count "No" come from the query string. GetSpouseDetails copies the
 * stored spouse rows into two parallel arrays and sets rows. GenerateControls then writes No input
 * pairs, filling the first rows of them from those arrays. It must therefore run second, and it
 * ends the response itself.
 */
using System;
using System.Data;
using System.Linq;
using System.Web;


using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Resources;
using System.Reflection;
using System.Threading;
using System.Globalization;
using System.Data.SqlClient;
using Resources;
using System.Text;
using Base;

public partial class Masters_Emp_SpouseModify : Base.BasePage
{
 
    /// <summary>
    /// Rebuilt on every request from the session language, so captions follow the user's current
    /// language choice.
    /// </summary>
    ResourceManager rm;
    CultureInfo ci;
    EmployeeEventData objEmployee = new EmployeeEventData();
   
    /// <summary>
    /// Parallel arrays: index i of each holds the name and DOB of the i-th spouse row returned by
    /// the query.
    /// </summary>
    string[] spouse_name = new string[100];
    string[] spouse_DOB  = new string[100];    
    /// <summary>
    /// Number of rows GetSpouseDetails fetched; GenerateControls prefills only the input pairs
    /// below this index.
    /// </summary>
    int rows=0;

    int empID = 0;
    /// <summary>
    /// How many input pairs to render, whether or not that many spouse rows exist.
    /// </summary>
    int No = 0;
    /// <summary>
    /// Purpose            :To load the page
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    protected override void Page_Load(object sender, EventArgs e)
    {
        base .Page_Load(sender, e);
        string source_Language = Convert.ToString(Session["Session_ActiveLanguage"]);
        rm = new ResourceManager(source_Language, System.Reflection.Assembly.Load("App_GlobalResources"));
        ci = Thread.CurrentThread.CurrentCulture;
        if (!IsPostBack)
        {
            // Both parameters must be present and non-empty; otherwise the caller gets the literal
            // body "Fail".
            if (Request.QueryString["EmpID"]!=null && Request.QueryString["EmpID"]!="" && Request.QueryString["No"] != null && Request.QueryString["No"] != "")
            {
                // Convert.ToInt32 throws on non-numeric text, so a malformed value fails the
                // request rather than reaching the lookup.
                empID = Convert.ToInt32(Request.QueryString["EmpID"].ToString());
                No = Convert.ToInt32(Request.QueryString["No"].ToString());
                // Order matters: this fills rows and the arrays that GenerateControls reads.
                GetSpouseDetails(empID);
                GenerateControls();
            }
            else
            {
                // Clearing and ending the response makes "Fail" the whole body, with no page
                // markup around it.
                Response.Clear();
                Response.Write("Fail");
                Response.End();
            }
        }
    }

    /// <summary>
    /// Pupose              :To Get the spouse details
    /// </summary>
    /// <param name="empID"> unique emp id of the employee</param>
    private void GetSpouseDetails(int empID)
    {
        // An ID of 0 skips the lookup, so rows stays 0 and every rendered input pair is blank.
        if (empID != 0)//for dummy employee
        {
            DataSet dsEmployee = new DataSet();
            dsEmployee = objEmployee.select_SpouseDetails(empID);

            // Only the first table of the result is read.
            rows = dsEmployee.Tables[0].Rows.Count;

            for (int i = 0; i < rows; i++)
            {
                spouse_name[i] = dsEmployee.Tables[0].Rows[i]["Name"].ToString();
                spouse_DOB[i] = dsEmployee.Tables[0].Rows[i]["DOB"].ToString();
            }
        }
    }

    /// <summary>
    /// Pupose                  :To load the spouse details using string builder
    /// </summary>
    private void GenerateControls()
    {
        // The response is cleared so that only the fragment built below is sent; Response.End then
        // stops normal page rendering.
        Response.Clear();
        string name = "";
        string dob = "";
        StringBuilder str = new StringBuilder();
        str.Append("<div id=\"tbl_spouse\" style='color:#5D5D5D'>");
        // Example: No = 3 and rows = 1 gives one prefilled pair with IDs txt_SpName0 and
        // txt_SpouseDOB0. It then gives blank pairs ending in 1 and 2, labelled spouse 1 to 3
        // through j.
        for (int i = 0; i < No; i++)
        {
            name = "txt_SpName" + i;
            dob = "txt_SpouseDOB" + i;
            int j = i + 1;
            if (i < rows)
            {
                string dobval = "";
                // An empty stored DOB leaves the field blank. Otherwise the value is parsed with
                // the thread culture and re-shown in the session's MDateFormat.
                if (spouse_DOB[i].ToString() != "")
                {
                    DateTime dDOB = Convert.ToDateTime(spouse_DOB[i].ToString());
                    dobval = dDOB.ToString(Session["MDateFormat"].ToString());
                }
                str.Append("<div class='row form-group'>");
                    str.Append("<div class='col-md-2'>");
                        // The stored name is HTML-attribute-encoded before being placed in the
                        // value attribute.
                        str.Append(""+rm.GetString("Caption_Spouse",ci)+"" + j + ""+ rm.GetString("OrgLevels_CompDetails_Name", ci) + "</div> <div class='col-md-3'>" +
                            "<INPUT value='" + HttpUtility.HtmlAttributeEncode(spouse_name[i].ToString()) + "' type='Text' class='form-control' ID='" + name + "' onkeypress=\"return character_only(event,this)\" onchange=\"javascript:return assign_hiddenModify_spouse('1');\">");
                       str.Append("</div><div class='col-md-1'></div>");
                    str.Append("<div class='col-md-2'>");
                       // The date picker receives the session's IDateFormat and this input's ID,
                       // so the picker writes into the matching row.
                       str.Append("" + rm.GetString("Caption_Spouse", ci) + "" + j + "" + rm.GetString("Caption_DOB", ci) + "</div> <div class='col-md-3'> " +
                            "<INPUT value='" + dobval + "' type='Text' class='form-control' runat ='Server'  ID='" + dob + "' onmouseover=\"javascript:return DynamicDatePicker('" + Convert.ToString(Session["IDateFormat"]) + "','" + dob + "');\" onkeypress=\"return key_press_nokey(event)\" onpaste=\"return false\" onchange=\"javascript:assign_hiddenModify_spouse(this);\">");
                        str.Append("</div>");
                str.Append("</div>");
            }
            else
            {
                // Pairs past the fetched rows keep the same IDs and client handlers but carry no
                // value.
                str.Append("<div class='row form-group'>");
                    str.Append("<div class='col-md-2'>");
                        str.Append("" + rm.GetString("Caption_Spouse", ci) + "" + j + "" + rm.GetString("OrgLevels_CompDetails_Name", ci) + "</div> <div class='col-md-3'>" +
                        "<INPUT type='Text' class='form-control' ID='" + name + "' onkeypress=\"return character_only(event,this)\" onchange=\"javascript:return assign_hiddenModify_spouse('1');\">");
                    str.Append("</div><div class='col-md-1'></div>");
                    str.Append("<div class='col-md-2'>");
                        str.Append("" + rm.GetString("Caption_Spouse", ci) + "" + j + "" + rm.GetString("Caption_DOB", ci) + "</div> <div class='col-md-3'> " +
                        "<INPUT type='Text' class='form-control' runat ='Server'  ID='" + dob + "' onkeypress=\"return key_press_nokey(event)\" onpaste=\"return false\" onmouseover=\"javascript:return DynamicDatePicker('" + Convert.ToString(Session["IDateFormat"]) + "','" + dob + "');\" onchange=\"javascript:return assign_hiddenModify_spouse(this);\">");
                    str.Append("</div>");
                str.Append("</div>");
            }            
        }
        str.Append("</div>");
        Response.Write(str);
        Response.End();
    }

   
}

/*
 * Builds an HTML fragment of child name and date-of-birth input rows for one employee and writes
 * it straight to the response, for a caller that requests the page with EmpID and No in the query
 * string. Page_Load checks the query string and then calls GetChildrenDetails, which copies the
 * stored children into the two parallel arrays and sets rows. GenerateControls then emits No rows
 * and prefills the first ones from those arrays. The order matters because GenerateControls reads
 * the fields that GetChildrenDetails fills. When a parameter is missing, the response is the plain
 * text "Fail" instead of markup.
 */
using System;
using System.Data;
using System.Web;
using System.Globalization;
using System.Reflection;
using System.Resources;


public partial class Masters_Emp_ChildrenModify :Base.BasePage
{
    #region DECLARATION
    System.Resources.ResourceManager rm;
    System.Globalization.CultureInfo ci;
    private EmployeeEventData objEmployee = new EmployeeEventData();
    /// <summary>
    /// Parallel arrays indexed by row position, with room for 100 entries: entry i of children_name
    /// and children_DOB come from the same result row.
    /// </summary>
    private string[] children_name = new string[100];
    private string[] children_DOB = new string[100];
    /// <summary>
    /// Number of stored children. It stays 0 when no lookup runs, and then every generated row is
    /// blank.
    /// </summary>
    int rows;
    int empID;
    /// <summary>
    /// Number of rows to generate, taken from the No query value; it can be larger or smaller than
    /// rows.
    /// </summary>
    int No;

    #endregion

    protected override void Page_Load(object sender, EventArgs e)
    {
        base.Page_Load(sender, e);

        string source_Language = Convert.ToString(Session["Session_ActiveLanguage"]);
        // The resource base name is the active language held in session, so captions come from
        // that language's resource set in App_GlobalResources.
        rm = new System.Resources.ResourceManager(source_Language, Assembly.Load("App_GlobalResources"));
        ci = System.Threading.Thread.CurrentThread.CurrentCulture;


        if (!IsPostBack)
        {
            // Both EmpID and No must be present and non-empty. A non-numeric value makes
            // Convert.ToInt32 throw FormatException.
            if (Request.QueryString["EmpID"] != null && Request.QueryString["EmpID"] != "" && Request.QueryString["No"] != null && Request.QueryString["No"] != "")
            {
                empID = Convert.ToInt32(Request.QueryString["EmpID"]);
                No = Convert.ToInt32(Request.QueryString["No"]);
                GetChildrenDetails(empID);
                GenerateControls();

            }
            else
            {
                // Clear and End discard any page output, so the caller receives only the word
                // "Fail".
                Response.Clear();
                Response.Write("Fail");
                Response.End();
            }
        }
    }

    /// <summary>
    /// This method is used to get the children details
    /// </summary>
    /// <param name="empID"></param>
    private void GetChildrenDetails(int empID)
    {
        // An EmpID of 0 skips the lookup and leaves rows at 0, so all No rows are rendered empty.
        if (empID != 0)
        {
            DataSet ds_children = new DataSet();
            ds_children = objEmployee.select_ChildrenDetails(empID);
            // Only the first table of the returned set is read, and each of its rows must expose
            // Name and DOB columns.
            rows = ds_children.Tables[0].Rows.Count;
            for (int i = 0; i < rows; i++)
            {
                children_name[i] = Convert.ToString(ds_children.Tables[0].Rows[i]["Name"]);
                children_DOB[i] = Convert.ToString(ds_children.Tables[0].Rows[i]["DOB"]);
            }

        }
    }
    /// <summary>
    /// This method is used to generate the children row controls
    /// </summary>
    private void GenerateControls()
    {
        Response.Clear();
        string txt_ID = "";
        string txt_dateOfBirth = "";
        System.Text.StringBuilder strHTML = new System.Text.StringBuilder();
        strHTML.Append("<div id=\"tbl_children\" style='color:#5D5D5D'>");
       
        // Example: with rows = 2 and No = 3, rows 0 and 1 are prefilled and row 2 is blank. The
        // IDs run from txt_ChName0 to txt_ChName2 and txt_ChildDOB0 to txt_ChildDOB2, while the
        // captions show child numbers 1 to 3.
        for (int rowCount = 0; rowCount < No; rowCount++)
        {
            txt_ID = "txt_ChName" + rowCount;
            txt_dateOfBirth = "txt_ChildDOB" + rowCount;
            int childNo = rowCount + 1;
            
            if (rowCount < rows)
            {
                string childrenDOB = "";
                // An empty stored DOB leaves the input value empty. Otherwise the DOB is parsed
                // with the current culture and reformatted with the session's MDateFormat pattern.
                if(Convert.ToString(children_DOB[rowCount])!="")
                {
                    DateTime dt = Convert.ToDateTime(Convert.ToString(children_DOB[rowCount]));
                    childrenDOB = dt.ToString(Convert.ToString(Session["MDateFormat"])); 

                }
                strHTML.Append("<div class='row form-group'>");
                strHTML.Append("<div class='col-md-2'>");
                // The name is HTML-encoded before it is placed inside the single-quoted value
                // attribute.
                strHTML.Append(rm.GetString("Caption_Child", ci) + childNo + rm.GetString("OrgLevels_CompDetails_Name", ci) + "</div> <div class='col-md-3'><INPUT value='" + HttpUtility.HtmlEncode(Convert.ToString(children_name[rowCount])) + "' type='Text' class='form-control' ID='" + txt_ID + "' onkeypress=\"return character_only(event,this)\" onchange=\"javascript:return assign_hiddenModify('1');\">");
                strHTML.Append("</div><div class='col-md-1'></div>");
                strHTML.Append("<div class='col-md-2'>");
                // The date picker receives the session's IDateFormat and this input's own ID,
                // which pairs each picker with its txt_ChildDOB field.
                strHTML.Append(rm.GetString("Caption_Child", ci) + childNo + rm.GetString("Caption_DOB", ci) + "</div> <div class='col-md-3'> <INPUT value='" + childrenDOB + "' type='Text' class='form-control' onmouseover=\"javascript:return DynamicDatePicker('" + Convert.ToString(Session["IDateFormat"]) + "','" + txt_dateOfBirth + "');\" runat ='Server'  ID='" + txt_dateOfBirth + "' onkeypress=\"return key_press_nokey(event)\" onpaste=\"return false\" onblur=\"javascript:assign_hiddenModify(this);\">");
                strHTML.Append("</div>");
                strHTML.Append("</div>");
            }
            else
            {
                // Rows past the stored children get the same IDs and handlers but no value
                // attribute.
                strHTML.Append("<div class='row form-group'>");
                strHTML.Append("<div class='col-md-2'>");
                strHTML.Append(rm.GetString("Caption_Child", ci) + childNo + rm.GetString("OrgLevels_CompDetails_Name", ci) + "</div> <div class='col-md-3'><INPUT type='Text' class='form-control' ID='" + txt_ID + "' onkeypress=\"return character_only(event,this)\" onchange=\"javascript:return assign_hiddenModify('1');\">");
                strHTML.Append("</div><div class='col-md-1'></div>");
                strHTML.Append("<div class='col-md-2'>");
                strHTML.Append(rm.GetString("Caption_Child", ci) + childNo + rm.GetString("Caption_DOB", ci) + "</div> <div class='col-md-3'> <INPUT type='Text' class='form-control' runat ='Server'  ID='" + txt_dateOfBirth + "' onkeypress=\"return key_press_nokey(event)\" onpaste=\"return false\" onmouseover=\"javascript:return DynamicDatePicker('" + Convert.ToString(Session["IDateFormat"]) + "','" + txt_dateOfBirth + "');\" onblur=\"javascript:return assign_hiddenModify(this);\">");
                strHTML.Append("</div>");
                strHTML.Append("</div>");
                
                
            }

        }
        strHTML.Append("</div>");

        // Response.End stops page processing, so only the div fragment built here is sent.
        Response.Write(strHTML);
        Response.End();
    }
   

}

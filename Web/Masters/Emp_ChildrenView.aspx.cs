/*
 * Returns an HTML fragment listing one employee's children rather than a full page. Page_Load
 * reads EmpID from the query string, and GetChildrenDetails copies each child's Name and DOB into
 * the two parallel arrays and sets rows. GenerateControls then builds a block of labels from those
 * fields and ends the response. The two methods must run in that order, because GenerateControls
 * reads only the shared fields. A missing or empty EmpID yields the plain text "Fail" instead.
 */
using System;
using System.Data;
using System.Text;
using System.Web;
using System.Web.UI;
using System.Globalization;
using System.Resources;
using System.Threading;
using System.Reflection;

public partial class Masters_Emp_ChildrenView : Base.BasePage
{
    #region Variables
    EmployeeEventData objEmployee = new EmployeeEventData();

    /// <summary>
    /// Parallel arrays indexed by row position, filled together by GetChildrenDetails. They hold at
    /// most 100 children, and a 101st row in the result would throw IndexOutOfRangeException.
    /// </summary>
    string[] children_name = new string[100];
    string[] children_DOB = new string[100];
    ResourceManager rm;
    CultureInfo ci;
    int rows, empID;
    #endregion


    protected override void Page_Load(object sender, EventArgs e)
    {
        base.Page_Load(sender, e);
        ////- Set String Language
        string strActiveLanguage = Convert.ToString(Session["Session_ActiveLanguage"]);
        rm = new ResourceManager(strActiveLanguage, Assembly.Load("App_GlobalResources"));
        ci = Thread.CurrentThread.CurrentCulture;
        if (!IsPostBack)
        {

            if (Request.QueryString["EmpID"] != null && Request.QueryString["EmpID"] != "")
            {
                // A non-numeric EmpID throws FormatException here, before any output is written.
                empID = Convert.ToInt32(Request.QueryString["EmpID"].ToString());
                GetChildrenDetails(empID);
                GenerateControls();
                
            }
            else
            {
                Response.Clear();
                Response.Write("Fail");
                Response.End();
            }
        }
       

    }

    private void GetChildrenDetails(int empID)
    {
        // An id of 0 skips the lookup, so rows stays 0 and GenerateControls writes only the empty
        // wrapper div.
        if (empID != 0)
        {
            DataSet dschildrenDetails = new DataSet();
            dschildrenDetails = objEmployee.select_ChildrenDetails(empID);
            
            rows = dschildrenDetails.Tables[0].Rows.Count;

            for (int i = 0; i < rows; i++)
            {
                children_name[i] = dschildrenDetails.Tables[0].Rows[i]["Name"].ToString();
                children_DOB[i] = dschildrenDetails.Tables[0].Rows[i]["DOB"].ToString();
                
            }
        }

    }

    private void GenerateControls()
    {
        Response.Clear();
        int intRow;
        int i;                  //Declared for Loop Purpose       
        intRow = rows;
        StringBuilder childrentable = new StringBuilder();
        childrentable.Append("<div id=\"tbl_children\" style='color:#5D5D5D'>");
       
        for (i = 0; i < intRow; i++)
        {
            
            string strDOB = "";
            // A null DOB column comes through DataRow.ToString as an empty string, so that child
            // gets a blank date instead of a failed parse.
            if (children_DOB[i].ToString() != "")
            {
                DateTime dtdob = Convert.ToDateTime(children_DOB[i].ToString());

                // The DOB text was produced with the current culture, so it is parsed back with
                // that culture and reformatted with the session's date pattern, such as
                // dd/MM/yyyy.
                strDOB = dtdob.ToString(Session["MDateFormat"].ToString());
            }

            // Captions are numbered from 1, so array index 0 is captioned as child 1.
            int j = i + 1;
            childrentable.Append("<div class='row'>");
            childrentable.Append("<div class='col-md-2'>");
            // Only the stored name is HTML-encoded; the caption text comes from the resource file.
            childrentable.Append("" + rm.GetString("Caption_Child", ci) + " " + j + " " + rm.GetString("OrgLevels_CompDetails_Name", ci) + "" + "</div> <div class='col-md-3'> <label class='form-control'>" + HttpUtility.HtmlEncode(children_name[i].ToString()) + "</label>");
            childrentable.Append("</div><div class='col-md-1'></div>");

            childrentable.Append("<div class='col-md-2'>");
            childrentable.Append("" + rm.GetString("Caption_Child", ci) + " " + j + " " + rm.GetString("Caption_DOB", ci) + "" + "</div> <div class='col-md-3'><label class='form-control'> " + strDOB + "</label>");
            childrentable.Append("</div>");

            childrentable.Append("</div>");
        }

        childrentable.Append("</div>");
        Response.Write(childrentable);
        // Response.End stops the request, so the page's own markup is not appended after the
        // fragment.
        Response.End();
       
    }
}

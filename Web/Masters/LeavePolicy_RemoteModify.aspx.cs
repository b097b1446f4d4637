/*
 * Answers requests that carry a "type" query value by writing an HTML fragment straight to the
 * response and ending it, rather than rendering the page. When the employee's year is closed,
 * GenerateControlsMappedPolicy writes a read-only table of mapped policies and leave counts.
 * Otherwise type 2 checks a chosen policy against the employee's filters and newPolicy writes one
 * editable row, while type 1 has GenerateControls write editable rows for every mapped policy plus
 * the leave-count tables. Session["Rowcount"] carries the last row index between calls, so row IDs
 * keep counting up across requests. Parts of each response are joined with "~#~".
 */
#region NameSpaces

using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Globalization;
using System.Threading;
using System.Resources;
using System.Reflection;

#endregion

public partial class Masters_LeavePolicy_RemoteModify : Base.BasePage
{

    #region classes
    EmployeeEventData objEmployee = new EmployeeEventData();
    YearClosureEventdata objYearClosureEventdata = new YearClosureEventdata();
    cls_Common objCommon = new cls_Common();
    #endregion

    #region Variables
    /// <summary>
    /// Parsed from the query string. It stays 0 when EmpID is absent, and that 0 is what
    /// CheckYearClosed then receives.
    /// </summary>
    int EmpID;
    /// <summary>
    /// Field-level accumulator of "from,to,policyId" triples joined by '*'. It is separate from the
    /// local strData that holds the HTML, and is only filled by GenerateControls.
    /// </summary>
    string strdata = ""; 
    int intPolicyID;
    string strPolicyName;
    /// <summary>
    /// 1-based row index used to build the IDs txt_From{i}, txt_To{i}, Del_Button{i} and div_{i} in
    /// the generated markup. It is seeded from and written back to Session["Rowcount"].
    /// </summary>
    int i;
    ResourceManager rm;
    CultureInfo ci;
    #endregion

    #region PageLoad

    /// <summary>
    /// Without a non-empty "type" value nothing is written here and the page renders normally. With
    /// one, each branch writes its own fragment and calls Response.End.
    /// </summary>
    protected override void Page_Load(object sender, EventArgs e)
    {
        base.Page_Load(sender, e);
        GC.Collect();
        string strLangCode = Convert.ToString(Session["Session_ActiveLanguage"]);
        // The resource base name comes from the session's active language, and the resources are
        // loaded from the App_GlobalResources assembly. Every rm.GetString call below is resolved
        // with the thread culture held in ci.
        rm = new ResourceManager(strLangCode, Assembly.Load("App_GlobalResources"));
        ci = Thread.CurrentThread.CurrentCulture; 
        if (Request.QueryString["type"] != null && Request.QueryString["type"] != "")
        { 
            int intYearClosed = 0;
            if (Request.QueryString["EmpID"] != null && Request.QueryString["EmpID"] != "")
            {
                EmpID = Convert.ToInt32(Request.QueryString["EmpID"].ToString());
            }
            // The year-closed check runs before "type" is parsed, so for a closed year every type
            // value gets the read-only view.
            intYearClosed = objYearClosureEventdata.CheckYearClosed(EmpID);
            if (intYearClosed > 0)//To check year is closed or not
            { 
                GenerateControlsMappedPolicy();
                return;
            }
            int intType = Convert.ToInt32(Request.QueryString["type"].ToString());
            // Discards anything already buffered, so the fragment written below is the whole
            // response body.
            Response.Clear();
            // Type 2 requires EmpID, PolicyId and PolicyName. Gender, Religion, EmployeeCategory
            // and EmployeeType are also read in this branch and must be present, and the last
            // three must parse as integers.
            if (intType == 2  && Request.QueryString["EmpID"] != null && Request.QueryString["EmpID"] != "" && Request.QueryString["PolicyId"] != null && Request.QueryString["PolicyId"] != "" && Request.QueryString["PolicyName"] != null && Request.QueryString["PolicyName"] != "")//new policy to view 
            {
                EmpID = Convert.ToInt32(Request.QueryString["EmpID"].ToString()); 
                intPolicyID = Convert.ToInt32(Request.QueryString["PolicyId"].ToString());
                 strPolicyName = Request.QueryString["PolicyName"].ToString();
                 string strGender = Request.QueryString["Gender"].ToString();
                int intReligion = Convert.ToInt32(Request.QueryString["Religion"].ToString());
                int intEmployeeCategory = Convert.ToInt32(Request.QueryString["EmployeeCategory"].ToString());
                int intEmployeeType = Convert.ToInt32(Request.QueryString["EmployeeType"].ToString());
                // A result of 0 means the policy does not match the employee's category, type,
                // gender and religion. The caller then receives only the literal text checked
                // below.
                int intPolicyexists = objEmployee.ValidateLeavePolicyByFilters(intEmployeeCategory, intEmployeeType, strGender, intReligion, intPolicyID);//To check the selected policy is mapped to this employee or not
                if (intPolicyexists == 0)
                { 
                    Response.Write("LeavePolicyNotExists");
                    // Response.End stops the request here, so newPolicy is never reached for a
                    // rejected policy.
                    Response.End();
                    return;
                }
                // newPolicy ends the response itself, so the type 1 block below is never reached
                // after a type 2 request.
                newPolicy();
            }
            if (intType == 1 && Request.QueryString["EmpID"] != null && Request.QueryString["EmpID"] != "")//To view mapped leave policy
            {
                EmpID = Convert.ToInt32(Request.QueryString["EmpID"].ToString());
                GenerateControls(); 
            }
        }
    }
    #endregion

    #region Functions

    #region GenerateControls

    /// <summary>
    /// Writes one editable row per mapped policy, then one table of leave counts per policy. The
    /// full reply is "html~#~rowcount~#~strdata". When the leave-count query returns no rows, only
    /// the row HTML is written and both separators are left off.
    /// </summary>
    private void GenerateControls()
    {
        DataSet dsLeaveplans = new DataSet();
        dsLeaveplans = objEmployee.select_EmpLeavepolicyDetails(EmpID);//fetching employee's mapped leave policy details and valid period detail on which policies are mapped to him
        string strData = "";
        if (dsLeaveplans != null)
        {
            DataTable dtLeavePlans = new DataTable();
            dtLeavePlans = dsLeaveplans.Tables[0];
            if (dtLeavePlans.Rows.Count > 0)
            {
                // This first value is overwritten after the loop. The value that counts is set
                // further down.
                Session["Rowcount"] = dtLeavePlans.Rows.Count;
                i = 1;
                foreach (DataRow dr_leavePlans in dtLeavePlans.Rows)
                {
                    string strempid = EmpID.ToString();
                    string strPolicyId = dr_leavePlans["LeavePolicy_Id"].ToString();//policyid
                    string strpolicyName = HttpUtility.HtmlEncode(dr_leavePlans["PolicyName"].ToString());
                    // These default-format strings are used only for the leave and permission
                    // check. They are reformatted with MDateFormat for display afterwards.
                    string strFromDate = Convert.ToDateTime(dr_leavePlans["FromDate"].ToString()).ToString();
                    string strToDate = Convert.ToDateTime(dr_leavePlans["ToDate"].ToString()).ToString();
                    int IsPolicyAssigned = 0;
                    // A value above 0 means leaves or permissions already fall inside this
                    // policy's period. The delete button is then rendered disabled and wired to
                    // removeRow instead of removeRowModify.
                    IsPolicyAssigned = objEmployee.CheckLeaveAndPermissionIsExistsWhileDeleteEmpLeavePolicy(EmpID, strFromDate, strToDate);//To check delete policy opion come or not, if policy assigned to permission or leave it shouldn't show delete button to delete this policy
                    strFromDate = Convert.ToDateTime( dr_leavePlans["FromDate"].ToString()).ToString(Session["MDateFormat"].ToString());
                    strToDate = Convert.ToDateTime(dr_leavePlans["ToDate"].ToString()).ToString (Session["MDateFormat"].ToString());
                    strData = strData + "<div id='tbl_LeavePolicy" + strPolicyId + "'>";
                    strData = strData + "<div class='row form-group'><div class='col-md-2'>" + strpolicyName + "</div>";
                    strData += "<div class='col-md-3'>";
                    // The date box calls DynamicDatePicker with the session's input date format on
                    // mouse-over and assign_hidden_policy_Mod on blur. Paste, drop and cut are
                    // blocked.
                    strData = strData + "<input type='text' value ='" + strFromDate + "' ID='txt_From" + i + "' Class='form-control' onpaste='return false' ondrop='return false' oncut='return false' EnableViewState='true' runat='server' MaxLength='10' placeholder='From Date' onmouseover=\"javascript:return DynamicDatePicker('" + Convert.ToString(Session["IDateFormat"]) + "','txt_From" + i + "');\" onblur=\"javascript:return assign_hidden_policy_Mod(this);\"/>";
                    strData += "</div>";
                    strData += "<div class='col-md-3'>";
                    strData = strData + "<input type='text' value ='" + strToDate + "' ID='txt_To" + i + "' Class='form-control' onpaste='return false' ondrop='return false' oncut='return false' EnableViewState='true' runat='server' MaxLength='10' placeholder='To Date' onmouseover=\"javascript:return DynamicDatePicker('" + Convert.ToString(Session["IDateFormat"]) + "','txt_To" + i + "');\" onblur=\"javascript:return assign_hidden_policy_Mod(this);\"/>";
                    strData += "</div>";
                    // Only Firefox gets the inline margin override; every other browser gets an
                    // empty string.
                    string strbrowsername = Request.Browser.Browser.ToLower().Contains("firefox") ? "style=\"margin-top:0px;\"" : string.Empty;
                    if (IsPolicyAssigned > 0)//if policy assigned to permission or leave button wont be applicable to delete
                    {
                        strData = strData + "<div class='col-md-3 pull-left-button'><input Class=\"btn save-btn\" id=\"Del_Button" + i + "\" type=\"button\" disabled value=\"" + rm.GetString("btn_Delete", ci) + "\" runat=\"server\" OnClick=\"javascript:return removeRow(" + strPolicyId + ",this, " + strempid + ");\"" + strbrowsername + "/><div runat='server' id='div_" + i + "' style='display:none' >" + strPolicyId + "</div></div>";
                    }
                    else
                    {
                        strData = strData + "<div class='col-md-3 pull-left-button'><input Class=\"btn save-btn\" id=\"Del_Button" + i + "\" type=\"button\" value=\"" + rm.GetString("btn_Delete", ci) + "\" runat=\"server\" OnClick=\"javascript:return removeRowModify(" + strPolicyId + ",this, " + strempid + ");\"" + strbrowsername + "/><div runat='server' id='div_" + i + "' style='display:none'>" + strPolicyId + "</div></div>";
                    }
                    strData += "</div></div>";//row form-group// col-md-6
                    i++;

                }
                // Stores i after its last increment, which is one past the last row index.
                // Example: 3 mapped policies give rows 1 to 3, so Rowcount is 4; newPolicy then
                // increments it and numbers the next row 5.
                Session["Rowcount"] = (i);//row count
                // Second pass over the same rows. It builds strdata with MDateFormat dates, e.g.
                // two policies give "from1,to1,id1*from2,to2,id2".
                foreach (DataRow dr_leavePlans in dtLeavePlans.Rows)//to store values temporarily to check duplicate policies
                {
                    if (strdata == "")
                    {
                        strdata = strdata + Convert.ToDateTime(dr_leavePlans["FromDate"].ToString()).ToString(Session["MDateFormat"].ToString()) + "," + Convert.ToDateTime(dr_leavePlans["ToDate"].ToString()).ToString(Session["MDateFormat"].ToString()) + "," + dr_leavePlans["LeavePolicy_Id"].ToString();
                    }
                    else
                    {
                        strdata = strdata + "*" + Convert.ToDateTime(dr_leavePlans["FromDate"].ToString()).ToString(Session["MDateFormat"].ToString()) + "," + Convert.ToDateTime(dr_leavePlans["ToDate"].ToString()).ToString(Session["MDateFormat"].ToString()) + "," + dr_leavePlans["LeavePolicy_Id"].ToString();
                    }
                }
            }
            dsLeaveplans.Dispose();
        }
        #region leavetypes
        DataSet dsLeaveCounts = new DataSet();
        // Leave counts come back one row per leave type per mapped policy. The loop opens a new
        // table whenever Emp_LeavePolicyId changes, so each policy gets one table only if its rows
        // are contiguous.
        dsLeaveCounts = objEmployee.select_EmpLeavepolicyLeaveDetails(EmpID);
        if (dsLeaveCounts != null)
        { 
            DataTable dt_leaveCounts = new DataTable();
            dt_leaveCounts = dsLeaveCounts.Tables[0];
            if (dsLeaveCounts.Tables[0].Rows.Count > 0)
            { 
                strData = strData + "<div id='div_LeavePolicydetails'><table id='tbl_LeavePolicydetails' class='table das-table1 TableWidth1'>";
                int intPolicy = 0;
                // The colspan is the total row count across all policies, not the number of leave
                // types in any one policy.
                int intColspan = dt_leaveCounts.Rows.Count;
                foreach (DataRow dr_leaveCounts in dt_leaveCounts.Rows)
                {
                    string strPolicyName = HttpUtility.HtmlEncode(dr_leaveCounts["PolicyName"].ToString());
                    // intPolicy 0 marks the first row, which opens the first table with that row's
                    // policy name.
                    if (intPolicy == 0)
                    {
                        strData = strData + "<tr><th class='empheader pull-left-button' colspan=" + intColspan + " style='padding:5px 10px 0px 10px'><label>" + rm.GetString("LeavePermissionPolicy_PolicyName", ci) + "</label> : <b>" + strPolicyName + "</b></th></tr><tr>";
                    }
                    if (intPolicy != 0)//to display multiple policy leave counts
                    {
                        // Example with ids 7, 7, 9: the third row closes the first table and opens
                        // tbl_LeavePolicydetails7, which is named after the previous id and headed
                        // with policy 9's name.
                        if (intPolicy != Convert.ToInt32(dr_leaveCounts["Emp_LeavePolicyId"]))
                        {
                            strData = strData + "</tr></table><br/><table id='tbl_LeavePolicydetails" + intPolicy + "' class='table das-table1 TableWidth1'><tr><th class='empheader pull-left-button' colspan=" + intColspan + " style='padding:5px 10px 0px 10px'><label>" + rm.GetString("LeavePermissionPolicy_PolicyName", ci) + "</label> : <b>" + strPolicyName + "</b></th></tr><tr>";
                        }
                    }
                    if (intPolicy == 0 || intPolicy != Convert.ToInt32(dr_leaveCounts["Emp_LeavePolicyId"]))
                    {
                        intPolicy = Convert.ToInt32(dr_leaveCounts["Emp_LeavePolicyId"]);
                    }
                    string strLeaveType = dr_leaveCounts["LeaveType"].ToString();
                    string str_Nooffdays = dr_leaveCounts["No_Of_Days"].ToString();
                    strData = strData + "<td><b>" + strLeaveType + "</b><br>";
                    strData = strData + "<br>" + str_Nooffdays + "</td>";
                }   
                // Appends the row count only after the leave tables. The strdata part follows
                // after another separator.
                strData = strData + "</tr></table></div><br/> ~#~" + Session["Rowcount"];
                strData = strData + "~#~" + strdata;
            }
            dsLeaveCounts.Dispose();
        }
        Response.Write(strData);
        Response.End();
        #endregion
    }
    #endregion

    #region NewPolicy

    /// <summary>
    /// Writes a single empty editable row for the policy taken from the query string, continuing
    /// the numbering kept in Session["Rowcount"]. The reply is "html~#~rowcount". With no stored
    /// count, Convert.ToInt32 of null gives 0, so the first row is numbered 1.
    /// </summary>
    private void newPolicy()//new policy to add
    {
        i = Convert.ToInt32(Session["Rowcount"]);
        i++;
        string strData = "";
        strData =strData+ "<div id='tbl_LeavePolicynew" + intPolicyID + "'>";
        strData = strData + "<div class='row form-group'><div class='col-md-2'>" + HttpUtility.HtmlEncode(strPolicyName) + "</div>";
        strData += "<div class='col-md-3'>";
        strData = strData + "<input type='text' Style='word-wrap: break-word;'  ID='txt_From" + i + "' Class='form-control' onpaste='return false' EnableViewState='true' runat='server' MaxLength='10' onmouseover=\"javascript:return DynamicDatePicker('" + Convert.ToString(Session["IDateFormat"]) + "','txt_From" + i + "');\" placeholder='From Date' onblur=\"javascript:return assign_hidden_policy_Mod(this);\"/>";
        strData += "</div>";
        strData += "<div class='col-md-3'>";
        strData = strData + "<input type='text'  ID='txt_To" + i + "' Class='form-control' onpaste='return false' EnableViewState='true' runat='server' MaxLength='10' onmouseover=\"javascript:return DynamicDatePicker('" + Convert.ToString(Session["IDateFormat"]) + "','txt_To" + i + "');\" placeholder='To Date'  onblur=\"javascript:return assign_hidden_policy_Mod(this);\"/>";
        strData += "</div>";
        string strbrowsername = Request.Browser.Browser.ToLower().Contains("firefox") ? "style=\"margin-top:-2px;\"" : string.Empty;
        // A newly added row always gets an enabled delete button wired to removeRow, because no
        // leaves can exist against it yet.
        strData = strData + "<div class='col-md-2'><input runat='server' Class=\"btn save-btn\" id=\"Del_Button" + i + "\" type=\"button\" value=\"" + rm.GetString("btn_Delete", ci) + "\" runat=\"server\" OnClick=\"javascript:return removeRow(" + intPolicyID + ",this," + EmpID + ");\"" + strbrowsername + "/><div runat='server' id='div_" + i + "' style='display:none' >" + intPolicyID + "</div></div>";
        Session["Rowcount"] = (i);
        // The two closing tags close the row div and the tbl_LeavePolicynew wrapper div.
        strData =strData + "</div ></div>" +"~#~"+ Session["Rowcount"];
        Response.Write(strData);
        Response.End();
    }
    #endregion

    #region GenerateControlswithoutCheckBoxes
    /// <summary>
    /// Read-only counterpart of GenerateControls for a closed year. It shows plain text cells, with
    /// no date boxes or delete buttons. The trailing "~#~MappedPolicy@~%" marker lets the receiver
    /// tell this reply apart from the editable one.
    /// </summary>
    private void GenerateControlsMappedPolicy()
    {
        // This runs before the Response.Clear in Page_Load, so it clears the buffer itself.
        Response.Clear();
        DataSet dsLeaveplans = new DataSet();
        dsLeaveplans = objEmployee.select_EmpLeavepolicyDetails(EmpID);
        DataTable dtLeavePlans = new DataTable();
        dtLeavePlans = dsLeaveplans.Tables[0];
        string strData = "";

        strData += "<table id='tbl_LeavePolicy'>";
        strData = strData + "<tr><td class='ModuleHeadtd pull-left-button' width='30%'>" + rm.GetString("Employee_LeavePolicy", ci) + "</td>";
        strData = strData + "<td class='ModuleHeadtd' width='30%'>" + rm.GetString("email_FromDate", ci) + "</td>";
        strData = strData + "<td class='ModuleHeadtd' width='30%'>" + rm.GetString("email_ToDate", ci) + "</td></tr>";
        foreach (DataRow dr_leavePlans in dtLeavePlans.Rows)
        {
            string strpolicyName = HttpUtility.HtmlEncode(dr_leavePlans["PolicyName"].ToString());
            string strFromDate = Convert.ToDateTime(dr_leavePlans["FromDate"].ToString()).ToString(Session["MDateFormat"].ToString());
            string strToDate = Convert.ToDateTime(dr_leavePlans["ToDate"].ToString()).ToString(Session["MDateFormat"].ToString());
            strData = strData + "<tr><td class='td pull-left-button' width='30%'>" + strpolicyName + "</td>";
            strData = strData + "<td class='td' width='30%'>" + strFromDate + "</td>";
            strData = strData + "<td class='td' width='30%'>" + strToDate + "</td></tr>";
        }
        strData += "</table >";
        dsLeaveplans.Dispose();

        DataSet dsLeaveCounts = new DataSet();
        dsLeaveCounts = objEmployee.select_EmpLeavepolicyLeaveDetails(EmpID);
        DataTable dt_leaveCounts = new DataTable();
        dt_leaveCounts = dsLeaveCounts.Tables[0];
        // The grouping logic below is the same as in GenerateControls, but the header label uses
        // the Caption_Policy resource.
        strData += "<div id='div_LeavePolicydetails'><table id='tbl_LeavePolicydetails' class='table das-table1 TableWidth1'>";
        int intPolicy = 0;
        int intColspan = dt_leaveCounts.Rows.Count;
        foreach (DataRow dr_leaveCounts in dt_leaveCounts.Rows)
        {
            string strPolicyName = HttpUtility.HtmlEncode(dr_leaveCounts["PolicyName"].ToString());
            if (intPolicy == 0)
            {
                strData = strData + "<tr><th class='empheader pull-left-button' colspan=" + intColspan + " style='padding:5px 10px 0px 10px'><label>" + rm.GetString("Caption_Policy", ci) + "</label> : <b>" + strPolicyName + "</b></th></tr><tr>";
            }
            if (intPolicy != 0)
            {
                if (intPolicy != Convert.ToInt32(dr_leaveCounts["Emp_LeavePolicyId"]))
                {
                    strData = strData + "</tr></table><br/><table id='tbl_LeavePolicydetails" + intPolicy + "' class='table das-table1 TableWidth1'><tr><th class='empheader pull-left-button' colspan=" + intColspan + " style='padding:5px 10px 0px 10px'><label>" + rm.GetString("Caption_Policy", ci) + "</label> : <b>" + strPolicyName + "</b></th></tr><tr>";
                }
            }
            if (intPolicy == 0 || intPolicy != Convert.ToInt32(dr_leaveCounts["Emp_LeavePolicyId"]))
            {
                intPolicy = Convert.ToInt32(dr_leaveCounts["Emp_LeavePolicyId"]);
            }
            string strLeaveType = dr_leaveCounts["LeaveType"].ToString();
            string str_Nooffdays = dr_leaveCounts["No_Of_Days"].ToString();
            strData = strData + "<td class='td'><b>" + strLeaveType + "</b><br>";
            strData = strData + "<br>" + str_Nooffdays + "</td>";
        }
        strData += "</tr></table></div><br/>";
        Response.Write(strData + "~#~MappedPolicy@~%");
        Response.End();
    }
    #endregion
    #endregion
}

/*
 * Answers AJAX validation requests with a bare "Success" or "Fail" body, checking an employee code
 * or an email address for duplicates. With EmpCode and AutoID, the code is checked against other
 * records. With EmpCode alone, it is checked at the session's top level and then, recursively, at
 * every child org level under it. With EmailID, the address is checked. Each answer clears the
 * response and calls Response.End, which ends the request, so at most one answer is written.
 */
using System;
using System.Data;
using Base;

public partial class Masters_AjaxEmpCodeValid : BasePage
{
    EmployeeEventData objEmployee = new EmployeeEventData();
    org_levelsEventData objOrgLevel = new org_levelsEventData();
    DataSet dsChildLevel = new DataSet();
    /// <summary>
    /// Set in Page_Load before CheckDuplicateCodeId runs; the recursion reads it here instead of
    /// taking the code as a parameter.
    /// </summary>
    string gstrEmpCode;

    protected override void Page_Load(object sender, EventArgs e)
    {
        base.Page_Load(sender, e);

        if (Request.QueryString["EmpCode"] != null && Request.QueryString["EmpCode"] != "")
        {
            // Response.End in both outcomes below ends the request, so the EmpCode-only block
            // after this one is reached only when AutoID is absent or empty.
            if (Request.QueryString["AutoID"] != null && Request.QueryString["AutoID"] != "")
            {
                string lstrEmpCode = Convert.ToString(Request.QueryString["EmpCode"]);
                int lintAutoID = Convert.ToInt32(Request.QueryString["AutoID"]);
                int lintResult = objEmployee.CheckDuplicateEmployeeCodeupdate(lstrEmpCode, lintAutoID, Convert.ToBoolean(Session["ApplnMode"]));
                if (lintResult == 0)
                {
                    Response.Clear();
                    Response.Write("Success");
                    Response.End();
                }
                else
                {
                    Response.Clear();
                    Response.Write("Fail");
                    Response.End();
                }
            }
            if (Request.QueryString["EmpCode"] != null && Request.QueryString["EmpCode"] != "")
            {
                gstrEmpCode = Convert.ToString(Request.QueryString["EmpCode"]);
                int lintTopLevel = Convert.ToInt32(Session["TopLevel"]);
                CheckDuplicateCodeId(lintTopLevel);
                Response.Clear();
                Response.Write("Success");
                Response.End();
            }
        }
        else if (Request.QueryString["EmailID"] != null && Request.QueryString["EmailID"] != "")
        {
            string lstrEmailID = "";
            string lstrTag = "";
            int lintAutoID = 0;
            // Convert.ToInt32 of a missing AutoID string yields 0, so the email check still runs
            // without it.
            lintAutoID = Convert.ToInt32(Request.QueryString["AutoID"]);
            lstrTag = Convert.ToString(Request.QueryString["tag"]);
            lstrEmailID = Convert.ToString(Request.QueryString["EmailID"]);
            int lintResult = 0;
            lintResult = objEmployee.CheckDuplicateEmailID(lstrTag, lintAutoID, lstrEmailID);
            if (lintResult == 0)
            {
                Response.Clear();
                Response.Write("Success");
                Response.End();
            }
            else
            {
                Response.Clear();
                Response.Write("Fail");
                Response.End();
            }
        }
    }

    /// <summary>
    /// Depth-first walk: a duplicate at this level writes Fail and ends the request at once;
    /// otherwise each child level from selectChildLevel is checked the same way. If the whole
    /// subtree passes, control returns to Page_Load, which writes Success. Example: top level 1
    /// with children 2 and 3 checks 1, then 2 and all its descendants, then 3.
    /// </summary>
    private void CheckDuplicateCodeId(int LevelId)
    {
        int lintCount = objEmployee.CheckDuplicateEmployeeCode(gstrEmpCode, LevelId, Convert.ToBoolean(Session["ApplnMode"]));
        if (lintCount > 0)
        {
            Response.Clear();
            Response.Write("Fail");
            Response.End();
            return;
        }
        dsChildLevel = objOrgLevel.selectChildLevel(LevelId);
        if (dsChildLevel.Tables.Count > 0 && dsChildLevel.Tables[0].Rows.Count > 0)
        {
            foreach (DataRow drChild in dsChildLevel.Tables[0].Rows)
            {
                CheckDuplicateCodeId(Convert.ToInt32(drChild["id"]));
            }
        }
    }
}

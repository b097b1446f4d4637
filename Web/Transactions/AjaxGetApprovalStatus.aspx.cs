/*
 * Answers an AJAX request with a plain-text approval status for one module. Page_Load takes the
 * user's level from session, getParentCompany maps it to the first level returned by the org level
 * query, and GetApprovalStatus reads that company's approval settings. The resulting token is the
 * whole response body: CompanyRequired, ApprovalRequired, ApprovalNotRequired, NotDefined or
 * empty.
 */
using System;
using System.Data;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.Data.SqlClient;
using Microsoft.VisualBasic.CompilerServices;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Reflection;
using System.Resources;
using ManageApprovalSettings;

public partial class Transactions_AjaxGetApprovalStatus : System.Web.UI.Page
{

    protected void Page_Load(object sender, EventArgs e)
    {
        if (!IsPostBack)
        {
            int intUserLevelId;
            int intMainCompany;
            string strResult = string.Empty;
            string strModule = string.Empty;

            if (Session["ParentLevelID"] == null)
            {
                intUserLevelId = 0;
            }
            else
            {
                intUserLevelId = Convert.ToInt32(Session["ParentLevelID"]);
            }

            // A missing or zero session level stops here, because Response.End ends the request so
            // the lookups below never run with level 0.
            if (intUserLevelId == 0)
            {
                Response.Clear();
                Response.Write("CompanyRequired");
                Response.End();
            }

            // The Module value is used as a column name in the settings row, so it must match one
            // of the boolean columns that row returns.
            strModule = Request.QueryString["Module"];

            intMainCompany = getParentCompany(intUserLevelId);

            strResult = GetApprovalStatus(intMainCompany, strModule);
            Response.Clear();
            Response.Write(strResult);
            Response.End();
        }
    }

    public int getParentCompany(int iEmployeeLevelID)
    {
        org_levelsEventData objLevel = new org_levelsEventData();
        objLevel.GetOrgParentLevels_FromID(iEmployeeLevelID);
        DataSet dsEmpLevel = new DataSet();
        dsEmpLevel = objLevel.GetOrgParentLevels();
        int intEmpLevel = 0;
        // When the parent level query returns no rows, the method returns 0.
        if (dsEmpLevel != null && dsEmpLevel.Tables[0].Rows.Count > 0)
        {
            intEmpLevel = Convert.ToInt32(dsEmpLevel.Tables[0].Rows[0]["LevelID"].ToString());
        }
        return intEmpLevel;
    }


    public string GetApprovalStatus(int intCompanyId, string strModule)
    {
        TA_Web.cls_Common cmn = new TA_Web.cls_Common();
        int intResult = 0;
        intResult = cmn.CheckPageExistsInLicense(228);
        string result = string.Empty;

        // When the license check does not return 1, approval is always reported as required and no
        // settings are read.
        if (intResult == 1)
        {
            DataSet ds = new DataSet();
            ShiftEvenData objEmp = new ShiftEvenData();
            ds = objEmp.SelectApprovalSettings(intCompanyId);
            // A null DataSet, or one without tables, leaves result empty, so the caller writes an
            // empty body.
            if (ds != null)
            {
                if (ds.Tables.Count > 0)
                {
                    if (ds.Tables[0].Rows.Count > 0)
                    {
                        if (Convert.ToBoolean(ds.Tables[0].Rows[0][strModule]) == false)
                        {
                            result = "ApprovalNotRequired";
                        }
                        else
                        {
                            result = "ApprovalRequired";
                        }
                    }
                    else
                    {
                        result = "NotDefined";
                    }
                }
            }
        }

        else
        {
            result = "ApprovalRequired";
        }


        return result;

    }
}

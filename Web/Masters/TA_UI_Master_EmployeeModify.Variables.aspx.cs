/*
 * Declares the instance fields of a partial page class derived from BasePage: resource and culture
 * handles, lookup IDs, an employee DataSet, a policy DataTable and an image byte array, with no
 * logic here.
 */
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Web.UI.DataVisualization.Charting;
using System.Resources;
using System.Globalization;
using Microsoft.Reporting.WebForms;
using Base;
using Utility;
using TA.Default;
using System.Web.UI.Design;
using System.Security.Policy;
using System.Data.SqlClient;
using BusinessAccessLayer.TA;

public partial class Masters_TA_UI_Master_EmployeeModify :BasePage
{
    #region Variables
    ResourceManager rm;
    CultureInfo ci;
    int payrollConfig = 0;
    string strGender;
    int levelID, intLevelID, intCountry, intState, intNativeplace, intDesignation, intReporting, intLeaveSancAuthority;
    int EmployeeID, intEmpid, intYearSettingsId;
    /// <summary>
    /// Both data holders start as null, so readers must check before use.
    /// </summary>
    DataSet ds_Empdetails = null;
    byte[] image;
    DataTable dt_EmpPolicy = null;
    #endregion

   
}

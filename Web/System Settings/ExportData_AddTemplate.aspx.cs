/*
 * Sets up data objects, the field-name and option datasets, and resource and culture fields, but
 * Page_Load is empty. A request therefore renders only the page markup, and none of these members
 * is read or filled.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Data;
using System.Web.Security;
using System.Resources;
using System.Globalization;

    public partial class System_Settings_ExportData_AddTemplate : System.Web.UI.Page
    {
        MonthClosureEventData objMonthClosureEventData = new MonthClosureEventData();
        ExportData objExportEventData = new ExportData();
        DataSet dsFieldNames = new DataSet();
        string Optiontype = string.Empty;
        string DailyOrSummarizedData = string.Empty;
        DataSet dsFieldOption = new DataSet();
        ResourceManager rm;
        CultureInfo ci;
        protected void Page_Load(object sender, EventArgs e)
        {
            
        }
    }

public partial class Transactions_ManualEntryEmployeePopup
{
    protected System.Web.UI.HtmlControls.HtmlHead Head1;
    protected System.Web.UI.WebControls.GridView grv_Employee;
    protected System.Web.UI.WebControls.Button btn_Ok;
    protected System.Web.UI.HtmlControls.HtmlForm aspnetForm;
}

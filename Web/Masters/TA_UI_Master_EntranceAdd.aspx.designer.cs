using System.Web.UI;
using System.Web.UI.WebControls;

public partial class Masters_TA_UI_Master_EntranceAdd
{
    protected Label lbl_EntranceMaster;
    protected SiteMapPath site;
    protected Label lbl_IndicatesMandatoryFields;
    protected UserControls_TA_uc_OrganizationLevels_Mandatory uc_orglevel;
    protected UpdatePanel upOrgLevel;
    protected Label lbl_EntranceName;
    protected TextBox txt_EntranceName;
    protected RequiredFieldValidator RequiredFieldValidator1;
    protected Label lbl_EntranceDescription;
    protected TextBox txt_EntranceDescription;
    protected Label lbl_NoOfINTerminals;
    protected DropDownList ddl_NoOfINTerminals;
    protected RequiredFieldValidator rfvNoOfINTerminals;
    protected Table Table1;
    protected Label lbl_NoOfOUTTerminals;
    protected DropDownList ddl_NoOfOUTTerminals;
    protected RequiredFieldValidator rfvNoOfOUTTerminals;
    protected Table Table2;
    protected ValidationSummary ValidationSummary1;
    protected LinkButton btn_save;
    protected LinkButton btn_cancel;
    protected Label lblImportNote;
    protected Label lblnotes1;
    protected Label lblnotes2;
    protected Label lblnotes3;
    protected Label lblnotes4;
    protected Label lblnotes5;
}

/*
 * Creates a tax policy from a form with two grids of slabs that are built in code: TDS slabs
 * (range, percentage, cess) and professional-tax slabs (range plus either an amount or a
 * percentage). The grid rows are not declared in markup, so Page_Load rebuilds both tables on
 * every request from the slab counts kept in Session under "SlabCount" and "ProfSlabCount", and
 * each starts at three. The add and delete handlers change a table and its Session count so that
 * the next rebuild produces the same rows with the same control IDs. Saving checks the policy name
 * with a "CP" call and validates the slab inputs. It then inserts the policy header with tag "I"
 * and inserts every TDS slab, plus each professional slab that has its range filled, against the
 * PolicyID that comes back.
 */
using System;
using System.Collections;
using System.Data;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using System.Xml.Linq;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Threading;
using System.Globalization;
using System.Configuration.Assemblies;
using System.Resources;
using System.Reflection;
using Base.Master;
using Base;

public partial class Masters_TA_UI_Master_TaxPolicyAdd : BasePage
{
    #region Defined Classes

    /// <summary>
    /// Shared helper; Page_Load uses it only to set the active menu entry on first load.
    /// </summary>
    cls_Common objCommon = new cls_Common();
    Cls_CheckUser objCheckUser = new Cls_CheckUser();
    /// <summary>
    /// Holds the result of the rights check in UserRights; its first table being empty means the
    /// user group has no add privilege.
    /// </summary>
    DataSet ds_Checkuser = new DataSet();
    /// <summary>
    /// Resource manager for the session's active language. Page_Load sets it before LoadStrings and
    /// before any localized alert, so it must be assigned first on every request.
    /// </summary>
    ResourceManager rm;
    /// <summary>
    /// Culture used for every resource lookup, taken from the current thread in Page_Load.
    /// </summary>
    CultureInfo ci;
    PayrollConfigurationEventData objPayrollEventData = new PayrollConfigurationEventData();
    Dictionary<string, string> txtDiscValue;
    int counter;
    /// <summary>
    /// The TDS grid. A new instance is created with each page object, so it is empty at the start
    /// of every request until TaxSlabAutoGenerate fills it. Row 0 is the header, and slab n sits at
    /// Rows[n].
    /// </summary>
    Table tbl_TdsSlab = new Table();
    /// <summary>
    /// The professional-tax grid, laid out the same way as tbl_TdsSlab: header at Rows[0], slab n
    /// at Rows[n].
    /// </summary>
    Table tbl_ProfessSlab = new Table();
    List<string> controlList = new List<string>();

    /// <summary>
    /// Reused buffer for the alert scripts that are registered as startup scripts in
    /// InsertTaxPolicy.
    /// </summary>
    string strScript = string.Empty;

    /// <summary>
    /// Data access for the company list bound in CompanyBinding.
    /// </summary>
    ShiftEvenData objShift = new ShiftEvenData();
    /// <summary>
    /// Data access for the employee category and type lists bound in
    /// BindingEmployeeCategoryandType.
    /// </summary>
    EmployeeEventData objEmployeeEventData = new EmployeeEventData();
    /// <summary>
    /// Read from Session in Page_Load before CompanyBinding runs, which passes it to SelectCompany
    /// to filter the companies.
    /// </summary>
    string gstrUserGroupName = string.Empty;
    private string source_Language;
    #endregion
    #region PageLoad
    /// <summary>
    /// Runs on every request. It sets up language and labels, binds the lists and seeds the slab
    /// counts on first load. On each postback it rebuilds both grids from the Session counts before
    /// any button or radio handler runs.
    /// </summary>
    protected override void Page_Load(object sender, EventArgs e)
    {
        // The base page's load runs first, before anything on this page reads Session or the
        // controls.
        base.Page_Load(sender, e);

        //-------------Language--------------
        string str1 = Convert.ToString(Session["Session_ActiveLanguage"]);
        // The resource base name comes from the session's active language, and the resources are
        // loaded from the App_GlobalResources assembly.
        rm = new ResourceManager(str1, Assembly.Load("App_GlobalResources"));
        ci = Thread.CurrentThread.CurrentCulture;
        //-------------Language--------------
        site.SiteMapProvider = Convert.ToString(Session["SiteMapProvider"]);
        // Needs rm and ci from the two lines above; calling it earlier would dereference a null
        // resource manager.
        LoadStrings(ci);
        gstrUserGroupName = Convert.ToString(Session["UserGroupName"]);
        // Attaches the client-side check to the save button with a localized message. Because the
        // onclick returns the result of FieldValidation, a false result stops the postback and the
        // server save never runs.
        btn_save.Attributes.Add("onclick", "return FieldValidation('" + rm.GetString("Alert_EnterPolicyName", ci) + "');");

        // Binding lists and seeding slab counts happen once. On postback the lists keep their
        // items through view state, and only the dynamic grids need rebuilding.
        if (!IsPostBack)
        {

            // These four values are stored before the lists are bound below, so they hold the
            // selection the markup starts with, not a bound item.
            Session["ddlCompanyName"] = Convert.ToInt16(ddlCompany.SelectedValue);
            Session["ddlEmployeeCategory"] = Convert.ToInt16(ddlEmpCatagory.SelectedValue);
            Session["ddlEmployeeType"] = Convert.ToInt16(ddlEmpType.SelectedValue);
            Session["ddlGender"] = Convert.ToInt16(ddlGender.SelectedValue);
            
            #region declaration
            

            // Fills the category and type dropdowns. The company list follows after the menu call.
            BindingEmployeeCategoryandType();
            // Marks the payroll master menu. The 317 is the same value that UserRights passes to
            // checkRights.
            objCommon.menu("PayrollMaster", "317");
            CompanyBinding();
            #endregion
            #region Session
          

            // Both grids start with three slabs. Slab 3 is also the row whose delete button is
            // never shown, so three is the floor the delete handlers keep to.
            Session["SlabCount"] = 3;           
            TaxSlabAutoGenerate(Session["SlabCount"]);
            // The table has to be placed in the page's placeholder so its textboxes join the
            // control tree, get rendered and receive posted values.
            PH_DynmCtrl.Controls.Add(tbl_TdsSlab);

            Session["ProfSlabCount"] = 3;
            DynamicProfessionalSlabCreate(Session["ProfSlabCount"]);

            PHProfess_DynCtrl.Controls.Add(tbl_ProfessSlab);
            #endregion            
        }
        else
        {

            // On postback both grids are recreated with the same row and control IDs, using the
            // counts saved by the last add or delete. This lets ASP.NET put the posted text back
            // into the textboxes and route clicks on the dynamic delete buttons to their handlers.
            // Without it, a save would find no rows and a delete click would never fire.
            TaxSlabAutoGenerate(Session["SlabCount"]);
            PH_DynmCtrl.Controls.Add(tbl_TdsSlab);
            DynamicProfessionalSlabCreate(Session["ProfSlabCount"]);
            PHProfess_DynCtrl.Controls.Add(tbl_ProfessSlab);
        }
    }

    /// <summary>
    /// Rebuilds the TDS grid: one header row, then v slab rows numbered from 1. A null v converts
    /// to 0, which leaves only the header. Row IDs and control IDs end in the slab number, and
    /// InsertTaxPolicy, HasBlankSlabField, btn_AddSlab_Click and btnDelete_Click all locate
    /// controls by those exact IDs.
    /// </summary>
    private void TaxSlabAutoGenerate(object v)
    {
        tbl_TdsSlab.ID = "tbl_Slab";
        tbl_TdsSlab.CssClass = "Col-md-12 ";

        // The header goes in first, at Rows[0]. That offset is why code elsewhere reaches slab n
        // at Rows[n] and counts slabs as Rows.Count - 1.
        TableHeaderRow HeaderRow = new TableHeaderRow();

        HeaderRow.CssClass = "row form-group col-md-12";

        TableHeaderCell txt_SNo = new TableHeaderCell();

        txt_SNo.CssClass = "col-md-2 lvepo-tblHeader";
        txt_SNo.VerticalAlign = VerticalAlign.Top;
        txt_SNo.HorizontalAlign = HorizontalAlign.Left;
        txt_SNo.Text = "Tax slab No";
        // Opacity 0 hides the caption but keeps the cell taking space, so the column stays aligned
        // with the slab labels below. Visible = false would drop the cell entirely.
        txt_SNo.Style.Add("opacity", "0");
        txt_SNo.Width = Unit.Percentage(1);
        Label lbl_TDSSlabNo = new Label();
        HeaderRow.Cells.Add(txt_SNo);

        TableHeaderCell txt_RangeFrom = new TableHeaderCell();
        txt_RangeFrom.CssClass = "col-md-2 lvepo-tblHeader";
        txt_RangeFrom.HorizontalAlign = HorizontalAlign.Center;
        txt_RangeFrom.Width = Unit.Percentage(1);
        txt_RangeFrom.Style.Add("Position", "relative");
        txt_RangeFrom.Style.Add("left", "30px");
        txt_RangeFrom.Text = "Range From";
        HeaderRow.Cells.Add(txt_RangeFrom);


        TableHeaderCell txt_HeaderRangeTo = new TableHeaderCell();
        txt_HeaderRangeTo.CssClass = "col-md-2 lvepo-tblHeader";
        txt_HeaderRangeTo.VerticalAlign = VerticalAlign.Middle;
        txt_HeaderRangeTo.HorizontalAlign = HorizontalAlign.Center;
        txt_HeaderRangeTo.Style.Add("Position", "relative");
        txt_HeaderRangeTo.Style.Add("left", "40px");
        txt_HeaderRangeTo.Width = Unit.Percentage(1);
        txt_HeaderRangeTo.Text = "Range To";
        HeaderRow.Cells.Add(txt_HeaderRangeTo);

        TableHeaderCell txt_Percentage = new TableHeaderCell();
        txt_Percentage.CssClass = "col-md-2 lvepo-tblHeader";
        txt_Percentage.VerticalAlign = VerticalAlign.Middle;
        txt_Percentage.HorizontalAlign = HorizontalAlign.Center;
        txt_Percentage.Style.Add("Position", "relative");
        txt_Percentage.Style.Add("left", "50px");
        txt_Percentage.Width = Unit.Percentage(1);
        txt_Percentage.Text = "TDS %";
        HeaderRow.Cells.Add(txt_Percentage);
       

        TableHeaderCell txt_minus = new TableHeaderCell();
        txt_minus.CssClass = "col-md-1 lvepo-tblHeader";
        txt_minus.VerticalAlign = VerticalAlign.Middle;
        txt_minus.HorizontalAlign = HorizontalAlign.Center;
        txt_minus.Width = Unit.Percentage(0);
        txt_minus.Text = "Symbol";
        txt_minus.Style.Add("opacity", "0");
        HeaderRow.Cells.Add(txt_minus);

        TableHeaderCell txt_EmployeePercent = new TableHeaderCell();
        txt_EmployeePercent.CssClass = "col-md-2 lvepo-tblHeader";
        txt_EmployeePercent.VerticalAlign = VerticalAlign.Middle;
        txt_EmployeePercent.HorizontalAlign = HorizontalAlign.Center;
        txt_EmployeePercent.Width = Unit.Percentage(1);
        txt_EmployeePercent.Style.Add("Position", "relative");
        txt_EmployeePercent.Style.Add("left", "30px");
        txt_EmployeePercent.Text = "Additional Cess";
        HeaderRow.Cells.Add(txt_EmployeePercent);

        TableHeaderCell txt_equal = new TableHeaderCell();
        txt_equal.CssClass = "col-md-1 lvepo-tblHeader";
        txt_equal.VerticalAlign = VerticalAlign.Middle;
        txt_equal.Width = Unit.Percentage(0.9);
        txt_equal.HorizontalAlign = HorizontalAlign.Center;
        txt_equal.Text = "Delete";
        txt_equal.Style.Add("opacity", "0");
        HeaderRow.Cells.Add(txt_equal);

        tbl_TdsSlab.Rows.Add(HeaderRow);
        
        // Number of slab rows to build. For the first load this is 3; after adds and deletes it is
        // whatever the handlers last stored in Session.
        int SlabCount = Convert.ToInt32(v);

        // Starts at 1 so the suffix matches the row index once the header is counted. For example,
        // slab 2 is "tr_2" at Rows[2].
        for (int i = 1; i <= SlabCount; i++)
        {
            TableRow tc_Row = new TableRow();
            tc_Row.ID = "tr_" + i;
            tc_Row.CssClass = "row form-group col-md-12";



            TableCell tc_TDSRangeFrom = new TableCell();
            tc_TDSRangeFrom.CssClass = "col-md-2";
            tc_TDSRangeFrom.HorizontalAlign = HorizontalAlign.Left;
            tc_TDSRangeFrom.Width = Unit.Percentage(1);

            Label lbl_TdsSlabCount = new Label();
            lbl_TdsSlabCount.ID = "lbl_TdsSlab" + i;
            // The label text doubles as the slab name sent to the database as @TDSSlabName on
            // save.
            lbl_TdsSlabCount.Text = "TDS Slab" + i;
            tc_TDSRangeFrom.Controls.Add(lbl_TdsSlabCount);

            tc_Row.Cells.Add(tc_TDSRangeFrom);

            TableCell tc_txt_TdsRangeFrom = new TableCell();
            tc_txt_TdsRangeFrom.CssClass = "col-md-2";
            tc_txt_TdsRangeFrom.HorizontalAlign = HorizontalAlign.Center;
            tc_txt_TdsRangeFrom.Width = Unit.Percentage(1);

            TextBox txt_TdsRangeFrom_Amount = new TextBox();
            txt_TdsRangeFrom_Amount.ID = "txt_TdsRangeFrom_" + i;
            // Keypress filter on the client. Paste and drop are blocked so that only typed
            // characters pass through the filter.
            txt_TdsRangeFrom_Amount.Attributes.Add("onkeypress", "return OnlyNumberValuewithzero(event,this);");
            txt_TdsRangeFrom_Amount.Attributes.Add("onpaste", "return false;");
            txt_TdsRangeFrom_Amount.Attributes.Add("ondrop", "return false;");
            txt_TdsRangeFrom_Amount.Attributes.Add("runnat", "Server");
            txt_TdsRangeFrom_Amount.Attributes.Add("Placeholder", " ₹ INR");
            // Twelve digits allow values up to 999,999,999,999, which fits the Int64 conversion
            // applied to this field when saving.
            txt_TdsRangeFrom_Amount.MaxLength = 12;
            txt_TdsRangeFrom_Amount.CssClass = "form-control ";
            tc_txt_TdsRangeFrom.Controls.Add(txt_TdsRangeFrom_Amount);

            tc_Row.Cells.Add(tc_txt_TdsRangeFrom);


            TableCell tc_RangeTo = new TableCell();
            tc_RangeTo.CssClass = "col-md-2";
            tc_RangeTo.HorizontalAlign = HorizontalAlign.Center;
            tc_RangeTo.Width = Unit.Percentage(1);
            TextBox txt_RangeTo = new TextBox();
            txt_RangeTo.ID = "txt_TdsRangeTo_" + i;
            // The "To" field uses a different client filter from the "From" field above.
            txt_RangeTo.Attributes.Add("onkeypress", "return onlyNumbersValue(event,this);");
            txt_RangeTo.Attributes.Add("onpaste", "return false;");
            txt_RangeTo.Attributes.Add("ondrop", "return false;");
            txt_RangeTo.Attributes.Add("runnat", "Server");
            txt_RangeTo.Attributes.Add("Placeholder", " ₹ INR");
            txt_RangeTo.MaxLength = 12;
            txt_RangeTo.CssClass = "form-control";
            tc_RangeTo.Controls.Add(txt_RangeTo);
            tc_Row.Cells.Add(tc_RangeTo);


            TableCell tc_TdsPercentage = new TableCell();
            tc_TdsPercentage.CssClass = "col-md-2";
            tc_TdsPercentage.HorizontalAlign = HorizontalAlign.Center;
            tc_TdsPercentage.Width = Unit.Percentage(1);
            TextBox txt_TdsPercentage = new TextBox();
            txt_TdsPercentage.ID = "txt_TdsRangePercent_" + i;
            txt_TdsPercentage.Attributes.Add("onkeypress", "return number_dot(event,this);");
            txt_TdsPercentage.Attributes.Add("onpaste", "return false;");
            txt_TdsPercentage.Attributes.Add("ondrop", "return false;"); 
            txt_TdsPercentage.Attributes.Add("Placeholder", " %");
            txt_TdsPercentage.MaxLength = 5;
            txt_TdsPercentage.CssClass = "form-control ";
            tc_TdsPercentage.Controls.Add(txt_TdsPercentage);
            tc_Row.Cells.Add(tc_TdsPercentage);


            // A display-only "+" between the TDS percentage and the cess, under the header cell
            // whose caption is made transparent.
            TableCell tc_plus = new TableCell();
            tc_plus.CssClass = "Col-md-1";
            tc_plus.HorizontalAlign = HorizontalAlign.Center;
            tc_plus.Width = Unit.Percentage(0);
            Label lbl_plus = new Label();
            
            lbl_plus.ID = "lbl_plus" + i;
            lbl_plus.CssClass = "col-md-12 control-label con-top";
            lbl_plus.Text = "+";
            tc_plus.Controls.Add(lbl_plus);
            tc_Row.Cells.Add(tc_plus);


            TableCell tc_EmployeePercent = new TableCell();
            tc_EmployeePercent.HorizontalAlign = HorizontalAlign.Center;
            tc_EmployeePercent.Width = Unit.Percentage(1);
            tc_EmployeePercent.CssClass = "col-md-2";
            // Optional at save time: a blank cess is stored as 0, and HasBlankSlabField does not
            // check it.
            TextBox txt_TdsCess = new TextBox();
            txt_TdsCess.ID = "txt_TdsCess_" + i;
            txt_TdsCess.Attributes.Add("onkeypress", "return number_dot(event,this);");
            txt_TdsCess.Attributes.Add("onpaste", "return false;");
            txt_TdsCess.Attributes.Add("ondrop", "return false;");
            txt_TdsCess.Attributes.Add("Placeholder", " %");
            txt_TdsCess.MaxLength = 5;
            txt_TdsCess.CssClass = "form-control";
            tc_EmployeePercent.Controls.Add(txt_TdsCess);
            tc_Row.Cells.Add(tc_EmployeePercent);

            TableCell tc_Removebtn = new TableCell();
            // The cell ID lets btnDelete_Click find this cell and widen it when the row becomes
            // the last one.
            tc_Removebtn.ID = "tc_delete_btn_" + i;
            tc_Removebtn.HorizontalAlign = HorizontalAlign.Center;
            tc_Removebtn.Width = Unit.Percentage(1);

            Button btn_DeleteTDSSlab = new Button();
            btn_DeleteTDSSlab.ID = "tds_SlabDelete_" + i;
            btn_DeleteTDSSlab.Text = "-";
            btn_DeleteTDSSlab.CommandName = "Delete";
            // The slab number travels in CommandArgument so btnDelete_Click knows which row the
            // click came from.
            btn_DeleteTDSSlab.CommandArgument = i.ToString();
            // The handler is bound again on every rebuild, because dynamically created buttons
            // lose their event wiring between requests.
            btn_DeleteTDSSlab.Click += new EventHandler(btnDelete_Click);
            btn_DeleteTDSSlab.Visible = false;
            tc_Removebtn.Controls.Add(btn_DeleteTDSSlab);
            tc_Row.Cells.Add(tc_Removebtn);

            // SlabCnt is the same Session count that was passed in as v, so the last row beyond
            // slab 3 shows its button after every rebuild. The add and delete handlers reveal the
            // one on the current last row.
            int SlabCnt = Convert.ToInt32(Session["SlabCount"]);

            // With SlabCount 5, only row 5 shows its button. With SlabCount 3, no row shows one,
            // so the first three slabs cannot be deleted.
            if (i == SlabCnt && i != 3)
            {
                tc_Removebtn.Width = Unit.Percentage(0.9);
                btn_DeleteTDSSlab.Visible = true;
            }
            else
            {
                btn_DeleteTDSSlab.Visible = false;
            }

            
            tbl_TdsSlab.Rows.Add(tc_Row);

            // Once the loop ends, the hidden field holds the slab count, for example "5" after
            // five rows. If there are zero slabs it is left as it was.
            hdnTaxPolicyCount.Value = Convert.ToString(i);



        }
    }

    #region LoadStrings
    /// <summary>
    /// Fills the static labels and button captions from the resource file for the given culture. It
    /// runs on every request, so a language change in Session shows up on the next postback.
    /// </summary>
    private void LoadStrings(CultureInfo ci)
    {
        lbl_HeaderTaxPolicy.Text = rm.GetString("Masters_TaxPolicy", ci);
        lblCompany.Text = rm.GetString("EntranceMaster_Company", ci) ;
        lbl_PolicyName.Text = rm.GetString("TaxPolicy_Name", ci);        
        lblGender.Text = rm.GetString("EmployeeMaster_Gender", ci);

        lbl_IndicatesMandatoryFields.Text = rm.GetString("IndicatesMandatoryFields", ci);
        lblEmpCategory.Text = rm.GetString("Master_Category", ci);
        lblEmpType.Text = rm.GetString("Master_Type", ci);
        chkTDS.Text = rm.GetString("UserGroups_TDS", ci);
        // The leading non-breaking spaces keep a gap between the button's icon styling and its
        // caption.
        btn_AddSlab.Text = "&nbsp;&nbsp;" + rm.GetString("btn_Add", ci);
        chkProfessionalTax.Text = rm.GetString("UserGroup_Professional", ci);
        btn_ProfessAddSlab.Text = "&nbsp;&nbsp;" + rm.GetString("btn_Add", ci);
        btn_save.Text = "&nbsp;&nbsp;" + rm.GetString("btn_Save", ci);
        btn_cancel.Text = "&nbsp;&nbsp;" + rm.GetString("btn_Back", ci);
    }
    #endregion

    /// <summary>
    /// The client-side FieldValidation must have passed for this handler to run. The slab checks
    /// happen server-side inside InsertTaxPolicy.
    /// </summary>
    protected void btn_save_Click(object sender, EventArgs e)
    {
        InsertTaxPolicy();
    }

    #endregion

    #region SaveTaxPolicy

    /// <summary>
    /// Saves the policy in stages: a duplicate-name check, slab validation, the header insert, then
    /// one insert per slab. Each stage uses the objPayrollEventData calls with a tag that selects
    /// the operation. The grids it reads were rebuilt in Page_Load on this same postback and hold
    /// the posted text.
    /// </summary>
    private void InsertTaxPolicy()
    {
        DataSet ds = new DataSet();
        Hashtable htSalaryPolicy = new Hashtable();
        // Tag "CP" with only the name is the existence check; its result decides between saving
        // and the "already exist" alert.
        htSalaryPolicy.Add("@tag", "CP");
        htSalaryPolicy.Add("@TaxPolicyName", Convert.ToString(txt_PolicyName.Text));

        ds = objPayrollEventData.InsertTaxPolicy(htSalaryPolicy);

        // No rows back means no policy with this name exists yet, so the save goes ahead.
        if (ds.Tables[0].Rows.Count == 0)
        {
            

            // Includes the header row. With three slabs this is 4, and that value is what is sent
            // as @TdsSlabCount below.
            int TaxSlabCount = tbl_TdsSlab.Rows.Count;

            // Validation runs before the header insert, so rejected input leaves nothing written.
            if (HasBlankSlabField())
            {
                strScript = "<script language='javascript'>alert('Please enter range and percentage for every slab')</script>";
                // The alert runs when the page reloads. The early return skips every insert and
                // the redirect.
                Page.RegisterStartupScript("SlabAlert", strScript);
                return;
            }

            DataSet ds1 = new DataSet();
            Hashtable htTdsMaster = new Hashtable();

            // Tag "I" inserts the policy header. Its result supplies the PolicyID for every slab
            // row that follows.
            htTdsMaster.Add("@tag", "I");
            htTdsMaster.Add("@TaxPolicyName", Convert.ToString(txt_PolicyName.Text));
            htTdsMaster.Add("@companyID", Convert.ToInt16(ddlCompany.SelectedValue));
            htTdsMaster.Add("@EmployeeCategory", Convert.ToInt16(ddlEmpCatagory.SelectedValue));
            htTdsMaster.Add("@EmployeeType", Convert.ToInt16(ddlEmpType.SelectedValue));
            // Gender is sent as the selected item's display text, not its value. Converting a
            // ListItem to a string gives its Text.
            htTdsMaster.Add("@Gender", Convert.ToString(ddlGender.SelectedItem));
            // The creating employee is taken from Session; a missing value converts to 0.
            htTdsMaster.Add("@Employee_Id", Convert.ToInt32(Session["EmpAutoID"]));
            htTdsMaster.Add("@TdsSlabCount", TaxSlabCount);
            ds1 = objPayrollEventData.InsertTaxPolicy(htTdsMaster);


            // Starts at 1 to skip the header. Row i holds controls suffixed with i because the
            // grid was rebuilt in order from the Session count, so the numbering has no gaps.
            for (int i = 1; i < tbl_TdsSlab.Rows.Count; i++)
            {
                Label tdsLabelSlab = new Label();
                TextBox txt_TdsStartRange = new TextBox();
                TextBox txt_TdsEndRange = new TextBox();
                TextBox txt_TdsPercentage = new TextBox();
                TextBox txt_TdsCess = new TextBox();

                tdsLabelSlab = (Label)tbl_TdsSlab.Rows[i].FindControl("lbl_TdsSlab" + i);
                txt_TdsStartRange = (TextBox)tbl_TdsSlab.Rows[i].FindControl("txt_TdsRangeFrom_" + i);
                txt_TdsEndRange = (TextBox)tbl_TdsSlab.Rows[i].FindControl("txt_TdsRangeTo_" + i);
                txt_TdsPercentage = (TextBox)tbl_TdsSlab.Rows[i].FindControl("txt_TdsRangePercent_" + i);
                txt_TdsCess = (TextBox)tbl_TdsSlab.Rows[i].FindControl("txt_TdsCess_" + i);



                Hashtable htTdsSlab = new Hashtable();
                htTdsSlab.Add("@tag", "TDS");
                // The same PolicyID, read from the first row of the header insert's result, links
                // every TDS slab to the new policy.
                htTdsSlab.Add("@TaxPolicyId", Convert.ToInt32(ds1.Tables[0].Rows[0]["PolicyID"].ToString()));
                htTdsSlab.Add("@TDSSlabName", tdsLabelSlab.Text);
                // Parsed as Int64. Blank values were already rejected by HasBlankSlabField, so
                // only non-blank text reaches this conversion.
                htTdsSlab.Add("@TDSSalaryFrom", Convert.ToInt64(txt_TdsStartRange.Text));
                htTdsSlab.Add("@TDSSalaryTO", Convert.ToInt64(txt_TdsEndRange.Text));
                htTdsSlab.Add("@TDSPercentage", Convert.ToDouble(txt_TdsPercentage.Text));
                htTdsSlab.Add("@TDSCessPercentage", ((txt_TdsCess.Text == "" ? 0 : Convert.ToDouble(txt_TdsCess.Text))));

                objPayrollEventData.InsertTaxSlabValues(htTdsSlab);

            }


            string gstrProff = string.Empty;
            int isFlagProf = 0;

            // The radio choice picks which column's textbox is read for every professional slab
            // and the flag stored with it: percentage gives 1 with "txt_ProfTaxPercentage_", and
            // amount gives 0 with "txt_ProfTaxAmount_".
            if (rbtn_Percentage.Checked == true)
            {
                gstrProff = "txt_ProfTaxPercentage_";
                isFlagProf = 1;
            }
            else
            {
                gstrProff = "txt_ProfTaxAmount_";
                isFlagProf = 0;
            }

            // Same header offset as the TDS loop; row i holds the controls suffixed with i.
            for (int i = 1; i < tbl_ProfessSlab.Rows.Count; i++)
            {
                Label ProfLabelSlab = new Label();
                TextBox txt_ProfStartRange = new TextBox();
                TextBox txt_ProfEndRange = new TextBox();
                TextBox txt_ProfTax = new TextBox();

                ProfLabelSlab = (Label)tbl_ProfessSlab.Rows[i].FindControl("lbl_ProfSlab" + i);
                txt_ProfStartRange = (TextBox)tbl_ProfessSlab.Rows[i].FindControl("txt_ProfRangeFrom_" + i);
                txt_ProfEndRange = (TextBox)tbl_ProfessSlab.Rows[i].FindControl("txt_ProfRangeTo_" + i);
                txt_ProfTax = (TextBox)tbl_ProfessSlab.Rows[i].FindControl(gstrProff + i);

                // Professional slabs are optional. A row with both range fields blank is skipped.
                // A row with only one blank never gets here, because HasBlankSlabField returned
                // true for it.
                if (txt_ProfStartRange.Text.Trim() == "" && txt_ProfEndRange.Text.Trim() == "")
                    continue;

                Hashtable htProfSlab = new Hashtable();
                htProfSlab.Add("@tag", "PROF");
                htProfSlab.Add("@TaxPolicyId", Convert.ToInt32(ds1.Tables[0].Rows[0]["PolicyID"].ToString()));
                htProfSlab.Add("@ProfSlabName", ProfLabelSlab.Text);
                htProfSlab.Add("@ProfSalaryFrom", Convert.ToInt64(txt_ProfStartRange.Text));
                htProfSlab.Add("@ProfSalaryTo", Convert.ToInt64(txt_ProfEndRange.Text));
                // The tax value goes to the database as text without parsing, whichever column was
                // read.
                htProfSlab.Add("@ProfTaxAmount", Convert.ToString(txt_ProfTax.Text));
                htProfSlab.Add("@ProfISFlag", isFlagProf);

                objPayrollEventData.InsertTaxSlabValues(htProfSlab);

            }
            // Only reached after every slab insert. It shows the localized success message and
            // moves to the tax policy list page.
            MessageWithRedirect(rm.GetString("Alert_TaxPolicysavedsuccessfully", ci), "TA_UI_Master_TaxPolicy.aspx");
        }
        else
        {
            // The name check found a matching policy, so nothing is inserted and the user stays on
            // the form with their input.
            strScript = "";
            strScript += "<script language='javascript'>";
            strScript += "alert('Policy name already exist')";
            strScript += "</script>";
            Page.RegisterStartupScript("DelAlert1", strScript);
        }

    }

    /// <summary>
    /// Returns true if any TDS slab has a blank range from, range to or percentage, or if any
    /// professional slab has exactly one of its two range fields blank. For example, a professional
    /// row with From "1000" and To "" fails, while a row with both blank passes as an unused slab.
    /// TDS cess and the professional tax value are not checked.
    /// </summary>
    private bool HasBlankSlabField()
    {
        for (int i = 1; i < tbl_TdsSlab.Rows.Count; i++)
        {
            foreach (string id in new string[] { "txt_TdsRangeFrom_", "txt_TdsRangeTo_", "txt_TdsRangePercent_" })
            {
                // The cast assumes every TDS row has all three textboxes, which holds as long as
                // rows come from TaxSlabAutoGenerate or btn_AddSlab_Click.
                if (((TextBox)tbl_TdsSlab.Rows[i].FindControl(id + i)).Text.Trim() == "")
                    return true;
            }
        }
        for (int i = 1; i < tbl_ProfessSlab.Rows.Count; i++)
        {
            bool fromBlank = ((TextBox)tbl_ProfessSlab.Rows[i].FindControl("txt_ProfRangeFrom_" + i)).Text.Trim() == "";
            bool toBlank = ((TextBox)tbl_ProfessSlab.Rows[i].FindControl("txt_ProfRangeTo_" + i)).Text.Trim() == "";
            // Comparing the two flags catches a half-filled range in either direction and lets
            // both-blank and both-filled rows through.
            if (fromBlank != toBlank)
                return true;
        }
        return false;
    }

    #endregion

    #region BtnCancel
    /// <summary>
    /// Leaves without saving. Session slab counts are not reset here; the next first load of this
    /// page sets them back to three.
    /// </summary>
    protected void btn_cancel_Click(object sender, EventArgs e)
    {
        Response.Redirect("TA_UI_Master_TaxPolicy.aspx");
    }
    #endregion

    /// <summary>
    /// Runs after Page_Load has rebuilt SlabCount rows. It appends slab SlabCount + 1 with the same
    /// control IDs that TaxSlabAutoGenerate would give it, then stores the new count so the next
    /// rebuild includes the row. The client attributes set here apply to this response only; from
    /// the next postback on, the row is rebuilt with TaxSlabAutoGenerate's attributes.
    /// </summary>
    protected void btn_AddSlab_Click(object sender, EventArgs e)
    {
        int SlabCount = Convert.ToInt32(Session["SlabCount"]);

        SlabCount = SlabCount + 1;
        // The ID must match "tr_" + n from TaxSlabAutoGenerate so the row is the same control on
        // every request.
        TableRow tr = new TableRow();
        tr.ID = "tr_" + SlabCount;
        tr.CssClass = "row form-group col-sm-12";


        TableCell tc_TdsRangeFrom = new TableCell();
        tc_TdsRangeFrom.CssClass = "col-md-2";
        tc_TdsRangeFrom.HorizontalAlign = HorizontalAlign.Left;
        tc_TdsRangeFrom.Width = Unit.Percentage(1);

        Label lbl_TdsSlabCount = new Label();
        lbl_TdsSlabCount.ID = "lbl_TdsSlab" + SlabCount;
        lbl_TdsSlabCount.Text = "TDS Slab" + SlabCount;
        tc_TdsRangeFrom.Controls.Add(lbl_TdsSlabCount);

        tr.Cells.Add(tc_TdsRangeFrom);

        TableCell tc_txt_TdsRangeFrom = new TableCell();
        tc_txt_TdsRangeFrom.CssClass = "col-md-2";
        tc_txt_TdsRangeFrom.HorizontalAlign = HorizontalAlign.Center;
        tc_txt_TdsRangeFrom.Width = Unit.Percentage(1);

        TextBox txt_TdsRangeFrom_Amount = new TextBox();
        txt_TdsRangeFrom_Amount.ID = "txt_TdsRangeFrom_" + SlabCount;
        txt_TdsRangeFrom_Amount.Attributes.Add("onkeypress", "return onlyNumbersValue(event,this);");
        txt_TdsRangeFrom_Amount.Attributes.Add("onkeyup", "PreventFirstZero(event)");
        txt_TdsRangeFrom_Amount.Attributes.Add("onpaste", "return false;");
        txt_TdsRangeFrom_Amount.Attributes.Add("ondrop", "return false;");
        txt_TdsRangeFrom_Amount.Attributes.Add("runnat", "Server");
        txt_TdsRangeFrom_Amount.Attributes.Add("Placeholder", " ₹ INR");
        txt_TdsRangeFrom_Amount.MaxLength = 12;
        txt_TdsRangeFrom_Amount.CssClass = "form-control ";
        tc_txt_TdsRangeFrom.Controls.Add(txt_TdsRangeFrom_Amount);

        tr.Cells.Add(tc_txt_TdsRangeFrom);


        TableCell tc_RangeTo = new TableCell();
        tc_RangeTo.CssClass = "col-md-2";
        tc_RangeTo.HorizontalAlign = HorizontalAlign.Center;
        tc_RangeTo.Width = Unit.Percentage(1);
        TextBox txt_RangeTo = new TextBox();
        txt_RangeTo.ID = "txt_TdsRangeTo_" + SlabCount;
        txt_RangeTo.Attributes.Add("onkeypress", "return onlyNumbersValue(event,this);");
        txt_RangeTo.Attributes.Add("onpaste", "return false;");
        txt_RangeTo.Attributes.Add("ondrop", "return false;");
        txt_RangeTo.Attributes.Add("runnat", "Server");
        txt_RangeTo.Attributes.Add("Placeholder", " ₹ INR");
        txt_RangeTo.MaxLength = 12;
        txt_RangeTo.CssClass = "form-control";
        tc_RangeTo.Controls.Add(txt_RangeTo);
        tr.Cells.Add(tc_RangeTo);


        TableCell tc_TdsPercentage = new TableCell();
        tc_TdsPercentage.CssClass = "col-md-2";
        tc_TdsPercentage.HorizontalAlign = HorizontalAlign.Center;
        tc_TdsPercentage.Width = Unit.Percentage(1);
        TextBox txt_TdsPercentage = new TextBox();
        txt_TdsPercentage.ID = "txt_TdsRangePercent_" + SlabCount;
        txt_TdsPercentage.Attributes.Add("onkeypress", "return number_dot(event,this);");
        txt_TdsPercentage.Attributes.Add("onpaste", "return false;");
        txt_TdsPercentage.Attributes.Add("ondrop","return false;");
        txt_TdsPercentage.Attributes.Add("Placeholder", "%");
        txt_TdsPercentage.MaxLength = 5;
        txt_TdsPercentage.CssClass = "form-control ";
        tc_TdsPercentage.Controls.Add(txt_TdsPercentage);
        tr.Cells.Add(tc_TdsPercentage);


        TableCell tc_plus = new TableCell();
        tc_plus.CssClass = "Col-md-1";
        tc_plus.HorizontalAlign = HorizontalAlign.Center;
        tc_plus.Width = Unit.Percentage(0);
        Label lbl_plus = new Label();        
        lbl_plus.ID = "lbl_plus" + SlabCount;
        lbl_plus.CssClass = "col-md-12 control-label con-top";
        lbl_plus.Text = "+";
        tc_plus.Controls.Add(lbl_plus);
        tr.Cells.Add(tc_plus);


        TableCell tc_EmployeePercent = new TableCell();
        tc_EmployeePercent.HorizontalAlign = HorizontalAlign.Center;
        tc_EmployeePercent.Width = Unit.Percentage(1);
        tc_EmployeePercent.CssClass = "col-md-2";
        TextBox txt_TdsCess = new TextBox();
        txt_TdsCess.ID = "txt_TdsCess_" + SlabCount;
        txt_TdsCess.Attributes.Add("onkeypress", "return number_dot(event,this);");
        txt_TdsCess.Attributes.Add("onpaste", "return false;");
        txt_TdsCess.Attributes.Add("ondrop", "return false;");
        txt_TdsCess.Attributes.Add("Placeholder", " %");
        txt_TdsCess.MaxLength = 5;
        txt_TdsCess.CssClass = "form-control";
        tc_EmployeePercent.Controls.Add(txt_TdsCess);
        tr.Cells.Add(tc_EmployeePercent);

        TableCell tc_Removebtn = new TableCell();
        tc_Removebtn.ID = "tc_delete_btn_" + SlabCount;
        tc_Removebtn.HorizontalAlign = HorizontalAlign.Center;
        // The new row is now the last one, so its delete cell gets the visible-button width right
        // away, as TaxSlabAutoGenerate does for the last row.
        tc_Removebtn.Width = Unit.Percentage(0.9);

        Button btn_DeleteTDSSlab = new Button();
        btn_DeleteTDSSlab.ID = "tds_SlabDelete_" + SlabCount;
        btn_DeleteTDSSlab.Text = "-";
        btn_DeleteTDSSlab.CommandName = "Delete";
        btn_DeleteTDSSlab.CommandArgument = SlabCount.ToString();
        // Wired here for this response. On later postbacks the rebuild wires it again.
        btn_DeleteTDSSlab.Click += new EventHandler(btnDelete_Click);
        tc_Removebtn.Controls.Add(btn_DeleteTDSSlab);
        tr.Cells.Add(tc_Removebtn);

        tbl_TdsSlab.Rows.Add(tr);

        hdnTaxPolicyCount.Value = Convert.ToString(SlabCount);

        // Storing the count is what makes the row persist. Without it, the next Page_Load would
        // rebuild the old number of rows and the added slab and its text would be lost.
        Session["SlabCount"] = SlabCount;

        // Rows[SlabCount - 1] is the previous last slab, because the header sits at Rows[0]. For
        // example, going from 4 to 5 slabs hides slab 4's button, so only the newest row can be
        // deleted. Going from 3 to 4 hides slab 3's button, which was already hidden.
        Button btn_Delete = (Button)tbl_TdsSlab.Rows[SlabCount-1].FindControl("tds_SlabDelete_" + (SlabCount-1));
        btn_Delete.Visible = false;
            
      
    }


    /// <summary>
    /// Handles the "-" button, which is visible only on the last slab, so slabNo is normally the
    /// highest slab number. It removes that row, stores the reduced count in Session and the hidden
    /// field, and reveals the delete button on the new last row unless that row is slab 3.
    /// </summary>
    private void btnDelete_Click(object sender, EventArgs e)
    {

        TableRow delTr = new TableRow();

        Button btnRemove = (Button)(sender);

        // The slab number set in CommandArgument when the button was built.
        int slabNo = Convert.ToInt32(btnRemove.CommandArgument);

        //---------Row-Clear---------
        delTr.ID = "tr_" + slabNo;
        // The header offset puts slab n at Rows[n]. Deleting slab 5 of 5 removes Rows[5] and
        // leaves Rows.Count at 5, which is the header plus four slabs.
        tbl_TdsSlab.Rows.Remove(tbl_TdsSlab.Rows[slabNo]);

        //---------Button-Create---------
        hdnTaxPolicyCount.Value = Convert.ToString((tbl_TdsSlab.Rows.Count - 1));
        // Rows.Count minus the header is the new slab count, for example 4, and the next Page_Load
        // rebuilds that many rows.
        Session["SlabCount"] = (tbl_TdsSlab.Rows.Count - 1);

        // Deleting slab 5 reveals slab 4's button and widens its cell. Deleting slab 4 leaves slab
        // 3 as the last row, and its button stays hidden, keeping the minimum of three slabs.
        if ((slabNo - 1) != 3)
        {
            TableCell tc_delete_btn =(TableCell)tbl_TdsSlab.Rows[slabNo-1].FindControl("tc_delete_btn_" + (slabNo-1));
            tc_delete_btn.Width = Unit.Percentage(0.9);
            Button btn_Delete = (Button)tbl_TdsSlab.Rows[slabNo-1].FindControl("tds_SlabDelete_" + (slabNo-1));
            btn_Delete.Visible = true;
            tc_delete_btn.Controls.Add(btn_Delete);
        }
    }



    /// <summary>
    /// Rebuilds the professional-tax grid the same way TaxSlabAutoGenerate rebuilds the TDS grid,
    /// but with "Prof" IDs and the btnDeleteProf_Click handler. Each row has both an amount cell
    /// and a percentage cell; the amount cell starts visible and the percentage cell hidden, and
    /// the radio handlers switch them.
    /// </summary>
    private void DynamicProfessionalSlabCreate(object v)
    {
        tbl_ProfessSlab.ID = "tbl_ProfSlab";
        tbl_ProfessSlab.CssClass = "Col-md-12";

        TableHeaderRow HeaderRow = new TableHeaderRow();

        HeaderRow.CssClass = "row form-group col-md-12";


        TableHeaderCell txt_SNo = new TableHeaderCell();
        txt_SNo.CssClass = "col-md-2 lvepo-tblHeader";
        txt_SNo.VerticalAlign = VerticalAlign.Top;
        txt_SNo.HorizontalAlign = HorizontalAlign.Center;
        txt_SNo.Width = Unit.Percentage(0.3);
        txt_SNo.Text = "Tax Slab No";
        // Unlike the TDS grid, the slab-number header is removed from output with Visible = false,
        // so the header renders four cells over the rows' label, range and tax columns.
        txt_SNo.Visible = false;
        HeaderRow.Cells.Add(txt_SNo);


        TableHeaderCell txt_RangeFrom = new TableHeaderCell();
        txt_RangeFrom.CssClass = "col-md-2 lvepo-tblHeader";
        txt_RangeFrom.VerticalAlign = VerticalAlign.Top;
        txt_RangeFrom.HorizontalAlign = HorizontalAlign.Center;
        txt_RangeFrom.Style.Add("Position","relative");
        txt_RangeFrom.Style.Add("left", "120px");
        txt_RangeFrom.Width = Unit.Percentage(1);
        txt_RangeFrom.Text = "Range From";
        HeaderRow.Cells.Add(txt_RangeFrom);


        TableHeaderCell txt_HeaderRangeTo = new TableHeaderCell();
        txt_HeaderRangeTo.CssClass = "col-md-2 lvepo-tblHeader";
        txt_HeaderRangeTo.VerticalAlign = VerticalAlign.Top;
        txt_HeaderRangeTo.HorizontalAlign = HorizontalAlign.Center;
        txt_HeaderRangeTo.Style.Add("Position", "relative");
        txt_HeaderRangeTo.Style.Add("left", "65px");
        txt_HeaderRangeTo.Width = Unit.Percentage(1);
        txt_HeaderRangeTo.Text = "Range To";
        HeaderRow.Cells.Add(txt_HeaderRangeTo);

        TableHeaderCell txtTds = new TableHeaderCell();
        txtTds.CssClass = "col-md-2 lvepo-tblHeader";
        txtTds.VerticalAlign = VerticalAlign.Top;
        txtTds.HorizontalAlign = HorizontalAlign.Center;
        txtTds.Style.Add("Position", "relative");
        txtTds.Style.Add("left", "55px");
        txtTds.Width = Unit.Percentage(1);
        txtTds.Text = "Professional Tax";
        HeaderRow.Cells.Add(txtTds);

      

        // A header cell with no text that sits over the delete-button column.
        TableHeaderCell txt_EmployeePercent = new TableHeaderCell();
        txt_EmployeePercent.CssClass = "col-md-2 lvepo-tblHeader";
        txt_EmployeePercent.VerticalAlign = VerticalAlign.Top;
        txt_EmployeePercent.HorizontalAlign = HorizontalAlign.Left;
        txt_EmployeePercent.Style.Add("Position", "relative");
        txt_EmployeePercent.Style.Add("left", "55px");
        txt_EmployeePercent.Width = Unit.Percentage(0.5);      

        HeaderRow.Cells.Add(txt_EmployeePercent);



        tbl_ProfessSlab.Rows.Add(HeaderRow);

        // A null count converts to 0, which leaves only the header row.
        int SlabCount = Convert.ToInt32(v);

        for (int i = 1; i <= SlabCount; i++)
        {
            TableRow tc_Row = new TableRow();
            // The "tr_Prof_" prefix keeps these row IDs apart from the TDS rows' "tr_" IDs on the
            // same page.
            tc_Row.ID = "tr_Prof_" + i;
            tc_Row.CssClass = "row form-group col-md-12";

            TableCell tc_TDSRangeFrom = new TableCell();
            tc_TDSRangeFrom.CssClass = "col-md-2";
            tc_TDSRangeFrom.HorizontalAlign = HorizontalAlign.Left;
            tc_TDSRangeFrom.Width = Unit.Percentage(0.4);

            Label lbl_TdsSlabCount = new Label();
            lbl_TdsSlabCount.ID = "lbl_ProfSlab" + i;
            // The label text is stored as @ProfSlabName when the slab is saved.
            lbl_TdsSlabCount.Text = "Professional Slab" + i;
            tc_TDSRangeFrom.Controls.Add(lbl_TdsSlabCount);

            tc_Row.Cells.Add(tc_TDSRangeFrom);

            TableCell tc_txt_TdsRangeFrom = new TableCell();
            tc_txt_TdsRangeFrom.CssClass = "col-md-2 ";
            tc_txt_TdsRangeFrom.HorizontalAlign = HorizontalAlign.Center;
            tc_txt_TdsRangeFrom.Width = Unit.Percentage(1);

            TextBox txt_TdsRangeFrom_Amount = new TextBox();
            txt_TdsRangeFrom_Amount.ID = "txt_ProfRangeFrom_" + i;
            txt_TdsRangeFrom_Amount.Attributes.Add("onkeypress", "return OnlyNumberValuewithzero(event,this);");
            txt_TdsRangeFrom_Amount.Attributes.Add("onpaste", "return false;");
            txt_TdsRangeFrom_Amount.Attributes.Add("ondrop", "return false;");
            txt_TdsRangeFrom_Amount.Attributes.Add("runnat", "Server");
            txt_TdsRangeFrom_Amount.Attributes.Add("Placeholder", " ₹ INR");
            txt_TdsRangeFrom_Amount.MaxLength = 12;
            txt_TdsRangeFrom_Amount.CssClass = "form-control ";
            tc_txt_TdsRangeFrom.Controls.Add(txt_TdsRangeFrom_Amount);

            tc_Row.Cells.Add(tc_txt_TdsRangeFrom);


            TableCell tc_RangeTo = new TableCell();
            tc_RangeTo.CssClass = "col-md-2";
            tc_RangeTo.HorizontalAlign = HorizontalAlign.Center;
            tc_RangeTo.Width = Unit.Percentage(1);
            TextBox txt_RangeTo = new TextBox();
            txt_RangeTo.ID = "txt_ProfRangeTo_" + i;
            txt_RangeTo.Attributes.Add("onkeypress", "return onlyNumbersValue(event,this);");
            txt_RangeTo.Attributes.Add("onpaste", "return false;");
            txt_RangeTo.Attributes.Add("ondrop", "return false;");
            txt_RangeTo.Attributes.Add("runnat", "Server");
            txt_RangeTo.Attributes.Add("Placeholder", " ₹ INR");
            txt_RangeTo.MaxLength = 12;
            txt_RangeTo.CssClass = "form-control";
            tc_RangeTo.Controls.Add(txt_RangeTo);
            

            tc_Row.Cells.Add(tc_RangeTo);


           
            TableCell tc_ProfAmount = new TableCell();
            // The cell ID is how the radio handlers find and toggle the amount column for slab i.
            tc_ProfAmount.ID = "tc_ProfAmount_" + i;
            tc_ProfAmount.CssClass = "col-md-2";
            tc_ProfAmount.HorizontalAlign = HorizontalAlign.Center;
            tc_ProfAmount.Width = Unit.Percentage(1);
            TextBox txt_ProfAmount = new TextBox();
            txt_ProfAmount.ID = "txt_ProfTaxAmount_" + i;
            txt_ProfAmount.Attributes.Add("onkeypress", "return OnlyNumberValuewithzero(event,this);");
            txt_ProfAmount.Attributes.Add("onpaste", "return false;");
            txt_ProfAmount.Attributes.Add("ondrop", "return false;");
            txt_ProfAmount.Attributes.Add("Placeholder", " ₹ INR");
            // At most five digits are allowed for a fixed amount.
            txt_ProfAmount.MaxLength = 5;
            txt_ProfAmount.CssClass = "form-control ";
            txt_ProfAmount.Visible = true;
            tc_ProfAmount.Controls.Add(txt_ProfAmount);
            tc_ProfAmount.Visible = true;
            tc_Row.Cells.Add(tc_ProfAmount);

            TableCell tc_ProfPercentage = new TableCell();
            // Found by ID in the radio handlers, which swap the visibility of this cell and the
            // amount cell.
            tc_ProfPercentage.ID = "tc_ProfTaxPercentage_" + i;
            tc_ProfPercentage.CssClass = "col-md-2";
            tc_ProfPercentage.HorizontalAlign = HorizontalAlign.Center;
            tc_ProfPercentage.Width = Unit.Percentage(1);
            TextBox txt_ProfPercentage = new TextBox();
            txt_ProfPercentage.ID = "txt_ProfTaxPercentage_" + i;
            txt_ProfPercentage.Attributes.Add("onkeypress", "return number_dot(event,this);");
            txt_ProfPercentage.Attributes.Add("onpaste", "return false;");
            txt_ProfPercentage.Attributes.Add("ondrop", "return false;");
            txt_ProfPercentage.Attributes.Add("Placeholder", " % ");
            txt_ProfPercentage.MaxLength = 5;
            txt_ProfPercentage.CssClass = "form-control ";
            txt_ProfPercentage.Visible = true;
            tc_ProfPercentage.Controls.Add(txt_ProfPercentage);
            tc_Row.Controls.Add(tc_ProfPercentage);
            // Because this method runs on every load, the percentage cell starts hidden on each
            // request. Only the radio handlers and btn_ProfessAddSlab_Click change that afterwards
            // within the same request.
            tc_ProfPercentage.Visible = false;

            TableCell tc_Removebtn = new TableCell();
            // Found by ID in btnDeleteProf_Click and the radio handlers when they reveal the last
            // row's button.
            tc_Removebtn.ID = "tc_Prodelete_btn_" + i;
            tc_Removebtn.HorizontalAlign = HorizontalAlign.Center;
            tc_Removebtn.Width = Unit.Percentage(0.5);

            Button btn_DeleteTDSSlab = new Button();
            btn_DeleteTDSSlab.ID = "Prof_SlabDelete_" + i;
            btn_DeleteTDSSlab.Text = "-";
            btn_DeleteTDSSlab.CommandName = "Delete";
            btn_DeleteTDSSlab.CommandArgument = i.ToString();
            btn_DeleteTDSSlab.Click += new EventHandler(btnDeleteProf_Click);
            tc_Removebtn.Controls.Add(btn_DeleteTDSSlab);
            tc_Row.Cells.Add(tc_Removebtn);

            int SlabCnt = Convert.ToInt32(Session["ProfSlabCount"]);

            // Same rule as the TDS grid: only the last row shows its button, and never when that
            // row is slab 3. The cell here is widened to 0.7%.
            if (i == SlabCnt && i != 3)
            {
                tc_Removebtn.Width = Unit.Percentage(0.7);
                btn_DeleteTDSSlab.Visible = true;
            }
            else
            {
                btn_DeleteTDSSlab.Visible = false;
            }

            tbl_ProfessSlab.Rows.Add(tc_Row);

            // When the loop ends, this holds the number of professional slabs built.
            hdnProfPolicyCount.Value = Convert.ToString(i);

        }
    }

    /// <summary>
    /// Appends professional slab ProfSlabCount + 1 with the same IDs DynamicProfessionalSlabCreate
    /// uses, stores the new count in Session so the next rebuild includes it, and hides the
    /// previous last row's delete button.
    /// </summary>
    protected void btn_ProfessAddSlab_Click(object sender, EventArgs e)
    {

        int SlabCount = Convert.ToInt32(Session["ProfSlabCount"]);

        SlabCount = SlabCount + 1;
        TableRow tr = new TableRow();
        tr.ID = "tr_Prof_" + SlabCount;
        tr.CssClass = "row form-group col-sm-12";


        TableCell tc_TdsRangeFrom = new TableCell();
        tc_TdsRangeFrom.CssClass = "col-md-2";
        tc_TdsRangeFrom.HorizontalAlign = HorizontalAlign.Left;
        tc_TdsRangeFrom.Width = Unit.Percentage(0.3);

        Label lbl_TdsSlabCount = new Label();
        lbl_TdsSlabCount.ID = "lbl_ProfSlab" + SlabCount;
        lbl_TdsSlabCount.Text = "Professional Slab" + SlabCount;
        tc_TdsRangeFrom.Controls.Add(lbl_TdsSlabCount);

        tr.Cells.Add(tc_TdsRangeFrom);

        TableCell tc_txt_TdsRangeFrom = new TableCell();
        tc_txt_TdsRangeFrom.CssClass = "col-md-2";
        tc_txt_TdsRangeFrom.HorizontalAlign = HorizontalAlign.Center;
        tc_txt_TdsRangeFrom.Width = Unit.Percentage(1);

        TextBox txt_TdsRangeFrom_Amount = new TextBox();
        txt_TdsRangeFrom_Amount.ID = "txt_ProfRangeFrom_" + SlabCount;
        txt_TdsRangeFrom_Amount.Attributes.Add("onkeypress", "return onlyNumbersValue(event,this);");
        txt_TdsRangeFrom_Amount.Attributes.Add("onkeyup", "PreventFirstZero(event)");
        txt_TdsRangeFrom_Amount.Attributes.Add("onpaste", "return false;");
        txt_TdsRangeFrom_Amount.Attributes.Add("ondrop", "return false;");
        txt_TdsRangeFrom_Amount.Attributes.Add("runnat", "Server");
        txt_TdsRangeFrom_Amount.Attributes.Add("Placeholder", " ₹ INR");
        txt_TdsRangeFrom_Amount.MaxLength = 12;
        txt_TdsRangeFrom_Amount.CssClass = "form-control ";
        tc_txt_TdsRangeFrom.Controls.Add(txt_TdsRangeFrom_Amount);

        tr.Cells.Add(tc_txt_TdsRangeFrom);



        TableCell tc_RangeTo = new TableCell();
        tc_RangeTo.CssClass = "col-md-2";
        tc_RangeTo.HorizontalAlign = HorizontalAlign.Center;
        tc_RangeTo.Width = Unit.Percentage(1);
        TextBox txt_RangeTo = new TextBox();
        txt_RangeTo.ID = "txt_ProfRangeTo_" + SlabCount;
        txt_RangeTo.Attributes.Add("onkeypress", "return onlyNumbersValue(event,this);");
        txt_RangeTo.Attributes.Add("onpaste", "return false;");
        txt_RangeTo.Attributes.Add("ondrop", "return false;");
        txt_RangeTo.Attributes.Add("runnat", "Server");
        txt_RangeTo.Attributes.Add("Placeholder", " ₹ INR");
        txt_RangeTo.MaxLength = 12;
        txt_RangeTo.CssClass = "form-control";
        tc_RangeTo.Controls.Add(txt_RangeTo);


        tr.Cells.Add(tc_RangeTo);


        TableCell tc_ProfAmount = new TableCell();
        tc_ProfAmount.ID = "tc_ProfAmount_" + SlabCount;
        tc_ProfAmount.CssClass = "col-md-2";
        tc_ProfAmount.HorizontalAlign = HorizontalAlign.Center;
        tc_ProfAmount.Width = Unit.Percentage(1);
        TextBox txt_ProfAmount = new TextBox();
        txt_ProfAmount.ID = "txt_ProfTaxAmount_" + SlabCount;
        txt_ProfAmount.Attributes.Add("onkeypress", "return onlyNumbersValue(event,this);");
        txt_ProfAmount.Attributes.Add("onpaste", "return false;");
        txt_ProfAmount.Attributes.Add("ondrop", "return false;");
        txt_ProfAmount.Attributes.Add("Placeholder", " ₹ INR");
        txt_ProfAmount.MaxLength = 5;
        txt_ProfAmount.CssClass = "form-control ";
        txt_ProfAmount.Visible = true;
        tc_ProfAmount.Controls.Add(txt_ProfAmount);
        tc_ProfAmount.Visible = true;
        tr.Cells.Add(tc_ProfAmount);


        TableCell tc_ProfPercentage = new TableCell();
        tc_ProfPercentage.ID = "tc_ProfTaxPercentage_" + SlabCount;
        tc_ProfPercentage.CssClass = "col-md-2";
        tc_ProfPercentage.HorizontalAlign = HorizontalAlign.Center;
        tc_ProfPercentage.Width = Unit.Percentage(1);
        TextBox txt_ProfPercentage = new TextBox();
        txt_ProfPercentage.ID = "txt_ProfTaxPercentage_" + SlabCount;
        txt_ProfPercentage.Attributes.Add("onkeypress", "return number_dot(event,this);");
        txt_ProfPercentage.Attributes.Add("onpaste", "return false;");
        txt_ProfPercentage.Attributes.Add("ondrop", "return false;");
        txt_ProfPercentage.Attributes.Add("Placeholder", " % ");
        txt_ProfPercentage.MaxLength = 5;
        txt_ProfPercentage.CssClass = "form-control ";
        txt_ProfPercentage.Visible = true;
        tc_ProfPercentage.Controls.Add(txt_ProfPercentage);
        tr.Controls.Add(tc_ProfPercentage);
        tc_ProfPercentage.Visible = false;
        // The new row follows the current radio choice: the amount cell is shown if Amount is
        // checked, otherwise the percentage cell is shown.
        if(rbtn_Amount.Checked == true)
        {
            tc_ProfAmount.Visible = true;
            tc_ProfPercentage.Visible = false;
        }
        else
        {
            tc_ProfAmount.Visible = false;
            tc_ProfPercentage.Visible = true;
        }

        TableCell tc_Removebtn = new TableCell();
        tc_Removebtn.ID = "tc_Prodelete_btn_" + SlabCount;
        tc_Removebtn.HorizontalAlign = HorizontalAlign.Center;
        tc_Removebtn.Width = Unit.Percentage(0.4);

        Button btn_DeleteTDSSlab = new Button();
        btn_DeleteTDSSlab.ID = "Prof_SlabDelete_" + SlabCount;
        btn_DeleteTDSSlab.Text = "-";
        btn_DeleteTDSSlab.CommandName = "Delete";
        btn_DeleteTDSSlab.CommandArgument = SlabCount.ToString();
        btn_DeleteTDSSlab.Click += new EventHandler(btnDeleteProf_Click);
        tc_Removebtn.Controls.Add(btn_DeleteTDSSlab);
        tr.Cells.Add(tc_Removebtn);

        tbl_ProfessSlab.Rows.Add(tr);

        hdnProfPolicyCount.Value = Convert.ToString(SlabCount);

        // Without this update, the next Page_Load would rebuild one row fewer and the new slab
        // would disappear.
        Session["ProfSlabCount"] = SlabCount;

        // Rows[SlabCount - 1] is the previous last slab because of the header at Rows[0]; hiding
        // its button keeps deletion limited to the newest row.
        Button btn_Delete = (Button)tbl_ProfessSlab.Rows[SlabCount - 1].FindControl("Prof_SlabDelete_" + (SlabCount - 1));
        btn_Delete.Visible = false;

    }


    /// <summary>
    /// Removes the last professional slab (the only row whose button is visible), stores the
    /// reduced count, and reveals the new last row's button unless that row is slab 3.
    /// </summary>
    private void btnDeleteProf_Click(object sender, EventArgs e)
    {

        TableRow delTr = new TableRow();

        Button btnRemove = (Button)(sender);

        int slabNo = Convert.ToInt32(btnRemove.CommandArgument);

        //---------Row-Clear---------
        delTr.ID = "tr_Prof_" + slabNo;
        // Slab n is at Rows[n] because of the header row.
        tbl_ProfessSlab.Rows.Remove(tbl_ProfessSlab.Rows[slabNo]);

        //---------Button-Create---------
        Session["ProfSlabCount"] = (tbl_ProfessSlab.Rows.Count - 1);

        // With 5 slabs, deleting slab 5 reveals slab 4's button. Deleting slab 4 leaves slab 3
        // without one.
        if ((slabNo - 1) != 3)
        {
            TableCell tc_delete_btn = (TableCell)tbl_ProfessSlab.Rows[slabNo - 1].FindControl("tc_Prodelete_btn_" + (slabNo - 1));
            tc_delete_btn.Width = Unit.Percentage(0.4);
            Button btn_Delete = (Button)tbl_ProfessSlab.Rows[slabNo - 1].FindControl("Prof_SlabDelete_" + (slabNo - 1));
            btn_Delete.Visible = true;
            tc_delete_btn.Controls.Add(btn_Delete);
        }
    }



    /// <summary>
    /// Looks up the add privilege for the same 317 value used in the menu call, for the session's
    /// user group. An empty first table sends the user to the master landing page.
    /// </summary>
    void UserRights()
    {
        ds_Checkuser = objCheckUser.checkRights(317, Convert.ToInt32(Session["userGroup_Id"]), "addPrv");
        if (ds_Checkuser.Tables[0].Rows.Count == 0)
        {
            Response.Redirect("MasterLandingPage.aspx");
        }
    }

    /// <summary>
    /// Adds hover tooltips once the category list has bound its items.
    /// </summary>
    protected void ddlEmpCatagory_DataBound(object sender, EventArgs e)
    {
        var ddl = sender as DropDownList;
        DropdownTooltip(ddl);
    }
    /// <summary>
    /// Adds hover tooltips once the type list has bound its items.
    /// </summary>
    protected void ddlEmpType_DataBound(object sender, EventArgs e)
    {
        var ddl = sender as DropDownList;
        DropdownTooltip(ddl);
    }
    /// <summary>
    /// Sets each item's title to its own text so that long names can be read on hover. A null list,
    /// as when sender is not a DropDownList, is ignored.
    /// </summary>
    void DropdownTooltip(DropDownList ddl)  //----To Show Each Item as Tooltip
    {
        if (ddl != null)
        {
            foreach (ListItem item in ddl.Items)
            {
                item.Attributes["title"] = item.Text;
            }
        }
    }

    #region CategoryType
    /// <summary>
    /// Binds the category list and then the type list, each from its own query with an empty filter
    /// string. A list is bound only when its query returns rows; otherwise it keeps whatever items
    /// it already has. Tooltips are added in both cases.
    /// </summary>
    private void BindingEmployeeCategoryandType()
    {
        DataSet ds = new DataSet();
        ds = objEmployeeEventData.SelectCategoryDetailsEmployee("");
        if (ds != null)
        {
            if (ds.Tables[0].Rows.Count > 0)
            {
                ddlEmpCatagory.DataSource = ds;
                ddlEmpCatagory.DataTextField = "CategoryName";
                ddlEmpCatagory.DataValueField = "CategoryId";
                ddlEmpCatagory.DataBind();

            }

            #region ToolTip
            // The list items were already created by DataBind, so the data set is no longer needed
            // once the tooltip loop runs.
            ds.Dispose();
            foreach (ListItem item in ddlEmpCatagory.Items)
            {
                item.Attributes.Add("title", item.Text);
            }
            #endregion
        }
        {
            // The type list is loaded whether or not the category query returned anything.
            DataSet dsEmployeeType = new DataSet();
            dsEmployeeType = objEmployeeEventData.SelectTypeDetailsEmployee("");
            if (dsEmployeeType != null)
            {
                if (dsEmployeeType.Tables[0].Rows.Count > 0)
                {
                    ddlEmpType.DataSource = dsEmployeeType;
                    ddlEmpType.DataTextField = "TypeName";
                    ddlEmpType.DataValueField = "TypeId";
                    ddlEmpType.DataBind();

                }

                #region ToolTip
                dsEmployeeType.Dispose();
                foreach (ListItem item in ddlEmpType.Items)
                {
                    item.Attributes.Add("title", item.Text);
                }
                #endregion
            }


        }
    }
    #endregion

    #region Company
    /// <summary>
    /// Loads the companies visible to the session's user group and level rights, binds them only if
    /// rows came back, and adds tooltips to whatever items the list ends up with.
    /// </summary>
    private void CompanyBinding()
    {
        DataSet ds = new DataSet();

        ds = objShift.SelectCompany(gstrUserGroupName, Convert.ToString(Session["LevelRights"]), 0);
        if (ds != null && ds.Tables[0].Rows.Count > 0)
        {
            ddlCompany.DataSource = ds;
            ddlCompany.DataTextField = "CompanyName";
            ddlCompany.DataValueField = "CompanyId";
            ddlCompany.DataBind();

        }
        foreach (ListItem item in ddlCompany.Items)
        {
            item.Attributes.Add("title", item.Text);
        }
    }
    #endregion



    /// <summary>
    /// Switches the professional grid to fixed amounts: for every slab from 1 to the Session count,
    /// it hides the percentage cell and shows the amount cell. It then recounts the slabs from the
    /// table and, when there are more than three, reveals the last row's delete button and widens
    /// its cell.
    /// </summary>
    protected void rbtn_Amount_CheckedChanged(object sender, EventArgs e)
    {
        int SlabCount = Convert.ToInt32(Session["ProfSlabCount"]);
        for (int i = 1; i <= SlabCount; i++)
        {
            TableCell ProfessPercent = (TableCell)tbl_ProfessSlab.Rows[(i)].FindControl("tc_ProfTaxPercentage_" + i);
            ProfessPercent.Width = Unit.Percentage(1);
            ProfessPercent.Visible = false;

            TableCell ProfessAmount = (TableCell)tbl_ProfessSlab.Rows[i -1].FindControl("tc_ProfAmount_" + i);
            ProfessAmount.Width = Unit.Percentage(1);
            ProfessAmount.Visible = true;
          
        }
        // Recounts from the rebuilt table (rows minus the header) so the Session value matches the
        // grid shown.
        Session["ProfSlabCount"] = (tbl_ProfessSlab.Rows.Count - 1);
        int cnt = Convert.ToInt32(Session["ProfSlabCount"]);

        // With 5 slabs, slab 5's button is revealed. With 3, nothing changes, because slab 3 never
        // gets a button.
        if (cnt > 3)
        {
            TableCell tc_delete_btn = (TableCell)tbl_ProfessSlab.Rows[cnt].FindControl("tc_Prodelete_btn_" + cnt);
            tc_delete_btn.Width = Unit.Percentage(0.4);
            Button btn_Delete = (Button)tbl_ProfessSlab.Rows[cnt].FindControl("Prof_SlabDelete_" + cnt);
            btn_Delete.Visible = true;
            tc_delete_btn.Controls.Add(btn_Delete);
        }
    }

    /// <summary>
    /// Switches the professional grid to percentages: for every slab from 1 to the Session count,
    /// it hides the amount cell and shows the percentage cell. It then recounts the slabs and
    /// reveals the last row's delete button whenever the count is not 3.
    /// </summary>
    protected void rbtn_Percentage_CheckedChanged(object sender, EventArgs e)
    {
       int SlabCount = Convert.ToInt32(Session["ProfSlabCount"]);
        for (int i = 1; i <= SlabCount; i++)
        {
            TableCell ProfessAmount = (TableCell)tbl_ProfessSlab.Rows[i].FindControl("tc_ProfAmount_" + i);
            ProfessAmount.Visible = false;

            TableCell ProfessPercent = (TableCell)tbl_ProfessSlab.Rows[i ].FindControl("tc_ProfTaxPercentage_" + i);
            ProfessPercent.Width = Unit.Percentage(1);
            ProfessPercent.Visible = true;
     
        }

        // The count is taken again from the table rows minus the header, as in the amount handler.
        Session["ProfSlabCount"] = (tbl_ProfessSlab.Rows.Count - 1);
        int cnt = Convert.ToInt32(Session["ProfSlabCount"]);

        // With 4 slabs, Rows[4] and "Prof_SlabDelete_4" are used, matching the header offset where
        // slab n is at Rows[n].
        if (cnt != 3)
        {
            TableCell tc_delete_btn = (TableCell)tbl_ProfessSlab.Rows[cnt ].FindControl("tc_Prodelete_btn_" + (cnt));
            tc_delete_btn.Width = Unit.Percentage(0.4);
            Button btn_Delete = (Button)tbl_ProfessSlab.Rows[cnt ].FindControl("Prof_SlabDelete_" + (cnt));
            btn_Delete.Visible = true;
            tc_delete_btn.Controls.Add(btn_Delete);
        }
    }
}

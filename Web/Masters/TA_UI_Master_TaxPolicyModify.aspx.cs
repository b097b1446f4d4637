/*
 * Lets a user edit an existing tax policy: its company, name, gender, employee category and type,
 * a list of TDS slabs, and a list of professional-tax slabs entered either as amounts or as
 * percentages. Page_Load loads the policy named by the Policy_Id query value on every request. On
 * the first request it fills the header fields and builds both slab tables from the stored rows;
 * on each postback it rebuilds the same tables, with the same control IDs, from the counts in
 * Session["SlabCount"] and Session["ProfSlabCount"]. The add, delete and radio-button handlers
 * then change the rebuilt tables and update those counts so the next rebuild matches. In both
 * tables row 0 is a header and data row n carries IDs ending in n, which is how saving and
 * deleting find their controls.
 */
using System;
using System.Data;
using System.Collections;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Resources;
using System.Reflection;
using System.Globalization;
using System.Threading;
using AjaxControlToolkit; 
using System.Collections.Generic;

public partial class Masters_TA_UI_Master_TaxPolicyModify : Base.BasePage
{
    #region Fields

    /// <summary>
    /// Resource lookup for the language named in Session["Session_ActiveLanguage"]. It is created
    /// in Page_Load, and again in TableCreate, before any text is read, so LoadStrings and the save
    /// confirmation depend on it being set first.
    /// </summary>
    private ResourceManager rm;
    private CultureInfo ci;
    private Dictionary<string, string> txtDiscValue;
    private int counter;
    private string source_Language;
    /// <summary>
    /// Policy being edited, parsed from the Policy_Id query value on every request. A missing value
    /// converts to 0 and a non-numeric one throws FormatException. It is the key for loading the
    /// policy, for the header save and for both kinds of slab delete.
    /// </summary>
    private int intPolicyID;
    cls_Common objCommon = new cls_Common();
    Cls_CheckUser objCheckUser = new Cls_CheckUser();
    DataSet ds_Checkuser = new DataSet();
    PayrollConfigurationEventData objPayrollEventData = new PayrollConfigurationEventData();
    ShiftEvenData objShift = new ShiftEvenData();
    EmployeeEventData objEmployeeEventData = new EmployeeEventData();
    string gstrUserGroupName = string.Empty;
    /// <summary>
    /// TDS slab table, built fresh for every request and placed in PH_DynmCtrl. Each builder adds
    /// the header row first, so data row n sits at Rows[n] and its controls have IDs ending in n.
    /// </summary>
    Table tbl_TdsSlab = new Table();
    /// <summary>
    /// Professional-tax counterpart of tbl_TdsSlab, placed in PHProfess_DynCtrl, with the same
    /// header-first numbering.
    /// </summary>
    Table tbl_ProfessSlab = new Table();
    /// <summary>
    /// Stored policy, loaded with tag P. Table 0 holds the header fields, table 1 the TDS slabs and
    /// table 2 the professional slabs, as BindTdsData and BindProfData read them.
    /// </summary>
    DataSet dsTaxPolicy = new DataSet();
    List<string> controlList = new List<string>();
    /// <summary>
    /// Holds the alert markup that InsertTaxPolicy registers when the name check fails.
    /// </summary>
    string strScript = string.Empty;

    #endregion
    #region Events

    /// <summary>
    /// Runs on every request, and the order matters. The resource manager and culture must exist
    /// before LoadStrings, and the rights check can redirect before the policy is read. Both slab
    /// tables must be rebuilt here, before postback events fire, so that ASP.NET can put the posted
    /// text back into the dynamic text boxes and route clicks on the dynamic delete buttons to
    /// their handlers.
    /// </summary>
    protected override void Page_Load(object sender, EventArgs e)
    {
        base.Page_Load(sender, e);
        // An empty or missing session language gives an empty base name here. In that case
        // rm.GetString fails to find resources later rather than here.
        string strActLang = Convert.ToString(Session["Session_ActiveLanguage"]);
        rm = new ResourceManager(strActLang, Assembly.Load("App_GlobalResources"));
        ci = Thread.CurrentThread.CurrentCulture;
        // The site map provider comes from the session on every request, before any content is
        // built.
        site.SiteMapProvider = Convert.ToString(Session["SiteMapProvider"]);
        LoadStrings(ci);
        gstrUserGroupName = Convert.ToString(Session["UserGroupName"]);
        // Response.Redirect with a single argument ends the response, so a user without the right
        // never reaches the policy loading below.
        UserRights();
        intPolicyID = Convert.ToInt32(Request.QueryString["Policy_Id"]);
        Hashtable htTaxPolicy = new Hashtable();
        htTaxPolicy.Add("@tag", "P");
        htTaxPolicy.Add("@TaxPolicyID", intPolicyID);
        // This runs on postbacks too, but only the first-request branch reads dsTaxPolicy.
        // Postbacks rebuild the tables from the session counts instead.
        dsTaxPolicy = objPayrollEventData.InsertTaxPolicy(htTaxPolicy);
        if (!IsPostBack == true)
        {

            // These selections are read before any list is bound in this branch, so they hold
            // whatever each list has selected at that moment.
            Session["ddlCompanyName"] = Convert.ToInt16(ddlCompany.SelectedValue);
            Session["ddlEmployeeCategory"] = Convert.ToInt16(ddlEmpCatagory.SelectedValue);
            Session["ddlEmployeeType"] = Convert.ToInt16(ddlEmpType.SelectedValue);
            Session["ddlGender"] = Convert.ToInt16(ddlGender.SelectedValue);


            // Category and type must be bound before BindTdsData, which selects the stored
            // category and type by value.
            BindingEmployeeCategoryandType();
            // Builds the menu for the PayrollMaster section, using the same 317 value that
            // UserRights checks.
            objCommon.menu("PayrollMaster", "317");

            // Companies must be bound before BindTdsData selects the stored company id.
            CompanyBinding();
            // The counts are stored before the tables are built because BindTdsData and
            // BindProfData compare each row number with them to decide which row shows its delete
            // button. On later postbacks these counts are the only record of how many rows to
            // rebuild.
            Session["SlabCount"] = dsTaxPolicy.Tables[1].Rows.Count;
            Session["ProfSlabCount"] = dsTaxPolicy.Tables[2].Rows.Count;
            // Adds the header row first, so the data rows land at indexes 1 to n.
            TableCreate();
            BindTdsData();
            // The table goes into the placeholder only after its rows are filled.
            PH_DynmCtrl.Controls.Add(tbl_TdsSlab);

            ProfessionalTaxTableCreate();
            // Chooses the Amount or Percentage radio from the stored rows before the table is
            // placed.
            BindProfData();
            PHProfess_DynCtrl.Controls.Add(tbl_ProfessSlab);
        }
        #region PostBack
        else
        {
            // Rebuilds the header and Session["SlabCount"] empty rows with the same IDs as before.
            // ASP.NET then fills the text boxes from the posted form, and the delete buttons get
            // their Click handlers again, so a clicked button still raises its event after Load.
            TaxSlabAutoGenerate(Session["SlabCount"]);
            PH_DynmCtrl.Controls.Add(tbl_TdsSlab);

            // Same rebuild for professional slabs. Whether the amount or the percentage cell shows
            // comes from the radio state posted with this request.
            DynamicProfessionalSlabCreate(Session["ProfSlabCount"]);
            PHProfess_DynCtrl.Controls.Add(tbl_ProfessSlab);

        }
        #endregion
    }
    #endregion

    #region Methods

    /// <summary>
    /// First-request filler. It copies the first row of table 0 into the header controls, then
    /// appends one row per stored TDS slab, numbering them j from 1 so the IDs match Rows[j]. It
    /// expects TableCreate to have added the header row and Session["SlabCount"] to equal the row
    /// count of table 1. When table 0 is empty, nothing is filled and no slab rows are added.
    /// </summary>
    void BindTdsData()
    {
        if (dsTaxPolicy != null && dsTaxPolicy.Tables[0].Rows.Count > 0) //Tds Data Not Null
        {


            /*comapny id for tds*/
            if (Convert.ToString(dsTaxPolicy.Tables[0].Rows[0]["companyid"]) != null)
            {
                // The company list has already been bound by CompanyBinding, so the stored id is
                // matched against its values.
                ddlCompany.SelectedValue = Convert.ToString(dsTaxPolicy.Tables[0].Rows[0]["companyid"]);
            }

            /*TaxpolicyName for tds*/
            if (Convert.ToString(dsTaxPolicy.Tables[0].Rows[0]["TaxPolicyName"]) != null)
            {
                txt_PolicyName.Text = Convert.ToString(dsTaxPolicy.Tables[0].Rows[0]["TaxPolicyName"]);
            }

            //If taxpolicy for gendewise
            if (Convert.ToString(dsTaxPolicy.Tables[0].Rows[0]["Gender"]) != null)
            {
                // Gender is matched by exact text. "Male" selects index 1, "Female" selects index
                // 2, and any other text, including an empty value, selects index 0. This mapping
                // only holds if the list's items at indexes 1 and 2 are the male and female
                // entries.
                if (Convert.ToString(dsTaxPolicy.Tables[0].Rows[0]["Gender"]) == "Male")
                {
                    ddlGender.SelectedIndex = 1;
                }
                else if (Convert.ToString(dsTaxPolicy.Tables[0].Rows[0]["Gender"]) == "Female")
                {
                    ddlGender.SelectedIndex = 2;
                }
                else
                {
                    ddlGender.SelectedIndex = 0;
                }
            }
            else
            {
                ddlGender.SelectedIndex = 0;
            }
            //If taxpolicy for Emptype                          
            if (Convert.ToString(dsTaxPolicy.Tables[0].Rows[0]["EmployeeType"]) != null) //Table 1-Employeetype
            {
                // Employee type and category are selected by value, against the lists bound in
                // BindingEmployeeCategoryandType.
                ddlEmpType.SelectedValue = Convert.ToString(dsTaxPolicy.Tables[0].Rows[0]["EmployeeType"]);
            }
            else
            {
                ddlEmpType.SelectedIndex = 0;
            }

            /*If taxpolicy for Employeecategory*/
            if (Convert.ToString(dsTaxPolicy.Tables[0].Rows[0]["EmployeeCategory"]) != null)//Table 1-Employeecategory
            {
                ddlEmpCatagory.SelectedValue = Convert.ToString(dsTaxPolicy.Tables[0].Rows[0]["EmployeeCategory"]);
            }
            else
            {
                ddlEmpCatagory.SelectedIndex = 0;
            }

            // j serves as both the row position and the ID suffix. It starts at 1 because Rows[0]
            // is the header.
            int j = 1;

            /*Dynamically rows Created */
            foreach (DataRow dr in dsTaxPolicy.Tables[1].Rows)
            {
                /*Row*/
                TableRow tr = new TableRow();
                // The row ID follows the same tr_n pattern that TaxSlabAutoGenerate and
                // btn_AddSlab_Click use, so a row keeps its ID across postbacks.
                tr.ID = "tr_" + j;
                tr.CssClass = "row form-group col-md-12";

                /*TDS Slab Name*/
                TableCell tc_SlabNo = new TableCell();
                tc_SlabNo.CssClass = "col-md-2";
                tc_SlabNo.HorizontalAlign = HorizontalAlign.Left;
                tc_SlabNo.Width = Unit.Percentage(1);
                Label lbl_SlabNo = new Label();
                lbl_SlabNo.ID = "lbl_TdsSlab" + j;
                lbl_SlabNo.Text = "TDS Slab" + j;
                // The second assignment replaces the first, so the label shows the stored
                // Tds_SlabNo value rather than the numbered default.
                lbl_SlabNo.Text = Convert.ToString(dr["Tds_SlabNo"]);
                tc_SlabNo.Controls.Add(lbl_SlabNo);
                tr.Cells.Add(tc_SlabNo);

                /*Range From*/
                TableCell tc_RangeFrom = new TableCell();
                tc_RangeFrom.CssClass = "col-md-2";
                tc_RangeFrom.HorizontalAlign = HorizontalAlign.Center;
                tc_RangeFrom.Width = Unit.Percentage(1);
                TextBox txt_RangeFrom = new TextBox();
                txt_RangeFrom.ID = "txt_TdsRangeFrom_" + j;
                // Client script filters keypresses through onlyNumbersValue and cancels paste and
                // drop. On save the server still parses this text with Convert.ToInt64.
                txt_RangeFrom.Attributes.Add("onkeypress", "return onlyNumbersValue(event,this);");
                txt_RangeFrom.Attributes.Add("onpaste", "return false;");
                txt_RangeFrom.Attributes.Add("ondrop", "return false;");
                txt_RangeFrom.Attributes.Add("runnat", "Server");
                txt_RangeFrom.Attributes.Add("Placeholder", " ₹ INR");
                // Twelve characters means the largest value that can be typed, 999999999999, still
                // fits the Int64 used on save.
                txt_RangeFrom.MaxLength = 12;
                txt_RangeFrom.CssClass = "form-control ";
                txt_RangeFrom.Text = Convert.ToString(dr["Tds_RangeFrom"]);
                tc_RangeFrom.Controls.Add(txt_RangeFrom);
                tr.Cells.Add(tc_RangeFrom);

                /*Range To */
                TableCell tc_RangeTo = new TableCell();
                tc_RangeTo.CssClass = "col-md-2";
                tc_RangeTo.HorizontalAlign = HorizontalAlign.Center;
                tc_RangeTo.Width = Unit.Percentage(1);
                TextBox txt_RangeTo = new TextBox();
                txt_RangeTo.ID = "txt_TdsRangeTo_" + j;
                txt_RangeTo.Attributes.Add("onkeypress", "return onlyNumbersValue(event,this);");
                txt_RangeTo.Attributes.Add("onpaste", "return false;");
                txt_RangeTo.Attributes.Add("ondrop", "return false;");
                txt_RangeTo.Attributes.Add("runnat", "Server");
                txt_RangeTo.Attributes.Add("Placeholder", " ₹ INR");
                txt_RangeTo.Text = Convert.ToString(dr["Tds_RangeTo"]);
                txt_RangeTo.MaxLength = 12;
                txt_RangeTo.CssClass = "form-control";
                tc_RangeTo.Controls.Add(txt_RangeTo);
                tr.Cells.Add(tc_RangeTo);

                /*TDS %*/
                TableCell tc_TdsPercentage = new TableCell();
                tc_TdsPercentage.CssClass = "col-md-2";
                tc_TdsPercentage.HorizontalAlign = HorizontalAlign.Center;
                tc_TdsPercentage.Width = Unit.Percentage(1);
                TextBox txt_TdsPercentage = new TextBox();
                txt_TdsPercentage.ID = "txt_TdsRangePercent_" + j;
                txt_TdsPercentage.Attributes.Add("onkeypress", "return number_dot(event,this);");
                txt_TdsPercentage.Attributes.Add("onpaste", "return false;");
                txt_TdsPercentage.Attributes.Add("ondrop", "return false;");
                txt_TdsPercentage.Attributes.Add("Placeholder", " %");
                txt_TdsPercentage.Text = Convert.ToString(dr["Tds_Percentage"]);
                txt_TdsPercentage.MaxLength = 5;
                txt_TdsPercentage.CssClass = "form-control ";
                tc_TdsPercentage.Controls.Add(txt_TdsPercentage);
                tr.Cells.Add(tc_TdsPercentage);

                /*Symbol*/
                TableCell tc_plus = new TableCell();
                tc_plus.CssClass = "Col-md-1";
                tc_plus.HorizontalAlign = HorizontalAlign.Center;
                tc_plus.Width = Unit.Percentage(0);
                Label lbl_plus = new Label();
                lbl_plus.ID = "lbl_plus" + j;
                lbl_plus.CssClass = "col-md-12 control-label con-top";
                lbl_plus.Text = "+";
                tc_plus.Controls.Add(lbl_plus);
                tr.Cells.Add(tc_plus);

                /*Additional Cess*/
                TableCell tc_TdsCess = new TableCell();
                tc_TdsCess.HorizontalAlign = HorizontalAlign.Center;
                tc_TdsCess.Width = Unit.Percentage(1);
                tc_TdsCess.CssClass = "col-md-2";
                TextBox txt_TdsCess = new TextBox();
                txt_TdsCess.ID = "txt_TdsCess_" + j;
                txt_TdsCess.Attributes.Add("onkeypress", "return number_dot(event,this);");
                txt_TdsCess.Attributes.Add("onpaste", "return false;");
                txt_TdsCess.Attributes.Add("ondrop", "return false;");
                txt_TdsCess.Attributes.Add("Placeholder", " %");
                txt_TdsCess.MaxLength = 5;
                txt_TdsCess.CssClass = "form-control";
                // The stored cess percentage is shown as is. On save an empty cess box becomes
                // 0.0.
                txt_TdsCess.Text = Convert.ToString(dr["Tds_CessPercentage"]);

                tc_TdsCess.Controls.Add(txt_TdsCess);
                tr.Cells.Add(tc_TdsCess);

                /*Delete In Dynamic Control  */
                TableCell tc_delete = new TableCell();
                tc_delete.ID = "tc_delete_btn_" + j;
                tc_delete.HorizontalAlign = HorizontalAlign.Center;
                tc_delete.CssClass = "col-sm-2";
                tc_delete.Width = Unit.Percentage(1);



                // Each delete button is wired to btnDelete_Click with its row number as
                // CommandArgument. The handler uses that number directly as the row index, which
                // works because the header occupies Rows[0].
                LinkButton btn_delete = new LinkButton();
                btn_delete.ID = "tds_SlabDelete_" + j;
                btn_delete.ToolTip = "TDSSlab Delete";
                btn_delete.CommandName = "Delete";
                btn_delete.CssClass = "btn del-btn fa-trash-o";
                btn_delete.CommandArgument = j.ToString();
                btn_delete.Click += new EventHandler(btnDelete_Click);
                // The button is hidden by default and shown only by the rule below.
                btn_delete.Visible = false;
                tc_delete.Controls.Add(btn_delete);
                tr.Cells.Add(tc_delete);


                //while Page_Load
                int SlabCount = Convert.ToInt32(Session["SlabCount"]);
                if (j == SlabCount)
                {
                    if (j != 3)
                    {
                        tc_delete.Width = Unit.Percentage(0.55);
                        btn_delete.Visible = true;
                    }
                    else
                    {
                        btn_delete.Visible = false;
                    }
                }
                else
                {
                    btn_delete.Visible = false;
                }
                //End




                tbl_TdsSlab.Rows.Add(tr);
                // This is overwritten on every pass, so after the loop the hidden field holds the
                // number of slab rows. When table 1 is empty it is left untouched.
                hdnTaxPolicyCount.Value = Convert.ToString(j);

                j++;
            }
        }
    }

    /// <summary>
    /// First-request filler for professional slabs. It sets the Amount or Percentage radio from the
    /// first stored row, then appends one row per stored slab. Unlike the postback builder, it puts
    /// the percentage and amount text boxes into a single cell and hides one text box per row,
    /// according to that row's own IsPercentage flag.
    /// </summary>
    void BindProfData()
    {
        // An empty table 2 short-circuits before Rows[0] is read, so a policy with no professional
        // slabs opens in Amount mode. An IsPercentage of 0 selects Amount; any other value selects
        // Percentage.
        if (dsTaxPolicy.Tables[2].Rows.Count == 0 || Convert.ToInt32(dsTaxPolicy.Tables[2].Rows[0]["IsPercentage"]) == 0) //if Percentage rbtn =0 and =1
        {
            rbtn_Amount.Checked = true;
        }
        else
        {
            rbtn_Percentage.Checked = true;
        }

        int j = 1;
        foreach (DataRow dr in dsTaxPolicy.Tables[2].Rows)
        {
            TableRow tr = new TableRow();
            tr.ID = "tr_Prof_" + j;
            tr.CssClass = "row form-group col-md-12";


            #region Prof Slab Label
            TableCell tc_SlabNo = new TableCell();
            tc_SlabNo.CssClass = "col-md-2";
            tc_SlabNo.HorizontalAlign = HorizontalAlign.Left;
            tc_SlabNo.Width = Unit.Percentage(0.4);

            Label lbl_SlabNo = new Label();
            lbl_SlabNo.ID = "lbl_ProfSlab" + j;
            // Labels show the stored Prof_SlabName. On postback, DynamicProfessionalSlabCreate
            // builds them as Professional Slab followed by the row number.
            lbl_SlabNo.Text = Convert.ToString(dr["Prof_SlabName"]);
            tc_SlabNo.Controls.Add(lbl_SlabNo);
            tr.Cells.Add(tc_SlabNo);
            #endregion
            #region Range From
            TableCell tc_RangeFrom = new TableCell();
            tc_RangeFrom.CssClass = "col-md-2 ";
            tc_RangeFrom.HorizontalAlign = HorizontalAlign.Center;
            tc_RangeFrom.Width = Unit.Percentage(1);
            TextBox txt_RangeFrom = new TextBox();
            txt_RangeFrom.ID = "txt_ProfRangeFrom_" + j;
            txt_RangeFrom.Attributes.Add("onkeypress", "return onlyNumbersValue(event,this);");
            txt_RangeFrom.Attributes.Add("onpaste", "return false;");
            txt_RangeFrom.Attributes.Add("ondrop", "return false;");
            txt_RangeFrom.Attributes.Add("runnat", "Server");
            txt_RangeFrom.Attributes.Add("Placeholder", " ₹ INR");
            txt_RangeFrom.MaxLength = 12;
            txt_RangeFrom.CssClass = "form-control ";
            txt_RangeFrom.Text = Convert.ToString(dr["Prof_RangeFrom"]);
            tc_RangeFrom.Controls.Add(txt_RangeFrom);
            tr.Cells.Add(tc_RangeFrom);
            #endregion
            #region Range To
            TableCell tc_RangeTo = new TableCell();
            tc_RangeTo.CssClass = "col-md-2";
            tc_RangeTo.HorizontalAlign = HorizontalAlign.Center;
            tc_RangeTo.Width = Unit.Percentage(1);
            TextBox txt_RangeTo = new TextBox();
            txt_RangeTo.ID = "txt_ProfRangeTo_" + j;
            txt_RangeTo.Attributes.Add("onkeypress", "return onlyNumbersValue(event,this);");
            txt_RangeTo.Attributes.Add("onpaste", "return false;");
            txt_RangeTo.Attributes.Add("ondrop", "return false;");
            txt_RangeTo.Attributes.Add("runnat", "Server");
            txt_RangeTo.Attributes.Add("Placeholder", " ₹ INR");
            txt_RangeTo.Text = Convert.ToString(dr["Prof_RangeTO"]);
            txt_RangeTo.MaxLength = 12;
            txt_RangeTo.CssClass = "form-control";
            tc_RangeTo.Controls.Add(txt_RangeTo);
            tr.Cells.Add(tc_RangeTo);
            #endregion
            #region Professional Tax %
            TableCell tc_ProfTaxPercentage = new TableCell();
            // The cell ID follows the tc_ProfTaxPercentage_n pattern. The radio handlers search
            // for this pattern, but they only run on postbacks, when DynamicProfessionalSlabCreate
            // has built the rows.
            tc_ProfTaxPercentage.ID = "tc_ProfTaxPercentage_" + j;
            tc_ProfTaxPercentage.CssClass = "col-md-2";
            tc_ProfTaxPercentage.HorizontalAlign = HorizontalAlign.Center;
            tc_ProfTaxPercentage.Width = Unit.Percentage(1);

            TextBox txt_ProfRangePercent = new TextBox();
            txt_ProfRangePercent.ID = "txt_ProfRangePercent_" + j;
            txt_ProfRangePercent.Attributes.Add("onkeypress", "return number_dot(event,this);");
            txt_ProfRangePercent.Attributes.Add("onpaste", "return false;");
            txt_ProfRangePercent.Attributes.Add("ondrop", "return false;");
            txt_ProfRangePercent.Attributes.Add("Placeholder", " %");
            txt_ProfRangePercent.MaxLength = 5;
            txt_ProfRangePercent.CssClass = "form-control ";
            tc_ProfTaxPercentage.Controls.Add(txt_ProfRangePercent);

            tc_ProfTaxPercentage.Visible = true;//---By default True
            #endregion

            #region Ammount
            TextBox txt_ProfRangeAmount = new TextBox();
            txt_ProfRangeAmount.ID = "txt_ProfRangeAmount_" + j;
            txt_ProfRangeAmount.Attributes.Add("onkeypress", "return number_dot(event,this);");
            txt_ProfRangeAmount.Attributes.Add("onpaste", "return false;");
            txt_ProfRangeAmount.Attributes.Add("ondrop", "return false;");
            txt_ProfRangeAmount.Attributes.Add("Placeholder", "₹ INR");
            // Amounts are limited to five characters, the same as the percentages.
            txt_ProfRangeAmount.MaxLength = 5;
            txt_ProfRangeAmount.CssClass = "form-control ";
            txt_ProfRangeAmount.Visible = true;
            // The amount box shares the percentage cell here. Which of the two stays visible is
            // decided just below.
            tc_ProfTaxPercentage.Controls.Add(txt_ProfRangeAmount);
            tc_ProfTaxPercentage.Visible = true;//---By default True


            //--Start Edit Mode
            if (Convert.ToInt32(dr["IsPercentage"]) == 1)
            {
                txt_ProfRangePercent.Text = Convert.ToString(dr["Prof_Amount"]);
                txt_ProfRangeAmount.Text = "";
                txt_ProfRangeAmount.Visible = false;
            }
            else
            {
                txt_ProfRangeAmount.Text = Convert.ToString(dr["Prof_Amount"]);
                txt_ProfRangePercent.Text = "";
                txt_ProfRangePercent.Visible = false;
            }
            //--End Edit Mode
            tr.Cells.Add(tc_ProfTaxPercentage);
            #endregion

            #region Delete In Dynamic Control
            TableCell tc_delete = new TableCell();
            // The tc_Prodelete_btn_n and Prof_SlabDelete_n IDs are what the add, delete and radio
            // handlers look up to move the visible delete button.
            tc_delete.ID = "tc_Prodelete_btn_" + j;
            tc_delete.HorizontalAlign = HorizontalAlign.Center;
            tc_delete.Width = Unit.Percentage(0.55);
            LinkButton btn_delete = new LinkButton();
            btn_delete.ID = "Prof_SlabDelete_" + j;
            btn_delete.ToolTip = "Professional Slab Delete";
            btn_delete.CssClass = "btn del-btn fa-trash-o";
            btn_delete.CommandArgument = j.ToString();
            // Routed to btnDeleteProf_Click, which uses CommandArgument as the row index.
            btn_delete.Click += new EventHandler(btnDeleteProf_Click);
            btn_delete.Visible = false;
            tc_delete.Controls.Add(btn_delete);
            tr.Cells.Add(tc_delete);
            #endregion

            #region Set Delete Radio Button 3=2+1`
            // Same last-row rule as for TDS, using the professional count. For example, with four
            // slabs only row 4 shows the button; with three, none does.
            int SlabCount = Convert.ToInt32(Session["ProfSlabCount"]);
            if (j == SlabCount)
            {
                if (j != 3)
                {
                    tc_delete.Width = Unit.Percentage(0.33);
                    btn_delete.Visible = true;
                }
                else
                {
                    btn_delete.Visible = false;
                }
            }
            else
            {
                btn_delete.Visible = false;
            }
            #endregion

            tbl_ProfessSlab.Rows.Add(tr);
            // This ends as the number of professional rows, or stays untouched when table 2 is
            // empty.
            hdnProfPolicyCount.Value = Convert.ToString(j);

            j++;
        }
    }

    /// <summary>
    /// Postback builder for the TDS table. It adds the header, then spCount empty rows with the
    /// same IDs that BindTdsData and btn_AddSlab_Click use, so the text boxes receive their posted
    /// values and the save and delete code can find them by suffix. spCount is the boxed session
    /// value; a missing value converts to 0, and then only the header is built.
    /// </summary>
    void TaxSlabAutoGenerate(object spCount)
    {

        //*******Main Table for Container all Rows     col-layout layout*******
        tbl_TdsSlab.ID = "tbl_Slab";
        // The table ID stays tbl_Slab on every request, which keeps the generated client IDs of
        // its child controls stable between the first load and postbacks.
        tbl_TdsSlab.CssClass = "Col-md-12 ";

        //***Creation of TableHeaderRow for Table with Label to mention column ******
        TableHeaderRow thr_SlabHeader = new TableHeaderRow();
        thr_SlabHeader.CssClass = "row form-group col-md-12";

        TableHeaderCell thc_SlabHeader = new TableHeaderCell();
        thc_SlabHeader.CssClass = "col-md-2 lvepo-tblHeader";
        thc_SlabHeader.VerticalAlign = VerticalAlign.Top;
        thc_SlabHeader.HorizontalAlign = HorizontalAlign.Left;
        thc_SlabHeader.Text = "Tax slab No";
        // The cell is made transparent rather than left out, so it still takes its width and the
        // visible headings stay over their columns.
        thc_SlabHeader.Style.Add("opacity", "0");
        thc_SlabHeader.Width = Unit.Percentage(1);
        Label lbl_SlabHeader = new Label();
        thr_SlabHeader.Cells.Add(thc_SlabHeader);

        TableHeaderCell thc_RangeFrom = new TableHeaderCell();
        thc_RangeFrom.CssClass = "col-md-2 lvepo-tblHeader";
        thc_RangeFrom.HorizontalAlign = HorizontalAlign.Center;
        thc_RangeFrom.Width = Unit.Percentage(1);
        // The relative left offsets shift the visible headings sideways over the text boxes below;
        // the offsets differ by column.
        thc_RangeFrom.Style.Add("Position", "relative");
        thc_RangeFrom.Style.Add("left", "30px");
        thc_RangeFrom.Text = "Range From";
        thr_SlabHeader.Cells.Add(thc_RangeFrom);

        TableHeaderCell thc_RangeTo = new TableHeaderCell();
        thc_RangeTo.CssClass = "col-md-2 lvepo-tblHeader";
        thc_RangeTo.VerticalAlign = VerticalAlign.Middle;
        thc_RangeTo.HorizontalAlign = HorizontalAlign.Center;
        thc_RangeTo.Style.Add("Position", "relative");
        thc_RangeTo.Style.Add("left", "40px");
        thc_RangeTo.Width = Unit.Percentage(1);
        thc_RangeTo.Text = "Range To";
        thr_SlabHeader.Cells.Add(thc_RangeTo);

        TableHeaderCell thc_RangePercent = new TableHeaderCell();
        thc_RangePercent.CssClass = "col-md-2 lvepo-tblHeader";
        thc_RangePercent.VerticalAlign = VerticalAlign.Middle;
        thc_RangePercent.HorizontalAlign = HorizontalAlign.Center;
        thc_RangePercent.Style.Add("Position", "relative");
        thc_RangePercent.Style.Add("left", "50px");
        thc_RangePercent.Width = Unit.Percentage(1);
        thc_RangePercent.Text = "TDS %";
        thr_SlabHeader.Cells.Add(thc_RangePercent);

        TableHeaderCell thc_Symbol = new TableHeaderCell();
        thc_Symbol.CssClass = "col-md-1 lvepo-tblHeader";
        thc_Symbol.VerticalAlign = VerticalAlign.Middle;
        thc_Symbol.HorizontalAlign = HorizontalAlign.Center;
        thc_Symbol.Width = Unit.Percentage(0);
        thc_Symbol.Text = "Symbol";
        thc_Symbol.Style.Add("opacity", "0");
        thr_SlabHeader.Cells.Add(thc_Symbol);

        TableHeaderCell thc_AdditionalCes = new TableHeaderCell();
        thc_AdditionalCes.CssClass = "col-md-2 lvepo-tblHeader";
        thc_AdditionalCes.VerticalAlign = VerticalAlign.Middle;
        thc_AdditionalCes.HorizontalAlign = HorizontalAlign.Center;
        thc_AdditionalCes.Width = Unit.Percentage(1);
        thc_AdditionalCes.Text = "Additional Cess";
        thr_SlabHeader.Cells.Add(thc_AdditionalCes);

        TableHeaderCell thc_SlabDelete = new TableHeaderCell();
        thc_SlabDelete.CssClass = "col-md-1 lvepo-tblHeader";
        thc_SlabDelete.VerticalAlign = VerticalAlign.Middle;
        thc_SlabDelete.Width = Unit.Percentage(0.9);
        thc_SlabDelete.HorizontalAlign = HorizontalAlign.Center;
        thc_SlabDelete.Style.Add("opacity", "0");
        thr_SlabHeader.Cells.Add(thc_SlabDelete);
        // The header row is added before the loop, which fixes the Rows[n] numbering that the
        // handlers rely on.
        tbl_TdsSlab.Rows.Add(thr_SlabHeader);
        //*****End of Row Creation for Label

        //********Row Creation in Dyanamically   **************
        int Count = Convert.ToInt32(spCount);
        // j runs from 1 to Count inclusive, giving rows 1 to Count after the header.
        for (int j = 1; j <= Count; j++)
        {
            /*Row*/
            TableRow tr = new TableRow();
            tr.ID = "tr_" + j;
            tr.CssClass = "row form-group col-md-12";

            /*TDS Slab Name*/
            TableCell tc_SlabNo = new TableCell();
            tc_SlabNo.CssClass = "col-md-2";
            tc_SlabNo.HorizontalAlign = HorizontalAlign.Left;
            tc_SlabNo.Width = Unit.Percentage(1);
            Label lbl_SlabNo = new Label();
            lbl_SlabNo.ID = "lbl_TdsSlab" + j;
            // Rebuilt labels always read TDS Slab followed by the row number. The stored slab name
            // shown on first load is not read here.
            lbl_SlabNo.Text = "TDS Slab" + j;
            tc_SlabNo.Controls.Add(lbl_SlabNo);
            tr.Cells.Add(tc_SlabNo);

            /*Range From*/
            TableCell tc_RangeFrom = new TableCell();
            tc_RangeFrom.CssClass = "col-md-2";
            tc_RangeFrom.HorizontalAlign = HorizontalAlign.Center;
            tc_RangeFrom.Width = Unit.Percentage(1);
            TextBox txt_RangeFrom = new TextBox();
            txt_RangeFrom.ID = "txt_TdsRangeFrom_" + j;
            // Range From is filtered by OnlyNumberValuewithzero here, whereas the first-load rows
            // and added rows use onlyNumbersValue. The key filter on this box therefore changes
            // after the first postback.
            txt_RangeFrom.Attributes.Add("onkeypress", "return OnlyNumberValuewithzero(event,this);");
            txt_RangeFrom.Attributes.Add("onpaste", "return false;");
            txt_RangeFrom.Attributes.Add("ondrop", "return false;");
            txt_RangeFrom.Attributes.Add("runnat", "Server");
            txt_RangeFrom.Attributes.Add("Placeholder", " ₹ INR");
            txt_RangeFrom.MaxLength = 12;
            txt_RangeFrom.CssClass = "form-control ";
            tc_RangeFrom.Controls.Add(txt_RangeFrom);
            tr.Cells.Add(tc_RangeFrom);

            /*Range To */
            TableCell tc_RangeTo = new TableCell();
            tc_RangeTo.CssClass = "col-md-2";
            tc_RangeTo.HorizontalAlign = HorizontalAlign.Center;
            tc_RangeTo.Width = Unit.Percentage(1);
            TextBox txt_RangeTo = new TextBox();
            txt_RangeTo.ID = "txt_TdsRangeTo_" + j;
            txt_RangeTo.Attributes.Add("onkeypress", "return onlyNumbersValue(event,this);");
            txt_RangeTo.Attributes.Add("onpaste", "return false;");
            txt_RangeTo.Attributes.Add("ondrop", "return false;");
            txt_RangeTo.Attributes.Add("runnat", "Server");
            txt_RangeTo.Attributes.Add("Placeholder", " ₹ INR");
            txt_RangeTo.MaxLength = 12;
            txt_RangeTo.CssClass = "form-control";
            tc_RangeTo.Controls.Add(txt_RangeTo);
            tr.Cells.Add(tc_RangeTo);

            /*TDS %*/
            TableCell tc_TdsPercentage = new TableCell();
            tc_TdsPercentage.CssClass = "col-md-2";
            tc_TdsPercentage.HorizontalAlign = HorizontalAlign.Center;
            tc_TdsPercentage.Width = Unit.Percentage(1);
            TextBox txt_TdsPercentage = new TextBox();
            txt_TdsPercentage.ID = "txt_TdsRangePercent_" + j;
            txt_TdsPercentage.Attributes.Add("onkeypress", "return number_dot(event,this);");
            txt_TdsPercentage.Attributes.Add("onpaste", "return false;");
            txt_TdsPercentage.Attributes.Add("ondrop", "return false;");
            txt_TdsPercentage.Attributes.Add("Placeholder", " %");
            txt_TdsPercentage.MaxLength = 5;
            txt_TdsPercentage.CssClass = "form-control ";
            tc_TdsPercentage.Controls.Add(txt_TdsPercentage);
            tr.Cells.Add(tc_TdsPercentage);

            /*Symbol*/
            TableCell tc_plus = new TableCell();
            tc_plus.CssClass = "Col-md-1";
            tc_plus.HorizontalAlign = HorizontalAlign.Center;
            tc_plus.Width = Unit.Percentage(0);
            Label lbl_plus = new Label();
            lbl_plus.ID = "lbl_plus" + j;
            lbl_plus.CssClass = "col-md-12 control-label con-top";
            lbl_plus.Text = "+";
            tc_plus.Controls.Add(lbl_plus);
            tr.Cells.Add(tc_plus);

            /*Additional Cess*/
            TableCell tc_TdsCess = new TableCell();
            tc_TdsCess.HorizontalAlign = HorizontalAlign.Center;
            tc_TdsCess.Width = Unit.Percentage(1);
            tc_TdsCess.CssClass = "col-md-2";
            TextBox txt_TdsCess = new TextBox();
            txt_TdsCess.ID = "txt_TdsCess_" + j;
            txt_TdsCess.Attributes.Add("onkeypress", "return number_dot(event,this);");
            txt_TdsCess.Attributes.Add("onpaste", "return false;");
            txt_TdsCess.Attributes.Add("ondrop", "return false;");
            txt_TdsCess.Attributes.Add("Placeholder", " %");
            txt_TdsCess.MaxLength = 5;
            txt_TdsCess.CssClass = "form-control";
            tc_TdsCess.Controls.Add(txt_TdsCess);
            tr.Cells.Add(tc_TdsCess);

            /*Delete In Dynamic Control  */
            TableCell tc_delete = new TableCell();
            tc_delete.ID = "tc_delete_btn_" + j;
            tc_delete.HorizontalAlign = HorizontalAlign.Center;
            tc_delete.CssClass = "col-sm-2";
            tc_delete.Width = Unit.Percentage(1);

            tc_delete.Style.Add("Position", "relative");
            tc_delete.Style.Add("left", "0px");

            LinkButton btn_delete = new LinkButton();
            btn_delete.ID = "tds_SlabDelete_" + j;
            btn_delete.ToolTip = "TDSSlab Delete";
            // The handler is attached through Click, so CommandName plays no part in which method
            // runs.
            btn_delete.CommandName = "Delete";
            btn_delete.CssClass = "btn del-btn fa-trash-o";
            btn_delete.CommandArgument = j.ToString();
            btn_delete.Click += new EventHandler(btnDelete_Click);
            btn_delete.Visible = false;
            tc_delete.Controls.Add(btn_delete);
            tr.Cells.Add(tc_delete);


            //while Page_Load
            int SlabCount = Convert.ToInt32(Session["SlabCount"]);
            if (j == SlabCount)
            {
                if (j != 3)
                {
                    tc_delete.Width = Unit.Percentage(0.55);
                    btn_delete.Visible = true;
                }
                else
                {
                    btn_delete.Visible = false;
                }
            }
            else
            {
                btn_delete.Visible = false;
            }
            //End

            tbl_TdsSlab.Rows.Add(tr);  //Adding Rows
            // Ends as Count, or stays untouched when Count is 0.
            hdnTaxPolicyCount.Value = Convert.ToString(j);
        }
    }

    /// <summary>
    /// Fills the static labels and button texts from rm for the given culture, so rm must already
    /// exist. A key missing from the resources gives null, which leaves that control's text empty.
    /// Button texts are prefixed with two &amp;nbsp; entities.
    /// </summary>
    private void LoadStrings(CultureInfo ci)
    {
        lbl_HeaderTaxPolicy.Text = rm.GetString("Masters_TaxPolicy", ci);
        lblCompany.Text = rm.GetString("EntranceMaster_Company", ci);
        lbl_PolicyName.Text = rm.GetString("TaxPolicy_Name", ci);
        lblGender.Text = rm.GetString("EmployeeMaster_Gender", ci);
        lbl_IndicatesMandatoryFields.Text = rm.GetString("IndicatesMandatoryFields", ci);
        lblEmpCategory.Text = rm.GetString("Master_Category", ci);
        lblEmpType.Text = rm.GetString("Master_Type", ci);
        chkTDS.Text = rm.GetString("UserGroups_TDS", ci);
        btn_AddSlab.Text = "&nbsp;&nbsp;" + rm.GetString("btn_Add", ci);

        chkProfessionalTax.Text = rm.GetString("UserGroup_Professional", ci);
        btn_ProfessAddSlab.Text = "&nbsp;&nbsp;" + rm.GetString("btn_Add", ci);

        btn_save.Text = "&nbsp;&nbsp;" + rm.GetString("btn_Save", ci);
        btn_cancel.Text = "&nbsp;&nbsp;" + rm.GetString("btn_Back", ci);                  //"Back"
    }

    #endregion

    /// <summary>
    /// Saves first. The OnClientClick set afterwards only affects the button markup in the response
    /// this postback renders.
    /// </summary>
    protected void btn_save_Click(object sender, EventArgs e)
    {
        String HdValue = hdnValidation.Value;
        InsertTaxPolicy();
        // Page_ClientValidate runs the page's client validators. If they fail, return false
        // cancels the postback; if they pass, the user's answer to the Alert_ConfirmSave dialog
        // decides whether it is sent.
        btn_save.OnClientClick = "if(Page_ClientValidate()) return confirm('" + rm.GetString("Alert_ConfirmSave", ci) + "');return false;";
    }

    /// <summary>
    /// Checks the name, sends the header fields with tag U and intPolicyID, then sends each TDS row
    /// with tag UTS and each professional row with tag UPS under the PolicyID returned by the U
    /// call. Finally it shows the success text and redirects to the list page. It reads the tables
    /// that Page_Load rebuilt for this postback, so the rows and their posted values must already
    /// be in place.
    /// </summary>
    void InsertTaxPolicy()
    {
        int PercentageCount = 0;
        DataSet dstdsdata = new DataSet();
        Hashtable htCheckPolicy = new Hashtable();
        DataSet dsCheckPolicy = new DataSet();
        htCheckPolicy.Add("@tag", "CP");
        htCheckPolicy.Add("@TaxPolicyName", Convert.ToString(txt_PolicyName.Text));
        dsCheckPolicy = objPayrollEventData.InsertTaxPolicy(htCheckPolicy);
        // Number of rows the CP name lookup returns. Zero or one match lets the save continue; two
        // or more show the duplicate-name alert instead.
        int Count = Convert.ToInt32(dsCheckPolicy.Tables[0].Rows.Count);

        // Mode flag sent with every professional slab: 0 for amounts, 1 for percentages. These
        // match the IsPercentage values that BindProfData reads.
        if (rbtn_Amount.Checked == true)
        {
            PercentageCount = 0;
        }
        else
        {
            PercentageCount = 1;
        }

        if (Count <= 1)
        {
            #region insert TDS Slab
            // This counts every row including the header, so a table with four slabs sends
            // @TdsSlabCount 5.
            int Rowscount = tbl_TdsSlab.Rows.Count;
            DataSet dsTDS = new DataSet();
            Hashtable htTDS = new Hashtable();
            htTDS.Add("@tag", "U");
            htTDS.Add("@TaxPolicyName", Convert.ToString(txt_PolicyName.Text));
            htTDS.Add("@companyID", Convert.ToInt16(ddlCompany.SelectedValue));
            htTDS.Add("@EmployeeCategory", Convert.ToInt16(ddlEmpCatagory.SelectedValue));
            htTDS.Add("@EmployeeType", Convert.ToInt16(ddlEmpType.SelectedValue));
            // SelectedItem is converted through ListItem.ToString, which returns the item text, so
            // the gender is saved as the visible text. If nothing is selected, an empty string is
            // sent.
            htTDS.Add("@Gender", Convert.ToString(ddlGender.SelectedItem));
            htTDS.Add("@Employee_Id", Convert.ToInt32(Session["EmpAutoID"]));
            htTDS.Add("@TdsSlabCount", Rowscount);
            htTDS.Add("@TaxPolicyID", intPolicyID);
            // The first row of this call's first table must carry PolicyID. Each slab insert below
            // reads it, and Rows[0] throws if the call returns no row.
            dsTDS = objPayrollEventData.InsertTaxPolicy(htTDS);

            // The loop starts at 1 to skip the header. Each row's controls are found by the suffix
            // i, so the rows must still be numbered 1 to n in table order.
            for (int i = 1; i < tbl_TdsSlab.Rows.Count; i++)
            {
                Label lbl_TdsSlab = new Label();
                lbl_TdsSlab = (Label)tbl_TdsSlab.Rows[i].FindControl("lbl_TdsSlab" + (i));
                TextBox txt_TdsRangeFrom = new TextBox();
                txt_TdsRangeFrom = (TextBox)tbl_TdsSlab.Rows[i].FindControl("txt_TdsRangeFrom_" + (i));
                TextBox txt_TdsRangeTo = new TextBox();
                txt_TdsRangeTo = (TextBox)tbl_TdsSlab.Rows[i].FindControl("txt_TdsRangeTo_" + (i));
                TextBox txt_TdsRangePercent = new TextBox();
                txt_TdsRangePercent = (TextBox)tbl_TdsSlab.Rows[i].FindControl("txt_TdsRangePercent_" + (i));
                TextBox txt_TdsCess = new TextBox();
                txt_TdsCess = (TextBox)tbl_TdsSlab.Rows[i].FindControl("txt_TdsCess_" + (i));

                Hashtable htTDS_Save = new Hashtable();
                htTDS_Save.Add("@tag", "UTS");
                htTDS_Save.Add("@TaxPolicyId", Convert.ToInt32(dsTDS.Tables[0].Rows[0]["PolicyID"].ToString()));
                htTDS_Save.Add("@TDSSlabName", lbl_TdsSlab.Text);
                htTDS_Save.Add("@TDSSalaryFrom", Convert.ToInt64(txt_TdsRangeFrom.Text));
                htTDS_Save.Add("@TDSSalaryTO", Convert.ToInt64(txt_TdsRangeTo.Text));
                htTDS_Save.Add("@TDSPercentage", Convert.ToDouble(txt_TdsRangePercent.Text));
                htTDS_Save.Add("@TDSCessPercentage", (txt_TdsCess.Text == "" ? 0.0 : Convert.ToDouble(txt_TdsCess.Text)));
                objPayrollEventData.InsertTaxSlabValues(htTDS_Save);
            }

            #endregion

            #region insert Professional Tax

            // Amount mode reads the amount boxes into @ProfTaxAmount; percentage mode reads the
            // percentage boxes into @ProfTaxPercentage. Both send the text without parsing it and
            // both include the mode flag. The ranges are parsed with Convert.ToInt64 and throw on
            // empty text, as with TDS.
            if (rbtn_Amount.Checked == true)
            {
                for (int i = 1; i < tbl_ProfessSlab.Rows.Count; i++)
                {
                    Label lbl_ProfSlab = new Label();
                    lbl_ProfSlab = (Label)tbl_ProfessSlab.Rows[i].FindControl("lbl_ProfSlab" + (i));
                    TextBox txt_ProfRangeFrom = new TextBox();
                    txt_ProfRangeFrom = (TextBox)tbl_ProfessSlab.Rows[i].FindControl("txt_ProfRangeFrom_" + (i));
                    TextBox txt_ProfRangeTo = new TextBox();
                    txt_ProfRangeTo = (TextBox)tbl_ProfessSlab.Rows[i].FindControl("txt_ProfRangeTo_" + (i));
                    TextBox txt_ProfRangeAmount = new TextBox();
                    txt_ProfRangeAmount = (TextBox)tbl_ProfessSlab.Rows[i].FindControl("txt_ProfRangeAmount_" + (i));
                    Hashtable htProfAmount_Save = new Hashtable();
                    htProfAmount_Save.Add("@tag", "UPS");
                    htProfAmount_Save.Add("@TaxPolicyId", Convert.ToInt32(dsTDS.Tables[0].Rows[0]["PolicyID"].ToString()));
                    htProfAmount_Save.Add("@ProfSlabName", lbl_ProfSlab.Text);
                    htProfAmount_Save.Add("@ProfSalaryFrom", Convert.ToInt64(txt_ProfRangeFrom.Text));
                    htProfAmount_Save.Add("@ProfSalaryTo", Convert.ToInt64(txt_ProfRangeTo.Text));
                    htProfAmount_Save.Add("@ProfTaxAmount", Convert.ToString(txt_ProfRangeAmount.Text));
                    htProfAmount_Save.Add("@ProfISFlag", PercentageCount);
                    objPayrollEventData.InsertTaxSlabValues(htProfAmount_Save);
                }
            }
            else
            {
                for (int i = 1; i < tbl_ProfessSlab.Rows.Count; i++)
                {
                    Label lbl_ProfSlab = new Label();
                    lbl_ProfSlab = (Label)tbl_ProfessSlab.Rows[i].FindControl("lbl_ProfSlab" + (i));
                    TextBox txt_ProfRangeFrom = new TextBox();
                    txt_ProfRangeFrom = (TextBox)tbl_ProfessSlab.Rows[i].FindControl("txt_ProfRangeFrom_" + (i));
                    TextBox txt_ProfRangeTo = new TextBox();
                    txt_ProfRangeTo = (TextBox)tbl_ProfessSlab.Rows[i].FindControl("txt_ProfRangeTo_" + (i));
                    TextBox txt_ProfRangePercent = new TextBox();
                    txt_ProfRangePercent = (TextBox)tbl_ProfessSlab.Rows[i].FindControl("txt_ProfRangePercent_" + (i));
                    Hashtable htProf_Save = new Hashtable();
                    htProf_Save.Add("@tag", "UPS");
                    htProf_Save.Add("@TaxPolicyId", Convert.ToInt32(dsTDS.Tables[0].Rows[0]["PolicyID"].ToString()));
                    htProf_Save.Add("@ProfSlabName", lbl_ProfSlab.Text);
                    htProf_Save.Add("@ProfSalaryFrom", Convert.ToInt64(txt_ProfRangeFrom.Text));
                    htProf_Save.Add("@ProfSalaryTo", Convert.ToInt64(txt_ProfRangeTo.Text));
                    htProf_Save.Add("@ProfTaxPercentage", Convert.ToString(txt_ProfRangePercent.Text));
                    htProf_Save.Add("@ProfISFlag", PercentageCount);
                    objPayrollEventData.InsertTaxSlabValues(htProf_Save);
                }
            }
            #endregion

            // Reached only when every slab call above has returned without throwing.
            MessageWithRedirect(rm.GetString("Alert_ModifyTaxPolicysavedsuccessfully", ci), "TA_UI_Master_TaxPolicy.aspx");
        }
        else
        {
            // The script string is rebuilt from empty so only this alert is registered. The
            // DelAlert1 key keeps a second registration under the same key from adding it twice in
            // one response.
            strScript = "";
            strScript += "<script language='javascript'>";
            strScript += "alert('Policy name already exist')";
            strScript += "</script>";
            Page.RegisterStartupScript("DelAlert1", strScript);

        }
    }

    protected void btn_cancel_Click(object sender, EventArgs e)
    {
        // Returns to the policy list without saving. Nothing from the form is read.
        Response.Redirect("TA_UI_Master_TaxPolicy.aspx");
    }

    /// <summary>
    /// Appends one empty TDS row numbered one past Session["SlabCount"] to the table Page_Load
    /// rebuilt for this postback. It moves the visible delete button from the previous last row to
    /// the new one and stores the new count, so the next postback rebuilds this row as well.
    /// </summary>
    protected void btn_AddSlab_Click(object sender, EventArgs e)
    {
        int SlabCount = Convert.ToInt32(Session["SlabCount"]);
        SlabCount++;

        TableRow tr = new TableRow();
        tr.ID = "tr_" + SlabCount;
        tr.CssClass = "row form-group col-md-12";

        /*TDS Slab Name*/
        TableCell tc_SlabNo = new TableCell();
        tc_SlabNo.CssClass = "col-md-2";
        tc_SlabNo.HorizontalAlign = HorizontalAlign.Left;
        tc_SlabNo.Width = Unit.Percentage(1);
        Label lbl_SlabNo = new Label();
        lbl_SlabNo.ID = "lbl_TdsSlab" + SlabCount;
        lbl_SlabNo.Text = "TDS Slab" + SlabCount;
        tc_SlabNo.Controls.Add(lbl_SlabNo);
        tr.Cells.Add(tc_SlabNo);

        /*Range From*/
        TableCell tc_RangeFrom = new TableCell();
        tc_RangeFrom.CssClass = "col-md-2";
        tc_RangeFrom.HorizontalAlign = HorizontalAlign.Center;
        tc_RangeFrom.Width = Unit.Percentage(1);
        TextBox txt_RangeFrom = new TextBox();
        txt_RangeFrom.ID = "txt_TdsRangeFrom_" + SlabCount;
        txt_RangeFrom.Attributes.Add("onkeypress", "return onlyNumbersValue(event,this);");
        // Only rows added here get PreventFirstZero on key-up. After the next postback the row is
        // rebuilt by TaxSlabAutoGenerate without it.
        txt_RangeFrom.Attributes.Add("onkeyup", "PreventFirstZero(event)");
        txt_RangeFrom.Attributes.Add("onpaste", "return false;");
        txt_RangeFrom.Attributes.Add("ondrop", "return false;");
        txt_RangeFrom.Attributes.Add("runnat", "Server");
        txt_RangeFrom.Attributes.Add("Placeholder", " ₹ INR");
        txt_RangeFrom.MaxLength = 12;
        txt_RangeFrom.CssClass = "form-control ";
        tc_RangeFrom.Controls.Add(txt_RangeFrom);
        tr.Cells.Add(tc_RangeFrom);

        /*Range To */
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

        /*TDS %*/
        TableCell tc_TdsPercentage = new TableCell();
        tc_TdsPercentage.CssClass = "col-md-2";
        tc_TdsPercentage.HorizontalAlign = HorizontalAlign.Center;
        tc_TdsPercentage.Width = Unit.Percentage(1);
        TextBox txt_TdsPercentage = new TextBox();
        txt_TdsPercentage.ID = "txt_TdsRangePercent_" + SlabCount;
        txt_TdsPercentage.Attributes.Add("onkeypress", "return number_dot(event,this);");
        txt_TdsPercentage.Attributes.Add("onpaste", "return false;");
        txt_TdsPercentage.Attributes.Add("ondrop", "return false;");
        txt_TdsPercentage.Attributes.Add("Placeholder", "%");
        txt_TdsPercentage.MaxLength = 5;
        txt_TdsPercentage.CssClass = "form-control ";
        tc_TdsPercentage.Controls.Add(txt_TdsPercentage);
        tr.Cells.Add(tc_TdsPercentage);

        /*Symbol*/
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

        /*Additional Cess*/
        TableCell tc_TdsCess = new TableCell();
        tc_TdsCess.HorizontalAlign = HorizontalAlign.Center;
        tc_TdsCess.Width = Unit.Percentage(1);
        tc_TdsCess.CssClass = "col-md-2";
        TextBox txt_TdsCess = new TextBox();
        txt_TdsCess.ID = "txt_TdsCess_" + SlabCount;
        txt_TdsCess.Attributes.Add("onkeypress", "return number_dot(event,this);");
        txt_TdsCess.Attributes.Add("onpaste", "return false;");
        txt_TdsCess.Attributes.Add("ondrop", "return false;");
        txt_TdsCess.Attributes.Add("Placeholder", " %");
        txt_TdsCess.MaxLength = 5;
        txt_TdsCess.CssClass = "form-control";
        tc_TdsCess.Controls.Add(txt_TdsCess);
        tr.Cells.Add(tc_TdsCess);

        /*Delete In Dynamic Control  */
        TableCell tc_delete = new TableCell();
        tc_delete.ID = "tc_delete_btn_" + SlabCount;
        tc_delete.HorizontalAlign = HorizontalAlign.Center;
        tc_delete.Width = Unit.Percentage(0.86);
        LinkButton btn_delete = new LinkButton();
        btn_delete.ID = "tds_SlabDelete_" + SlabCount;
        btn_delete.ToolTip = "TDSSlab Delete";
        btn_delete.CssClass = "btn del-btn fa-trash-o";
        // The new row's button stays visible from creation, because it is now the last row.
        btn_delete.CommandArgument = SlabCount.ToString();
        btn_delete.Click += new EventHandler(btnDelete_Click);
        tc_delete.Controls.Add(btn_delete);
        tr.Cells.Add(tc_delete);

        // Rows[SlabCount - 1] is the row that was last before this add, because the header sits at
        // index 0. For example, adding slab 5 hides the button of row 4 and widens its cell back
        // to 1 percent.
        LinkButton btn_Edit = (LinkButton)tbl_TdsSlab.Rows[SlabCount - 1].FindControl("tds_SlabDelete_" + (SlabCount - 1));
        btn_Edit.Visible = false;
        TableCell tc_wid = (TableCell)tbl_TdsSlab.Rows[SlabCount - 1].FindControl("tc_delete_btn_" + (SlabCount - 1));
        tc_wid.Width = Unit.Percentage(1);

        tbl_TdsSlab.Rows.Add(tr);  //Adding Rows
        hdnTaxPolicyCount.Value = Convert.ToString(SlabCount);
        // Without this, the next Page_Load would rebuild one row fewer and the posted values of
        // the new row would have no control to go into.
        Session["SlabCount"] = SlabCount;
    }

    private void btnDelete_Click(object sender, EventArgs e)
    {
        LinkButton lnkDelete = (LinkButton)(sender);
        int deletedindex = Convert.ToInt32(lnkDelete.CommandArgument);


        TableRow tr_delete = new TableRow();
        tr_delete.ID = "tr_" + deletedindex;
        // The CommandArgument number doubles as the row index. This holds because rows are
        // numbered from 1 after the header and only the last row has a visible button.
        Label lbl_SlabName = (Label)tbl_TdsSlab.Rows[deletedindex].FindControl("lbl_TdsSlab" + deletedindex);
        string SlabName = lbl_SlabName.Text;

        Hashtable htdelete_Save = new Hashtable();
        htdelete_Save.Add("@tag", "TDD");
        htdelete_Save.Add("@TDSSlabName", SlabName);
        htdelete_Save.Add("@TaxPolicyId", intPolicyID);
        // The stored slab is removed by its name and policy id before the row leaves the page, so
        // the data call happens even though no save follows.
        objPayrollEventData.InsertTaxSlabValues(htdelete_Save);


        tbl_TdsSlab.Rows.Remove(tbl_TdsSlab.Rows[deletedindex]);
        // Rows.Count minus the header row. For example, removing row 5 of five slabs leaves six
        // rows minus one, and a count of 4.
        hdnTaxPolicyCount.Value = Convert.ToString(tbl_TdsSlab.Rows.Count - 1);
        Session["SlabCount"] = tbl_TdsSlab.Rows.Count - 1;


        // For example, deleting row 5 re-shows the button on row 4, while deleting row 4 leaves
        // row 3's button hidden. This matches the builders' rule for row 3.
        int SlabCount = Convert.ToInt32(deletedindex);
        //Used to Set Delete Button in previous slab
        if (SlabCount - 1 != 3)
        {
            TableCell tc_wid = (TableCell)tbl_TdsSlab.Rows[SlabCount - 1].FindControl("tc_delete_btn_" + (SlabCount - 1));
            tc_wid.Width = Unit.Percentage(0.55);

            LinkButton btn_Edit = (LinkButton)tbl_TdsSlab.Rows[SlabCount - 1].FindControl("tds_SlabDelete_" + (SlabCount - 1));
            btn_Edit.CssClass = "btn del-btn fa-trash-o";
            btn_Edit.Visible = true;

            tc_wid.Controls.Add(btn_Edit);
            tc_wid.Style.Add("Position", "relative");
            tc_wid.Style.Add("left", " 0px");
        }



    }

    /// <summary>
    /// Postback builder for professional slabs: the header plus spCount rows whose IDs match
    /// BindProfData and btn_ProfessAddSlab_Click. Each row gets separate percentage and amount
    /// cells, tc_ProfTaxPercentage_n and tc_ProfAmount_n. The posted state of rbtn_Amount decides
    /// which one shows, so every rebuilt row follows a single mode even when the stored rows had
    /// mixed flags.
    /// </summary>
    private void DynamicProfessionalSlabCreate(object spCount)
    {
        /*Main Container For DynamicCreation*/
        tbl_ProfessSlab.ID = "tbl_ProfSlab";
        tbl_ProfessSlab.CssClass = "Col-md-12";

        /*Creation of Heading Label */
        TableHeaderRow thr_ProfHeader = new TableHeaderRow();
        thr_ProfHeader.CssClass = "row form-group col-md-12";

        TableHeaderCell thc_ProfHeader = new TableHeaderCell();
        thc_ProfHeader.CssClass = "col-md-2 lvepo-tblHeader";
        thc_ProfHeader.VerticalAlign = VerticalAlign.Top;
        thc_ProfHeader.Width = Unit.Percentage(0.4);
        thr_ProfHeader.Cells.Add(thc_ProfHeader);

        TableHeaderCell thc_RangeFrom = new TableHeaderCell();
        thc_RangeFrom.CssClass = "col-md-2 lvepo-tblHeader";
        thc_RangeFrom.VerticalAlign = VerticalAlign.Top;
        thc_RangeFrom.HorizontalAlign = HorizontalAlign.Center;
        thc_RangeFrom.Style.Add("Position", "relative");
        thc_RangeFrom.Style.Add("left", "50px");
        thc_RangeFrom.Width = Unit.Percentage(1);
        thc_RangeFrom.Text = "Range From";
        thr_ProfHeader.Cells.Add(thc_RangeFrom);

        TableHeaderCell thc_RangeTo = new TableHeaderCell();
        thc_RangeTo.CssClass = "col-md-2 lvepo-tblHeader";
        thc_RangeTo.VerticalAlign = VerticalAlign.Top;
        thc_RangeTo.HorizontalAlign = HorizontalAlign.Center;
        thc_RangeTo.Style.Add("Position", "relative");
        thc_RangeTo.Style.Add("left", "50px");
        thc_RangeTo.Width = Unit.Percentage(1);
        thc_RangeTo.Text = "Range To";
        thr_ProfHeader.Cells.Add(thc_RangeTo);

        TableHeaderCell thc_ProfTax = new TableHeaderCell();
        thc_ProfTax.CssClass = "col-md-2 lvepo-tblHeader";
        thc_ProfTax.VerticalAlign = VerticalAlign.Top;
        thc_ProfTax.HorizontalAlign = HorizontalAlign.Center;
        thc_ProfTax.Style.Add("Position", "relative");
        thc_ProfTax.Style.Add("left", "40px");
        thc_ProfTax.Width = Unit.Percentage(1);
        thc_ProfTax.Text = "Professional Tax";
        thr_ProfHeader.Cells.Add(thc_ProfTax);

        TableHeaderCell thc_Delete = new TableHeaderCell();
        thc_Delete.CssClass = "col-md-2 lvepo-tblHeader";
        thc_Delete.VerticalAlign = VerticalAlign.Top;
        thc_Delete.HorizontalAlign = HorizontalAlign.Left;
        thc_Delete.Style.Add("Position", "relative");
        thc_Delete.Style.Add("right", "40px");
        thc_Delete.Width = Unit.Percentage(0.8);

        thr_ProfHeader.Cells.Add(thc_Delete);
        tbl_ProfessSlab.Rows.Add(thr_ProfHeader);


        // A missing session count converts to 0, which leaves only the header.
        int Count = Convert.ToInt32(spCount);

        /*Dynamic Rows*/
        for (int j = 1; j <= Count; j++)
        {
            TableRow tr = new TableRow();
            tr.ID = "tr_Prof_" + j;
            tr.CssClass = "row form-group col-md-12";


            #region Prof Slab Label

            TableCell tc_SlabNo = new TableCell();
            tc_SlabNo.CssClass = "col-md-2";
            tc_SlabNo.HorizontalAlign = HorizontalAlign.Left;
            tc_SlabNo.Width = Unit.Percentage(0.4);

            Label lbl_SlabNo = new Label();
            lbl_SlabNo.ID = "lbl_ProfSlab" + j;
            // Rebuilt labels read Professional Slab followed by the row number, not the stored
            // Prof_SlabName.
            lbl_SlabNo.Text = "Professional Slab" + j;
            tc_SlabNo.Controls.Add(lbl_SlabNo);
            tr.Cells.Add(tc_SlabNo);
            #endregion

            #region Range From
            TableCell tc_RangeFrom = new TableCell();
            tc_RangeFrom.CssClass = "col-md-2 ";
            tc_RangeFrom.HorizontalAlign = HorizontalAlign.Center;
            tc_RangeFrom.Width = Unit.Percentage(1);
            TextBox txt_RangeFrom = new TextBox();
            txt_RangeFrom.ID = "txt_ProfRangeFrom_" + j;
            txt_RangeFrom.Attributes.Add("onkeypress", "return onlyNumbersValue(event,this);");
            txt_RangeFrom.Attributes.Add("onpaste", "return false;");
            txt_RangeFrom.Attributes.Add("ondrop", "return false;");
            txt_RangeFrom.Attributes.Add("runnat", "Server");
            txt_RangeFrom.Attributes.Add("Placeholder", " ₹ INR");
            txt_RangeFrom.MaxLength = 12;
            txt_RangeFrom.CssClass = "form-control ";
            tc_RangeFrom.Controls.Add(txt_RangeFrom);
            tr.Cells.Add(tc_RangeFrom);
            #endregion

            #region Range To
            TableCell tc_RangeTo = new TableCell();
            tc_RangeTo.CssClass = "col-md-2";
            tc_RangeTo.HorizontalAlign = HorizontalAlign.Center;
            tc_RangeTo.Width = Unit.Percentage(1);
            TextBox txt_RangeTo = new TextBox();
            txt_RangeTo.ID = "txt_ProfRangeTo_" + j;
            txt_RangeTo.Attributes.Add("onkeypress", "return onlyNumbersValue(event,this);");
            txt_RangeTo.Attributes.Add("onpaste", "return false;");
            txt_RangeTo.Attributes.Add("ondrop", "return false;");
            txt_RangeTo.Attributes.Add("runnat", "Server");
            txt_RangeTo.Attributes.Add("Placeholder", " ₹ INR");
            txt_RangeTo.MaxLength = 12;
            txt_RangeTo.CssClass = "form-control";
            tc_RangeTo.Controls.Add(txt_RangeTo);
            tr.Cells.Add(tc_RangeTo);
            #endregion

            #region Professional Tax %
            TableCell tc_ProfTaxPercentage = new TableCell();
            tc_ProfTaxPercentage.ID = "tc_ProfTaxPercentage_" + j;
            tc_ProfTaxPercentage.CssClass = "col-md-2";
            tc_ProfTaxPercentage.HorizontalAlign = HorizontalAlign.Center;
            tc_ProfTaxPercentage.Width = Unit.Percentage(1);


            TextBox txt_ProfRangePercent = new TextBox();
            txt_ProfRangePercent.ID = "txt_ProfRangePercent_" + j;
            txt_ProfRangePercent.Attributes.Add("onkeypress", "return number_dot(event,this);");
            txt_ProfRangePercent.Attributes.Add("onpaste", "return false;");
            txt_ProfRangePercent.Attributes.Add("ondrop", "return false;");
            txt_ProfRangePercent.Attributes.Add("Placeholder", " %");
            txt_ProfRangePercent.MaxLength = 5;
            txt_ProfRangePercent.CssClass = "form-control ";
            txt_ProfRangePercent.Visible = true;
            tc_ProfTaxPercentage.Visible = true; //---By default True
            tc_ProfTaxPercentage.Controls.Add(txt_ProfRangePercent);
            tr.Cells.Add(tc_ProfTaxPercentage);
            #endregion

            #region Ammount
            TableCell tc_ProfAmount = new TableCell();
            tc_ProfAmount.ID = "tc_ProfAmount_" + j;
            tc_ProfAmount.CssClass = "col-md-2";
            tc_ProfAmount.HorizontalAlign = HorizontalAlign.Center;
            tc_ProfAmount.Width = Unit.Percentage(1);

            TextBox txt_ProfRangeAmount = new TextBox();
            txt_ProfRangeAmount.ID = "txt_ProfRangeAmount_" + j;
            txt_ProfRangeAmount.Attributes.Add("onkeypress", "return number_dot(event,this);");
            txt_ProfRangeAmount.Attributes.Add("onpaste", "return false;");
            txt_ProfRangeAmount.Attributes.Add("ondrop", "return false;");
            txt_ProfRangeAmount.Attributes.Add("Placeholder", "₹ INR");
            txt_ProfRangeAmount.MaxLength = 5;
            txt_ProfRangeAmount.CssClass = "form-control ";
            txt_ProfRangeAmount.Visible = true;
            tc_ProfAmount.Controls.Add(txt_ProfRangeAmount);
            tc_ProfAmount.Visible = true;//---By default True
            tr.Cells.Add(tc_ProfAmount);

            //while Page_Load
            if (rbtn_Amount.Checked == true)
            {
                tc_ProfAmount.Visible = true;
                tc_ProfTaxPercentage.Visible = false;
            }
            else
            {
                tc_ProfTaxPercentage.Visible = true;
                tc_ProfAmount.Visible = false;
            }
            //End
            tr.Cells.Add(tc_ProfTaxPercentage);
            #endregion

            #region Delete In Dynamic Control
            TableCell tc_delete = new TableCell();
            tc_delete.ID = "tc_Prodelete_btn_" + j;
            tc_delete.HorizontalAlign = HorizontalAlign.Center;
            tc_delete.Width = Unit.Percentage(0.55);
            LinkButton btn_delete = new LinkButton();
            btn_delete.ID = "Prof_SlabDelete_" + j;
            btn_delete.ToolTip = "Profesional Slab Delete";
            btn_delete.CssClass = "btn del-btn fa-trash-o";
            btn_delete.CommandArgument = j.ToString();
            btn_delete.Click += new EventHandler(btnDeleteProf_Click);
            tc_delete.Controls.Add(btn_delete);
            tr.Cells.Add(tc_delete);
            #endregion

            #region Set Delete Radio Button 3=2+1`
            // Same rule as the TDS rows: only the last row shows its button, and not if it is row
            // 3. The hidden-button cells are widened to 0.8 percent.
            int SlabCount = Convert.ToInt32(Session["ProfSlabCount"]);
            if (j == SlabCount)
            {
                if (j != 3)
                {
                    btn_delete.Visible = true;
                }
                else
                {
                    btn_delete.Visible = false;
                    tc_delete.Width = Unit.Percentage(0.8);
                }
            }
            else
            {
                btn_delete.Visible = false;
                tc_delete.Width = Unit.Percentage(0.8);
            }
            #endregion

            tbl_ProfessSlab.Rows.Add(tr);
            // Ends as Count, or stays untouched when Count is 0.
            hdnProfPolicyCount.Value = Convert.ToString(j);
        }
    }



    /// <summary>
    /// Appends one empty professional row numbered one past Session["ProfSlabCount"]. It shows the
    /// cell for the current radio mode, moves the visible delete button from the previous last row
    /// to this one and stores the new count so the next postback rebuilds the row.
    /// </summary>
    protected void btn_ProfessAddSlab_Click(object sender, EventArgs e)
    {
        int SlabCount = Convert.ToInt32(Session["ProfSlabCount"]);
        SlabCount++;

        TableRow tr = new TableRow();
        tr.ID = "tr_Prof_" + SlabCount;
        tr.CssClass = "row form-group col-md-12";


        #region Prof Slab Label
        TableCell tc_SlabNo = new TableCell();
        tc_SlabNo.CssClass = "col-md-2";
        tc_SlabNo.HorizontalAlign = HorizontalAlign.Left;
        tc_SlabNo.Width = Unit.Percentage(0.4);

        Label lbl_SlabNo = new Label();
        lbl_SlabNo.ID = "lbl_ProfSlab" + SlabCount;
        lbl_SlabNo.Text = "Professional Slab" + SlabCount;
        tc_SlabNo.Controls.Add(lbl_SlabNo);
        tr.Cells.Add(tc_SlabNo);
        #endregion

        #region Range From
        TableCell tc_RangeFrom = new TableCell();
        tc_RangeFrom.CssClass = "col-md-2";
        tc_RangeFrom.HorizontalAlign = HorizontalAlign.Center;
        tc_RangeFrom.Width = Unit.Percentage(1);
        TextBox txt_RangeFrom = new TextBox();
        txt_RangeFrom.ID = "txt_ProfRangeFrom_" + SlabCount;
        txt_RangeFrom.Attributes.Add("onkeypress", "return onlyNumbersValue(event,this);");
        // As with TDS, only rows added here get PreventFirstZero; rows rebuilt on a later postback
        // do not.
        txt_RangeFrom.Attributes.Add("onkeyup", "PreventFirstZero(event)");
        txt_RangeFrom.Attributes.Add("onpaste", "return false;");
        txt_RangeFrom.Attributes.Add("ondrop", "return false;");
        txt_RangeFrom.Attributes.Add("runnat", "Server");
        txt_RangeFrom.Attributes.Add("Placeholder", " ₹ INR");
        txt_RangeFrom.MaxLength = 12;
        txt_RangeFrom.CssClass = "form-control ";
        tc_RangeFrom.Controls.Add(txt_RangeFrom);
        tr.Cells.Add(tc_RangeFrom);
        #endregion

        #region Range To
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
        #endregion

        #region Professional Tax %
        TableCell tc_ProfTaxPercentage = new TableCell();
        tc_ProfTaxPercentage.ID = "tc_ProfTaxPercentage_" + SlabCount;
        tc_ProfTaxPercentage.CssClass = "col-md-2";
        tc_ProfTaxPercentage.HorizontalAlign = HorizontalAlign.Center;
        tc_ProfTaxPercentage.Width = Unit.Percentage(1);


        TextBox txt_ProfRangePercent = new TextBox();
        txt_ProfRangePercent.ID = "txt_ProfRangePercent_" + SlabCount;
        txt_ProfRangePercent.Attributes.Add("onkeypress", "return number_dot(event,this);");
        txt_ProfRangePercent.Attributes.Add("onpaste", "return false;");
        txt_ProfRangePercent.Attributes.Add("ondrop", "return false;");
        txt_ProfRangePercent.Attributes.Add("Placeholder", "%");
        txt_ProfRangePercent.MaxLength = 5;
        txt_ProfRangePercent.CssClass = "form-control ";
        txt_ProfRangePercent.Visible = true;
        tc_ProfTaxPercentage.Controls.Add(txt_ProfRangePercent);
        tc_ProfTaxPercentage.Visible = true; //---By default True
        tr.Cells.Add(tc_ProfTaxPercentage);
        #endregion

        #region Ammount
        TableCell tc_ProfAmount = new TableCell();
        tc_ProfAmount.ID = "tc_ProfAmount_" + SlabCount;
        tc_ProfAmount.CssClass = "col-md-2";
        tc_ProfAmount.HorizontalAlign = HorizontalAlign.Center;
        tc_ProfAmount.Width = Unit.Percentage(1);

        TextBox txt_ProfRangeAmount = new TextBox();
        txt_ProfRangeAmount.ID = "txt_ProfRangeAmount_" + SlabCount;
        txt_ProfRangeAmount.Attributes.Add("onkeypress", "return number_dot(event,this);");
        txt_ProfRangeAmount.Attributes.Add("onpaste", "return false;");
        txt_ProfRangeAmount.Attributes.Add("ondrop", "return false;");
        txt_ProfRangeAmount.Attributes.Add("Placeholder", "₹ INR");
        txt_ProfRangeAmount.MaxLength = 5;
        txt_ProfRangeAmount.CssClass = "form-control ";
        txt_ProfRangeAmount.Visible = true;
        tc_ProfAmount.Controls.Add(txt_ProfRangeAmount);
        tc_ProfAmount.Visible = true;//---By default True
        tr.Cells.Add(tc_ProfAmount);

        //while Page_Load
        if (rbtn_Amount.Checked == true)
        {
            tc_ProfAmount.Visible = true;
            tc_ProfTaxPercentage.Visible = false;
        }
        else
        {
            tc_ProfTaxPercentage.Visible = true;
            tc_ProfAmount.Visible = false;
        }
        //End

        #endregion

        #region Delete In Dynamic Control
        TableCell tc_delete = new TableCell();
        tc_delete.ID = "tc_Prodelete_btn_" + SlabCount;
        tc_delete.HorizontalAlign = HorizontalAlign.Center;
        tc_delete.Width = Unit.Percentage(0.57);
        LinkButton btn_delete = new LinkButton();
        btn_delete.ID = "Prof_SlabDelete_" + SlabCount;
        btn_delete.CssClass = "btn del-btn fa-trash-o";
        btn_delete.CommandArgument = SlabCount.ToString();
        btn_delete.Click += new EventHandler(btnDeleteProf_Click);
        tc_delete.Controls.Add(btn_delete);
        tr.Cells.Add(tc_delete);
        #endregion

        #region Used to Set Delete Button in previous slab
        // Rows[SlabCount - 1] is the previous last row because of the header at index 0. For
        // example, adding slab 4 hides row 3's button.
        LinkButton btn_Edit = (LinkButton)tbl_ProfessSlab.Rows[SlabCount - 1].FindControl("Prof_SlabDelete_" + (SlabCount - 1));
        btn_Edit.Visible = false;
        TableCell tc_wid = (TableCell)tbl_ProfessSlab.Rows[SlabCount - 1].FindControl("tc_Prodelete_btn_" + (SlabCount - 1));
        tc_wid.Width = Unit.Percentage(0.8);
        #endregion

        tbl_ProfessSlab.Rows.Add(tr);
        hdnProfPolicyCount.Value = Convert.ToString(SlabCount);
        // Stored so the next Page_Load rebuilds the added row and its posted values have a control
        // to go into.
        Session["ProfSlabCount"] = SlabCount;
    }

    private void btnDeleteProf_Click(object sender, EventArgs e)
    {
        LinkButton lnkDelete = (LinkButton)(sender);
        int deletedindex = Convert.ToInt32(lnkDelete.CommandArgument);
        TableRow tr_delete = new TableRow();
        tr_delete.ID = "tr_Prof_" + deletedindex;

        // CommandArgument is used directly as the row index, which relies on the header being at
        // Rows[0].
        Label lbl_SlabName = (Label)tbl_ProfessSlab.Rows[deletedindex].FindControl("lbl_ProfSlab" + deletedindex);
        string SlabName = lbl_SlabName.Text;

        Hashtable htdelete_Save = new Hashtable();
        htdelete_Save.Add("@tag", "PSD");
        htdelete_Save.Add("@ProfSlabName", SlabName);
        htdelete_Save.Add("@TaxPolicyId", intPolicyID);
        objPayrollEventData.InsertTaxSlabValues(htdelete_Save);

        tbl_ProfessSlab.Rows.Remove(tbl_ProfessSlab.Rows[deletedindex]);
        // Recounted from the table minus its header. For example, four slabs plus the header,
        // minus the deleted row, gives a stored count of 3.
        Session["ProfSlabCount"] = tbl_ProfessSlab.Rows.Count - 1;
        int SlabCount = Convert.ToInt32(deletedindex);
        //Used to Set Delete Button in previous slab
        if (SlabCount - 1 != 3)
        {

            TableCell tc_wid = (TableCell)tbl_ProfessSlab.Rows[SlabCount - 1].FindControl("tc_Prodelete_btn_" + (SlabCount - 1));
            tc_wid.Width = Unit.Percentage(0.57);
            LinkButton btn_Edit = (LinkButton)tbl_ProfessSlab.Rows[SlabCount - 1].FindControl("Prof_SlabDelete_" + (SlabCount - 1));
            btn_Edit.Visible = true;

            tc_wid.Controls.Add(btn_Edit);
        }


    }

    /// <summary>
    /// Header-only builder used on first load before BindProfData adds its rows. It matches the
    /// header of DynamicProfessionalSlabCreate, except that the last header cell gets no relative
    /// offset.
    /// </summary>
    private void ProfessionalTaxTableCreate()
    {
        tbl_ProfessSlab.ID = "tbl_ProfSlab";
        tbl_ProfessSlab.CssClass = "Col-md-12";
        TableHeaderRow thr_ProfHeader = new TableHeaderRow();
        thr_ProfHeader.CssClass = "row form-group col-md-12";

        TableHeaderCell thc_ProfHeader = new TableHeaderCell();
        thc_ProfHeader.CssClass = "col-md-2 lvepo-tblHeader";
        thc_ProfHeader.VerticalAlign = VerticalAlign.Top;
        thc_ProfHeader.Width = Unit.Percentage(0.4);
        thr_ProfHeader.Cells.Add(thc_ProfHeader);

        TableHeaderCell thc_RangeFrom = new TableHeaderCell();
        thc_RangeFrom.CssClass = "col-md-2 lvepo-tblHeader";
        thc_RangeFrom.VerticalAlign = VerticalAlign.Top;
        thc_RangeFrom.HorizontalAlign = HorizontalAlign.Center;
        thc_RangeFrom.Style.Add("Position", "relative");
        thc_RangeFrom.Style.Add("left", "50px");
        thc_RangeFrom.Width = Unit.Percentage(1);
        thc_RangeFrom.Text = "Range From";
        thr_ProfHeader.Cells.Add(thc_RangeFrom);

        TableHeaderCell thc_RangeTo = new TableHeaderCell();
        thc_RangeTo.CssClass = "col-md-2 lvepo-tblHeader";
        thc_RangeTo.VerticalAlign = VerticalAlign.Top;
        thc_RangeTo.HorizontalAlign = HorizontalAlign.Center;
        thc_RangeTo.Style.Add("Position", "relative");
        thc_RangeTo.Style.Add("left", "50px");
        thc_RangeTo.Width = Unit.Percentage(1);
        thc_RangeTo.Text = "Range To";
        thr_ProfHeader.Cells.Add(thc_RangeTo);

        TableHeaderCell thc_ProfTax = new TableHeaderCell();
        thc_ProfTax.CssClass = "col-md-2 lvepo-tblHeader";
        thc_ProfTax.VerticalAlign = VerticalAlign.Top;
        thc_ProfTax.HorizontalAlign = HorizontalAlign.Center;
        thc_ProfTax.Style.Add("Position", "relative");
        thc_ProfTax.Style.Add("left", "40px");
        thc_ProfTax.Width = Unit.Percentage(1);
        thc_ProfTax.Text = "Professional Tax";
        thr_ProfHeader.Cells.Add(thc_ProfTax);

        TableHeaderCell thc_Delete = new TableHeaderCell();
        thc_Delete.CssClass = "col-md-2 lvepo-tblHeader";
        thc_Delete.VerticalAlign = VerticalAlign.Top;
        thc_Delete.HorizontalAlign = HorizontalAlign.Left;
        thc_Delete.Width = Unit.Percentage(0.8);
        thr_ProfHeader.Cells.Add(thc_Delete);
        tbl_ProfessSlab.Rows.Add(thr_ProfHeader);
    }

    /// <summary>
    /// First-load header for the TDS table. It recreates the resource manager and culture and
    /// applies LoadStrings again, as Page_Load already did. It then builds the same seven header
    /// cells as TaxSlabAutoGenerate; the differences are the cess offset and the last cell's width
    /// and transparent Delete text.
    /// </summary>
    private void TableCreate()
    {
        string strActLang = Convert.ToString(Session["Session_ActiveLanguage"]);
        rm = new ResourceManager(strActLang, Assembly.Load("App_GlobalResources"));
        ci = Thread.CurrentThread.CurrentCulture;
        LoadStrings(ci);
        //*******Main Table for Container all Rows     col-layout layout*******
        tbl_TdsSlab.ID = "tbl_Slab";
        tbl_TdsSlab.CssClass = "Col-md-12 ";

        //***Creation of TableHeaderRow for Table with Label to mention column ******
        TableHeaderRow thr_SlabHeader = new TableHeaderRow();
        thr_SlabHeader.CssClass = "row form-group col-md-12";

        TableHeaderCell thc_SlabHeader = new TableHeaderCell();
        thc_SlabHeader.CssClass = "col-md-2 lvepo-tblHeader";
        thc_SlabHeader.VerticalAlign = VerticalAlign.Top;
        thc_SlabHeader.HorizontalAlign = HorizontalAlign.Left;
        thc_SlabHeader.Text = "Tax slab No";
        thc_SlabHeader.Style.Add("opacity", "0");
        thc_SlabHeader.Width = Unit.Percentage(1);
        Label lbl_SlabHeader = new Label();
        thr_SlabHeader.Cells.Add(thc_SlabHeader);

        TableHeaderCell thc_RangeFrom = new TableHeaderCell();
        thc_RangeFrom.CssClass = "col-md-2 lvepo-tblHeader";
        thc_RangeFrom.HorizontalAlign = HorizontalAlign.Center;
        thc_RangeFrom.Width = Unit.Percentage(1);
        thc_RangeFrom.Style.Add("Position", "relative");
        thc_RangeFrom.Style.Add("left", "30px");
        thc_RangeFrom.Text = "Range From";
        thr_SlabHeader.Cells.Add(thc_RangeFrom);

        TableHeaderCell thc_RangeTo = new TableHeaderCell();
        thc_RangeTo.CssClass = "col-md-2 lvepo-tblHeader";
        thc_RangeTo.VerticalAlign = VerticalAlign.Middle;
        thc_RangeTo.HorizontalAlign = HorizontalAlign.Center;
        thc_RangeTo.Style.Add("Position", "relative");
        thc_RangeTo.Style.Add("left", "40px");
        thc_RangeTo.Width = Unit.Percentage(1);
        thc_RangeTo.Text = "Range To";
        thr_SlabHeader.Cells.Add(thc_RangeTo);

        TableHeaderCell thc_RangePercent = new TableHeaderCell();
        thc_RangePercent.CssClass = "col-md-2 lvepo-tblHeader";
        thc_RangePercent.VerticalAlign = VerticalAlign.Middle;
        thc_RangePercent.HorizontalAlign = HorizontalAlign.Center;
        thc_RangePercent.Style.Add("Position", "relative");
        thc_RangePercent.Style.Add("left", "50px");
        thc_RangePercent.Width = Unit.Percentage(1);
        thc_RangePercent.Text = "TDS %";
        thr_SlabHeader.Cells.Add(thc_RangePercent);

        TableHeaderCell thc_Symbol = new TableHeaderCell();
        thc_Symbol.CssClass = "col-md-1 lvepo-tblHeader";
        thc_Symbol.VerticalAlign = VerticalAlign.Middle;
        thc_Symbol.HorizontalAlign = HorizontalAlign.Center;
        thc_Symbol.Width = Unit.Percentage(0);
        thc_Symbol.Text = "Symbol";
        thc_Symbol.Style.Add("opacity", "0");
        thr_SlabHeader.Cells.Add(thc_Symbol);

        TableHeaderCell thc_AdditionalCes = new TableHeaderCell();
        thc_AdditionalCes.CssClass = "col-md-2 lvepo-tblHeader";
        thc_AdditionalCes.VerticalAlign = VerticalAlign.Middle;
        thc_AdditionalCes.HorizontalAlign = HorizontalAlign.Center;
        thc_AdditionalCes.Width = Unit.Percentage(1);
        thc_AdditionalCes.Style.Add("Position", "relative");
        thc_AdditionalCes.Style.Add("left", "40px");
        thc_AdditionalCes.Text = "Additional Cess";
        thr_SlabHeader.Cells.Add(thc_AdditionalCes);

        TableHeaderCell thc_SlabDelete = new TableHeaderCell();
        thc_SlabDelete.CssClass = "col-md-1 lvepo-tblHeader";
        thc_SlabDelete.VerticalAlign = VerticalAlign.Middle;
        thc_SlabDelete.Width = Unit.Percentage(1);
        thc_SlabDelete.HorizontalAlign = HorizontalAlign.Center;
        thc_SlabDelete.Text = "Delete";
        thc_SlabDelete.Style.Add("opacity", "0");
        thr_SlabHeader.Cells.Add(thc_SlabDelete);
        tbl_TdsSlab.Rows.Add(thr_SlabHeader);

    }

    /// <summary>
    /// Asks checkRights whether the user's group, from Session["userGroup_Id"], holds the modifyPrv
    /// right for 317. It redirects to MasterLandingPage.aspx when the first result table is empty.
    /// Page_Load calls it before the policy is read.
    /// </summary>
    private void UserRights()
    {
        ds_Checkuser = objCheckUser.checkRights(317, Convert.ToInt32(Session["userGroup_Id"]), "modifyPrv");
        if (ds_Checkuser.Tables[0].Rows.Count == 0)
        {
            Response.Redirect("MasterLandingPage.aspx");
        }
    }

    #region DropDown Description

    /// <summary>
    /// Both DataBound handlers pass the bound list to DropdownTooltip, so each option shows its own
    /// text as a hover title.
    /// </summary>
    protected void ddlEmpCatagory_DataBound(object sender, EventArgs e)
    {
        DropDownList list = sender as DropDownList;
        DropdownTooltip(list);
    }
    protected void ddlEmpType_DataBound(object sender, EventArgs e)
    {
        DropDownList list = sender as DropDownList;
        DropdownTooltip(list);
    }
    /// <summary>
    /// A null list, which the as cast in the handlers gives for a sender that is not a
    /// DropDownList, is ignored.
    /// </summary>
    private void DropdownTooltip(DropDownList ddl)
    {
        if (ddl != null)
        {
            foreach (ListItem item in ddl.Items)
            {
                item.Attributes["title"] = item.Text;
            }
        }
    }
    #endregion

    //COMBO BINDING
    private void BindingEmployeeCategoryandType()
    {
        // Binds categories and then types, calling each data method with an empty string. A list
        // is bound only when the first table has rows; titles are added to whatever items the list
        // then has. The braces after the category block form a plain block, so the type binding
        // runs whatever the category result was.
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
            // The DataSet is disposed after DataBind has already created the list items from it.
            ds.Dispose();
            foreach (ListItem item in ddlEmpCatagory.Items)
            {
                item.Attributes.Add("title", item.Text);
            }
        }
        {
            DataSet ds1 = new DataSet();
            ds1 = objEmployeeEventData.SelectTypeDetailsEmployee("");
            if (ds1 != null)
            {
                if (ds1.Tables[0].Rows.Count > 0)
                {
                    ddlEmpType.DataSource = ds1;
                    ddlEmpType.DataTextField = "TypeName";
                    ddlEmpType.DataValueField = "TypeId";
                    ddlEmpType.DataBind();
                }
                ds1.Dispose();
                foreach (ListItem item in ddlEmpType.Items)
                {
                    item.Attributes.Add("title", item.Text);
                }
            }
        }
    }

    /// <summary>
    /// The companies offered depend on the user group name and Session["LevelRights"]. Titles are
    /// set even if nothing was bound, covering any items the list already had.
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

    /// <summary>
    /// Runs after Page_Load has rebuilt the rows with DynamicProfessionalSlabCreate, whose rows
    /// have both tc_ProfTaxPercentage_n and tc_ProfAmount_n cells. It hides every percentage cell
    /// and shows every amount cell.
    /// </summary>
    protected void rbtn_Amount_CheckedChanged(object sender, EventArgs e)
    {
        int Count = Convert.ToInt32(Session["ProfSlabCount"]);   //Row
        for (int j = 1; j <= Count; j++)
        {
            TableCell tc_ProfTaxPercentage = (TableCell)tbl_ProfessSlab.Rows[j].FindControl("tc_ProfTaxPercentage_" + (j));
            tc_ProfTaxPercentage.Visible = false;
            TableCell tc_ProfAmount = (TableCell)tbl_ProfessSlab.Rows[j].FindControl("tc_ProfAmount_" + (j));
            tc_ProfAmount.Width = Unit.Percentage(1);
            tc_ProfAmount.Visible = true;
        }
        // Recounted from the table minus its header, so the stored count matches the rows that are
        // actually present.
        Session["ProfSlabCount"] = tbl_ProfessSlab.Rows.Count - 1;

        int SlabCount = Convert.ToInt32(Session["ProfSlabCount"]);
        // Re-shows the last row's delete button unless the last row is number 3, matching the
        // builders' rule.
        if (SlabCount != 3)
        {
            TableCell tc_wid = (TableCell)tbl_ProfessSlab.Rows[SlabCount].FindControl("tc_Prodelete_btn_" + (SlabCount));
            tc_wid.Width = Unit.Percentage(0.7);
            LinkButton btn_Edit = (LinkButton)tbl_ProfessSlab.Rows[SlabCount].FindControl("Prof_SlabDelete_" + (SlabCount));
            btn_Edit.Visible = true;

            tc_wid.Controls.Add(btn_Edit);
        }
    }

    /// <summary>
    /// Mirror of rbtn_Amount_CheckedChanged. It hides every amount cell and shows every percentage
    /// cell on rows 1 to the stored count.
    /// </summary>
    protected void rbtn_Percentage_CheckedChanged(object sender, EventArgs e)
    {
        int SlabCount = Convert.ToInt32(Session["ProfSlabCount"]);
        for (int j = 1; j <= SlabCount; j++)
        {
            TableCell tc_ProfAmount = (TableCell)tbl_ProfessSlab.Rows[j].FindControl("tc_ProfAmount_" + (j));
            tc_ProfAmount.Visible = false;
            TableCell tc_ProfTaxPercentage = (TableCell)tbl_ProfessSlab.Rows[j].FindControl("tc_ProfTaxPercentage_" + (j));
            tc_ProfTaxPercentage.Width = Unit.Percentage(1);
            tc_ProfTaxPercentage.Visible = true;
        }
        // Recounted from the actual rows, minus the header.
        Session["ProfSlabCount"] = tbl_ProfessSlab.Rows.Count - 1;
        int Count = Convert.ToInt32(Session["ProfSlabCount"]);
        // Re-shows the last row's delete button unless the last row is number 3, matching the
        // builders' rule.
        if (Count != 3)
        {
            TableCell tc_wid = (TableCell)tbl_ProfessSlab.Rows[Count].FindControl("tc_Prodelete_btn_" + (Count));
            tc_wid.Width = Unit.Percentage(0.7);
            LinkButton btn_Edit = (LinkButton)tbl_ProfessSlab.Rows[Count].FindControl("Prof_SlabDelete_" + (Count));
            btn_Edit.Visible = true;

            tc_wid.Controls.Add(btn_Edit);
        }
    }
}

/*
 * Prepares the year-closure modify screen. On every request it requires a language in session,
 * sending the visitor back to the index page when there is none, and otherwise localizes captions
 * through the global resources for the current thread culture. On the first request only,
 * individual users get an emptied placeholder and a hidden employee-details section, while
 * everyone else gets the category and type drop-down lists filled from the employee data layer.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Threading;
using System.Globalization;
using System.Resources;
using System.Reflection;
using System.Data;

public partial class Transactions_TA_UI_Transaction_YearClosure_Modify : Base.BasePage
{
    EmployeeEventData objEmployee = new EmployeeEventData();
    Cls_CheckUser objCheckUser = new Cls_CheckUser();
    /// <summary>
    /// Created in Page_Load from the session language before LoadStrings reads it, so LoadStrings
    /// must never run ahead of that step.
    /// </summary>
    ResourceManager rm;
    CultureInfo ci;
    /// <summary>
    /// Only assigned on the first request; the page object is rebuilt on each request, so the value
    /// is not kept across postbacks.
    /// </summary>
    int intIndividualUser;

    protected override void Page_Load(object sender, EventArgs e)
    {
        base.Page_Load(sender, e);
        if (Session["Session_ActiveLanguage"] == null)
        {
            // Redirect ends the response here, so neither LoadStrings nor the first-request setup
            // runs without a session language.
            Response.Redirect("../index.aspx");
        }
        else
        {
            string source_Language = Convert.ToString(Session["Session_ActiveLanguage"]);
            rm = new ResourceManager(source_Language, Assembly.Load("App_GlobalResources"));
            ci = Thread.CurrentThread.CurrentCulture;
            LoadStrings(ci);
        }
        if (!IsPostBack)
        {
            intIndividualUser = objCheckUser.CheckIndividualUser(Convert.ToString(Session["UserGroupName"]));
            if (intIndividualUser >= 1)
            {
                PlaceHolderYearClosure.Controls.Clear();
                divEmployeeDetails.Visible = false;
            }
            else
            {
                BindingEmployeeCategoryandType();
            }
        }
    }

    #region Function

    private void LoadStrings(CultureInfo ci)
    {
        btn_View.Text = rm.GetString("btn_View", ci);
        lblYearClosureModify.Text = rm.GetString("lbl_YearClosureModify", ci);
        // Only the first, placeholder item of each list is localized, so both lists must declare
        // that item in markup or this index fails.
        ddlEmpCatagory.Items[0].Text = rm.GetString("Select", ci);
        ddlEmpType.Items[0].Text = rm.GetString("Select", ci);


    }

    private void BindingEmployeeCategoryandType()
    {
        DataSet dscategory = new DataSet();
        // A null result leaves the category list untouched. An empty first table skips binding but
        // still gives the existing items their tooltips.
        dscategory = objEmployee.SelectCategoryDetailsEmployee("");
        if (dscategory != null)
        {
            if (dscategory.Tables[0].Rows.Count > 0)
            {
                ddlEmpCatagory.DataSource = dscategory;
                ddlEmpCatagory.DataTextField = "CategoryName";
                ddlEmpCatagory.DataValueField = "CategoryId";
                ddlEmpCatagory.DataBind();
            }
            dscategory.Dispose();
            foreach (ListItem item in ddlEmpCatagory.Items)
            {
                // The title attribute makes the browser show each option's full text as a tooltip.
                item.Attributes.Add("title", item.Text);
            }
        }
        DataSet dstype = new DataSet();
        dstype = objEmployee.SelectTypeDetailsEmployee("");
        if (dstype != null)
        {
            if (dstype.Tables[0].Rows.Count > 0)
            {
                ddlEmpType.DataSource = dstype;
                ddlEmpType.DataTextField = "TypeName";
                ddlEmpType.DataValueField = "TypeId";
                ddlEmpType.DataBind();
            }
            dstype.Dispose();
            foreach (ListItem item in ddlEmpType.Items)
            {
                item.Attributes.Add("title", item.Text);
            }
        }
    }

    #endregion
}

/*
 * Runs a pop-up page where a user picks employee email addresses and passes them back to the
 * opening page's To or CC field. Page_Load checks the session language, sets styles and captions,
 * and rebinds the employee grid on every request. The add button looks up addresses for the value
 * in hdnSelectRow. OK checks the semicolon-separated list, then writes a script that fills the
 * parent field chosen by the MailType query value and closes the modal. The rm field is built in
 * loadcss and again in Page_Load, and LoadStrings reads it.
 */
using System;
using System.Data;
using System.Resources;
using System.Globalization;
using System.Threading;
using System.Text.RegularExpressions;
using System.Web;
using System.Web.UI;

public partial class Masters_GetEmailIds : Base.BasePage
{
    /// <summary>
    /// Data-access object shared by the grid binding and the address lookup.
    /// </summary>
    EmployeeEventData objEmployeeEventData = new EmployeeEventData();
    /// <summary>
    /// Built from the session language name before LoadStrings and the add-caption code read it.
    /// </summary>
    private ResourceManager rm;
    private CultureInfo ci;

    protected override void Page_Load(object sender, EventArgs e)
    {
        // Fixes the session's locale identifier before the base page load runs.
        Session.LCID = 1033;
        base.Page_Load(sender, e);
        // Runs only when an active language is set, since the resource set is built from its name
        // and the Direction lookup needs it.
        if (Session["Session_ActiveLanguage"] != null)
            loadcss();
        grv_Employee.Styles.CssFilePath = Convert.ToString(Session["GridCSS"]);

        if (Session["Session_ActiveLanguage"] == null)
        {
            // With no active language, the page alerts and closes its own window, then returns
            // before any resource lookup.
            string script = "<script language='javascript' type='text/javascript'>";
            script = script + "alert('Session Expired...');";
            script = script + "self.close();";
            script = script + " </script>";
            RegisterStartupScript("closeScript1", script);
            return;
        }

        string strCulture = Session["Session_ActiveLanguage"].ToString();
        // The session value is used as the resource base name, for example
        // "Resources.Resource_AR". The thread culture below only picks culture fallbacks within
        // that set.
        rm = new ResourceManager(strCulture, System.Reflection.Assembly.Load("App_GlobalResources"));
        ci = Thread.CurrentThread.CurrentCulture;
        LoadStrings(ci);

        if (!IsPostBack)
        {
            // JavaScriptStringEncode below keeps quotes in MailType inside the quoted string
            // passed to GetEmailList.
            string MailType = Request.QueryString["MailType"].ToString();
            string script = "<script language='javascript' type='text/javascript'>";
            script = script + "GetEmailList('" + HttpUtility.JavaScriptStringEncode(MailType.ToString()) + "');";
            script = script + " </script>";
            RegisterStartupScript("setScript", script);

            // LoadStrings has just given the button the CC caption. On first load it is replaced
            // with the TO caption unless MailType is exactly "CC".
            if (Request.QueryString["MailType"] == "CC")
            {
                btnAddCC.Text = "&nbsp;&nbsp;" + rm.GetString("lbl_AddCC", ci);
            }
            else
            {
                btnAddCC.Text = "&nbsp;&nbsp;" + rm.GetString("lbl_AddTO", ci);
            }

            //--Select All Start
            Session["SelectAllStatus"] = null;
            //--Select All End
        }

        //--Back
        btn_Back.Attributes.Add("onclick", "parent.$('#myModal').modal('hide');return false;");

        // Called on postbacks as well, so the grid has its rows again whatever event follows.
        EmployeeDataBind();
    }

    /// <summary>
    /// EMPLOYEE GO EVENT
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    protected void butGo_Click(object sender, EventArgs e)
    {
        // Rebinds with the same session values Page_Load uses, so the result matches the bind that
        // has already run.
        EmployeeDataBind();
    }

    protected void grv_Employee_HtmlRowPrepared(object sender, DevExpress.Web.ASPxGridViewTableRowEventArgs e)
    {
    }

    /// <summary>
    /// DATABINDING OF EMPLOYEE
    /// </summary>
    public void EmployeeDataBind()
    {
        DataSet ds = new DataSet();
        int parentLevelId = 0;
        // A missing session value converts to 0, which is passed on as "0".
        parentLevelId = Convert.ToInt32(Session["parentLevelId"]);
        // Filters come only from session values (level, user group, grade), with two empty strings
        // in the middle positions.
        ds = objEmployeeEventData.SelectEmployeeEmailId(parentLevelId.ToString(), "", "", Convert.ToString(Session["UserGroupName"]),Convert.ToString(Session["GradeLevel"]));

        // With no tables or no rows, the grid is bound to null so it shows as empty and not with
        // stale data.
        if (ds.Tables.Count > 0)
        {
            if (ds.Tables[0].Rows.Count > 0)
            {
                grv_Employee.DataSource = ds;                
                grv_Employee.DataBind();
            }
            else
            {
                grv_Employee.DataSource = null;
                grv_Employee.DataBind();
            }
        }
        else
        {
            grv_Employee.DataSource = null;
            grv_Employee.DataBind();
        }
    }

    /// <summary>
    /// SET LANGUAGE SPECIFIC DATA TO CONTROL
    /// </summary>
    /// <param name="ci"></param>
    private void LoadStrings(CultureInfo ci)
    {
        butGo.Text = "&nbsp;&nbsp;" + rm.GetString("btn_Go", ci);
        btn_Ok.Text = "&nbsp;&nbsp;" + rm.GetString("btn_Ok", ci);
        btn_Back.Text = "&nbsp;&nbsp;" + rm.GetString("btn_Back", ci);
        btnAddCC.Text = "&nbsp;&nbsp;" + rm.GetString("lbl_AddCC", ci);
        btnClear.Text = "&nbsp;&nbsp;" + rm.GetString("btn_Clear", ci);

        //--Columns Caption Set
        grv_Employee.Columns[2].Caption = rm.GetString("email_EmployeeId", ci);
        grv_Employee.Columns[3].Caption = rm.GetString("email_EmployeeName", ci);
        grv_Employee.Columns[4].Caption = rm.GetString("Master_Designation", ci);
        grv_Employee.Columns[5].Caption = rm.GetString("EmployeeMaster_EmailId", ci);
    }

    /// <summary>
    /// SET LANGUAGE SPECIFIC CSS TO CONTROL
    /// </summary>
    private void loadcss()
    {
        //Direction according to language
        string language = Convert.ToString(Session["Session_ActiveLanguage"]);
        rm = new ResourceManager(language, System.Reflection.Assembly.Load("App_GlobalResources"));
        CultureInfo ci = System.Threading.Thread.CurrentThread.CurrentCulture;
        // The Direction resource string becomes the page's dir attribute, which sets the reading
        // direction for the language.
        htmlGetEmail.Attributes.Add("dir", rm.GetString("Direction", ci));
        grv_Employee.Styles.CssFilePath = Convert.ToString(Session["GridCSS"]);

        // Only this exact resource name switches to the right-to-left style sheets; every other
        // language gets the left-to-right set.
        if (language == "Resources.Resource_AR")
        {
            //For Arabic
            stylebootstrap.Href = "../bootstrap/css/bootstrap-rtl.min.css";
            stylefontawesome.Href = "../bootstrap/font-awesome/css/font-awesome-rtl.css";
            styleAdminLTE.Href = "../dist/css/AdminLTE.min-rtl.css";
            stylecustom.Href = "../dist/css/custom-rtl.css";
            stylefonts.Href = "../dist/css/fonts.css";
            styleselect2.Href = "../plugins/select2/select2.min-rtl.css";
            styleGrid.Href = "../bootstrap/css/GridView-rtl.css";
            styleAutocomp.Href = "../bootstrap/css/autoCompleteNew-rtl.css";
        }
        else
        {
            //For English
            stylebootstrap.Href = "../bootstrap/css/bootstrap.min.css";
            stylefontawesome.Href = "../bootstrap/font-awesome/css/font-awesome.css";
            styleAdminLTE.Href = "../dist/css/AdminLTE.min.css";
            stylecustom.Href = "../dist/css/custom.css";
            styleGrid.Href = "../bootstrap/css/GridView.css";
            stylefonts.Href = "../dist/css/fonts.css";
            styleselect2.Href = "../plugins/select2/select2.min-rtl.css";
            styleAutocomp.Href = "../bootstrap/css/autoCompleteNew.css";
        }
    }

    /// <summary>
    /// ADD MULTIPLE EMAIL IDS
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    protected void btnAddCC_Click(object sender, EventArgs e)
    {
        DataSet ds = new DataSet();

        // hdnSelectRow holds the current selection. An empty value skips the lookup and leaves
        // txtAddCC as it was.
        if (hdnSelectRow.Value != string.Empty)
        {
            ds = objEmployeeEventData.GetEmployeeEmailIds(hdnSelectRow.Value);

            if (ds.Tables[0].Rows.Count > 0)
            {
                // Only the Email column of the first returned row is used, and it replaces the
                // text box contents instead of adding to them.
                txtAddCC.Text = ds.Tables[0].Rows[0]["Email"].ToString();
            }
        }
    }

    /// <summary>
    /// CLEAR MULTIPLE EMAIL IDS
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    protected void btnClear_Click(object sender, EventArgs e)
    {
        // Clears the hidden selection as well, so a later add does not bring back the old
        // addresses.
        txtAddCC.Text = string.Empty;
        hdnSelectRow.Value = string.Empty;
    }

    /// <summary>
    /// OK BUTTON EVENT
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    protected void btn_Ok_Click(object sender, EventArgs e)
    {
        if (txtAddCC.Text != string.Empty)
        {
            string[] strArray;
            string strEmppd = string.Empty;
            strArray = txtAddCC.Text.Split(';');

            foreach (string strValue in strArray)
            {
                // The pattern accepts an optional display name before an angle-bracketed address,
                // dotted or quoted local parts, and a domain name or a bracketed IP literal.
                if (!Regex.IsMatch(strValue, @"^((?>[a-zA-Z\d!#$%&'*+\-/=?^_`{|}~]+\x20*|'((?=[\x01-\x7f])[^'\\]|\\[\x01-\x7f])*'\x20*)*(?<angle><))?((?!\.)(?>\.?[a-zA-Z\d!#$%&'*+\-/=?^_`{|}~]+)+|'((?=[\x01-\x7f])[^'\\]|\\[\x01-\x7f])*')@(((?!-)[a-zA-Z\d\-]+(?<!-)\.)+[a-zA-Z]{2,}|\[(((?(?<!\[)\.)(25[0-5]|2[0-4]\d|[01]?\d?\d)){4}|[a-zA-Z\d\-]*[a-zA-Z\d]:((?=[\x01-\x7f])[^\\\[\]]|\\[\x01-\x7f])+)\])(?(angle)>)$"))
                {
                    // Empty entries fail the pattern but are skipped silently. The first non-empty
                    // invalid entry alerts and returns, so neither the text box nor the parent
                    // field is changed.
                    if (strValue != string.Empty)
                    {
                        string script = "<script language='javascript' type='text/javascript'>";
                        script = script + "alert('Invalid Email -  " + HttpUtility.JavaScriptStringEncode(strValue) + "');";
                        script = script + " </script>";
                        RegisterStartupScript("Incorrect", script);
                        return;
                    }
                }
                else
                {
                    if (strValue != string.Empty)
                    {
                        if (strEmppd == string.Empty)
                            strEmppd = strValue;
                        else
                            strEmppd = strEmppd + ";" + strValue;
                    }
                }
            }
            txtAddCC.Text = strEmppd;
        }
        //--------Set In Control
        string sScript = "<script language=\"javascript\">";
        // Only MailType "CC" targets the CC field; any other value fills the To field of the
        // top-level parent document.
        if (Request.QueryString["MailType"] == "CC")
        {
            sScript = sScript + "{window.top.parent.document.getElementById('ctl00_BodyContentPH_txtCCemailID').value='" + HttpUtility.JavaScriptStringEncode(txtAddCC.Text) + "';}";
        }
        else
        {
            sScript = sScript + "{window.top.parent.document.getElementById('ctl00_BodyContentPH_txtToemailID').value='" + HttpUtility.JavaScriptStringEncode(txtAddCC.Text) + "';}";
        }
        sScript = sScript + "parent.$('#myModal').modal('hide');";
        sScript = sScript + "</script>";
        // Response.Write puts this script into the response as soon as the event runs, so it
        // appears ahead of the rendered page markup.
        Response.Write(sScript);
    }

    protected void btnPageButton_Click(object sender, EventArgs e)
    {
        // Asks the browser to run Loaddropdown once this postback's page has loaded.
        ScriptManager.RegisterStartupScript(this, this.GetType(), "showalert", "Loaddropdown();", true);
    }
}

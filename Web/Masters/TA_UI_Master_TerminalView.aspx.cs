/*
 * Shows one terminal, chosen by the Terminal_Id query value, with modify, delete, restore and
 * permanent-delete actions. Page_Load runs on every request: it loads localized text and style
 * sheets, applies the user's rights and hides deleted-state controls from anyone but SuperAdmin.
 * It then loads the terminal and disables deletion when GetTerminalMappingCount reports mappings.
 * Button visibility is set in that order and each later step only hides, so a button shows only
 * when every step allows it. Restore also needs CheckNoOfTerminalForLicense, which reads the last
 * .lic file listed in LicenseFile.
 */
using System;
using System.Data;
using System.Threading;
using System.Globalization;
using System.Resources;
using System.Reflection;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.IO;
using System.Security.Cryptography;
using System.Text;



public partial class Masters_TA_UI_Master_TerminalView : Base.BasePage
{
    TerminalEventData objTerminalEventData = new TerminalEventData();
    cls_Common objCommon = new cls_Common();
    Cls_CheckUser objCheckUser = new Cls_CheckUser();
    DataSet ds_Checkuser = new DataSet();
    string gstrUserGroupName = string.Empty;

    private ResourceManager rm;
    private CultureInfo ci;
    /// <summary>
    /// Page_Load sets EmployeeID and intTerminal_ID from session and the query string, and every
    /// handler uses them, so handlers act on the terminal id in the current request's URL.
    /// </summary>
    private int EmployeeID;
    private int intTerminal_ID;
    protected new System.Web.Profile.DefaultProfile Profile
    {
        get { return ((System.Web.Profile.DefaultProfile)(this.Context.Profile)); }
    }
    protected new ASP.global_asax ApplicationInstance
    {
        get { return ((ASP.global_asax)(this.Context.ApplicationInstance)); }
    }
    protected override void Page_Load(object sender, EventArgs e)
    {
        base.Page_Load(sender, e);

        string lang = Convert.ToString(Session["Session_ActiveLanguage"]);
        rm = new ResourceManager(lang, Assembly.Load("App_GlobalResources"));
        ci = Thread.CurrentThread.CurrentCulture;

        LoadStrings(ci);
        // loadcss builds rm again from the same session value, so LoadStrings above and the code
        // after it use equivalent managers.
        loadcss();

        EmployeeID = Convert.ToInt32(Session["EmpAutoID"]);
        UserRights();


        if (Session["UserGroupName"] != null)
        {
            gstrUserGroupName = Convert.ToString(Session["UserGroupName"]);
        }

        // The comparison is exact and case-sensitive, and a missing session group name counts as
        // not SuperAdmin.
        if (gstrUserGroupName != "SuperAdmin")
        {
            lbl_DeleteStatus_Main.Visible = false;
            lbl_DeleteStatus.Visible = false;
            btn_Restore.Visible = false;
            btn_PermanentDelete.Visible = false;
        }

        // Convert.ToInt32 gives 0 when Terminal_Id is missing, and throws when it is not a number.
        intTerminal_ID = Convert.ToInt32(Request.QueryString["Terminal_Id"]);

        // Runs on postbacks too, so visibility reflects the record's current delete status before
        // any click handler runs.
        GetTerminalDetails();

        btn_modify.Focus();
        // The localized text goes inside a single-quoted JavaScript string, so each button posts
        // back only after the user confirms.
        btn_delete.Attributes.Add("onclick", "return confirm('" + rm.GetString("Alert_ConfirmDelete", ci) + "');");
        btn_Restore.OnClientClick = "return confirm('" + rm.GetString("Alert_Areyousuretorestore", ci) + "')";
        btn_PermanentDelete.OnClientClick = "return confirm('" + rm.GetString("Alert_AreyouwantDeleteRecordPermanently", ci) + "')";


        // Check for child records exists
        int TerminalMapingCount = objTerminalEventData.GetTerminalMappingCount(intTerminal_ID);
        // Disabling here only stops normal clicks, and the delete handlers repeat the same count
        // check before acting.
        if (TerminalMapingCount > 0)
        {
            btn_delete.Enabled = false;
            btn_PermanentDelete.Enabled = false;
        }


        if (!IsPostBack)
        {
            objCommon.menu("Terminal", "224");
        }
    }
    protected void btn_cancel_Click(object sender, EventArgs e)
    {
        Response.Redirect("TA_UI_Master_Terminal.aspx");
    }
    protected void btn_modify_Click(object sender, EventArgs e)
    {
        Response.Redirect(("TA_UI_Master_TerminalModify.aspx?Terminal_Id=" + intTerminal_ID));
    }
    /// <summary>
    /// Checks mappings again at click time instead of relying on the disabled button. With none,
    /// DeleteTerminals runs and the browser returns to the list.
    /// </summary>
    protected void btn_delete_Click(object sender, EventArgs e)
    {
        int TerminalMapingCount;

        // Check for child records exists
        TerminalMapingCount = objTerminalEventData.GetTerminalMappingCount(intTerminal_ID);
        if (TerminalMapingCount > 0)
        {
            Message(rm.GetString("Master_Terminal_Reader_Delete", ci));
        }
        else
        {
            objTerminalEventData.DeleteTerminals(Convert.ToString(intTerminal_ID), EmployeeID);
            MessageWithRedirect(rm.GetString("Alert_Terminaldeletedsuccessfully", ci), "TA_UI_Master_Terminal.aspx");
        }
    }


    /// <summary>
    /// Restore is refused with Message_Cannot_Restore when CheckRestoreTerminal returns a positive
    /// count. Otherwise the license check must pass, and when it fails it has already queued its
    /// own alert, so nothing more is shown here.
    /// </summary>
    protected void btn_Restore_Click(object sender, EventArgs e)
    {
        int rowsAffected;

        rowsAffected = objTerminalEventData.CheckRestoreTerminal(intTerminal_ID);

        if (rowsAffected > 0)
        {
            Message(rm.GetString("Message_Cannot_Restore", ci));
        }
        else
        {
            bool IsRestoreTerminal = CheckNoOfTerminalForLicense();

            if (IsRestoreTerminal == true)
            {
                objTerminalEventData.RestoreTerminals(Convert.ToString(intTerminal_ID), EmployeeID);
                MessageWithRedirect(rm.GetString("Alert_Terminalrestoredsuccessfully", ci), "TA_UI_Master_Terminal.aspx");
            }
        }
    }

    /// <summary>
    /// Same guard as btn_delete_Click, but calls PermanentDeleteTerminals and reuses the same
    /// success message.
    /// </summary>
    protected void btn_PermanentDelete_Click(object sender, EventArgs e)
    {
        int TerminalMapCount;

        // Check for child records exists
        TerminalMapCount = objTerminalEventData.GetTerminalMappingCount(intTerminal_ID);
        if (TerminalMapCount > 0)
        {
            Message(rm.GetString("Master_Terminal_Reader_Delete", ci));
        }
        else
        {
            objTerminalEventData.PermanentDeleteTerminals(Convert.ToString(intTerminal_ID), EmployeeID);
            MessageWithRedirect(rm.GetString("Alert_Terminaldeletedsuccessfully", ci), "TA_UI_Master_Terminal.aspx");
        }
    }


    /// <summary>
    /// Returns true when no .lic file exists or when RestoreCheckTerminalCreation allows it.
    /// Returns false and queues a browser alert when decryption throws or
    /// RestoreCheckTerminalCreation refuses.
    /// </summary>
    private bool CheckNoOfTerminalForLicense()
    {
        DemoVersion objDemoVersion = new DemoVersion();
        bool boolCheckLicense = false;

        #region check terminal license
        // Only the last path in the array returned by GetFiles is read, for example files[1] when
        // two .lic files exist.
        string[] files = System.IO.Directory.GetFiles(Server.MapPath("../LicenseFile"), "*.lic");
        int llength = files.Length;
        if (llength > 0)
        {
            String reading = Convert.ToString(files[(llength - 1)]);
            FileStream fs = new FileStream(reading, FileMode.Open);
            StreamReader str = new StreamReader(fs);
            String strText = str.ReadToEnd();
            str.Close();
            fs.Close();
            String DecryptText = String.Empty; ;

            try
            {
                // Any exception from Decrypt queues an alert that sends the browser to the index
                // page, and the method returns false.
                DecryptText = Encryption.Decrypt(strText, "");
            }
            catch
            {
                String script = "<script language='javascript' type='text/javascript'>";
                script += "alert('" + rm.GetString("Alert_Licenseinformationarenotcorrect", ci)+ "');";
                script += "location.href='../Index.aspx';";
                script += " </script>";
                RegisterStartupScript("AlertLicInfoNotCorrect", script);
                return false;
            }
            // The decrypted text is split on '#', its first segment on commas, and the field at
            // index 8 is parsed into maxterminalcount.
            string[] words = DecryptText.Split('#');
            String words1 = Convert.ToString(words[0]);
            string[] words2 = words1.Split(',');
            int maxterminalcount = Convert.ToInt32(words2[8]);
            boolCheckLicense = objDemoVersion.RestoreCheckTerminalCreation("License", maxterminalcount);
            if (boolCheckLicense == true)
            {
                return true;
            }
            else
            {
                String script = "<script language='javascript' type='text/javascript'>";
                script += "alert('" + rm.GetString("Alert_LicensenotallowtoRestoreTerminal", ci) + "');";
                script += " </script>";
                this.RegisterStartupScript("setScript", script);
                return false;
            }
        }
        else
        {
            // With no license file, the restore is allowed.
            return true;
        }
        #endregion
    }

    /// <summary>
    /// Reads the first row only, so an empty first table leaves all labels and buttons as Page_Load
    /// set them.
    /// </summary>
    private void GetTerminalDetails()
    {
        DataSet dstTerminalDetails = new DataSet();

        dstTerminalDetails = objTerminalEventData.SelectTerminalDetailsBYIdView(intTerminal_ID);



        if (dstTerminalDetails.Tables[0].Rows.Count > 0)
        {
            lbl_DeleteStatus.Text = Convert.ToString(dstTerminalDetails.Tables[0].Rows[0]["IsDeleted"]);

            // IsDeleted is matched both as raw True/False text and as the localized
            // Grid_True/Grid_False strings. A deleted terminal hides Delete, a live one hides
            // Restore, and any other value hides neither.
            if (lbl_DeleteStatus.Text == "True" || lbl_DeleteStatus.Text == rm.GetString("Grid_True", ci))
            {
                btn_delete.Visible = false;
            }
            else if (lbl_DeleteStatus.Text == "False" || lbl_DeleteStatus.Text == rm.GetString("Grid_False", ci))
            {
                btn_Restore.Visible = false;
            }

            // Field values are HTML-encoded before they are placed in the labels.
            lbl_TerReaderID.Text = HttpUtility.HtmlEncode(Convert.ToString(dstTerminalDetails.Tables[0].Rows[0]["Terminal_ReaderID"]));
            lbl_TerminalName.Text = HttpUtility.HtmlEncode(Convert.ToString(dstTerminalDetails.Tables[0].Rows[0]["Terminal_Name"]));
            lbl_TerminalDescription.Text = HttpUtility.HtmlEncode(Convert.ToString(dstTerminalDetails.Tables[0].Rows[0]["Terminal_Description"]));
            lbl_RawDataFormat.Text = HttpUtility.HtmlEncode(Convert.ToString(dstTerminalDetails.Tables[0].Rows[0]["Raw_Data_Format"]));
        }
    }

    private void LoadStrings(CultureInfo ci)
    {
        lbl_TerminalId.Text = (rm.GetString("TerminalMaster_Terminal_Id", ci));
        lbl_TerminalName1.Text = (rm.GetString("TerminalMaster_Terminal_Name", ci));
        lbl_TerminalDescription1.Text = (rm.GetString("TerminalMaster_Terminal_Desc", ci));
        lbl_RawDataFormat1.Text = (rm.GetString("TerminalDataType_RawDataFormat", ci));

        lbl_TerminalMaster.Text = (rm.GetString("Masters_Terminal_TerminalMaster", ci));
        

        lbl_DeleteStatus_Main.Text = rm.GetString("DeleteStatus", ci);
        btn_modify.Text = (rm.GetString("btn_Modify", ci));
        btn_delete.Text = "&nbsp;&nbsp;" + (rm.GetString("btn_Delete", ci));
        btn_Restore.Text = "&nbsp;&nbsp;" + (rm.GetString("btn_Restore", ci));
        btn_PermanentDelete.Text = "&nbsp;&nbsp;" + (rm.GetString("btn_PermanentDelete", ci));
        btn_cancel.Text = "&nbsp;&nbsp;" + (rm.GetString("btn_Back", ci));
        
    }
    /// <summary>
    /// The first rights row for id 10 and the user group drives the buttons. No row redirects to
    /// MasterLandingPage, and a viewPrv that is null or not 1 redirects to the terminal list.
    /// modifyPrv 1 shows Modify, and deletePrv 1 shows Delete, Permanent Delete and Restore.
    /// Example: viewPrv 1, modifyPrv 0 and deletePrv 1 hide Modify and leave the three
    /// delete-related buttons visible until later steps hide them.
    /// </summary>
    private void UserRights()
    {
        ds_Checkuser = objCheckUser.checkRights(10, Convert.ToInt32(Session["userGroup_Id"]), "");

        if (ds_Checkuser.Tables[0].Rows.Count > 0)
        {
            // Response.Redirect with only a URL ends the response, so the remaining checks do not
            // run after this redirect.
            if (ds_Checkuser.Tables[0].Rows[0]["viewPrv"] == DBNull.Value || Convert.ToInt32(ds_Checkuser.Tables[0].Rows[0]["viewPrv"]) != 1)
            {
                Response.Redirect("TA_UI_Master_Terminal.aspx");
            }
            if (ds_Checkuser.Tables[0].Rows[0]["modifyPrv"] != DBNull.Value && Convert.ToInt32(ds_Checkuser.Tables[0].Rows[0]["modifyPrv"]) == 1)
            {
                btn_modify.Visible = true;
            }
            else
                btn_modify.Visible = false;
            if (ds_Checkuser.Tables[0].Rows[0]["deletePrv"] != DBNull.Value && Convert.ToInt32(ds_Checkuser.Tables[0].Rows[0]["deletePrv"]) == 1)
            {
                btn_delete.Visible = true;
                btn_PermanentDelete.Visible = true;
                btn_Restore.Visible = true;
            }
            else
            {
                btn_delete.Visible = false;
                btn_PermanentDelete.Visible = false;
                btn_Restore.Visible = false;
            }
        }
        else
        {
            Response.Redirect("MasterLandingPage.aspx");
        }


    }
    #region css classes
    /// <summary>
    /// Sets the page's text direction from the Direction resource. When the session language is
    /// Resources.Resource_AR, each stylesheet link switches to its right-to-left variant, while
    /// fonts.css is the same in both branches.
    /// </summary>
    private void loadcss()
    {
        string lang = Convert.ToString(Session["Session_ActiveLanguage"]);
        rm = new ResourceManager(lang, Assembly.Load("App_GlobalResources"));

        // This local ci shadows the field but reads the same thread culture.
        CultureInfo ci = Thread.CurrentThread.CurrentCulture;
        htmTerminal.Attributes.Add("dir", rm.GetString("Direction", ci));
        if (lang == "Resources.Resource_AR")
        {
            stylebootstrap.Href = "../bootstrap/css/bootstrap-rtl.min.css";
            stylefontawesome.Href = "../bootstrap/font-awesome/css/font-awesome-rtl.css";
            styleAdminLTE.Href = "../dist/css/AdminLTE.min-rtl.css";
            stylecustom.Href = "../dist/css/custom-rtl.css";
            stylefonts.Href = "../dist/css/fonts.css";
        }
        else
        {
            stylebootstrap.Href = "../bootstrap/css/bootstrap.min.css";
            stylefontawesome.Href = "../bootstrap/font-awesome/css/font-awesome.css";
            styleAdminLTE.Href = "../dist/css/AdminLTE.min.css";
            stylecustom.Href = "../dist/css/custom.css";
            stylefonts.Href = "../dist/css/fonts.css";
        }
    }
    #endregion
}

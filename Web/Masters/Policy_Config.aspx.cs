/*
 * Lets a user view and save the attendance policy settings: five on/off rules with their values,
 * an approved-attendance folder, several API addresses, a username, a password and a data process
 * date. On the first request Page_Load checks rights and calls BindPolicyDetails, which loads one
 * settings row from SMSNotification, caches it in ViewState and fills the form. It also queues
 * client calls to EnableDisableControls. btn_save_Click validates the form, converts the values
 * and writes them back through SMSNotification. It then clears the ViewState cache so
 * BindPolicyDetails reloads the stored row.
 */
using System;
using System.Data;
using System.Configuration;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Resources;
using System.Globalization;
using System.Threading;
using BusinessAccessLayer;

using System.IO;
using System.Text;
using System.Data.SqlClient;
using System.Data.OleDb;

public partial class Masters_Policy_Config : Base.BasePage
{
    /// <summary>
    /// Built on every request from the session's active language, before LoadStrings reads button
    /// text from it.
    /// </summary>
    ResourceManager rm;
    CultureInfo ci;
    Cls_CheckUser objCheckUser = new Cls_CheckUser();
    DataSet ds_Checkuser = new DataSet();
    cls_Common objcommon=new cls_Common();
    SMSNotification objSMS = new SMSNotification();
    EmployeeEventData objEmployee = new EmployeeEventData();
  
    /// <summary>
    /// Set on every request, postbacks included, so btn_save_Click can pass it to the save call. A
    /// missing session value becomes "", and Convert.ToInt32 then throws a FormatException.
    /// </summary>
    int empAutoID;
    protected override void Page_Load(object sender, EventArgs e)
    {
        
        // Runs the base page's load first; the session values read below are used only after it
        // has run.
        base.Page_Load(sender, e);
        string appPath = Convert.ToString(Session["Session_ActiveLanguage"]);
        rm = new ResourceManager(appPath, System.Reflection.Assembly.Load("App_GlobalResources"));
        ci = Thread.CurrentThread.CurrentCulture;
        // Rights, strings and stored values are applied only on the first request. On postbacks
        // the controls keep their posted values, so user edits are not overwritten before the
        // click handler reads them.
        if (!Page.IsPostBack)
        {

            objcommon.menu("Configuration", "307");
                UserRights();

                this.LoadStrings(ci);
              // Puts the session's IDateFormat value into the rendered page in a hidden field.
              hdnProcessDate.Value = Convert.ToString(Session["IDateFormat"]);

             this.BindPolicyDetails();

        }

        site.SiteMapProvider=Convert.ToString(Session["SiteMapProvider"]);
        empAutoID = Convert.ToInt32(Convert.ToString(Session["EmpAutoID"]));
    }

    private void LoadStrings(System.Globalization.CultureInfo ci)
    {


        // The two non-breaking spaces are placed before the localized label, not replaced by it.
        btn_save.Text = "&nbsp;&nbsp;" + rm.GetString("btn_Save", ci);
    }
    /// <summary>
    /// To Clip or remove the options based on the Privilege's
    /// </summary>
    private void UserRights()
    {

        //To Set Rights
        ds_Checkuser = objCheckUser.checkRights(307, Convert.ToInt32(Session["userGroup_Id"]), "");
   
        // A user group with no rights row for menu 307 is sent to the landing page.
        // Response.Redirect ends the request, so the rest of Page_Load does not run for it.
        if (ds_Checkuser.Tables[0].Rows.Count > 0)
        {
            //add rights
            if ((ds_Checkuser.Tables[0].Rows[0]["addPrv"] != System.DBNull.Value) && (Convert.ToInt32(ds_Checkuser.Tables[0].Rows[0]["addPrv"]) == 1))
                btn_save.Visible = true;
            else
                btn_save.Visible = false;





        }
        else
        {
            Response.Redirect("MasterLandingPage.aspx");
        }

    }

    /// <summary>
    /// To convert an hours:minutes value to the total number of minutes
    /// </summary>
    /// <param name="inHoursMins"></param>
    /// <returns></returns>
    public int ConvertHoursMinsToMinutes(string inHoursMins)
    {
        // "07:30" gives 7 * 60 + 30 = 450. Minutes are not range-checked, so "1:75" gives 135.
        int outMinutes = 0;

        int hours = 0;
        int minutes = 0;
        string[] sMinutes;

        // Input must contain a colon with digits on both sides. Without a colon, sMinutes[1]
        // throws IndexOutOfRangeException. Non-numeric parts throw FormatException, and values
        // beyond the short range throw OverflowException.
        sMinutes = inHoursMins.Split(':');
        hours = short.Parse(sMinutes[0]);
        minutes = short.Parse(sMinutes[1]);

        outMinutes = (hours * 60) + minutes;
        return outMinutes;
    }

    /// <summary>
    /// To get all the Policy Details
    /// </summary>
    private void BindPolicyDetails()
    {
            
        DataSet _objsmspolicy = new DataSet();
        // Convert.ToString of a cached DataSet gives its type name, not "", so only an empty or
        // cleared entry triggers a database read. btn_save_Click sets the entry to "" to force
        // that reload.
        if (Convert.ToString(ViewState["PolicyConfig"]) == "")
        {
            _objsmspolicy = objSMS.GetPolicyConfigurationDetails();

            this.ViewState["PolicyConfig"] = _objsmspolicy;
        }
        else
        {
            _objsmspolicy = (DataSet)ViewState["PolicyConfig"];
        }
        if (_objsmspolicy.Tables.Count > 0)
        {
            if (_objsmspolicy.Tables[0].Rows.Count > 0)
            {
                string cs;
                cs = "";
                cs += "<script language='javascript'>";
                // Bit columns convert to "True" or "False". A DBNull converts to "", so a null
                // flag leaves the box unchecked.
                if (Convert.ToString(_objsmspolicy.Tables[0].Rows[0]["Daily_Rrd"]) == "True")
                {

                    chkboxDailyRqrd.Checked = true;
                }
                else
                {
                    chkboxDailyRqrd.Checked = false;
                }

                cs = "";
                cs += "<script language='javascript'>";
              
                // Each rule gets its own key, SetCounts1 to SetCounts5. A startup script with a
                // repeated type and key is registered only once, so distinct keys let all five
                // EnableDisableControls calls run after the page loads.
                cs += "EnableDisableControls(1);";
                cs += "</script>";
                ClientScript.RegisterStartupScript(Page.GetType(), "SetCounts1", cs);








                if (Convert.ToString(_objsmspolicy.Tables[0].Rows[0]["Day_Rqrd"]) == "True")
                {
                    chkboxDayDeviation.Checked = true;
                }
                else
                {
                    chkboxDayDeviation.Checked = false;
                }

                cs = "";
                cs += "<script language='javascript'>";
              
                cs += "EnableDisableControls(2);";
                cs += "</script>";
                ClientScript.RegisterStartupScript(Page.GetType(), "SetCounts2", cs);


                if (Convert.ToString(_objsmspolicy.Tables[0].Rows[0]["Weekly_Rqrd"]) == "True")
                {
                    chkboxWeeklyDeviation.Checked = true;
                }
                else
                {
                    chkboxWeeklyDeviation.Checked = false;
                }

                cs = "";
                cs += "<script language='javascript'>";

                cs += "EnableDisableControls(3);";
                cs += "</script>";
                ClientScript.RegisterStartupScript(Page.GetType(), "SetCounts3", cs);

                if (Convert.ToString(_objsmspolicy.Tables[0].Rows[0]["Quarterly_Rqrd"]) == "True")
                {
                    chkboxQuarterlyDeviation.Checked = true;
                }
                else
                {
                    chkboxQuarterlyDeviation.Checked = false;
                }


                cs = "";
                cs += "<script language='javascript'>";
               
                cs += "EnableDisableControls(4);";
                cs += "</script>";
                ClientScript.RegisterStartupScript(Page.GetType(), "SetCounts4", cs);


                if (Convert.ToString(_objsmspolicy.Tables[0].Rows[0]["Cont_Absent"]) == "True")
                {
                    chkboxContinuousAbsent.Checked = true;
                }
                else
                {
                    chkboxContinuousAbsent.Checked = false;
                }

                cs = "";
                cs += "<script language='javascript'>";
              
                cs += "EnableDisableControls(5);";
                cs += "</script>";
                ClientScript.RegisterStartupScript(Page.GetType(), "SetCounts5", cs);


                // Empty or null columns leave the text box as it is rather than blanking it.
                if (Convert.ToString(_objsmspolicy.Tables[0].Rows[0]["Daily_Hrs"]) != "")
                {
                    txtDailyHrs.Text = Convert.ToString(_objsmspolicy.Tables[0].Rows[0]["Daily_Hrs"]);
                }
                if (Convert.ToString(_objsmspolicy.Tables[0].Rows[0]["Day_Value"]) != "")
                {
                    txtdayDeviation.Text = Convert.ToString(_objsmspolicy.Tables[0].Rows[0]["Day_Value"]);
                }
                if (Convert.ToString(_objsmspolicy.Tables[0].Rows[0]["Weekly_Hrs"]) != "")
                {
                    txtWeeklyDeviationHrs.Text = Convert.ToString(_objsmspolicy.Tables[0].Rows[0]["Weekly_Hrs"]);
                }
                if (Convert.ToString(_objsmspolicy.Tables[0].Rows[0]["Quarterly_Hrs"]) != "")
                {
                    txtQuarterDeviationHrs.Text = Convert.ToString(_objsmspolicy.Tables[0].Rows[0]["Quarterly_Hrs"]);
                }
                if (Convert.ToString(_objsmspolicy.Tables[0].Rows[0]["Cont_Value"]) != "")
                {
                    txtContinuousAbsentdays.Text = Convert.ToString(_objsmspolicy.Tables[0].Rows[0]["Cont_Value"]);
                }

                if (Convert.ToString(_objsmspolicy.Tables[0].Rows[0]["ApproFolderPath"]) != "")
                {
                    txtApprovedAttendance.Text = Convert.ToString(_objsmspolicy.Tables[0].Rows[0]["ApproFolderPath"]);
                }

                if (Convert.ToString(_objsmspolicy.Tables[0].Rows[0]["EmpAPI1"]) != "")
                {
                    txtboxEMPServer1.Text = Convert.ToString(_objsmspolicy.Tables[0].Rows[0]["EmpAPI1"]);
                }

                if (Convert.ToString(_objsmspolicy.Tables[0].Rows[0]["EmpAPI2"]) != "")
                {
                    txtboxEmpServer2.Text = Convert.ToString(_objsmspolicy.Tables[0].Rows[0]["EmpAPI2"]);
                }

                if (Convert.ToString(_objsmspolicy.Tables[0].Rows[0]["EmpAPI3"]) != "")
                {
                    txtboxEmpServer3.Text = Convert.ToString(_objsmspolicy.Tables[0].Rows[0]["EmpAPI3"]);
                }

                if (Convert.ToString(_objsmspolicy.Tables[0].Rows[0]["BlockAPI"]) != "")
                {
                    txtblockingUnblocking.Text = Convert.ToString(_objsmspolicy.Tables[0].Rows[0]["BlockAPI"]);
                }

                if (Convert.ToString(_objsmspolicy.Tables[0].Rows[0]["LogDownloadAPI"]) != "")
                {
                    txtlogDownloading.Text = Convert.ToString(_objsmspolicy.Tables[0].Rows[0]["LogDownloadAPI"]);
                }

                if (Convert.ToString(_objsmspolicy.Tables[0].Rows[0]["userName"]) != "")
                {
                    txtuserName.Text = Convert.ToString(_objsmspolicy.Tables[0].Rows[0]["userName"]);
                }
                // A stored password is never written back into the form. The box is emptied and
                // its value attribute removed, and a blank box on save means "keep the stored
                // password".
                if (Convert.ToString(_objsmspolicy.Tables[0].Rows[0]["password"]) != "")
                {
                    txtpwd.Text = "";
                    txtpwd.Attributes.Remove("value");
                }

                
                // The raw value is shown first and then replaced by the parsed date formatted with
                // the session's MDateFormat. If Convert.ToDateTime cannot parse it, the exception
                // leaves this method.
                if (Convert.ToString(_objsmspolicy.Tables[0].Rows[0]["DataProcessDate"]) != "")
                {
                    DateTime dtProcessdate;
                    dtProcessdate = new DateTime();

                    txtProcessDate.Text = Convert.ToString(_objsmspolicy.Tables[0].Rows[0]["DataProcessDate"]);

                    dtProcessdate = Convert.ToDateTime(_objsmspolicy.Tables[0].Rows[0]["DataProcessDate"]);
                    txtProcessDate.Text = dtProcessdate.ToString(Convert.ToString(Session["MDateFormat"]));

                }
            }

        }

    }

    /// <summary>
    /// Validates the form, saves every setting in one call, reloads the stored row and shows a
    /// success alert. Any single failed check shows an alert and returns without saving.
    /// </summary>
    protected void btn_save_Click(object sender, EventArgs e)
    {
        string cs;
        cs = "";
        // Checks run in this order and only the first failing one reports. For example, a checked
        // daily rule with empty hours stops here even if the day rule is also incomplete.
        if ((chkboxDailyRqrd.Checked == true) && (txtDailyHrs.Text == ""))
        {

            cs = cs + "<script language='javascript'>";
            cs = cs + "alert('Enter Daily Hours Value before saving');";
            cs += "</script>";
            ScriptManager.RegisterStartupScript(this, GetType(), "Alert", cs, false);

            return;
        }
        else if ((chkboxDayDeviation.Checked == true) && (txtdayDeviation.Text == ""))
        {
            cs = cs + "<script language='javascript'>";
            cs = cs + "alert('Enter Day Value before saving');";
            cs += "</script>";
            ScriptManager.RegisterStartupScript(this, GetType(), "Alert", cs, false);
            return;
        }
        else if ((chkboxWeeklyDeviation.Checked == true) && (txtWeeklyDeviationHrs.Text == ""))
        {

            Message("Enter Weekly Hours value before saving");
            return;
        }
        else if ((chkboxQuarterlyDeviation.Checked == true) && (txtQuarterDeviationHrs.Text == ""))
        {
            cs = cs + "<script language='javascript'>";
            cs = cs + "alert('Enter Quarterly OT Hours value before saving');";
            cs += "</script>";
            ScriptManager.RegisterStartupScript(this, GetType(), "Alert", cs, false);
            return;
        }
        else if (chkboxContinuousAbsent.Checked == true)
        {
            if ((txtContinuousAbsentdays.Text == "") || (txtContinuousAbsentdays.Text == ""))
            {
                cs = cs + "<script language='javascript'>";
                cs = cs + "alert('Enter continuously Absent Day value before saving');";
                cs += "</script>";
                ScriptManager.RegisterStartupScript(this, GetType(), "Alert", cs, false);
                return;
            }


        }

        // Directory.Exists looks at the web server's file system. A path is accepted only if it
        // exists there, and an empty path skips the check.
        if (txtApprovedAttendance.Text != "")
        {
            if (Directory.Exists(txtApprovedAttendance.Text) == false)
            {
                cs = cs + "<script language='javascript'>";
                cs = cs + "alert('Specified Folder is not available in the current System');";
                cs += "</script>";
                ScriptManager.RegisterStartupScript(this, GetType(), "Alert", cs, false);
                return;
            }
        }
         
        // Conversion failures below, including a malformed hours string or non-numeric day values,
        // are caught and reported through Message instead of saving.
        try
        {

           int intDailyOTMin = 0;
            string userDateFormat="";
            userDateFormat=Convert.ToString(Session["MDateFormat"]);
          cls_Common objCls=new cls_Common();
              
                  
            
            // A checked daily rule with "08:30" stores 510 minutes. An unchecked rule converts
            // "00:00" and stores 0, so the text box content is ignored.
            intDailyOTMin = ConvertHoursMinsToMinutes((chkboxDailyRqrd.Checked == true) ? Convert.ToString(txtDailyHrs.Text) : "00:00");

            string procesDateInDB=objCls.DateConvertion(userDateFormat,Convert.ToString(txtProcessDate.Text));

            // A blank password box keeps the current password. The stored value is read fresh from
            // SMSNotification, not from the ViewState copy, and passed back unchanged.
            string pwdToSave = Convert.ToString(txtpwd.Text);
            if (pwdToSave == "")
            {
                DataSet dsStored = objSMS.GetPolicyConfigurationDetails();
                if (dsStored.Tables.Count > 0 && dsStored.Tables[0].Rows.Count > 0)
                    pwdToSave = Convert.ToString(dsStored.Tables[0].Rows[0]["password"]);
            }
            

           // Each rule is sent as a 1/0 flag plus a value, and the value is 0 whenever its box is
           // unchecked. Checked values go through Convert.ToInt32, so text such as "7:30" throws
           // FormatException and is caught below.
           objSMS.InsertUpdatingPolicyConfigDetails((chkboxDailyRqrd.Checked == true) ? 1 : 0, System.Convert.ToInt32(intDailyOTMin)
                                    , (chkboxDayDeviation.Checked == true) ? 1 : 0, (chkboxDayDeviation.Checked == true) ? Convert.ToInt32(txtdayDeviation.Text) : 0
                                    , (chkboxWeeklyDeviation.Checked == true) ? 1 : 0, (chkboxWeeklyDeviation.Checked == true) ? Convert.ToInt32(txtWeeklyDeviationHrs.Text) : 0
                                    , (chkboxQuarterlyDeviation.Checked == true) ? 1 : 0, (chkboxQuarterlyDeviation.Checked == true) ? Convert.ToInt32(txtQuarterDeviationHrs.Text) : 0
                                    , (chkboxContinuousAbsent.Checked == true) ? 1 : 0, (chkboxContinuousAbsent.Checked == true) ? Convert.ToInt32(txtContinuousAbsentdays.Text) : 0, empAutoID, Convert.ToString(txtApprovedAttendance.Text), Convert.ToString(txtboxEMPServer1.Text), Convert.ToString(txtboxEmpServer2.Text), Convert.ToString(txtboxEmpServer3.Text), Convert.ToString(txtblockingUnblocking.Text), Convert.ToString(txtlogDownloading.Text), Convert.ToString(txtuserName.Text), pwdToSave,procesDateInDB);
            // Clearing the cache makes BindPolicyDetails read the row just written, so the form
            // shows what was actually stored.
            this.ViewState["PolicyConfig"] = "";
            this.BindPolicyDetails();
           
            cs = cs + "<script language='javascript'>";
            cs = cs + "alert('Policy Configuration is saved successfully');";
            cs += "</script>";
            ScriptManager.RegisterStartupScript(this, GetType(), "Alert", cs, false);
            
        }
        catch (Exception ex)
        {
           
           
            Message(ex.ToString());
        }

    }

    

}

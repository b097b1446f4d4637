/*
 * Shows one additional weekly-off record, chosen by the AddlWeekoff_Id query value, and offers
 * modify, back, soft delete, restore and permanent delete. Page_Load checks rights first, shows
 * the admin-only controls only to SuperAdmin, then loads the record and hides Delete or Restore
 * depending on its deleted flag. The id and the auditing employee id are set on every load, so the
 * click handlers, which run after Page_Load on postback, can use them. The raw day and week are
 * kept in ViewState for the duplicate check done before a restore.
 */
using System;
using System.Data;
using System.Globalization;
using Base;

public partial class Organization_Settings_Organization_AddlWeekoffView : BasePage
{
    AddlWeekOffEventData objAddlWeekOff = new AddlWeekOffEventData();

    Cls_CheckUser objCheckUser = new Cls_CheckUser();

    DataSet ds_Checkuser = new DataSet();

    /// <summary>
    /// Read from the query string on every load, including postbacks, before any button handler
    /// runs.
    /// </summary>
    int intAddlWeekoffID;

    int levelId;
    /// <summary>
    /// The employee id from the session, passed to delete, restore and permanent delete calls.
    /// </summary>
    int auditEmpId;

    string gstrUserGroupName = string.Empty;

    System.Resources.ResourceManager rm;

    CultureInfo ci;

    protected override void Page_Load(object sender, EventArgs e)
    {
        base.Page_Load(sender, e);        // activate base class Page_Load event

        string activeLanguage = Convert.ToString(Session["Session_ActiveLanguage"]);
        rm = new System.Resources.ResourceManager(activeLanguage, System.Reflection.Assembly.Load("App_GlobalResources"));

        ci = System.Threading.Thread.CurrentThread.CurrentCulture;

        LoadStrings(ci);

        //Current Employee id
        auditEmpId = Convert.ToInt32(Session["EmpAutoID"]);

        // Runs before the record is loaded; without view rights it redirects to the list page.
        UserRights();

        gstrUserGroupName = Convert.ToString(Session["UserGroupName"]);
        // Only an exact "SuperAdmin" group name sees restore, permanent delete and the
        // deleted-status labels.
        if (gstrUserGroupName == "SuperAdmin")
        {
            btn_Restore.Visible = true;
            btn_PermanentDelete.Visible = true;
        }
        else
        {
            btn_Restore.Visible = false;
            btn_PermanentDelete.Visible = false;

            lblDeleted.Visible = false;
            lblDeletedData.Visible = false;
        }


        // Each button asks for confirmation in the browser; returning false from confirm stops the
        // postback.
        btn_Delete.Attributes.Add("onclick", "return confirm('" + rm.GetString("Alert_AreYousuretodeletetheRecord", ci) + "')");
        btn_Restore.OnClientClick = "return confirm('" + rm.GetString("Alert_Areyousuretorestore", ci) + "')";
        btn_PermanentDelete.OnClientClick = "return confirm('" + rm.GetString("Alert_AreyouwantDeleteRecordPermanently", ci) + "')";

        try
        {
            // A missing value converts to 0. A non-numeric value throws, and the empty catch below
            // leaves the labels unfilled.
            intAddlWeekoffID = Convert.ToInt32(Request.QueryString["AddlWeekoff_Id"]);

            DataSet ds = new DataSet();
            ds = objAddlWeekOff.Select_AddlWeekoffdetails_view(intAddlWeekoffID, gstrUserGroupName);

            // Requires at least one returned row; otherwise the exception is swallowed by the
            // catch.
            lbl_LevelName.Text = ds.Tables[0].Rows[0]["Name"].ToString();

            // The untranslated values are kept so btn_Restore_Click can send them to the duplicate
            // check on postback.
            this.ViewState["Addl_WeekOff_Day"] = ds.Tables[0].Rows[0]["Addl_WeekOff_Day"].ToString();
            this.ViewState["Addl_WeekOff_Week"] = ds.Tables[0].Rows[0]["Addl_WeekOff_Week"].ToString();

            string Addl_WeekOff_Day = ds.Tables[0].Rows[0]["Addl_WeekOff_Day"].ToString();
            // Each English day name maps to a resource key of the same name; any other value
            // leaves lbl_Day unchanged.
            switch (Addl_WeekOff_Day)
            {
                case "Sunday":
                    lbl_Day.Text = rm.GetString("Sunday", ci);
                    break;
                case "Monday":
                    lbl_Day.Text = rm.GetString("Monday", ci);
                    break;
                case "Tuesday":
                    lbl_Day.Text = rm.GetString("Tuesday", ci);
                    break;
                case "Wednesday":
                    lbl_Day.Text = rm.GetString("Wednesday", ci);
                    break;
                case "Thursday":
                    lbl_Day.Text = rm.GetString("Thursday", ci);
                    break;
                case "Friday":
                    lbl_Day.Text = rm.GetString("Friday", ci);
                    break;
                case "Saturday":
                    lbl_Day.Text = rm.GetString("Saturday", ci);
                    break;
            }


            // Week names map to keys without the space, for example "Second Week" becomes
            // "SecondWeek".
            switch (ds.Tables[0].Rows[0]["Addl_WeekOff_Week"].ToString())
            {
                case "First Week":
                    lbl_Week.Text = rm.GetString("FirstWeek", ci);
                    break;
                case "Second Week":
                    lbl_Week.Text = rm.GetString("SecondWeek", ci);
                    break;
                case "Third Week":
                    lbl_Week.Text = rm.GetString("ThirdWeek", ci);
                    break;
                case "Fourth Week":
                    lbl_Week.Text = rm.GetString("FourthWeek", ci);
                    break;
                case "Fifth Week":
                    lbl_Week.Text = rm.GetString("FifthWeek", ci);
                    break;
            }


            levelId = Convert.ToInt16(ds.Tables[0].Rows[0]["LevelId"]);
            // An empty string here means a database null, and in that case neither Delete nor
            // Restore is hidden by this block.
            if ((ds.Tables[0].Rows[0]["Isdeleted"].ToString() != ""))
            {
                this.lblDeletedData.Text = ds.Tables[0].Rows[0]["Isdeleted"].ToString();
                // Matches either the raw value or its localized text: a deleted record hides
                // Delete, and a live one hides Restore. This code only ever hides buttons, so a
                // Delete hidden by UserRights stays hidden.
                if ((this.lblDeletedData.Text == "True" | this.lblDeletedData.Text == rm.GetString("Grid_True", ci)))
                {
                    this.btn_Delete.Visible = false;
                }
                else if ((this.lblDeletedData.Text == "False" | this.lblDeletedData.Text == rm.GetString("Grid_False", ci)))
                {
                    this.btn_Restore.Visible = false;
                }

                // Replaces the raw True/False with its localized text for display.
                if (this.lblDeletedData.Text == "True")
                {
                    this.lblDeletedData.Text = rm.GetString("Grid_True", ci);
                }
                else if (this.lblDeletedData.Text == "False")
                {
                    this.lblDeletedData.Text = rm.GetString("Grid_False", ci);
                }

            }
        }
        catch
        {
        }

    }

    protected void btn_Save_Click(object sender, EventArgs e)
    {
        Response.Redirect("Organization_AddlWeekoff_Modify.aspx?AddlWeekoff_Id=" + this.intAddlWeekoffID);
    }

    protected void btn_Cancel_Click(object sender, EventArgs e)
    {
        Response.Redirect("Organization_AddlWeekoff.aspx");
    }

    /// <summary>
    /// Soft-deletes the record. The startup script alerts and then uses location.replace, so the
    /// deleted record's page is not left in browser history. Any failure is swallowed, with no
    /// message shown.
    /// </summary>
    protected void btn_Delete_Click(object sender, EventArgs e)
    {
        try
        {
            objAddlWeekOff.TemporaryDelete_AddlWeekoffInView(this.intAddlWeekoffID, auditEmpId);

            string jsmessage = "alert('" + rm.GetString("Alert_Deleted_Sucessfully", ci) + "');location.replace('Organization_AddlWeekoff.aspx');";
            Page.ClientScript.RegisterStartupScript(this.GetType(), "alertBox", jsmessage, true);
        }
        catch
        {
        }
    }

    protected void btn_Restore_Click(object sender, EventArgs e)
    {

        //checks once if the same day and weekoff is already present in view then the restore should not happen
        int i = 0;
        // A count above zero means a matching day and week already exist among "V" records, so the
        // restore is refused.
        i = objAddlWeekOff.CheckRestoreAddlWeekoff(intAddlWeekoffID, this.ViewState["Addl_WeekOff_Day"].ToString(), this.ViewState["Addl_WeekOff_Week"].ToString(), "V");
        if (i > 0)
        {
            lblError.Text = rm.GetString("Message_Cannot_Restore", ci);
            return;
        }

        objAddlWeekOff.Restore_AddlWeekoffInView(intAddlWeekoffID, auditEmpId);
        Response.Redirect("Organization_AddlWeekoff.aspx");
    }


    protected void btn_PermanentDelete_Click(object sender, EventArgs e)
    {
        try
        {
            // Removes the record permanently and shows the same alert and redirect as the soft
            // delete.
            objAddlWeekOff.PermanentDelete_AddlWeekoffInView(intAddlWeekoffID, auditEmpId);


            string jsmessage = "alert('" + rm.GetString("Alert_Deleted_Sucessfully", ci) + "');location.replace('Organization_AddlWeekoff.aspx');";
            Page.ClientScript.RegisterStartupScript(this.GetType(), "alertBox", jsmessage, true);
        }
        catch
        {
        }
    }

    private void LoadStrings(CultureInfo ci)
    {
        lbl_Level.Text = rm.GetString("LevelDetails_LevelName", ci);

        lbl_WeekDay.Text = rm.GetString("AdditionalWeeklyOff_SelectedWeek", ci);
        lbl_Weekoff.Text = rm.GetString("AdditionalWeeklyOff_WeeklyOffDay", ci);
        lbl_Header.Text = rm.GetString("Org_Additional_Weeklyoff", ci);
        btn_Save.Text = rm.GetString("btn_Modify", ci);

        // Two non-breaking spaces come before each button caption.
        btn_Cancel.Text = "&nbsp;&nbsp;" + rm.GetString("btn_Back", ci);
        btn_Delete.Text = "&nbsp;&nbsp;" + rm.GetString("btn_Delete", ci);
        btn_PermanentDelete.Text = "&nbsp;&nbsp;" + rm.GetString("btn_PermanentDelete", ci);
        btn_Restore.Text = "&nbsp;&nbsp;" + rm.GetString("btn_Restore", ci);
        lblDeleted.Text = rm.GetString("DeleteStatus", ci);
    }


    /// <summary>
    /// Checks right 49 for the user's group. modifyPrv shows Save, deletePrv shows Delete, and
    /// viewPrv decides access; a null or any value other than 1 counts as no. No rows, or an
    /// exception, leaves canView false, which redirects to the list page.
    /// </summary>
    private void UserRights()
    {
        bool canView = false;
        try
        {
            ds_Checkuser = objCheckUser.checkRights(49, Convert.ToInt32(Session["userGroup_Id"]), "");
            if (ds_Checkuser.Tables[0].Rows.Count > 0)
            {
                if ((!(ds_Checkuser.Tables[0].Rows[0]["modifyPrv"] == System.DBNull.Value)) && (Convert.ToInt32(ds_Checkuser.Tables[0].Rows[0]["modifyPrv"]) == 1))
                {
                    btn_Save.Visible = true;
                }
                else
                {
                    btn_Save.Visible = false;
                }

                if ((!(ds_Checkuser.Tables[0].Rows[0]["deletePrv"] == System.DBNull.Value)) && (Convert.ToInt32(ds_Checkuser.Tables[0].Rows[0]["deletePrv"]) == 1))
                {
                    btn_Delete.Visible = true;
                }
                else
                {
                    btn_Delete.Visible = false;
                }

                canView = !(ds_Checkuser.Tables[0].Rows[0]["viewPrv"] == System.DBNull.Value) && Convert.ToInt32(ds_Checkuser.Tables[0].Rows[0]["viewPrv"]) == 1;
            }
        }
        catch
        {
            canView = false;
            btn_Save.Visible = false;
            btn_Delete.Visible = false;
        }

        if (!canView)
        {
            Response.Redirect("Organization_AddlWeekoff.aspx");
        }
    }

    /// <summary>
    /// Returns the request's profile cast to DefaultProfile.
    /// </summary>
    protected global::System.Web.Profile.DefaultProfile Profile
    {
        get
        {
            return ((global::System.Web.Profile.DefaultProfile)(this.Context.Profile));
        }
    }

    protected ASP.global_asax ApplicationInstance
    {
        get
        {
            return ((ASP.global_asax)(this.Context.ApplicationInstance));
        }
    }
}

/*
 * Shows one grade record chosen by the Id query value and lets the user modify, delete, restore or
 * permanently delete it. Page_Load runs on every request. It first localizes texts and
 * stylesheets, then applies the user's rights, then narrows button visibility by user group and
 * delete status, and finally disables deletion when CountGrade reports a constraint. On postbacks
 * the click handlers run after Page_Load, so they rely on the GradeID, EmpId and rm it fills. Each
 * handler rechecks its constraint on the server before writing, then shows an alert and returns to
 * the grade list.
 */
using System;
using System.Web;
using System.Web.Configuration;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Text;
using DataAccessLayer;
using System.Data;
using System.Data.SqlClient;
using DataAccessLayer.App_Code;
using System.Globalization;
using System.Resources;
using Base;
using Rensator.Tools;
public partial class Masters_TA_UI_Master_GradeView : BasePage
{
    #region GlobalDeclaration
    GenericEventdata objGeneric = new GenericEventdata();
    Cls_CheckUser objCheckUser = new Cls_CheckUser();
    cls_Common objcommon = new cls_Common();
    DataSet ds_Checkuser = new DataSet();
    private ResourceManager rm;
    private CultureInfo ci;
    #endregion
    /// <summary>
    /// Set from the query string on every request, including postbacks, so the click handlers act
    /// on the same grade the page showed.
    /// </summary>
    int GradeID;
    int EmpId; 
    string gstrUserGroupName = string.Empty;
    protected HtmlLink stylebootstrap;
    protected HtmlLink stylefontawesome;
    protected HtmlLink styleAdminLTE;
    protected HtmlLink stylecustom;
    protected HtmlLink stylefonts;
    protected System.Web.UI.HtmlControls.HtmlHead Head1;
    protected Label lbl_GradeName1;
    protected Label lbl_GradeName;
    protected Label lbl_GradeLevel1;
    protected Label lbl_GradeLevel;
    protected Label lbl_DeleteStatus_Main;
    protected Label lbl_DeleteStatus;
    protected Label lbl_HeaderGrade;
    protected Button btn_Modify;
    protected Button btn_Delete;
    protected Button btn_Restore;
    protected Button btn_PermanentDelete;
    protected System.Web.UI.HtmlControls.HtmlForm form1;
    protected Button btn_Cancel;
    protected System.Web.UI.HtmlControls.HtmlGenericControl htmlGradeView;

    protected override void Page_Load(object sender, EventArgs e)
    {
        base.Page_Load(sender, e);
        //Loading ResourceManager Object
        string resourceFile = Convert.ToString(Session["Session_ActiveLanguage"]);
        // The resource base name comes from the session; every text below is read through this
        // manager with the current thread culture.
        rm = new ResourceManager(resourceFile, System.Reflection.Assembly.Load("App_GlobalResources"));
        //setting Culture
        ci = System.Threading.Thread.CurrentThread.CurrentCulture;

        //Load Language Strings
        LoadStrings(ci);

        // Passed as the acting employee to the delete and restore calls; a missing EmpAutoID
        // session value throws here before any rights check runs.
        EmpId = Convert.ToInt32(Session["EmpAutoID"].ToString());

        // UserRights may end the request by redirecting; it runs before the visibility rules
        // below, so those rules can only hide buttons it has shown.
        UserRights();
        loadcss();
        //Display JS confirm for delete
        btn_Delete.Attributes.Add("onclick", "return confirm('" + rm.GetString("Alert_ConfirmDelete", ci) + "')");

        // Convert.ToInt16 turns a missing Id into 0, and an Id outside the 16-bit range throws.
        GradeID = Convert.ToInt16(Request.QueryString["Id"]);
        gstrUserGroupName = Convert.ToString(Session["UserGroupName"]);
        // Only SuperAdmin sees the delete status, Restore and PermanentDelete; this overrides
        // whatever UserRights made visible.
        if (gstrUserGroupName != "SuperAdmin")
        {
            lbl_DeleteStatus_Main.Visible = false;
            lbl_DeleteStatus.Visible = false;
            btn_Restore.Visible = false;
            btn_PermanentDelete.Visible = false;
        }
        DataSet dataSet = new DataSet();
        dataSet = objGeneric.Getgrade(GradeID,gstrUserGroupName);
        if (dataSet.Tables.Count > 0 && dataSet.Tables[0].Rows.Count > 0)
        {
            lbl_GradeName.Text = HttpUtility.HtmlEncode(dataSet.Tables[0].Rows[0]["Grade_Name"].ToString());
            lbl_GradeLevel.Text = HttpUtility.HtmlEncode(dataSet.Tables[0].Rows[0]["Grade_Level"].ToString());
            lbl_DeleteStatus.Text = dataSet.Tables[0].Rows[0]["Isdeleted"].ToString();
            // Isdeleted may arrive as the raw bool text or as the localized grid text, so both
            // forms are accepted: a deleted grade hides Delete, and a live grade hides Restore.
            if (lbl_DeleteStatus.Text == "True" || lbl_DeleteStatus.Text == rm.GetString("Grid_True", ci))
            {
                btn_Delete.Visible = false;
            }
            else if (lbl_DeleteStatus.Text == "False" || lbl_DeleteStatus.Text == rm.GetString("Grid_False", ci))
            {
                btn_Restore.Visible = false;
           }
            // Raw True/False text is then replaced by its localized form; text that is already
            // localized is left unchanged.
            if(lbl_DeleteStatus.Text == "True")
            {
                lbl_DeleteStatus.Text = rm.GetString("Grid_True", ci);
            }else if(lbl_DeleteStatus.Text == "False")
            {
                lbl_DeleteStatus.Text=rm.GetString("Grid_False", ci);
            }
        }
        dataSet.Dispose();
        // The Restore and PermanentDelete confirm prompts are set only on the first request;
        // OnClientClick keeps its value across postbacks through view state.
        if (!IsPostBack)
        {
            objcommon.menu("EmployeeMaster", "228");
            btn_Restore.OnClientClick = "return confirm('" + rm.GetString("Alert_Areyousuretorestore", ci) + "')";
            btn_PermanentDelete.OnClientClick = "return confirm('" + rm.GetString("Alert_AreyouwantDeleteRecordPermanently", ci) + "')";
        }
        // Any positive count disables both delete buttons; the handlers check it again because the
        // count can change between rendering and the click.
        int IsConstraint = objGeneric.CountGrade(GradeID);
        if (IsConstraint > 0)
        {
            btn_Delete.Enabled = false;
            btn_PermanentDelete.Enabled = false;
        }
    }

    #region btn_Modify_Click
    protected void btn_Modify_Click(object sender, EventArgs e)
    {
        // GradeID holds the value parsed in Page_Load, so the modify page receives the same Id.
        Response.Redirect("TA_UI_Master_GradeModify.aspx?Id=" + GradeID);
    }
    #endregion
    #region btn_Delete_Click
    protected void btn_Delete_Click(object sender, EventArgs e)
    {
        int IsConstraint = objGeneric.CountGrade(GradeID);
        if (IsConstraint > 0)
        {
            Message(rm.GetString("Message_Grade_Cannot_Deleted", ci));
        }
        else
        {
            // The grade id is sent as a string with EmpId as the actor; MessageWithRedirect shows
            // the alert and then returns to the list.
            objGeneric.TemporaryDeleteGrade(GradeID.ToString(), EmpId);
            base.MessageWithRedirect(rm.GetString("Alert_Gradedeletedsuccessfully", ci), "TA_UI_Master_GradeList.aspx");
        }
    }
    #endregion
    #region btn_Cancel_Click
    protected void btn_Cancel_Click(object sender, EventArgs e)
    {
        Response.Redirect("TA_UI_Master_GradeList.aspx");
    }
    #endregion
    #region btn_Restore_Click

    protected void btn_Restore_Click(object sender, EventArgs e)
    {
        // Restore is refused when CheckGradeName_Update returns a positive count for this grade.
        int IsConstraint = objGeneric.CheckGradeName_Update(GradeID);
        if (IsConstraint > 0)
        {
            Message(rm.GetString("Message_Cannot_Restore", ci));
        }
        else
        {
            objGeneric.RestoreGrade(GradeID.ToString(), EmpId);
            base.MessageWithRedirect(rm.GetString("Alert_Graderestoredsuccessfully", ci), "TA_UI_Master_GradeList.aspx");
        }
    }
    #endregion
    #region btn_PermanentDelete_Click

    protected void btn_PermanentDelete_Click(object sender, EventArgs e)
    {
        int IsConstraint = objGeneric.CountGrade(GradeID);
        if (IsConstraint > 0)
        {
            Message(rm.GetString("Message_Grade_Cannot_Deleted", ci));
        }
        else
        {
            objGeneric.PermanentDeleteGrade(GradeID.ToString(), EmpId);
            base.MessageWithRedirect(rm.GetString("Alert_Gradedeletedsuccessfully", ci), "TA_UI_Master_GradeList.aspx");
        }
    }
    #endregion

    //Load Language specific 
    private void LoadStrings(CultureInfo ci)
    {
        //Label Text
        lbl_GradeName1.Text = rm.GetString("Grade_GradeName", ci);
        lbl_GradeLevel1.Text = rm.GetString("Grade_GradeLevel", ci);

        lbl_HeaderGrade.Text = rm.GetString("Masters_Generic_Grade", ci);

        //Button Text
        btn_Modify.Text = rm.GetString("btn_Modify", ci);
        // These captions get two non-breaking space entities in front of the resource text; the
        // Modify caption does not.
        btn_Delete.Text = "&nbsp;&nbsp;" + rm.GetString("btn_Delete", ci);
        btn_Cancel.Text = "&nbsp;&nbsp;" + rm.GetString("btn_Back", ci);
        btn_Restore.Text = "&nbsp;&nbsp;" + rm.GetString("btn_Restore", ci);
        btn_PermanentDelete.Text = "&nbsp;&nbsp;" + rm.GetString("btn_PermanentDelete", ci);
        //DeleteStatus
        lbl_DeleteStatus_Main.Text = rm.GetString("DeleteStatus", ci);
    }

    #region UserRights
    /// <summary>
    /// Looks up the rights row for page 228 and the session's user group. viewPrv must be exactly
    /// 1; a null or any other value sends the user back to the grade list. With no row at all, the
    /// user goes to the landing page.
    /// </summary>
    private void UserRights()
    {
        ds_Checkuser = objCheckUser.checkRights(228, Convert.ToInt32(Session["userGroup_Id"]), "");
        if (ds_Checkuser.Tables[0].Rows.Count > 0)
        {
            if (ds_Checkuser.Tables[0].Rows[0]["viewPrv"] == DBNull.Value || Convert.ToInt32(ds_Checkuser.Tables[0].Rows[0]["viewPrv"]) != 1)
            {
                Response.Redirect("TA_UI_Master_GradeList.aspx");
            }
            // modifyPrv and deletePrv follow the same rule: only a value of 1 shows the buttons.
            // deletePrv controls Delete, PermanentDelete and Restore together.
            if (!(ds_Checkuser.Tables[0].Rows[0]["modifyPrv"] == DBNull.Value || Convert.ToInt32(ds_Checkuser.Tables[0].Rows[0]["modifyPrv"]) != 1))
            {
                btn_Modify.Visible = true;
            }
            else
            {
                btn_Modify.Visible = false;
            }
            if (!(ds_Checkuser.Tables[0].Rows[0]["deletePrv"] == DBNull.Value || Convert.ToInt32(ds_Checkuser.Tables[0].Rows[0]["deletePrv"]) != 1))
            {
                btn_Delete.Visible = true;
                btn_PermanentDelete.Visible = true;
                btn_Restore.Visible = true;
            }
            else
            {
                btn_Delete.Visible = false;
                btn_PermanentDelete.Visible = false;
                btn_Restore.Visible = false;
            }
        }
        else
        {
            Response.Redirect("MasterLandingPage.aspx");
        }
    }
    #endregion
    /// <summary>
    /// Sets the page's dir attribute from the Direction resource and chooses left-to-right or
    /// right-to-left stylesheets; fonts.css is the same in both cases.
    /// </summary>
    private void loadcss()
    {
        string resourceFile;
        resourceFile = Convert.ToString(Session["Session_ActiveLanguage"]);

        //Loading ResourceManager Object
        rm = new ResourceManager(resourceFile, System.Reflection.Assembly.Load("App_GlobalResources"));
        CultureInfo ci;
        //setting Culture
        ci = System.Threading.Thread.CurrentThread.CurrentCulture;
        htmlGradeView.Attributes.Add("dir", rm.GetString("Direction", ci));

        // Only the exact name Resources.Resource_AR selects the -rtl stylesheet variants; any
        // other resource name gets the default ones.
        if (resourceFile == "Resources.Resource_AR")
        {
            //Right to left
            //Bootstrap css
            stylebootstrap.Href = "../bootstrap/css/bootstrap-rtl.min.css";
            stylefontawesome.Href = "../bootstrap/font-awesome/css/font-awesome-rtl.css";
            styleAdminLTE.Href = "../dist/css/AdminLTE.min-rtl.css";
            stylecustom.Href = "../dist/css/custom-rtl.css";
            stylefonts.Href = "../dist/css/fonts.css";

        }
        else
        {
            //Bootstrap css
            stylebootstrap.Href = "../bootstrap/css/bootstrap.min.css";
            stylefontawesome.Href = "../bootstrap/font-awesome/css/font-awesome.css";
            styleAdminLTE.Href = "../dist/css/AdminLTE.min.css";
            stylecustom.Href = "../dist/css/custom.css";
            stylefonts.Href = "../dist/css/fonts.css";
        }
    }
}

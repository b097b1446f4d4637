/*
 * Returns, as XML, the child levels of the level chosen on the client, together with the
 * designation, PFESI and reporting-person tables. Page_Load stores the choice in session and calls
 * setLevel1. setLevel1 filters the hierarchy cached in Session["OrgLevels"] by ParentId and adds
 * the other tables, which are keyed on Session["TopLevel"]. The XML is written only when the first
 * table added has rows.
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

public partial class Masters_TA_UI_Master_getOrg : Base.BasePage
{
    cls_Common objcommon = new cls_Common();
    EmployeeEventData objEmployee = new EmployeeEventData();
    PayrollConfigurationEventData objPayrollEvent = new PayrollConfigurationEventData();
    protected override void Page_Load(object sender, EventArgs e)
    {
        base.Page_Load(sender, e);
        // Only when ctr is 1 is TopLevel set or cleared; TopLevel keys the designation and PFESI
        // lookups.
        int isForShifts = Convert.ToInt16(Request.QueryString["ctr"]);
        // "Select" means no level was chosen, so rows with ParentId -1 are returned and the parent
        // id comes from ses instead.
        if (Request.QueryString["level"] != "Select")
        {
            int levelID = Convert.ToInt16(Request.QueryString["level"]);
            Session["parentLevelId"] = levelID;
            Session["GETOrgParentID"] = levelID;
            if (isForShifts == 1)
            {
                Session["TopLevel"] = levelID;
            }
            setLevel1(levelID);
        }
        else
        {
            if (isForShifts == 1)
            {
                Session["TopLevel"] = null;
            }
            Session["parentLevelId"] = null; int levelID = Convert.ToInt16(Request.QueryString["ses"]);
            Session["parentLevelId"] = levelID;
            setLevel1(-1);
        }

    }


    private DataSet fillDesignationddl(int levelID)
    {
        DataSet ds = new DataSet();

        ds = objEmployee.select_Designationdetails(levelID);
        return ds;
    }

    /// <summary>
    /// Reads PFESI policy rows for a level by sending tag "S" through InsertPFESIPolicyDetails.
    /// </summary>
    private DataSet fillPFESIdll(int levelID)
    {
        DataSet ds = new DataSet();

        Hashtable htPFESI = new Hashtable();

        htPFESI.Add("@tag", "S");
        htPFESI.Add("@LevelID", levelID);
        ds = objPayrollEvent.InsertPFESIPolicyDetails(htPFESI);
        return ds;
    }

    protected void setLevel1(int para1)
    {
        cls_master_levels bllLevels = new cls_master_levels();
        DataSet getOrgLevel = new DataSet();

        if (Session["OrgLevels"] != null)
        {
            getOrgLevel = (DataSet)Session["OrgLevels"];
        }


        DataSet ds = new DataSet();
        
        #region Org Levels
        if (getOrgLevel.Tables.Count > 0 && getOrgLevel.Tables[0].Rows.Count > 0)
        {
           
            // Example: para1 5 keeps rows with ParentId 5. The filtered copy is added only if it
            // has rows, so Tables[0] may turn out to be the Designation table.
            getOrgLevel.Tables[0].DefaultView.RowFilter = "ParentId= '" + para1 + "'";
            getOrgLevel.Tables[0].DefaultView.ToTable().TableName = "Org";
            if (getOrgLevel.Tables[0].DefaultView.ToTable().Rows.Count > 0)
            {
                
                ds.Tables.Add(getOrgLevel.Tables[0].DefaultView.ToTable());
            }
           
        }
        #endregion
        #region Designation
        
        // A missing TopLevel converts to 0.
        DataTable dtDesg = fillDesignationddl(Convert.ToInt16(Session["TopLevel"])).Tables[0];
        

       
        dtDesg.TableName = "Designation";
        // A DataTable can belong to only one DataSet, and dtDesg still belongs to the set returned
        // by fillDesignationddl, so a copy is added.
        ds.Tables.Add(dtDesg.Copy());
        #endregion
        #region PFESI
         DataTable dtPFESI = fillPFESIdll(Convert.ToInt16(Session["TopLevel"])).Tables[0];
        dtPFESI.TableName = "PFESI";
        ds.Tables.Add(dtPFESI.Copy());
        #endregion

        int desgId=0;
        
        
        if (Session["DesignationId_modify"] != string.Empty)
            desgId = Convert.ToInt32(Session["DesignationId_modify"]);
        // Narrows dtDesg to the chosen designation; the reporting table is added only when this
        // filter matches a row and SelectReportingPerson returns rows.
        dtDesg.DefaultView.RowFilter = "TitleId= '" + desgId + "'";

        #region ReportingPerson
        
        DataSet dsReport = new DataSet();
        dsReport = objEmployee.SelectReportingPerson(desgId);
        if (dsReport.Tables[0].Rows.Count > 0  && dtDesg.Rows.Count > 0  && dtDesg.DefaultView.ToTable().Rows.Count > 0)
        {
            
            DataTable dtReport = new DataTable();
            dtReport = dsReport.Tables[0];
            dtReport.TableName = "Person";
            ds.Tables.Add(dtReport.Copy());
            

        }
        #endregion

        if (ds != null && ds.Tables.Count > 0 && ds.Tables[0].Rows.Count > 0)
        {
            Response.Clear();
            Response.ContentType = "text/xml";
            Response.Write(ds.GetXml());
            // End stops the page from rendering its own markup after the XML.
            Response.End();
            getOrgLevel.Dispose();
        }

    }
}

/*
 * Builds an HTML table fragment with one shift dropdown per day and writes it as the entire
 * response, so a caller can load it into an existing page. The shift list is loaded first from the
 * session's user group and rights, and that data set feeds every dropdown. The day count comes
 * from the Daily query value and is also kept in session.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

/// <summary>
/// Remote Pages To Bind Shift Dropdown.
/// 
/// </summary>

public partial class Masters_RemoteDaily : System.Web.UI.Page
{

    /// <summary>
    /// Filled at the start of Page_Load; CreateDailyPattern reads its first table, so filldataset
    /// must run before it.
    /// </summary>
    DataSet ds_Shift = new DataSet();
    ShiftPatternEventData objShiftPattern = new ShiftPatternEventData();
    string patterntype;
    protected void Page_Load(object sender, EventArgs e)
    {

        ds_Shift = filldataset();
        CreateDailyPattern();
        patterntype = Convert.ToString(Request.QueryString["patterntype"]);
        if (patterntype == "Daily")
        {
            insertDailyPattern();
        }
        if (patterntype == "Weekly")
        {
            insertWeeklyPattern();
        }
        if (patterntype == "Fortnightly")
        {
            insertFortnightPattern();
        }
        if (patterntype == "Fortnightly")
        {
            insertMothlyPattern();
        }
    }
    public void CreateDailyPattern()
    {

        // A missing Daily value converts to 0, which gives an empty table. A non-numeric value
        // throws FormatException.
        int numberofdays = Convert.ToInt16(Request.QueryString["Daily"]);
        Session["NumberofDays"] = numberofdays;
        System.Text.StringBuilder sb = new System.Text.StringBuilder();
        sb.Append("<table>");
        // The loop runs from 1 to numberofdays inclusive. For example, Daily=3 gives rows Day 1 to
        // Day 3 with selects ddl_DPattern1 to ddl_DPattern3.
        for (int i = 1; i < numberofdays + 1; i++)
        {
            string selectid = "ddl_DPattern" + i;
            sb.Append("<tr>");
            sb.Append("<td class='td' width='30%'>Day " + i + " </td> ");
            sb.Append("<td width='50%'> <select id='" + selectid + "' name='" + selectid + "' class='dlist1'>");
            int j;
            for (j = 0; j < ds_Shift.Tables[0].Rows.Count; j++)
            {
                // Every select gets the same option list: Shift_Id as the value and the
                // HTML-encoded Shift_Name as the text.
                sb.Append("<option value=" + Convert.ToInt16(ds_Shift.Tables[0].Rows[j]["Shift_Id"]) + ">" + HttpUtility.HtmlEncode(Convert.ToString(ds_Shift.Tables[0].Rows[j]["Shift_Name"])) + "</option> ");
            }
            sb.Append("</select></td>");
            sb.Append("</tr>");
        }
        sb.Append("</table>");
        // Clearing first discards any page markup, so only the table fragment is sent before the
        // request is ended.
        Response.Clear();
        Response.Write(sb);
        Response.End();

    }


    public DataSet filldataset()
    {
        DataSet dsLeave = new DataSet();
        // The session's user group name and level rights are passed as strings, with 0 as the
        // third argument.
        dsLeave = objShiftPattern.SelectShift(Convert.ToString(Session["UserGroupName"]), Convert.ToString(Session["LevelRights"]), 0);
        return dsLeave;
    }


    /// <summary>
    /// Shift Pattern Daily 
    /// </summary>
    /// 

    private void insertDailyPattern()
    {

    }

    private void insertWeeklyPattern()
    {
    }

    private void insertFortnightPattern()
    {

    }

    private void insertMothlyPattern()
    {

    }
}

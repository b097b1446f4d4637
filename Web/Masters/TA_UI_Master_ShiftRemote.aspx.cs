/*
 * Returns HTML fragments for picking shifts, chosen by the exact, case-sensitive "Pattern" query
 * value. Page_Load fills ds_Shift through filldataset before branching, so the weekly, fortnightly
 * and monthly builders can fill every select from ds_Shift.Tables[0]. The daily builder uses no
 * shift data and offers a fixed 1 to 6 list. Each builder ends the response, so later checks and
 * the menu call run only when Pattern matches none of the four values. The three grids give 7, 15
 * and 30 selects, numbered in their ids from 1.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Text;
using System.Threading;
using System.Globalization;
using System.Resources;
using System.Reflection;

public partial class Masters_TA_UI_Master_ShiftRemote : Base.BasePage
{
    /// <summary>
    /// Source of the shift list that filldataset queries.
    /// </summary>
    ShiftPatternEventData objShiftPattern = new ShiftPatternEventData();
    /// <summary>
    /// Replaced on every request by filldataset.
    /// </summary>
    DataSet ds_Shift = new DataSet();
    cls_Common objCommon = new cls_Common();
    private ResourceManager rm;
    private CultureInfo ci;


    protected override void Page_Load(object sender, EventArgs e)
    {
        base.Page_Load(sender, e);
        String resourceFile = Convert.ToString(Session["Session_ActiveLanguage"]);
        rm = new ResourceManager(resourceFile, Assembly.Load("App_GlobalResources"));
        ci = Thread.CurrentThread.CurrentCulture;

        string Pattern = Convert.ToString(Request.QueryString["Pattern"]);
        // Runs on every request, including Daily and unmatched patterns, before any branch.
        this.ds_Shift = this.filldataset();
        if (Pattern == "Daily")
        {
            this.DailyPattern();
        }

        if (Pattern == "Weekly")
        {
            this.CreateWeeklyTable();
        }

        if (Pattern == "Fortnightly")
        {
            this.CreateForNigthTable();
        }

        if (Pattern == "Monthly")
        {
            this.createMonthlyTable();
        }

        // Reached only on requests that did not end in a builder.
        if (!Page.IsPostBack)
        {
            objCommon.menu("ShiftMaster", "69");
        }
    }

    private void DailyPattern()
    {
        StringBuilder strbuild = new StringBuilder();
        strbuild.Append("<table>");
        strbuild.Append("<tr>");
        strbuild.Append("<td class='td'>");
        strbuild.Append("Number of Days");
        strbuild.Append("</td>");
        strbuild.Append("<td class='td'>");
        // Only options 1 to 6 carry values. The "-Select-" option has no value attribute.
        strbuild.Append("<select id='sel_daily' class='dlist' onchange='AjaxDvia(" + rm.GetString("Alert_Errorretrievingdata", ci) + ");'>");
        strbuild.Append("<option >-Select-</option>");
        strbuild.Append("<option value='1'>1</option>");
        strbuild.Append("<option value='2'>2</option>");
        strbuild.Append("<option value='3'>3</option>");
        strbuild.Append("<option value='4'>4</option>");
        strbuild.Append("<option value='5'>5</option>");
        strbuild.Append("<option value='6'>6</option>");
        strbuild.Append("</select>");
        strbuild.Append("</td>");
        strbuild.Append("</tr>");
        // Discards buffered output so the body holds only this fragment.
        Response.Clear();
        Response.Write(strbuild);
        Response.End();
    }

    private void CreateWeeklyTable()
    {
        StringBuilder strbuild = new StringBuilder();
        strbuild.Append("<table>");
        // One row per day 1 to 7, with select ids ddl_WeeklyPattern1 to ddl_WeeklyPattern7.
        for (int Days_count = 1; Days_count <= 7; Days_count++)
        {
            string ddl_name = "ddl_WeeklyPattern" + Days_count;
            strbuild.Append("<tr>");
            strbuild.Append("<td class='td' width='30%'>Day " + Days_count + " </td> ");
            strbuild.Append("<td width='50%'> <select id='" + ddl_name + "' name='" + ddl_name + "' class='dlist'>");
            for (int i = 0; i < ds_Shift.Tables[0].Rows.Count; i++)
            {
                // The option value is Shift_Id through Convert.ToInt16, which throws for ids above
                // 32767. The shift name is HTML-encoded before writing.
                strbuild.Append("<option value=" + Convert.ToInt16(ds_Shift.Tables[0].Rows[i]["Shift_Id"]) + ">" + HttpUtility.HtmlEncode(Convert.ToString(ds_Shift.Tables[0].Rows[i]["Shift_Name"])) + "</option> ");
            }
            strbuild.Append("</select></td>");
            strbuild.Append("</tr>");
        }
        strbuild.Append("</table>");

        Response.Write(strbuild);
        Response.End();
    }

    private void CreateForNigthTable()
    {
        StringBuilder strbuild = new StringBuilder();
        strbuild.Append("<table cellpadding='0' cellspacing='0' width='400px'>");
        // A leading row of three empty cells precedes the picker rows.
        strbuild.Append("<tr> <td class='td'></td> <td class='td'></td> <td class='td'></td></tr> ");
        // Five rows of three pickers give fifteen selects. The day label counts on across the rows,
        // so row 2 shows 4, 5 and 6, and row 5 shows 13, 14 and 15.
        for (int h = 1; h <= 5; h++)
        {
            strbuild.Append("<tr>");
            strbuild.Append("<td class='td'>");
            for (int Days_count = 1; Days_count <= 3; Days_count++)
            {
                // Each select has its own number, so the fifteen selects carry ids
                // ddl_ForthNight1 to ddl_ForthNight15.
                string ddl_name = "ddl_ForthNight" + ((h - 1) * 3 + Days_count);
                strbuild.Append("<td class='td'>Day " + ((h - 1) * 3 + Days_count) + " </td> ");
                strbuild.Append("<td> <select id='" + ddl_name + "' name='" + ddl_name + "' class='dlist'>");
                // Every one of the fifteen selects lists the same shifts in row order.
                for (int i = 0; i < ds_Shift.Tables[0].Rows.Count; i++)
                {
                    strbuild.Append("<option value=" + Convert.ToInt16(ds_Shift.Tables[0].Rows[i]["Shift_Id"]) + ">" + HttpUtility.HtmlEncode(Convert.ToString(ds_Shift.Tables[0].Rows[i]["Shift_Name"])) + "</option> ");
                }
                strbuild.Append("</select> </td>");
            }
            strbuild.Append("</td>");
            strbuild.Append("</tr>");
        }
        strbuild.Append("</table>");

        Response.Write(strbuild);
        Response.End();

    }

    private void createMonthlyTable()
    {
        StringBuilder strbuild = new StringBuilder();
        strbuild.Append("<table cellpadding='0' cellspacing='0' width='400px'>");
        strbuild.Append("<tr> <td class='td'></td> <td class='td'></td> <td class='td'></td></tr> ");
        // Ten rows of three pickers give thirty selects. The labels count on across the rows, so row
        // 10 shows 28, 29 and 30.
        for (int h = 1; h <= 10; h++)
        {
            strbuild.Append("<tr>");
            strbuild.Append("<td class='td'>");
            for (int Days_count = 1; Days_count <= 3; Days_count++)
            {
                // Numbering runs across rows. For example, h=4 and Days_count=2 give (4-1)*3+2 =
                // 11, so ddl_Monthly11.
                string ddl_name = "ddl_Monthly" + ((h - 1) * 3 + Days_count);
                strbuild.Append("<td class='td'>Day " + ((h - 1) * 3 + Days_count) + " </td> ");
                // Each select carries its own id and name, numbered from 1 to 30 across all ten
                // rows.
                strbuild.Append("<td> <select id='" + ddl_name + "' name='" + ddl_name + "' class='dlist'>");
                // With no shift rows, each select is written empty.
                for (int i = 0; i < ds_Shift.Tables[0].Rows.Count; i++)
                {
                    strbuild.Append("<option value=" + Convert.ToInt16(ds_Shift.Tables[0].Rows[i]["Shift_Id"]) + ">" + HttpUtility.HtmlEncode(Convert.ToString(ds_Shift.Tables[0].Rows[i]["Shift_Name"])) + "</option> ");
                }
                strbuild.Append("</select> </td>");
            }
            strbuild.Append("</td>");
            strbuild.Append("</tr>");
        }
        strbuild.Append("</table>");

        Response.Write(strbuild);
        Response.End();

    }

    /// <summary>
    /// Passes the session's UserGroupName and LevelRights as strings, plus 0, to SelectShift and
    /// returns the DataSet unchanged. The builders read Tables[0], so the result must hold at least
    /// one table.
    /// </summary>
    public DataSet filldataset()
    {
        // Convert.ToString turns a missing session entry into an empty string rather than null.
        DataSet ds_shift1 = objShiftPattern.SelectShift(Convert.ToString(Session["UserGroupName"]), Convert.ToString(Session["LevelRights"]), 0);
        return ds_shift1;
    }
}

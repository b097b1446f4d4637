/*
 * Answers background requests from the manual time entry screen. It returns either the punch types
 * or the terminals of one entrance as XML, choosing the list by the strType and TerminalType query
 * values. On the first, non-postback request it loads rows from the data objects held in the
 * fields. For punch types it swaps known English labels for localized text. It renames the table
 * so the caller can tell the lists apart, writes the XML or the word "Fail", and ends the
 * response. Query values that match no branch write nothing, so the page renders as usual.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Data;
using EvolutionWebEmp;

public partial class Transactions_AjaxManualTimeEntry : Base.BasePage
{
    #region "Properties"
    private System.Resources.ResourceManager rm;
    private System.Globalization.CultureInfo ci;
    EntranceEventData objEntrance = new EntranceEventData();
    PunchTypesEventdata objPunchTypes = new PunchTypesEventdata();
    #endregion

    protected override void Page_Load(object sender, EventArgs e)
    {
        base.Page_Load(sender, e);
        // The session's active language is used as the resource base name, so each request reads
        // strings for the language the user chose.
        string rmCulture = Convert.ToString(Session["Session_ActiveLanguage"]);
        rm = new System.Resources.ResourceManager(rmCulture, System.Reflection.Assembly.Load("App_GlobalResources"));
        ci = System.Threading.Thread.CurrentThread.CurrentCulture;
        // Only the first request answers. A postback skips all of this and the page renders its
        // normal markup.
        if (!IsPostBack)
        {
            DataSet PunchTypes = new DataSet();
            int EntranceID = 0;
            // An empty value or the "-Select-" placeholder keeps EntranceID at 0. For example,
            // EntranceId=7 gives 7.
            if (Request.QueryString["EntranceId"] != "" && Request.QueryString["EntranceId"] != "-Select-")
            {
                EntranceID = Convert.ToInt32(Request.QueryString["EntranceId"]);
            }
            string strType = Request.QueryString["strType"].ToString();
            string TerminalType = Request.QueryString["TerminalType"].ToString();
            // The punch type query takes the codes "I" and "O", while the terminal query further
            // down takes "In" and "Out".
            if (strType == "PunchTypes")
            {
                if (TerminalType == "I")
                {
                    DataSet dtsPunch = new DataSet();
                    dtsPunch = objPunchTypes.Select_PunchTypeDetailsByTerminalId(Convert.ToInt32(EntranceID), "I");
                    // Each row's English PunchType label is replaced with the resource text for
                    // the current culture. A label outside the twelve checked here is left as it
                    // came from the query.
                    foreach (DataRow row in dtsPunch.Tables[0].Rows)
                    {
                        string PunchType = row["PunchType"].ToString();
                        if (PunchType == "In")
                        {
                            row["PunchType"] = rm.GetString("PunchType_In", ci);
                        }
                        else if (PunchType == "Out")
                            row["PunchType"] = rm.GetString("PunchType_Out", ci);
                        else if (PunchType == "Shift In")
                            row["PunchType"] = rm.GetString("PunchType_ShiftIn", ci);
                        else if (PunchType == "Shift Out")
                            row["PunchType"] = rm.GetString("PunchType_ShiftOut", ci);
                        else if (PunchType == "Break In")
                            row["PunchType"] = rm.GetString("PunchType_BreakIn", ci);
                        else if (PunchType == "Break Out")
                            row["PunchType"] = rm.GetString("PunchType_BreakOut", ci);
                        else if (PunchType == "Lunch In")
                            row["PunchType"] = rm.GetString("PunchType_LunchIn", ci);
                        else if (PunchType == "Lunch Out")
                            row["PunchType"] = rm.GetString("PunchType_LunchOut", ci);
                        else if (PunchType == "In Duty")
                            row["PunchType"] = rm.GetString("PunchType_InDuty", ci);
                        else if (PunchType == "Out Duty")
                            row["PunchType"] = rm.GetString("PunchType_OutDuty", ci);
                        else if (PunchType == "Official In")
                            row["PunchType"] = rm.GetString("PunchType_OfficialIn", ci);
                        else if (PunchType == "Official Out")
                            row["PunchType"] = rm.GetString("PunchType_OfficialOut", ci);
                    }
                    // GetXml writes each row as an element named after its table. Renaming it to
                    // InPunchTypes tells the caller which list it received, and the name must
                    // match what that caller looks for.
                    dtsPunch.Tables[0].TableName = "InPunchTypes";
                    if (dtsPunch.Tables["InPunchTypes"].Rows.Count > 0)
                    {
                        // Clear drops any page output already buffered so the body holds only the
                        // XML. Response.End then stops the request, so no page markup is appended
                        // and the Terminals check below is not reached.
                        Response.Clear();
                        Response.ContentType = "text/xml";
                        Response.Write(dtsPunch.GetXml());
                        dtsPunch.Dispose();
                        Response.End();
                    }
                    else
                    {
                        // With no rows the body is the plain word "Fail", not XML, even though the
                        // content type says XML. Callers must test for that text before parsing.
                        Response.Clear();
                        Response.ContentType = "text/xml";
                        Response.Write("Fail");
                        Response.End();
                    }
                }
                else if (TerminalType == "O")
                {
                    // This mirrors the inbound branch, using the code "O" and the table name
                    // OutPunchTypes.
                    DataSet dtsPunch = new DataSet();
                    dtsPunch = objPunchTypes.Select_PunchTypeDetailsByTerminalId(Convert.ToInt32(EntranceID), "O");
                    foreach (DataRow row in dtsPunch.Tables[0].Rows)
                    {
                        string PunchType = row["PunchType"].ToString();
                        if (PunchType == "In")
                            row["PunchType"] = rm.GetString("PunchType_In", ci);
                        else if (PunchType == "Out")
                            row["PunchType"] = rm.GetString("PunchType_Out", ci);
                        else if (PunchType == "Shift In")
                            row["PunchType"] = rm.GetString("PunchType_ShiftIn", ci);
                        else if (PunchType == "Shift Out")
                            row["PunchType"] = rm.GetString("PunchType_ShiftOut", ci);
                        else if (PunchType == "Break In")
                            row["PunchType"] = rm.GetString("PunchType_BreakIn", ci);
                        else if (PunchType == "Break Out")
                            row["PunchType"] = rm.GetString("PunchType_BreakOut", ci);
                        else if (PunchType == "Lunch In")
                            row["PunchType"] = rm.GetString("PunchType_LunchIn", ci);
                        else if (PunchType == "Lunch Out")
                            row["PunchType"] = rm.GetString("PunchType_LunchOut", ci);
                        else if (PunchType == "In Duty")
                            row["PunchType"] = rm.GetString("PunchType_InDuty", ci);
                        else if (PunchType == "Out Duty")
                            row["PunchType"] = rm.GetString("PunchType_OutDuty", ci);
                        else if (PunchType == "Official In")
                            row["PunchType"] = rm.GetString("PunchType_OfficialIn", ci);
                        else if (PunchType == "Official Out")
                            row["PunchType"] = rm.GetString("PunchType_OfficialOut", ci);
                    }
                    dtsPunch.Tables[0].TableName = "OutPunchTypes";
                    if (dtsPunch.Tables["OutPunchTypes"].Rows.Count > 0)
                    {
                        Response.Clear();
                        Response.ContentType = "text/xml";
                        Response.Write(dtsPunch.GetXml());
                        dtsPunch.Dispose();
                        Response.End();
                    }
                    else
                    {
                        Response.Clear();
                        Response.ContentType = "text/xml";
                        Response.Write("Fail");
                        Response.End();
                    }
                }
            }
            // Terminal lists are the entrance's in or out detail rows, fetched with "In" or "Out"
            // and sent back under InTerminals or OutTerminals.
            if (strType == "Terminals")
            {
                if (TerminalType == "I")
                {
                    PunchTypes = objEntrance.SelectEntranceINOUTDetailsByIDview(Convert.ToInt32(EntranceID), "In");
                    PunchTypes.Tables[0].TableName = "InTerminals";
                    if (PunchTypes.Tables["InTerminals"].Rows.Count > 0)
                    {
                        Response.Clear();
                        Response.ContentType = "text/xml";
                        Response.Write(PunchTypes.GetXml());
                        PunchTypes.Dispose();
                        Response.End();
                    }
                    else
                    {
                        Response.Clear();
                        Response.ContentType = "text/xml";
                        Response.Write("Fail");
                        Response.End();
                    }
                }
                else if (TerminalType == "O")
                {
                    PunchTypes = objEntrance.SelectEntranceINOUTDetailsByIDview(Convert.ToInt32(EntranceID), "Out");
                    PunchTypes.Tables[0].TableName = "OutTerminals";
                    // Tables[0] is the same table that was just renamed to OutTerminals, so this
                    // checks the same rows that the inbound branch checks by name.
                    if (PunchTypes.Tables[0].Rows.Count > 0)
                    {
                        Response.Clear();
                        Response.ContentType = "text/xml";
                        Response.Write(PunchTypes.GetXml());
                        PunchTypes.Dispose();
                        Response.End();
                    }
                    else
                    {
                        Response.Clear();
                        Response.ContentType = "text/xml";
                        Response.Write("Fail");
                        Response.End();
                    }
                }
            }
        }
    }
}

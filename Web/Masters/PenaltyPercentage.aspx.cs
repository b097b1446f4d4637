/*
 * Answers a request that carries a CompanyID in its query string by writing one flat,
 * dollar-separated text of penalty time windows and day values for that company and then ending
 * the response. Page_Load first checks the user's rights, which can redirect and stop the request;
 * only on a first, non-postback request with a non-empty CompanyID does it call GenerateControls.
 * GenerateControls loads a DataSet for the company and walks its first table row by row, appending
 * each field to the ConcatenateString field. It replaces null columns with "00:00" for times and
 * "0" for days. If no data comes back, the body is just "Fail".
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Resources;
using System.Globalization;

public partial class Masters_PenaltyPercentage : Base.BasePage
{
    #region variable Declaration

    /// <summary>
    /// Set from the query string on first load and passed straight to GenerateControls; it keeps
    /// its default of 0 on postbacks or when the query value is missing.
    /// </summary>
    int CompanyID;
    /// <summary>
    /// Replaced by the result of checkRights in UserRights; the initial empty DataSet is never
    /// read.
    /// </summary>
    DataSet ds_Checkuser = new DataSet();
    Cls_CheckUser objCheckUser = new Cls_CheckUser();
    /// <summary>
    /// Built in every Page_Load from the session language name, so it is available before any
    /// handler that needs localized text.
    /// </summary>
    private ResourceManager rm;
    private CultureInfo ci;

    #endregion
    #region Page Load

    /// <summary>
    /// Runs on every request; the output below is produced only on the first load, never on a
    /// postback.
    /// </summary>
    protected override void Page_Load(object sender, EventArgs e)
    {
        // Forces a full garbage collection on every load, before the base page's own load logic
        // runs.
        GC.Collect();
        // The base page's load runs before the session language is read, so whatever it sets up is
        // already in place here.
        base.Page_Load(sender, e);
        // An absent session value becomes an empty string here, and that is then used as the
        // resource base name.
        string p1 = Convert.ToString(Session["Session_ActiveLanguage"]);
        // Looks up resources by that base name inside the App_GlobalResources assembly, which is
        // loaded by name.
        rm = new ResourceManager(p1, System.Reflection.Assembly.Load("App_GlobalResources"));
        ci = System.Threading.Thread.CurrentThread.CurrentCulture;
        if (!Page.IsPostBack)
        {
            // The rights check comes before any data is read, so a user without the right is
            // redirected before GenerateControls can write data.
            UserRights();
            #region getCompanyID Using Get Method

            // Both null and empty are rejected, so a request with no CompanyID falls through and
            // the page renders normally, with no data written.
            if (Request.QueryString["CompanyID"] != null && Request.QueryString["CompanyID"] != "")
            {
                // A value that is not an integer makes Convert.ToInt32 throw a FormatException, so
                // GenerateControls is not reached.
                CompanyID = Convert.ToInt32(Request.QueryString["CompanyID"].ToString());
                GenerateControls(CompanyID);
            }
            #endregion
        }
    }
    #endregion

    #region Rights

    /// <summary>
    /// Asks for the add privilege on right number 270 for the session's user group; a missing group
    /// id converts to 0.
    /// </summary>
    private void UserRights()
    {
        ds_Checkuser = objCheckUser.checkRights(270, Convert.ToInt32(Session["userGroup_Id"]), "addPrv");

        // An empty first table means the group has no such right.
        if (ds_Checkuser.Tables[0].Rows.Count == 0)
        {
            // Redirect ends the current response, so no code after it in Page_Load runs for this
            // request.
            Response.Redirect("MasterLandingPage.aspx");
        }
    }


    #endregion


    #region General Functions

    /// <summary>
    /// A new page instance is created for each request, so this text starts empty every time and
    /// only gathers the current company's values.
    /// </summary>
    string ConcatenateString = string.Empty;

    /// <summary>
    /// Writes the gathered text and ends the response itself, so when it is called the page's own
    /// markup is never rendered.
    /// </summary>
    protected void GenerateControls(int CompanyId)
    {   

        CategoryEventData ObjCategoryEventData = new CategoryEventData();

        DataSet dsCategory = new DataSet();
        // The returned DataSet's first table is read by fixed row index: rows 0 and 1 give 18
        // fields each and row 2 gives 6.
        dsCategory = ObjCategoryEventData.GetPenaltyPercentageDetails(CompanyId);
        // A null DataSet and a DataSet whose first table has no rows both end in the same "Fail"
        // reply.
        if (dsCategory != null)
        {
            if (dsCategory.Tables[0].Rows.Count > 0)
            {
                // Each branch below reads a fixed row index rather than the loop variable, so the
                // row read depends only on which branch is taken.
                for (int i = 0; i < dsCategory.Tables[0].Rows.Count; i++)
                {
                    // Row 0 is the only row whose first value has no leading "$", so the whole
                    // reply starts directly with a value.
                    if (i == 0)
                    {
                        // Each column is checked against DBNull.Value before conversion, so a null
                        // time becomes "00:00" instead of an empty string.
                        if (dsCategory.Tables[0].Rows[0]["StartTime1"] != DBNull.Value)
                        {
                            ConcatenateString = ConcatenateString + Convert.ToString(dsCategory.Tables[0].Rows[0]["StartTime1"]);
                        }
                        else
                        {
                            // With an all-null row 0 the reply begins
                            // "00:00$00:00$00:00$00:00$00:00$00:00$0$0..." and has six time values
                            // followed by twelve day values.
                            ConcatenateString = ConcatenateString + "00:00";
                        }

                        // From here on every value is prefixed with "$", so a value that itself
                        // contains "$" would add an extra field for whoever splits the text.
                        if (dsCategory.Tables[0].Rows[0]["EndTime1"] != DBNull.Value)
                        {
                            ConcatenateString = ConcatenateString + "$" + Convert.ToString(dsCategory.Tables[0].Rows[0]["EndTime1"]);
                        }
                        else
                        {
                            ConcatenateString = ConcatenateString + "$" + "00:00";
                        }

                        if (dsCategory.Tables[0].Rows[0]["StartTime2"] != DBNull.Value)
                        {
                            ConcatenateString = ConcatenateString + "$" + Convert.ToString(dsCategory.Tables[0].Rows[0]["StartTime2"]);
                        }
                        else
                        {
                            ConcatenateString = ConcatenateString + "$" + "00:00";
                        }

                        if (dsCategory.Tables[0].Rows[0]["EndTime2"] != DBNull.Value)
                        {
                            ConcatenateString = ConcatenateString + "$" + Convert.ToString(dsCategory.Tables[0].Rows[0]["EndTime2"]);
                        }
                        else
                        {
                            ConcatenateString = ConcatenateString + "$" + "00:00";
                        }

                        // The third start and end pair is sent only for rows 0 and 1; row 2 stops
                        // after its first pair.
                        if (dsCategory.Tables[0].Rows[0]["StartTime3"] != DBNull.Value)
                        {
                            ConcatenateString = ConcatenateString + "$" + Convert.ToString(dsCategory.Tables[0].Rows[0]["StartTime3"]);
                        }
                        else
                        {
                            ConcatenateString = ConcatenateString + "$" + "00:00";
                        }

                        if (dsCategory.Tables[0].Rows[0]["EndTime3"] != DBNull.Value)
                        {
                            ConcatenateString = ConcatenateString + "$" + Convert.ToString(dsCategory.Tables[0].Rows[0]["EndTime3"]);
                        }
                        else
                        {
                            ConcatenateString = ConcatenateString + "$" + "00:00";
                        }



                        // Day columns follow the six time columns, in order Day1 to Day12, and a
                        // null day becomes "0" rather than "00:00".
                        if (dsCategory.Tables[0].Rows[0]["Day1"] != DBNull.Value)
                        {
                            ConcatenateString = ConcatenateString + "$" + Convert.ToString(dsCategory.Tables[0].Rows[0]["Day1"]);
                        }
                        else
                        {
                            // The day default is a bare "0", so a reader can tell a defaulted day
                            // from a defaulted time by its format.
                            ConcatenateString = ConcatenateString + "$" + "0";
                        }

                        if (dsCategory.Tables[0].Rows[0]["Day2"] != DBNull.Value)
                        {
                            ConcatenateString = ConcatenateString + "$" + Convert.ToString(dsCategory.Tables[0].Rows[0]["Day2"]);
                        }
                        else
                        {
                            ConcatenateString = ConcatenateString + "$" + "0";
                        }

                        if (dsCategory.Tables[0].Rows[0]["Day3"] != DBNull.Value)
                        {
                            ConcatenateString = ConcatenateString + "$" + Convert.ToString(dsCategory.Tables[0].Rows[0]["Day3"]);
                        }
                        else
                        {
                            ConcatenateString = ConcatenateString + "$" + "0";
                        }

                        if (dsCategory.Tables[0].Rows[0]["Day4"] != DBNull.Value)
                        {
                            ConcatenateString = ConcatenateString + "$" + Convert.ToString(dsCategory.Tables[0].Rows[0]["Day4"]);
                        }
                        else
                        {
                            ConcatenateString = ConcatenateString + "$" + "0";
                        }

                        if (dsCategory.Tables[0].Rows[0]["Day5"] != DBNull.Value)
                        {
                            ConcatenateString = ConcatenateString + "$" + Convert.ToString(dsCategory.Tables[0].Rows[0]["Day5"]);
                        }
                        else
                        {
                            ConcatenateString = ConcatenateString + "$" + "0";
                        }

                        if (dsCategory.Tables[0].Rows[0]["Day6"] != DBNull.Value)
                        {
                            ConcatenateString = ConcatenateString + "$" + Convert.ToString(dsCategory.Tables[0].Rows[0]["Day6"]);
                        }
                        else
                        {
                            ConcatenateString = ConcatenateString + "$" + "0";
                        }


                        // Day7 to Day12 come after Day6 with no marker between them; only position
                        // tells the reader which day a value belongs to.
                        if (dsCategory.Tables[0].Rows[0]["Day7"] != DBNull.Value)
                        {
                            ConcatenateString = ConcatenateString + "$" + Convert.ToString(dsCategory.Tables[0].Rows[0]["Day7"]);
                        }
                        else
                        {
                            ConcatenateString = ConcatenateString + "$" + "0";
                        }

                        if (dsCategory.Tables[0].Rows[0]["Day8"] != DBNull.Value)
                        {
                            ConcatenateString = ConcatenateString + "$" + Convert.ToString(dsCategory.Tables[0].Rows[0]["Day8"]);
                        }
                        else
                        {
                            ConcatenateString = ConcatenateString + "$" + "0";
                        }

                        if (dsCategory.Tables[0].Rows[0]["Day9"] != DBNull.Value)
                        {
                            ConcatenateString = ConcatenateString + "$" + Convert.ToString(dsCategory.Tables[0].Rows[0]["Day9"]);
                        }
                        else
                        {
                            ConcatenateString = ConcatenateString + "$" + "0";
                        }

                        if (dsCategory.Tables[0].Rows[0]["Day10"] != DBNull.Value)
                        {
                            ConcatenateString = ConcatenateString + "$" + Convert.ToString(dsCategory.Tables[0].Rows[0]["Day10"]);
                        }
                        else
                        {
                            ConcatenateString = ConcatenateString + "$" + "0";
                        }

                        if (dsCategory.Tables[0].Rows[0]["Day11"] != DBNull.Value)
                        {
                            ConcatenateString = ConcatenateString + "$" + Convert.ToString(dsCategory.Tables[0].Rows[0]["Day11"]);
                        }
                        else
                        {
                            ConcatenateString = ConcatenateString + "$" + "0";
                        }

                        // Day12 is the last of row 0's 18 values; row 1's first value follows
                        // directly after one "$".
                        if (dsCategory.Tables[0].Rows[0]["Day12"] != DBNull.Value)
                        {
                            ConcatenateString = ConcatenateString + "$" + Convert.ToString(dsCategory.Tables[0].Rows[0]["Day12"]);
                        }
                        else
                        {
                            ConcatenateString = ConcatenateString + "$" + "0";
                        }




                    }
                    else if (i == 1)
                    {

                        // Row 1 uses the same 18-column layout as row 0, but every value,
                        // including the first, carries a leading "$" to join onto row 0's text.
                        if (dsCategory.Tables[0].Rows[1]["StartTime1"] != DBNull.Value)
                        {
                            ConcatenateString = ConcatenateString + "$" + Convert.ToString(dsCategory.Tables[0].Rows[1]["StartTime1"]);
                        }
                        else
                        {
                            // With two all-null rows the text so far holds 36 values joined by 35
                            // "$" signs.
                            ConcatenateString = ConcatenateString + "$" + "00:00";
                        }

                        if (dsCategory.Tables[0].Rows[1]["EndTime1"] != DBNull.Value)
                        {
                            ConcatenateString = ConcatenateString + "$" + Convert.ToString(dsCategory.Tables[0].Rows[1]["EndTime1"]);
                        }
                        else
                        {
                            ConcatenateString = ConcatenateString + "$" + "00:00";
                        }

                        if (dsCategory.Tables[0].Rows[1]["StartTime2"] != DBNull.Value)
                        {
                            ConcatenateString = ConcatenateString + "$" + Convert.ToString(dsCategory.Tables[0].Rows[1]["StartTime2"]);
                        }
                        else
                        {
                            ConcatenateString = ConcatenateString + "$" + "00:00";
                        }

                        if (dsCategory.Tables[0].Rows[1]["EndTime2"] != DBNull.Value)
                        {
                            ConcatenateString = ConcatenateString + "$" + Convert.ToString(dsCategory.Tables[0].Rows[1]["EndTime2"]);
                        }
                        else
                        {
                            ConcatenateString = ConcatenateString + "$" + "00:00";
                        }

                        if (dsCategory.Tables[0].Rows[1]["StartTime3"] != DBNull.Value)
                        {
                            ConcatenateString = ConcatenateString + "$" + Convert.ToString(dsCategory.Tables[0].Rows[1]["StartTime3"]);
                        }
                        else
                        {
                            ConcatenateString = ConcatenateString + "$" + "00:00";
                        }

                        if (dsCategory.Tables[0].Rows[1]["EndTime3"] != DBNull.Value)
                        {
                            ConcatenateString = ConcatenateString + "$" + Convert.ToString(dsCategory.Tables[0].Rows[1]["EndTime3"]);
                        }
                        else
                        {
                            ConcatenateString = ConcatenateString + "$" + "00:00";
                        }


                        // Row 1's days again run Day1 to Day12 after its six time values, in the
                        // same order as row 0.
                        if (dsCategory.Tables[0].Rows[1]["Day1"] != DBNull.Value)
                        {
                            ConcatenateString = ConcatenateString + "$" + Convert.ToString(dsCategory.Tables[0].Rows[1]["Day1"]);
                        }
                        else
                        {
                            ConcatenateString = ConcatenateString + "$" + "0";
                        }

                        if (dsCategory.Tables[0].Rows[1]["Day2"] != DBNull.Value)
                        {
                            ConcatenateString = ConcatenateString + "$" + Convert.ToString(dsCategory.Tables[0].Rows[1]["Day2"]);
                        }
                        else
                        {
                            ConcatenateString = ConcatenateString + "$" + "0";
                        }

                        if (dsCategory.Tables[0].Rows[1]["Day3"] != DBNull.Value)
                        {
                            ConcatenateString = ConcatenateString + "$" + Convert.ToString(dsCategory.Tables[0].Rows[1]["Day3"]);
                        }
                        else
                        {
                            ConcatenateString = ConcatenateString + "$" + "0";
                        }

                        if (dsCategory.Tables[0].Rows[1]["Day4"] != DBNull.Value)
                        {
                            ConcatenateString = ConcatenateString + "$" + Convert.ToString(dsCategory.Tables[0].Rows[1]["Day4"]);
                        }
                        else
                        {
                            ConcatenateString = ConcatenateString + "$" + "0";
                        }

                        if (dsCategory.Tables[0].Rows[1]["Day5"] != DBNull.Value)
                        {
                            ConcatenateString = ConcatenateString + "$" + Convert.ToString(dsCategory.Tables[0].Rows[1]["Day5"]);
                        }
                        else
                        {
                            ConcatenateString = ConcatenateString + "$" + "0";
                        }

                        if (dsCategory.Tables[0].Rows[1]["Day6"] != DBNull.Value)
                        {
                            ConcatenateString = ConcatenateString + "$" + Convert.ToString(dsCategory.Tables[0].Rows[1]["Day6"]);
                        }
                        else
                        {
                            ConcatenateString = ConcatenateString + "$" + "0";
                        }


                        if (dsCategory.Tables[0].Rows[1]["Day7"] != DBNull.Value)
                        {
                            ConcatenateString = ConcatenateString + "$" + Convert.ToString(dsCategory.Tables[0].Rows[1]["Day7"]);
                        }
                        else
                        {
                            ConcatenateString = ConcatenateString + "$" + "0";
                        }

                        if (dsCategory.Tables[0].Rows[1]["Day8"] != DBNull.Value)
                        {
                            ConcatenateString = ConcatenateString + "$" + Convert.ToString(dsCategory.Tables[0].Rows[1]["Day8"]);
                        }
                        else
                        {
                            ConcatenateString = ConcatenateString + "$" + "0";
                        }

                        if (dsCategory.Tables[0].Rows[1]["Day9"] != DBNull.Value)
                        {
                            ConcatenateString = ConcatenateString + "$" + Convert.ToString(dsCategory.Tables[0].Rows[1]["Day9"]);
                        }
                        else
                        {
                            ConcatenateString = ConcatenateString + "$" + "0";
                        }

                        if (dsCategory.Tables[0].Rows[1]["Day10"] != DBNull.Value)
                        {
                            ConcatenateString = ConcatenateString + "$" + Convert.ToString(dsCategory.Tables[0].Rows[1]["Day10"]);
                        }
                        else
                        {
                            ConcatenateString = ConcatenateString + "$" + "0";
                        }

                        if (dsCategory.Tables[0].Rows[1]["Day11"] != DBNull.Value)
                        {
                            ConcatenateString = ConcatenateString + "$" + Convert.ToString(dsCategory.Tables[0].Rows[1]["Day11"]);
                        }
                        else
                        {
                            ConcatenateString = ConcatenateString + "$" + "0";
                        }

                        // After Day12 here, rows 0 and 1 together have given 36 values.
                        if (dsCategory.Tables[0].Rows[1]["Day12"] != DBNull.Value)
                        {
                            ConcatenateString = ConcatenateString + "$" + Convert.ToString(dsCategory.Tables[0].Rows[1]["Day12"]);
                        }
                        else
                        {
                            ConcatenateString = ConcatenateString + "$" + "0";
                        }


                    }
                    else
                    {
                        // Every pass with i of 2 or more takes this branch and reads row 2, so a
                        // table of four rows appends row 2's six values twice.
                        if (dsCategory.Tables[0].Rows[2]["StartTime1"] != DBNull.Value)
                        {
                            ConcatenateString = ConcatenateString + "$" + Convert.ToString(dsCategory.Tables[0].Rows[2]["StartTime1"]);
                        }
                        else
                        {
                            ConcatenateString = ConcatenateString + "$" + "00:00";
                        }

                        if (dsCategory.Tables[0].Rows[2]["EndTime1"] != DBNull.Value)
                        {
                            ConcatenateString = ConcatenateString + "$" + Convert.ToString(dsCategory.Tables[0].Rows[2]["EndTime1"]);
                        }
                        else
                        {
                            ConcatenateString = ConcatenateString + "$" + "00:00";
                        }

                        // Only Day1 to Day4 are read for this row, so its part of the text is 2
                        // times plus 4 days.
                        if (dsCategory.Tables[0].Rows[2]["Day1"] != DBNull.Value)
                        {
                            ConcatenateString = ConcatenateString + "$" + Convert.ToString(dsCategory.Tables[0].Rows[2]["Day1"]);
                        }
                        else
                        {
                            ConcatenateString = ConcatenateString + "$" + "0";
                        }

                        if (dsCategory.Tables[0].Rows[2]["Day2"] != DBNull.Value)
                        {
                            ConcatenateString = ConcatenateString + "$" + Convert.ToString(dsCategory.Tables[0].Rows[2]["Day2"]);
                        }
                        else
                        {
                            ConcatenateString = ConcatenateString + "$" + "0";
                        }

                        if (dsCategory.Tables[0].Rows[2]["Day3"] != DBNull.Value)
                        {
                            ConcatenateString = ConcatenateString + "$" + Convert.ToString(dsCategory.Tables[0].Rows[2]["Day3"]);
                        }
                        else
                        {
                            ConcatenateString = ConcatenateString + "$" + "0";
                        }

                        // Day4 is the last value for this row; with exactly three rows the full
                        // reply holds 42 values and 41 "$" signs.
                        if (dsCategory.Tables[0].Rows[2]["Day4"] != DBNull.Value)
                        {
                            ConcatenateString = ConcatenateString + "$" + Convert.ToString(dsCategory.Tables[0].Rows[2]["Day4"]);
                        }
                        else
                        {
                            ConcatenateString = ConcatenateString + "$" + "0";
                        }


                    }

                }

            }
            else
            {
                // Clear drops anything already buffered, so the body is exactly "Fail".
                Response.Clear();
                Response.Write("Fail");
                // Response.End aborts the request with a ThreadAbortException, so the write below
                // is not reached on this path.
                Response.End();
            }
        }
        else
        {
            // Same reply as an empty table, so the caller cannot tell a null DataSet apart from an
            // empty one.
            Response.Clear();
            Response.Write("Fail");
            Response.End();
        }

        // Reached only when rows were found; the text is written without the buffered page output
        // being cleared first.
        Response.Write(ConcatenateString);
        // Ending here stops the rest of the page life cycle, so the form markup is not rendered
        // after the data.
        Response.End();



    }

    #endregion

}

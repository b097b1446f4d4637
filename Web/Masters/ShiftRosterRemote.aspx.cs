/*
 * Checks a rotation of shift patterns, given in the query string, for overlapping shifts between
 * each pattern and the next, wrapping from the last pattern back to the first. Pattern IDs and
 * display names come from two '*'-separated query values that are paired by index. For each pair,
 * the last allocation row of the current pattern and the first row of the next are passed to
 * CheckShiftOverLapping. The first overlap ends the response with a message naming both entries;
 * otherwise the page writes "Success".
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;

public partial class Masters_ShiftRosterRemote : Base.BasePage
{
    #region Events

    protected override void Page_Load(object sender, EventArgs e)
    {
        // Runs the base page's load logic before the query string is read.
        base.Page_Load(sender, e);
        ShiftPatternEventData shi = new ShiftPatternEventData();
        string rotArray = "";
        if (Request.QueryString["shiftPatternValue"] != null)
        {
            rotArray = Convert.ToString(Request.QueryString["shiftPatternValue"]);
        }
        string RotArrayID = "";
        if (Request.QueryString["rost"] != null)
        {
            RotArrayID = Convert.ToString(Request.QueryString["rost"]);
        }
        char[] splitchar = { '*' };
        // RotationID is read at the same indexes as shiftpattern, so both query values must hold
        // at least as many entries as shiftPatternValue.
        string[] RotationID = RotArrayID.Split(splitchar);
        string[] shiftpattern = rotArray.Split(splitchar);
        // These IDs are reset for each pair, so a blank or "-Select" entry, or a pattern with no
        // allocation rows, leaves them at zero and that pair is not checked.
        int shiftID = 0;
        int shiftID1 = 0;
        int shiftPatternID = 0;
        int shiftPatternID1 = 0;
        string Shiftname = "";
        string Shiftname1 = "";
        for (int a = 0; a < shiftpattern.Length; a++)
        {
            shiftID = 0;
            shiftID1 = 0;
            shiftPatternID = 0;
            shiftPatternID1 = 0;
            Shiftname = RotationID[a];
            // The last entry pairs with the first to close the loop; with three patterns the pairs
            // are 0-1, 1-2 and 2-0, and a single pattern is paired with itself.
            if (a == shiftpattern.Length - 1)
            {
                if (shiftpattern[0] != "" && shiftpattern[0] != "-Select")
                {
                    shiftPatternID1 = Convert.ToInt32(shiftpattern[0]);
                }
                Shiftname1 = RotationID[0];
                Shiftname = RotationID[a];
            }
            else
            {
                if (shiftpattern[a + 1] != "" && shiftpattern[a + 1] != "-Select")
                {
                    shiftPatternID1 = Convert.ToInt32(shiftpattern[a + 1]);
                }
                Shiftname1 = RotationID[a + 1];

            }
            if (shiftpattern[a] != "" && shiftpattern[a] != "-Select")
            {
                shiftPatternID = Convert.ToInt32(shiftpattern[a]);
            }
            ShiftAllocationEvendata Shdt = new ShiftAllocationEvendata();
            DataSet ShtotDt = new DataSet();
            ShtotDt = Shdt.SelectShiftPattern_ShiftAllocDetails(shiftPatternID);
            if (ShtotDt != null && ShtotDt.Tables.Count > 0 && ShtotDt.Tables[0].Rows.Count > 0)
            {
                int count = ShtotDt.Tables[0].Rows.Count;
                // Takes the current pattern's last allocation row, so it is compared with the
                // first row of the next pattern.
                shiftID = Convert.ToInt32(ShtotDt.Tables[0].Rows[count - 1]["id"]);
            }
            DataSet ShtotDt1 = new DataSet();
            ShtotDt1 = Shdt.SelectShiftPattern_ShiftAllocDetails(shiftPatternID1);
            if (ShtotDt1 != null && ShtotDt1.Tables.Count > 0 && ShtotDt1.Tables[0].Rows.Count > 0)
            {
                shiftID1 = Convert.ToInt32(ShtotDt1.Tables[0].Rows[0]["id"]);
            }
            DataSet test = null;
            if (shiftID != 0 && shiftID1 != 0)
            {
                // Without this call, test stays null and the pair counts as no overlap.
                test = shi.CheckShiftOverLapping(shiftID, shiftID1);
            }
            // Only a non-null, nonzero ShiftOverLapping value in the first row counts as an
            // overlap.
            if (test != null && test.Tables.Count > 0 && test.Tables[0].Rows.Count > 0 && test.Tables[0].Rows[0]["ShiftOverLapping"] != DBNull.Value && Convert.ToInt32(test.Tables[0].Rows[0]["ShiftOverLapping"]) != 0)
            {
                // Clearing first leaves only the message in the output, and End stops the request
                // after it is written.
                Response.Clear();
                Response.Write("Shift Overlapping for " + HttpUtility.HtmlEncode(Shiftname) + " And " + HttpUtility.HtmlEncode(Shiftname1));
                Response.End();
                return;
            }
        }
        // Reached after every pair passes; an empty query splits into one blank entry, whose IDs
        // stay zero, so it also gives "Success".
        Response.Clear();
        Response.Write("Success");
        Response.End();
    }
    #endregion Events

}

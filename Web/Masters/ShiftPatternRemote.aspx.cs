/*
 * Answers a request with a plain-text verdict on whether any two neighbouring shifts in a list
 * overlap. The shiftValue query string holds shift ids joined by '*'. Each id is paired with the
 * next one and the last with the first, so the list is checked as a ring. Each pair goes to
 * CheckShiftOverLapping, and the first flagged pair ends the response with the two shift names; if
 * no pair is flagged the body is just "Success".
 */
using System;
using System.Data;

public partial class Masters_ShiftPatternRemote : Base.BasePage
{
    ShiftPatternEventData objShiftPattern = new ShiftPatternEventData();
    string shiftValue="";
    protected override void Page_Load(object sender, EventArgs e)
    {
        base.Page_Load(sender, e);
        if (Request.QueryString["shiftValue"] != null)
        {
            shiftValue = Convert.ToString(Request.QueryString["shiftValue"]);
        }

        // With no query value the string stays empty and Split gives one empty entry, so the
        // single pair (0, 0) is still checked.
        string[] ar = shiftValue.Split('*');
        string strShift1 = "";
        string strShift2 = "";
        int intShiftMsId1 = 0;
        int intShiftMsId2 = 0;

        for(int i=0;i<ar.Length;i++)
        {
            // Reset on each pass so that a blank or "-Select" entry becomes 0 instead of keeping
            // the previous pair's id.
            intShiftMsId1 = 0;
            intShiftMsId2 = 0;
            // The last entry wraps to the first: for "3*5*7" the pairs are (3,5), (5,7) and (7,3),
            // and a single id "4" is paired with itself.
            if (i == ar.Length - 1)
            {
                if (ar[0] != "" && ar[0] != "-Select") intShiftMsId2 = Convert.ToInt32(ar[0]);
            }
            else
            {
                if (ar[i + 1] != "" && ar[i + 1] != "-Select") intShiftMsId2 = Convert.ToInt32(ar[i + 1]);
            }

            if (ar[i] != "" && ar[i] != "-Select") intShiftMsId1 = Convert.ToInt32(ar[i]);

            DataSet dssft = new DataSet();
            dssft = objShiftPattern.CheckShiftOverLapping(intShiftMsId1, intShiftMsId2);
            if (dssft != null)
            {
                if (dssft.Tables.Count > 0)
                {

                    if (dssft.Tables[0].Rows.Count > 0)
                    {
                        if (dssft.Tables[0].Rows[0]["ShiftOverLapping"] != DBNull.Value)
                        {
                            if (Convert.ToInt32(dssft.Tables[0].Rows[0]["ShiftOverLapping"]) != 0)
                            {
                                if (dssft.Tables[0].Rows[0]["Shift1"] != DBNull.Value)
                                {
                                    if (Convert.ToString(dssft.Tables[0].Rows[0]["Shift1"]) != "")
                                    {
                                        strShift1 = Convert.ToString(dssft.Tables[0].Rows[0]["Shift1"]);
                                    }

                                }

                                if (dssft.Tables[0].Rows[0]["Shift2"] != DBNull.Value)
                                {
                                    if (Convert.ToString(dssft.Tables[0].Rows[0]["Shift2"]) != "")
                                    {
                                        strShift2 = Convert.ToString(dssft.Tables[0].Rows[0]["Shift2"]);
                                    }

                                }
                                // Clear drops any output already buffered, so the caller reads
                                // only this message; a name missing from the row stays empty in
                                // the text.
                                Response.Clear();
                                Response.Write("Shift Overlapping for " + strShift1 + " And " + strShift2);
                                Response.End();
                                return;
                            }
                        }
                    }
                }
            }
        }

        Response.Clear();
        Response.Write("Success");
        Response.End();
    }
    

}

/*
 * Converts the on-duty form's entered dates with objCommon.DateConvertion using gstrDateFormat,
 * and hands both results back through the ref parameters.
 */
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
public partial class Transactions_TA_UI_Transactions_OnDutyAdd : Base.BasePage
{
    /// <summary>
    /// If neither radio button is checked, both ref strings keep the values the caller passed in.
    /// </summary>
    private void ToConvertProperFormat(ref string strInDate, ref string strOutDate)
    {
        // For a single day, the one shift date fills both the in and the out date.
        if (rbSingleDayYes.Checked)
        {
            strInDate = objCommon.DateConvertion(gstrDateFormat, txt_ShiftDate.Text);
            strOutDate = objCommon.DateConvertion(gstrDateFormat, txt_ShiftDate.Text);
        }
        else if (rbSingleDayNo.Checked)
        {
            strInDate = objCommon.DateConvertion(gstrDateFormat, txt_InDate.Text);
            strOutDate = objCommon.DateConvertion(gstrDateFormat, txt_OutDate.Text);
        }
    }
}

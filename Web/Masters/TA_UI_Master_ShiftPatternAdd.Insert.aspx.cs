using System;
using System.Web.UI;
using System.Web.UI.WebControls;

/// <summary>
/// The save of the add page: btn_Add_Click calls InsertShiftPattern, which the first commit does
/// not hold. It takes the shift picked for each day, refuses a day left on "-Select-", and sets
/// Count to the number of live patterns of the company that already carry the name (0 = saved).
/// </summary>
public partial class Masters_TA_UI_Master_ShiftPatternAdd
{
    private void InsertShiftPattern()
    {
        int days = Convert.ToInt32(ddl_NoDays.SelectedValue);
        string[] shifts = new string[days];
        for (int day = 1; day <= days; day++)
        {
            DropDownList ddl = (DropDownList)Table1.FindControl("ddl_Pattern" + day);
            if (ddl == null || ddl.SelectedValue == "-Select-")
            {
                strflag = "true";
                ScriptManager.RegisterStartupScript(this, GetType(), "Alert", "alert('" + rm.GetString("Alert_Selectallthevaluesforallthedates", ci) + "');", true);
                return;
            }
            shifts[day - 1] = ddl.SelectedValue;
        }
        Count = objShiftpattern.InsertShiftPattern(intCompanyId, txt_PatternName.Text.Trim(), days, string.Join(",", shifts), Convert.ToInt32(Session["EmpAutoID"]));
        if (Count > 0)
        {
            ScriptManager.RegisterStartupScript(this, GetType(), "Alert", "alert('" + rm.GetString("Alert_PatternNameAlreadyExists", ci) + "');", true);
        }
    }
}

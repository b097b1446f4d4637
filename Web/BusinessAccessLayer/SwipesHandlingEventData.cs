using System;
using System.Collections;
using System.Data;
using DataAccessLayer;

/// <summary>
/// Raw swipes from the terminals, and their void (ignored) flag.
/// </summary>
public partial class SwipesHandlingEventData
{
    DataAccess objDataAccess = new DataAccess();

    /// <summary>
    /// The swipes matching the filters (employee code, name, category, type, card, dates MM/dd/yyyy,
    /// swipes type All/Mapped/UnMapped, void state All/Void/UnVoid) within the levels given:
    /// Clk_ID, Employee_Code_Id, name, InDate, InTime, IsVoid ("True"/"False").
    /// </summary>
    public DataSet SelectPunches(int empAutoId, string employeeId, string fullName, int empCategory, int empType, string fromDate,
        string toDate, string swipesType, string voidUnVoid, string levelNode, string swipeCard, string userGroupName, int parentLevelId)
    {
        Hashtable param = new Hashtable();
        param.Add("@EmpAutoId", empAutoId);
        param.Add("@EmployeeId", employeeId);
        param.Add("@FullName", fullName);
        param.Add("@EmpCategory", empCategory);
        param.Add("@EmpType", empType);
        param.Add("@FromDate", fromDate);
        param.Add("@ToDate", toDate);
        param.Add("@SwipesType", swipesType);
        param.Add("@VoidUnVoid", voidUnVoid);
        param.Add("@LevelNode", levelNode);
        param.Add("@SwipeCard", swipeCard);
        param.Add("@UserGroupName", userGroupName);
        param.Add("@ParentLevelId", parentLevelId);
        return objDataAccess.GetStoredProcCommand("TA_SP_SelectPunches", param);
    }

    /// <summary>
    /// Voids ("Void") or restores ("UnVoid") one swipe.
    /// </summary>
    public void UpdateSwipes(int clkId, string flag)
    {
        Hashtable param = new Hashtable();
        param.Add("@ClkId", clkId);
        param.Add("@Flag", flag);
        objDataAccess.GetStoredProcCommand(param, "TA_SP_UpdateSwipes");
    }

    /// <summary>
    /// Voids or restores every swipe of the XML (a DataTable's rows with Clk_ID elements).
    /// </summary>
    public void UpdateSwipes_Group(string flag, string xmlData)
    {
        Hashtable param = new Hashtable();
        param.Add("@Flag", flag);
        param.Add("@XmlData", xmlData);
        objDataAccess.GetStoredProcCommand(param, "TA_SP_UpdateSwipes_Group");
    }
}

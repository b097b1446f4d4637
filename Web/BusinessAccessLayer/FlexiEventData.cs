using System;
using System.Collections;
using System.Data;
using DataAccessLayer;

/// <summary>
/// Flexi-time eligibility of employees (TA_Tbl_Employee.IsFlexible).
/// </summary>
public partial class FlexiEventData
{
    DataAccess objDataAccess = new DataAccess();

    /// <summary>
    /// The employees of the organisation nodes (comma-separated level ids) matching the filters: flexiFlag 3 all,
    /// 1 flexible, 0 not; isFlexible 1 only those not yet flexible, 2 only flexible ones, 0 all. Columns:
    /// empAutoID, Employee_Code_Id, EmployeeName, Designation, LevelName, IsFlexible.
    /// </summary>
    public DataSet SelectEmployees(string fromDate, string toDate, string employeeCode, string employeeName, string nodes,
        int categoryId, int typeId, int flexiFlag, string userGroupName, int parentLevelId, int isFlexible, int empAutoId)
    {
        Hashtable param = new Hashtable();
        param.Add("@FromDate", fromDate);
        param.Add("@ToDate", toDate);
        param.Add("@EmployeeCode", employeeCode);
        param.Add("@EmployeeName", employeeName);
        param.Add("@Nodes", nodes);
        param.Add("@CategoryId", categoryId);
        param.Add("@TypeId", typeId);
        param.Add("@FlexiFlag", flexiFlag);
        param.Add("@UserGroupName", userGroupName);
        param.Add("@ParentLevelId", parentLevelId);
        param.Add("@IsFlexible", isFlexible);
        param.Add("@EmpAutoId", empAutoId);
        return objDataAccess.GetStoredProcCommand("TA_SP_SelectFlexiEmployees", param);
    }

    /// <summary>
    /// Marks one employee flexible (1) or not (0).
    /// </summary>
    public void UpdateFlexi(int employeeId, int isFlexible)
    {
        Hashtable param = new Hashtable();
        param.Add("@EmployeeId", employeeId);
        param.Add("@IsFlexible", isFlexible);
        objDataAccess.GetStoredProcCommand(param, "TA_SP_UpdateFlexi");
    }

    /// <summary>
    /// Marks every employee of the listed table (DataTable XML with empAutoID elements) flexible (1) or not (0).
    /// </summary>
    public void UpdateFlexi_All(int isFlexible, string employeesXml)
    {
        Hashtable param = new Hashtable();
        param.Add("@IsFlexible", isFlexible);
        param.Add("@EmployeesXml", employeesXml);
        objDataAccess.GetStoredProcCommand(param, "TA_SP_UpdateFlexi_All");
    }
}

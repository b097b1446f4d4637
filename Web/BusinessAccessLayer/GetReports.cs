using System;
using System.Collections;
using System.Data;
using DataAccessLayer;

/// <summary>
/// Report data. Landing.aspx creates it; none of its members is called yet.
/// </summary>
public partial class GetReports
{

    DataAccess objDataAccess = new DataAccess();

    /// <summary>The organisation entries the group may pick: id, Name, parentid (0 at the top).</summary>
    public DataSet SelectLevelDetailsBasedOnRights(string userGroupName)
    {
        Hashtable param = new Hashtable();
        param.Add("@UserGroupName", userGroupName);
        return objDataAccess.GetStoredProcCommand("TA_SP_SelectLevelDetailsBasedOnRights", param);
    }

    /// <summary>Every live organisation entry: id, Name, parentid (0 at the top).</summary>
    public DataSet SelectLevelDetails()
    {
        return objDataAccess.GetStoredProcCommand("TA_SP_SelectLevelDetails", new Hashtable());
    }

    /// <summary>The user group of an employee (auto id): groupName; no row for an unknown employee.</summary>
    public DataSet Proc_TA_ShiftRequsitionApprovalShow(int employeeId)
    {
        Hashtable param = new Hashtable();
        param.Add("@EmployeeId", employeeId);
        return objDataAccess.GetStoredProcCommand("Proc_TA_ShiftRequsitionApprovalShow", param);
    }

    /// <summary>
    /// Flag "1": the transfers of employees matching code/name (blank = all) raised from..to:
    /// EmployeeTransfer_Id, Employeeid, Employee_Code, Employee_Name, OrganizationLevels, Trnsfr_From,
    /// NwOrganizationLevels, Trnsfr_To, NwDsgton, Reason. Flag "2": the employee of the code:
    /// Employee_id, Employee_Name, ORGDetails, PerantID, LevelId, DesignationID, Design.
    /// </summary>
    public DataSet EmployeeDetailFetch(string employeeCode, string employeeName, string fromDate, string toDate, string flag)
    {
        Hashtable param = new Hashtable();
        param.Add("@EmployeeCode", employeeCode);
        param.Add("@EmployeeName", employeeName);
        param.Add("@FromDate", fromDate);
        param.Add("@ToDate", toDate);
        param.Add("@Flag", flag);
        return objDataAccess.GetStoredProcCommand("TA_SP_EmployeeDetailFetch", param);
    }

    /// <summary>Deletes a transfer and gives the employee back the unit and designation it replaced.</summary>
    public void EmployeeTransferDelete(int employeeTransferId)
    {
        Hashtable param = new Hashtable();
        param.Add("@EmployeeTransfer_Id", employeeTransferId);
        objDataAccess.GetStoredProcCommand(param, "TA_SP_EmployeeTransferDelete");
    }

    /// <summary>
    /// Records a transfer (the transfer page's fields, keyed "@Name") and moves the employee to the
    /// new unit and designation from the transfer date.
    /// </summary>
    public void InsertUpdateShiftRequisition(Hashtable data)
    {
        Hashtable param = new Hashtable();
        foreach (DictionaryEntry entry in data)
            param.Add(Convert.ToString(entry.Key).Trim(), entry.Value);
        objDataAccess.GetStoredProcCommand(param, "TA_SP_EmployeeTransferInsert");
    }

    /// <summary>The units under a company: LevelId, LevelName, ParentLevelId.</summary>
    public DataSet TransferBranchandDepartment(string parentId)
    {
        Hashtable param = new Hashtable();
        param.Add("@ParentId", parentId);
        return objDataAccess.GetStoredProcCommand("TA_SP_TransferBranchandDepartment", param);
    }

    /// <summary>The designations to transfer to: TitleId, TitleName.</summary>
    public DataSet TransferDesignation(string parentId)
    {
        Hashtable param = new Hashtable();
        param.Add("@ParentId", parentId);
        return objDataAccess.GetStoredProcCommand("TA_SP_TransferDesignation", param);
    }
}

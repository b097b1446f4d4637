using System;
using System.Collections;
using System.Data;
using DataAccessLayer;

/// <summary>Overtime and comp-off credits earned from processed attendance.</summary>
public partial class OTEventData
{
    DataAccess objDataAccess = new DataAccess();

    /// <summary>1 when the company's shift settings let employees request comp-off, otherwise 0.</summary>
    public int GetShiftSettingsByComIdForCompOff(int companyId)
    {
        Hashtable param = new Hashtable();
        param.Add("@CompanyId", companyId);
        return objDataAccess.ExecuteScaler("TA_SP_GetShiftSettingsByComIdForCompOff", param);
    }

    /// <summary>
    /// Records (mode "I") or changes (any other mode, compOffId given) the comp-off credit of the
    /// processed day: "1" saved, "0" a credit of that day already stands.
    /// </summary>
    public DataSet InsertCompoff(int processRecId, int employeeId, string applicationDate, string compensationDate, string workedHours,
        int extraMins, string overTimeStatus, int companyId, string dayWorked, string inTime, string outTime, string reason, int compOffId, string mode)
    {
        Hashtable param = new Hashtable();
        param.Add("@ProcessRecId", processRecId);
        param.Add("@EmployeeId", employeeId);
        param.Add("@ApplicationDate", applicationDate);
        param.Add("@CompensationDate", compensationDate);
        param.Add("@WorkedHours", workedHours);
        param.Add("@ExtraMins", extraMins);
        param.Add("@OverTimeStatus", overTimeStatus);
        param.Add("@CompanyId", companyId);
        param.Add("@DayWorked", dayWorked);
        param.Add("@InTime", inTime);
        param.Add("@OutTime", outTime);
        param.Add("@Reason", reason);
        param.Add("@CompOffId", compOffId);
        param.Add("@Mode", mode);
        return objDataAccess.GetStoredProcCommand("TA_SP_InsertCompoff", param);
    }

    /// <summary>
    /// The processed days with overtime of the employees of the levels given (nodes) between the
    /// dates (MM/dd/yyyy), with the OT status asked ("All" for any), for OT sanction.
    /// </summary>
    public DataSet SelectOverTimeEmployee(int empAutoId, string fromDate, string toDate, string employeeId, string employeeName, string nodes,
        int categoryId, int typeId, string userGroupName, string gradeLevel, string status, string swipeCard, int parentLevelId, string sanctionType)
    {
        Hashtable param = new Hashtable();
        param.Add("@EmpAutoId", empAutoId);
        param.Add("@FromDate", fromDate);
        param.Add("@ToDate", toDate);
        param.Add("@EmployeeId", employeeId ?? "");
        param.Add("@EmployeeName", employeeName ?? "");
        param.Add("@Nodes", nodes ?? "");
        param.Add("@CategoryId", categoryId);
        param.Add("@TypeId", typeId);
        param.Add("@UserGroupName", userGroupName);
        param.Add("@GradeLevel", gradeLevel);
        param.Add("@Status", status ?? "All");
        param.Add("@SwipeCard", swipeCard ?? "");
        param.Add("@ParentLevelId", parentLevelId);
        param.Add("@SanctionType", sanctionType ?? "");
        return objDataAccess.GetStoredProcCommand("TA_SP_SelectOverTimeEmployee", param);
    }

    /// <summary>Sets the OT status of the processed days in the XML (Table rows with Process_Rec_ID).</summary>
    public void UpdateEmployeeOTStatus(string xmlString, string status, string spId, string xmlData, int isRequestCompOff)
    {
        Hashtable param = new Hashtable();
        param.Add("@Status", status);
        param.Add("@XmlData", xmlData);
        param.Add("@IsRequestCompOff", isRequestCompOff);
        objDataAccess.GetStoredProcCommand(param, "TA_SP_UpdateEmployeeOTStatus");
    }

    /// <summary>The OT minutes the employee (auto id) has taken as leave: OTMinsLeaveApplication, OtMinHrs.</summary>
    public DataTable SelectOverTimeLeaveApplication(string employeeId)
    {
        Hashtable param = new Hashtable();
        param.Add("@EmployeeId", Convert.ToInt32(employeeId));
        return objDataAccess.GetStoredProcCommand("TA_SP_SelectOverTimeLeaveApplication", param).Tables[0];
    }

    /// <summary>
    /// Imports sanctioned OT hours (the XML of the import file's rows): a table with Message
    /// ("Msg: ...") when all rows were taken, else the rows in error with Employee_Id and ErrorText.
    /// </summary>
    public DataSet UpdateOvertimeHours_Import(string xmlData, long empAutoId, string userGroupName)
    {
        Hashtable param = new Hashtable();
        param.Add("@XmlData", xmlData);
        param.Add("@EmpAutoId", empAutoId);
        param.Add("@UserGroupName", userGroupName);
        return objDataAccess.GetStoredProcCommand("TA_SP_UpdateOvertimeHours_Import", param);
    }

    /// <summary>The processed days with extra hours, for choosing OT or comp-off for each.</summary>
    public DataSet SelectCompOffAndOTEmployee(string fromDate, string toDate, string employeeId, string employeeName, string nodes, int categoryId,
        int typeId, string userGroupName, string gradeLevel, string status, string swipeCard, int parentLevelId, string empAutoId)
    {
        Hashtable param = new Hashtable();
        param.Add("@FromDate", fromDate);
        param.Add("@ToDate", toDate);
        param.Add("@EmployeeId", employeeId ?? "");
        param.Add("@EmployeeName", employeeName ?? "");
        param.Add("@Nodes", nodes ?? "");
        param.Add("@CategoryId", categoryId);
        param.Add("@TypeId", typeId);
        param.Add("@UserGroupName", userGroupName);
        param.Add("@GradeLevel", gradeLevel);
        param.Add("@Status", status ?? "All");
        param.Add("@SwipeCard", swipeCard ?? "");
        param.Add("@ParentLevelId", parentLevelId);
        param.Add("@EmpAutoId", Convert.ToInt32(empAutoId));
        return objDataAccess.GetStoredProcCommand("TA_SP_SelectCompOffAndOTEmployee", param);
    }

    /// <summary>Sanctions the days of the XML (ColumnValues rows marked IsUpdated "U") as OT, comp-off or both.</summary>
    public void UpdateEmployeeCompOffOTStatus(string xmlData)
    {
        Hashtable param = new Hashtable();
        param.Add("@XmlData", xmlData);
        objDataAccess.GetStoredProcCommand(param, "TA_SP_UpdateEmployeeCompOffOTStatus");
    }
}

/*
 * Maps report requests onto stored procedures, one method per procedure. Each method copies its
 * filter arguments into a Hashtable whose keys are the procedure's parameter names and passes it,
 * with a fixed procedure name, to objDataAccess.GetStoredProcCommand. Most return the whole
 * DataSet, a few return only its first table, and the unallocated-shift count returns the first
 * cell as an int. No method checks or converts its arguments, so dates, ids and filters reach the
 * procedure as the caller's strings and numbers. Argument order differs between methods even where
 * the keys match.
 */
using System;
using System.Collections;
using System.Data;

/// <summary>Members of GetReports that the report viewer (Reports/ReportViewer.aspx) calls.</summary>
public partial class GetReports
{
    /// <summary>Procedure TA_SP_EmployeeInOutDetails (report viewer).</summary>
    public DataSet EmployeeInOutDetails(string empId, string dtFrom, string dtTo, string employeeName, int shft, int employeeCategory, int employeeType, string userGroupName, string gradeLevel, string swipeCard, int parentLevelid, int designation, string gender, int empAutoId)
    {
        Hashtable param = new Hashtable();
        // A Hashtable keeps no insertion order, so the order of the Add calls below has no effect.
        // Each value is tied to its parameter only through the key text, and adding the same key
        // twice would throw ArgumentException.
        param.Add("@EmpId", empId);
        // empId comes before dtFrom in this signature, and both are strings. A caller that puts
        // the date first, as the contractor report below expects, still compiles and sends the
        // date as "@EmpId".
        param.Add("@FromDate", dtFrom);
        param.Add("@ToDate", dtTo);
        param.Add("@EmployeeName", employeeName);
        param.Add("@Shift", shft);
        param.Add("@EmployeeCategory", employeeCategory);
        param.Add("@EmployeeType", employeeType);
        param.Add("@UserGroupName", userGroupName);
        param.Add("@GradeLevel", gradeLevel);
        param.Add("@swipeCard", swipeCard);
        param.Add("@ParentLevelId", parentLevelid);
        param.Add("@Designation", designation);
        param.Add("@Gender", gender);
        // empAutoId is an int in this method and is boxed as Int32, while several other methods
        // send a long under the same key.
        param.Add("@empAutoId", empAutoId);
        return objDataAccess.GetStoredProcCommand("TA_SP_EmployeeInOutDetails", param);
    }

    /// <summary>Procedure TA_SP_GetContractorAttendanceReport (report viewer).</summary>
    public DataSet GetContractorAttendanceReport(string dtFrom, string dtTo, string employeeName, string level, string empId, int employeeCategory, int employeeType, string userGroupName, string gradeLevel, string swipeCard, int parentLevelid, int designation, string gender, int shft, int empAutoId)
    {
        // The keys match SelectGeneralMonthlyAttendanceReport one for one, including "@Shift",
        // with shft placed after gender. Only the caller's argument list depends on that position.
        Hashtable param = new Hashtable();
        param.Add("@FromDate", dtFrom);
        param.Add("@ToDate", dtTo);
        param.Add("@EmployeeName", employeeName);
        param.Add("@Level", level);
        param.Add("@EmpId", empId);
        param.Add("@EmployeeCategory", employeeCategory);
        param.Add("@EmployeeType", employeeType);
        param.Add("@UserGroupName", userGroupName);
        param.Add("@GradeLevel", gradeLevel);
        param.Add("@swipeCard", swipeCard);
        param.Add("@ParentLevelId", parentLevelid);
        param.Add("@Designation", designation);
        param.Add("@Gender", gender);
        param.Add("@Shift", shft);
        param.Add("@empAutoId", empAutoId);
        return objDataAccess.GetStoredProcCommand("TA_SP_GetContractorAttendanceReport", param);
    }

    /// <summary>Procedure TA_SP_GetDailyWagesDetails (report viewer).</summary>
    public DataSet GetDailyWagesDetails(string dtFrom, string dtTo, string employeeName, string level, string empId, int employeeCategory, int employeeType, string userGroupName, string gradeLevel, int parentLevelid, int designation, string gender, int shft, long empAutoId, int num)
    {
        // No "@swipeCard" key is sent, unlike the contractor report. The final argument is
        // forwarded as "@num" unchanged, and empAutoId is a long, so its boxed value is Int64.
        Hashtable param = new Hashtable();
        param.Add("@FromDate", dtFrom);
        param.Add("@ToDate", dtTo);
        param.Add("@EmployeeName", employeeName);
        param.Add("@Level", level);
        param.Add("@EmpId", empId);
        param.Add("@EmployeeCategory", employeeCategory);
        param.Add("@EmployeeType", employeeType);
        param.Add("@UserGroupName", userGroupName);
        param.Add("@GradeLevel", gradeLevel);
        param.Add("@ParentLevelId", parentLevelid);
        param.Add("@Designation", designation);
        param.Add("@Gender", gender);
        param.Add("@Shift", shft);
        param.Add("@empAutoId", empAutoId);
        param.Add("@num", num);
        return objDataAccess.GetStoredProcCommand("TA_SP_GetDailyWagesDetails", param);
    }

    /// <summary>Procedure TA_SP_GetDateMonth (report viewer).</summary>
    public DataTable GetDateMonth(string dtFrom, string dtTo)
    {
        // Only the two dates are sent, as the caller's strings. A from date later than the to date
        // is not caught here.
        Hashtable param = new Hashtable();
        param.Add("@FromDate", dtFrom);
        param.Add("@ToDate", dtTo);
        // Only the first result set is returned. If no result set comes back, Tables[0] throws
        // IndexOutOfRangeException, and any later result sets are dropped.
        return objDataAccess.GetStoredProcCommand("TA_SP_GetDateMonth", param).Tables[0];
    }

    /// <summary>Procedure TA_SP_GetDateMonthYear (report viewer).</summary>
    public DataTable GetDateMonthYear(string dtFrom, string dtTo)
    {
        Hashtable param = new Hashtable();
        param.Add("@FromDate", dtFrom);
        param.Add("@ToDate", dtTo);
        // This has the same shape as GetDateMonth and differs only in the procedure run, so the
        // same first-table rule and the same exception apply.
        return objDataAccess.GetStoredProcCommand("TA_SP_GetDateMonthYear", param).Tables[0];
    }

    /// <summary>Procedure TA_SP_GetFirstInPunchDifference (report viewer).</summary>
    public DataSet GetFirstInPunchDifference(string empId, string level, string dtFrom, string dtTo, string employeeName, int employeeCategory, int employeeType, string userGroupName, string gradeLevel, int empAutoId, string strMaxDeviationHrs, string replace, int parentLevelid)
    {
        // Thirteen keys are sent, with no "@Shift", "@Designation" or "@Gender".
        // strMaxDeviationHrs is a string, so a limit such as "1.5" reaches the procedure as text
        // and is read there, not here.
        Hashtable param = new Hashtable();
        param.Add("@EmpId", empId);
        param.Add("@Level", level);
        param.Add("@FromDate", dtFrom);
        param.Add("@ToDate", dtTo);
        param.Add("@EmployeeName", employeeName);
        param.Add("@EmployeeCategory", employeeCategory);
        param.Add("@EmployeeType", employeeType);
        param.Add("@UserGroupName", userGroupName);
        param.Add("@GradeLevel", gradeLevel);
        param.Add("@empAutoId", empAutoId);
        param.Add("@strMaxDeviationHrs", strMaxDeviationHrs);
        // replace goes under "@Replace" unchanged, and parentLevelid is last in the signature,
        // after it.
        param.Add("@Replace", replace);
        param.Add("@ParentLevelId", parentLevelid);
        return objDataAccess.GetStoredProcCommand("TA_SP_GetFirstInPunchDifference", param);
    }

    /// <summary>Procedure TA_SP_GetPayrollDetails (report viewer).</summary>
    public DataSet GetPayrollDetails(string dtFrom, string dtTo, string employeeName, string empId, int employeeCategory, int employeeType, string userGroupName, string gradeLevel, int parentLevelid, int designation, string gender, long empAutoId)
    {
        // There is no "@Level", "@swipeCard" or "@Shift" key. Name comes before id in the
        // signature, and empAutoId is a long.
        Hashtable param = new Hashtable();
        param.Add("@FromDate", dtFrom);
        param.Add("@ToDate", dtTo);
        param.Add("@EmployeeName", employeeName);
        param.Add("@EmpId", empId);
        param.Add("@EmployeeCategory", employeeCategory);
        param.Add("@EmployeeType", employeeType);
        param.Add("@UserGroupName", userGroupName);
        param.Add("@GradeLevel", gradeLevel);
        param.Add("@ParentLevelId", parentLevelid);
        param.Add("@Designation", designation);
        param.Add("@Gender", gender);
        param.Add("@empAutoId", empAutoId);
        return objDataAccess.GetStoredProcCommand("TA_SP_GetPayrollDetails", param);
    }

    /// <summary>Procedure TA_SP_GetShiftShortNameWithOutTime (report viewer).</summary>
    public DataTable GetShiftShortNameWithOutTime()
    {
        // The table stays empty, so no parameters are sent from this side.
        Hashtable param = new Hashtable();
        // As in GetDateMonth, only the first table is returned, and Tables[0] throws
        // IndexOutOfRangeException when no result set comes back.
        return objDataAccess.GetStoredProcCommand("TA_SP_GetShiftShortNameWithOutTime", param).Tables[0];
    }

    /// <summary>Procedure TA_SP_LeavePolicyNotAllocationReport (report viewer).</summary>
    public DataSet LeavePolicyNotAllocationReport(string dtFrom, string dtTo, string employeeName, string level, string empId, int employeeCategory, int employeeType, string userGroupName, string gradeLevel, string swipeCard, int parentLevelid, int designation, string gender, int empAutoId)
    {
        // The fourteen keys match SelectNotAllocationReport, and the argument order is the same
        // position for position. The only difference is that empAutoId is an int here and a long
        // there, so the boxed type differs but not the number.
        Hashtable param = new Hashtable();
        param.Add("@FromDate", dtFrom);
        param.Add("@ToDate", dtTo);
        param.Add("@EmployeeName", employeeName);
        param.Add("@Level", level);
        param.Add("@EmpId", empId);
        param.Add("@EmployeeCategory", employeeCategory);
        param.Add("@EmployeeType", employeeType);
        param.Add("@UserGroupName", userGroupName);
        param.Add("@GradeLevel", gradeLevel);
        param.Add("@swipeCard", swipeCard);
        param.Add("@ParentLevelId", parentLevelid);
        param.Add("@Designation", designation);
        param.Add("@Gender", gender);
        param.Add("@empAutoId", empAutoId);
        return objDataAccess.GetStoredProcCommand("TA_SP_LeavePolicyNotAllocationReport", param);
    }

    /// <summary>Procedure TA_SP_RawData (report viewer).</summary>
    public DataSet RawData(string fromdate, string todate, string empId, string employeeName, string userGroupName, int parentLevelid, int employeeCategory, int employeeType, int designation, string gender, int processType, int empAutoId, string deviceId)
    {
        Hashtable param = new Hashtable();
        // The dates go under "@Fromdate" and "@Todate" with a lower-case d, unlike the "@FromDate"
        // of most reports. Keys compare case-sensitively, so changing the spelling changes the key
        // that is sent.
        param.Add("@Fromdate", fromdate);
        param.Add("@Todate", todate);
        param.Add("@EmpId", empId);
        param.Add("@EmployeeName", employeeName);
        param.Add("@UserGroupName", userGroupName);
        param.Add("@ParentLevelId", parentLevelid);
        param.Add("@EmployeeCategory", employeeCategory);
        param.Add("@EmployeeType", employeeType);
        param.Add("@Designation", designation);
        param.Add("@Gender", gender);
        // processType, an int, and deviceId, a string, are the only filters this method adds over
        // RawDataDashBoard. There is no "@Level" or "@GradeLevel" key.
        param.Add("@ProcessType", processType);
        param.Add("@empAutoId", empAutoId);
        param.Add("@DeviceId", deviceId);
        return objDataAccess.GetStoredProcCommand("TA_SP_RawData", param);
    }

    /// <summary>Procedure TA_SP_RawDataDashBoard (report viewer).</summary>
    public DataSet RawDataDashBoard(string fromdate, string todate, string empId, string employeeName, string userGroupName, int parentLevelid, int employeeCategory, int employeeType, int designation, string gender, int empAutoId)
    {
        // Sends eleven keys: RawData's thirteen minus "@ProcessType" and "@DeviceId". The
        // signature drops those two as well, so empAutoId moves from twelfth place to last at
        // eleventh.
        Hashtable param = new Hashtable();
        param.Add("@Fromdate", fromdate);
        param.Add("@Todate", todate);
        param.Add("@EmpId", empId);
        param.Add("@EmployeeName", employeeName);
        param.Add("@UserGroupName", userGroupName);
        param.Add("@ParentLevelId", parentLevelid);
        param.Add("@EmployeeCategory", employeeCategory);
        param.Add("@EmployeeType", employeeType);
        param.Add("@Designation", designation);
        param.Add("@Gender", gender);
        param.Add("@empAutoId", empAutoId);
        return objDataAccess.GetStoredProcCommand("TA_SP_RawDataDashBoard", param);
    }

    /// <summary>Procedure TA_SP_SelectAbsent (report viewer).</summary>
    public DataSet SelectAbsent(string dtFrom, string dtTo, string empId, int shft, string employeeName, string level, int employeeCategory, int employeeType, string userGroupName, string gradeLevel, string swipeCard, int parentLevelid, int designation, string gender, int absentType, long empAutoId, int p16, int contAbsentDays)
    {
        // Eighteen keys are sent. shft comes fourth in the signature, between empId and
        // employeeName, the same place it holds in SelectDiscrepancy and SelectDocumentExpiry.
        Hashtable param = new Hashtable();
        param.Add("@FromDate", dtFrom);
        param.Add("@ToDate", dtTo);
        param.Add("@EmpId", empId);
        param.Add("@Shift", shft);
        param.Add("@EmployeeName", employeeName);
        param.Add("@Level", level);
        param.Add("@EmployeeCategory", employeeCategory);
        param.Add("@EmployeeType", employeeType);
        param.Add("@UserGroupName", userGroupName);
        param.Add("@GradeLevel", gradeLevel);
        param.Add("@swipeCard", swipeCard);
        param.Add("@ParentLevelId", parentLevelid);
        param.Add("@Designation", designation);
        param.Add("@Gender", gender);
        // absentType goes under the lower-case "@absentType", and p16 is forwarded as "@p16"
        // unchanged.
        param.Add("@absentType", absentType);
        param.Add("@empAutoId", empAutoId);
        param.Add("@p16", p16);
        // contAbsentDays, an int, is the last argument and follows p16. Both are ints, so swapping
        // them compiles and sends each under the other's key.
        param.Add("@ContAbsentDays", contAbsentDays);
        return objDataAccess.GetStoredProcCommand("TA_SP_SelectAbsent", param);
    }

    /// <summary>Procedure TA_SP_SelectAuditTrailReport (report viewer).</summary>
    public DataSet SelectAuditTrailReport(string dtFrom, string dtTo, string tableDescription, string operation)
    {
        // The only filters are the date range, a table description and an operation, all strings.
        // No employee, level or "@empAutoId" key is sent, unlike the employee reports.
        Hashtable param = new Hashtable();
        param.Add("@FromDate", dtFrom);
        param.Add("@ToDate", dtTo);
        param.Add("@TableDescription", tableDescription);
        param.Add("@Operation", operation);
        return objDataAccess.GetStoredProcCommand("TA_SP_SelectAuditTrailReport", param);
    }

    /// <summary>Procedure TA_SP_SelectCountfactorWorkingdays (report viewer).</summary>
    public DataSet SelectCountfactorWorkingdays(string employeeName, string empId, string dtFrom, string dtTo, string level, int employeeCategory, int employeeType, string userGroupName, string gradeLevel, string swipeCard, int parentLevelid, int designation, string gender, int empAutoId)
    {
        // employeeName comes first and empId second in the signature. Both are strings, so a
        // caller that swaps them compiles and searches by name with the id.
        Hashtable param = new Hashtable();
        param.Add("@EmployeeName", employeeName);
        param.Add("@EmpId", empId);
        param.Add("@FromDate", dtFrom);
        param.Add("@ToDate", dtTo);
        param.Add("@Level", level);
        param.Add("@EmployeeCategory", employeeCategory);
        param.Add("@EmployeeType", employeeType);
        param.Add("@UserGroupName", userGroupName);
        param.Add("@GradeLevel", gradeLevel);
        param.Add("@swipeCard", swipeCard);
        param.Add("@ParentLevelId", parentLevelid);
        param.Add("@Designation", designation);
        param.Add("@Gender", gender);
        param.Add("@empAutoId", empAutoId);
        return objDataAccess.GetStoredProcCommand("TA_SP_SelectCountfactorWorkingdays", param);
    }

    /// <summary>Procedure TA_SP_SelectDailyDeviationReport (report viewer).</summary>
    public DataSet SelectDailyDeviationReport(string dtFrom, string dtTo, string employeeName, string level, string empId, int employeeCategory, int employeeType, string userGroupName, string gradeLevel, string swipeCard, long empAutoId, int parentLevelid, int designation, string gender, int p14)
    {
        // empAutoId, a long, sits before parentLevelid in the signature, where most methods put it
        // last. p14 is forwarded as "@p14" unchanged.
        Hashtable param = new Hashtable();
        param.Add("@FromDate", dtFrom);
        param.Add("@ToDate", dtTo);
        param.Add("@EmployeeName", employeeName);
        param.Add("@Level", level);
        param.Add("@EmpId", empId);
        param.Add("@EmployeeCategory", employeeCategory);
        param.Add("@EmployeeType", employeeType);
        param.Add("@UserGroupName", userGroupName);
        param.Add("@GradeLevel", gradeLevel);
        param.Add("@swipeCard", swipeCard);
        param.Add("@empAutoId", empAutoId);
        param.Add("@ParentLevelId", parentLevelid);
        param.Add("@Designation", designation);
        param.Add("@Gender", gender);
        param.Add("@p14", p14);
        return objDataAccess.GetStoredProcCommand("TA_SP_SelectDailyDeviationReport", param);
    }

    /// <summary>Procedure TA_SP_SelectDetailAttend (report viewer).</summary>
    public DataSet SelectDetailAttend(string dtFrom, string dtTo, string empId, string employeeName, string level, string userGroupName, string gradeLevel, string swipeCard, int parentLevelid, int designation, string gender, int employeeCategory, int employeeType, int empAutoId)
    {
        // Takes the same arguments in the same order as Select_DetailAttendanceforExportTally and
        // sends the same fourteen keys, with empAutoId an int in both. Only the procedure differs.
        // No "@Shift" key is sent.
        Hashtable param = new Hashtable();
        param.Add("@FromDate", dtFrom);
        param.Add("@ToDate", dtTo);
        param.Add("@EmpId", empId);
        param.Add("@EmployeeName", employeeName);
        param.Add("@Level", level);
        param.Add("@UserGroupName", userGroupName);
        param.Add("@GradeLevel", gradeLevel);
        param.Add("@swipeCard", swipeCard);
        param.Add("@ParentLevelId", parentLevelid);
        param.Add("@Designation", designation);
        param.Add("@Gender", gender);
        param.Add("@EmployeeCategory", employeeCategory);
        param.Add("@EmployeeType", employeeType);
        param.Add("@empAutoId", empAutoId);
        return objDataAccess.GetStoredProcCommand("TA_SP_SelectDetailAttend", param);
    }

    /// <summary>Procedure TA_SP_SelectDetailAttendSummary (report viewer).</summary>
    public DataSet SelectDetailAttendSummary(string dtFrom, string dtTo, string empId, string employeeName, string level, string userGroupName, string gradeLevel, int parentLevelid, int designation, string gender, short employeeCategory, short employeeType, int empAutoId)
    {
        // There is no swipeCard argument or key, and no shift.
        Hashtable param = new Hashtable();
        param.Add("@FromDate", dtFrom);
        param.Add("@ToDate", dtTo);
        param.Add("@EmpId", empId);
        param.Add("@EmployeeName", employeeName);
        param.Add("@Level", level);
        param.Add("@UserGroupName", userGroupName);
        param.Add("@GradeLevel", gradeLevel);
        param.Add("@ParentLevelId", parentLevelid);
        param.Add("@Designation", designation);
        param.Add("@Gender", gender);
        // employeeCategory and employeeType are shorts and are boxed as Int16. A caller holding an
        // int has to cast it, for example (short)3, and a value above 32767 cannot be passed.
        param.Add("@EmployeeCategory", employeeCategory);
        param.Add("@EmployeeType", employeeType);
        param.Add("@empAutoId", empAutoId);
        return objDataAccess.GetStoredProcCommand("TA_SP_SelectDetailAttendSummary", param);
    }

    /// <summary>Procedure TA_SP_SelectDetailAttend_Old (report viewer).</summary>
    public DataSet SelectDetailAttend_Old(string dtFrom, string dtTo, string empId, string employeeName, string level, string userGroupName, string gradeLevel, string swipeCard, long empAutoId, int designation, string gender, int parentLevelid, int p12)
    {
        // Thirteen keys are sent, without category or type. empAutoId is a long in ninth place,
        // before designation, and parentLevelid comes after gender.
        Hashtable param = new Hashtable();
        param.Add("@FromDate", dtFrom);
        param.Add("@ToDate", dtTo);
        param.Add("@EmpId", empId);
        param.Add("@EmployeeName", employeeName);
        param.Add("@Level", level);
        param.Add("@UserGroupName", userGroupName);
        param.Add("@GradeLevel", gradeLevel);
        param.Add("@swipeCard", swipeCard);
        param.Add("@empAutoId", empAutoId);
        param.Add("@Designation", designation);
        param.Add("@Gender", gender);
        param.Add("@ParentLevelId", parentLevelid);
        // p12 is forwarded as "@p12" unchanged.
        param.Add("@p12", p12);
        return objDataAccess.GetStoredProcCommand("TA_SP_SelectDetailAttend_Old", param);
    }

    /// <summary>Procedure TA_SP_SelectDetailsReport (report viewer).</summary>
    public DataSet SelectDetailsReport(string dtFrom, string userGroupName, int parentLevelid, int shft, int empAutoId)
    {
        // Only one date is sent, under "@FromDate", with user group, parent level, shift and
        // empAutoId. There is no "@ToDate" key and no employee filter.
        Hashtable param = new Hashtable();
        param.Add("@FromDate", dtFrom);
        param.Add("@UserGroupName", userGroupName);
        param.Add("@ParentLevelId", parentLevelid);
        param.Add("@Shift", shft);
        param.Add("@empAutoId", empAutoId);
        return objDataAccess.GetStoredProcCommand("TA_SP_SelectDetailsReport", param);
    }

    /// <summary>Procedure TA_SP_SelectDiscrepancy (report viewer).</summary>
    public DataSet SelectDiscrepancy(string dtFrom, string dtTo, string empId, int shft, string employeeName, string level, int employeeCategory, int employeeType, string userGroupName, string gradeLevel, string swipeCard, int parentLevelid, int designation, string gender, long empAutoId, int p15)
    {
        // The keys are SelectDocumentExpiry's plus "@p15", in the same argument order. empAutoId
        // is a long here and an int there.
        Hashtable param = new Hashtable();
        param.Add("@FromDate", dtFrom);
        param.Add("@ToDate", dtTo);
        param.Add("@EmpId", empId);
        param.Add("@Shift", shft);
        param.Add("@EmployeeName", employeeName);
        param.Add("@Level", level);
        param.Add("@EmployeeCategory", employeeCategory);
        param.Add("@EmployeeType", employeeType);
        param.Add("@UserGroupName", userGroupName);
        param.Add("@GradeLevel", gradeLevel);
        param.Add("@swipeCard", swipeCard);
        param.Add("@ParentLevelId", parentLevelid);
        param.Add("@Designation", designation);
        param.Add("@Gender", gender);
        param.Add("@empAutoId", empAutoId);
        param.Add("@p15", p15);
        return objDataAccess.GetStoredProcCommand("TA_SP_SelectDiscrepancy", param);
    }

    /// <summary>Procedure TA_SP_SelectDocumentExpiry (report viewer).</summary>
    public DataSet SelectDocumentExpiry(string dtFrom, string dtTo, string empId, int shft, string employeeName, string level, int employeeCategory, int employeeType, string userGroupName, string gradeLevel, string swipeCard, int parentLevelid, int designation, string gender, int empAutoId)
    {
        // The keys and argument order match SelectEmployeeHistory exactly, with empAutoId an int
        // in both. Only the procedure name tells the two calls apart.
        Hashtable param = new Hashtable();
        param.Add("@FromDate", dtFrom);
        param.Add("@ToDate", dtTo);
        param.Add("@EmpId", empId);
        param.Add("@Shift", shft);
        param.Add("@EmployeeName", employeeName);
        param.Add("@Level", level);
        param.Add("@EmployeeCategory", employeeCategory);
        param.Add("@EmployeeType", employeeType);
        param.Add("@UserGroupName", userGroupName);
        param.Add("@GradeLevel", gradeLevel);
        param.Add("@swipeCard", swipeCard);
        param.Add("@ParentLevelId", parentLevelid);
        param.Add("@Designation", designation);
        param.Add("@Gender", gender);
        param.Add("@empAutoId", empAutoId);
        return objDataAccess.GetStoredProcCommand("TA_SP_SelectDocumentExpiry", param);
    }

    /// <summary>Procedure TA_SP_SelectEarlyEntryReport (report viewer).</summary>
    public DataSet SelectEarlyEntryReport(string empId, string level, string dtFrom, string dtTo, string employeeName, int shft, int employeeCategory, int employeeType, string userGroupName, string gradeLevel, string swipeCard, int parentLevelid, int designation, string gender, int p14, string minExceptkHours, int empAutoID)
    {
        // empId, level and the dates lead the signature here, while the early-out report below
        // starts with the dates.
        Hashtable param = new Hashtable();
        param.Add("@EmpId", empId);
        param.Add("@Level", level);
        param.Add("@FromDate", dtFrom);
        param.Add("@ToDate", dtTo);
        param.Add("@EmployeeName", employeeName);
        param.Add("@Shift", shft);
        param.Add("@EmployeeCategory", employeeCategory);
        param.Add("@EmployeeType", employeeType);
        param.Add("@UserGroupName", userGroupName);
        param.Add("@GradeLevel", gradeLevel);
        param.Add("@swipeCard", swipeCard);
        param.Add("@ParentLevelId", parentLevelid);
        param.Add("@Designation", designation);
        param.Add("@Gender", gender);
        // p14 goes as "@p14", and minExceptkHours, a string, goes as "@MinExceptkHours", both
        // unchanged.
        param.Add("@p14", p14);
        param.Add("@MinExceptkHours", minExceptkHours);
        // This method sends the id under "@EmpAutoID", while the early-out report sends
        // "@empAutoId". Hashtable keys are case-sensitive, so the two tables carry differently
        // spelled keys for the same value.
        param.Add("@EmpAutoID", empAutoID);
        return objDataAccess.GetStoredProcCommand("TA_SP_SelectEarlyEntryReport", param);
    }

    /// <summary>Procedure TA_SP_SelectEarlyOutReportNew (report viewer).</summary>
    public DataSet SelectEarlyOutReportNew(string dtFrom, string dtTo, string empId, int shft, string employeeName, string level, int employeeCategory, int employeeType, string userGroupName, string gradeLevel, string swipeCard, int parentLevelid, int designation, string gender, int p14, string minExceptkHours, int empAutoId)
    {
        // Sends the same seventeen values as the early-entry report, but with the dates first and
        // shft fourth. The two calls take their arguments in different orders, so one argument
        // list cannot be reused for the other.
        Hashtable param = new Hashtable();
        param.Add("@FromDate", dtFrom);
        param.Add("@ToDate", dtTo);
        param.Add("@EmpId", empId);
        param.Add("@Shift", shft);
        param.Add("@EmployeeName", employeeName);
        param.Add("@Level", level);
        param.Add("@EmployeeCategory", employeeCategory);
        param.Add("@EmployeeType", employeeType);
        param.Add("@UserGroupName", userGroupName);
        param.Add("@GradeLevel", gradeLevel);
        param.Add("@swipeCard", swipeCard);
        param.Add("@ParentLevelId", parentLevelid);
        param.Add("@Designation", designation);
        param.Add("@Gender", gender);
        param.Add("@p14", p14);
        param.Add("@MinExceptkHours", minExceptkHours);
        param.Add("@empAutoId", empAutoId);
        return objDataAccess.GetStoredProcCommand("TA_SP_SelectEarlyOutReportNew", param);
    }

    /// <summary>Procedure TA_SP_SelectEmployee (report viewer).</summary>
    public DataSet SelectEmployee(string dtFrom, string dtTo, string empId, int shft, string employeeName, string level, int employeeCategory, int employeeType, string empStatus, string userGroupName, string gradeLevel, string swipOpt, string swipeCard, int parentLevelid, int designation, string gender, int empAutoId, int expiryDays)
    {
        // Eighteen keys are sent. Beyond the common filters, the method adds empStatus, swipOpt
        // and expiryDays.
        Hashtable param = new Hashtable();
        param.Add("@FromDate", dtFrom);
        param.Add("@ToDate", dtTo);
        param.Add("@EmpId", empId);
        param.Add("@Shift", shft);
        param.Add("@EmployeeName", employeeName);
        param.Add("@Level", level);
        param.Add("@EmployeeCategory", employeeCategory);
        param.Add("@EmployeeType", employeeType);
        param.Add("@EmpStatus", empStatus);
        param.Add("@UserGroupName", userGroupName);
        param.Add("@GradeLevel", gradeLevel);
        // swipOpt and swipeCard are adjacent strings in the signature, so a swap between them
        // compiles and sends each under the other's key.
        param.Add("@swipOpt", swipOpt);
        param.Add("@swipeCard", swipeCard);
        param.Add("@ParentLevelId", parentLevelid);
        param.Add("@Designation", designation);
        param.Add("@Gender", gender);
        param.Add("@empAutoId", empAutoId);
        // expiryDays is an int placed after empAutoId, which is also an int, so the same kind of
        // silent swap is possible.
        param.Add("@expiryDays", expiryDays);
        return objDataAccess.GetStoredProcCommand("TA_SP_SelectEmployee", param);
    }

    /// <summary>Procedure TA_SP_SelectEmployeeHistory (report viewer).</summary>
    public DataSet SelectEmployeeHistory(string dtFrom, string dtTo, string empId, int shft, string employeeName, string level, int employeeCategory, int employeeType, string userGroupName, string gradeLevel, string swipeCard, int parentLevelid, int designation, string gender, int empAutoId)
    {
        // Apart from the procedure name, this method is the same as SelectEmployeeHistory_Arabic
        // below, including empAutoId as an int. A filter change belongs in both.
        Hashtable param = new Hashtable();
        param.Add("@FromDate", dtFrom);
        param.Add("@ToDate", dtTo);
        param.Add("@EmpId", empId);
        param.Add("@Shift", shft);
        param.Add("@EmployeeName", employeeName);
        param.Add("@Level", level);
        param.Add("@EmployeeCategory", employeeCategory);
        param.Add("@EmployeeType", employeeType);
        param.Add("@UserGroupName", userGroupName);
        param.Add("@GradeLevel", gradeLevel);
        param.Add("@swipeCard", swipeCard);
        param.Add("@ParentLevelId", parentLevelid);
        param.Add("@Designation", designation);
        param.Add("@Gender", gender);
        param.Add("@empAutoId", empAutoId);
        return objDataAccess.GetStoredProcCommand("TA_SP_SelectEmployeeHistory", param);
    }

    /// <summary>Procedure TA_SP_SelectEmployeeHistory_Arabic (report viewer).</summary>
    public DataSet SelectEmployeeHistory_Arabic(string dtFrom, string dtTo, string empId, int shft, string employeeName, string level, int employeeCategory, int employeeType, string userGroupName, string gradeLevel, string swipeCard, int parentLevelid, int designation, string gender, int empAutoId)
    {
        // The argument list and keys are the same as SelectEmployeeHistory's. Only the procedure
        // called differs, so the result depends on which of the two a page calls.
        Hashtable param = new Hashtable();
        param.Add("@FromDate", dtFrom);
        param.Add("@ToDate", dtTo);
        param.Add("@EmpId", empId);
        param.Add("@Shift", shft);
        param.Add("@EmployeeName", employeeName);
        param.Add("@Level", level);
        param.Add("@EmployeeCategory", employeeCategory);
        param.Add("@EmployeeType", employeeType);
        param.Add("@UserGroupName", userGroupName);
        param.Add("@GradeLevel", gradeLevel);
        param.Add("@swipeCard", swipeCard);
        param.Add("@ParentLevelId", parentLevelid);
        param.Add("@Designation", designation);
        param.Add("@Gender", gender);
        param.Add("@empAutoId", empAutoId);
        return objDataAccess.GetStoredProcCommand("TA_SP_SelectEmployeeHistory_Arabic", param);
    }

    /// <summary>Procedure TA_SP_SelectEmployeeShiftNotAlloc (report viewer).</summary>
    public DataSet SelectEmployeeShiftNotAlloc(string p0, string toShortDateString, string empId, int p3, string employeeName, string level, int employeeCategory, int employeeType, string active, string userGroupName, string gradeLevel, string swipeCard, int parentLevelid, int designation, string gender, long empAutoId)
    {
        Hashtable param = new Hashtable();
        // The first and fourth arguments go under the keys "@p0" and "@p3", and the second under
        // "@ToShortDateString", spelled as they stand.
        param.Add("@p0", p0);
        param.Add("@ToShortDateString", toShortDateString);
        param.Add("@EmpId", empId);
        param.Add("@p3", p3);
        param.Add("@EmployeeName", employeeName);
        param.Add("@Level", level);
        param.Add("@EmployeeCategory", employeeCategory);
        param.Add("@EmployeeType", employeeType);
        // active is a string under "@Active", and empAutoId is a long.
        param.Add("@Active", active);
        param.Add("@UserGroupName", userGroupName);
        param.Add("@GradeLevel", gradeLevel);
        param.Add("@swipeCard", swipeCard);
        param.Add("@ParentLevelId", parentLevelid);
        param.Add("@Designation", designation);
        param.Add("@Gender", gender);
        param.Add("@empAutoId", empAutoId);
        return objDataAccess.GetStoredProcCommand("TA_SP_SelectEmployeeShiftNotAlloc", param);
    }

    /// <summary>Procedure TA_SP_SelectEmployeeShiftwiseReport (report viewer).</summary>
    public DataSet SelectEmployeeShiftwiseReport(int shiftId, string shiftDate, string level)
    {
        // Only three keys are sent, with the lower-case "@shiftId" and "@shiftDate". shiftId is an
        // int and shiftDate a string, and no user group or "@empAutoId" filter is sent.
        Hashtable param = new Hashtable();
        param.Add("@shiftId", shiftId);
        param.Add("@shiftDate", shiftDate);
        param.Add("@Level", level);
        return objDataAccess.GetStoredProcCommand("TA_SP_SelectEmployeeShiftwiseReport", param);
    }

    /// <summary>Procedure TA_SP_SelectExceptionReport (report viewer).</summary>
    public DataSet SelectExceptionReport(string empId, string level, string dtFrom, string dtTo, string employeeName, int shft, int employeeCategory, int employeeType, string userGroupName, string gradeLevel, string swipeCard, int parentLevelid, int designation, string gender, string minExceptkHours, int empAutoId)
    {
        // The keys match SelectLateExit one for one. Here empId, level and the dates lead the
        // argument list, while SelectLateExit starts with the dates, so the two calls are not
        // interchangeable by position.
        Hashtable param = new Hashtable();
        param.Add("@EmpId", empId);
        param.Add("@Level", level);
        param.Add("@FromDate", dtFrom);
        param.Add("@ToDate", dtTo);
        param.Add("@EmployeeName", employeeName);
        param.Add("@Shift", shft);
        param.Add("@EmployeeCategory", employeeCategory);
        param.Add("@EmployeeType", employeeType);
        param.Add("@UserGroupName", userGroupName);
        param.Add("@GradeLevel", gradeLevel);
        param.Add("@swipeCard", swipeCard);
        param.Add("@ParentLevelId", parentLevelid);
        param.Add("@Designation", designation);
        param.Add("@Gender", gender);
        // minExceptkHours is a string forwarded untouched, so any unit or format it carries is
        // read by the procedure, not here.
        param.Add("@MinExceptkHours", minExceptkHours);
        param.Add("@empAutoId", empAutoId);
        return objDataAccess.GetStoredProcCommand("TA_SP_SelectExceptionReport", param);
    }

    /// <summary>Procedure TA_SP_SelectGeneralMonthlyAttendanceReport (report viewer).</summary>
    public DataSet SelectGeneralMonthlyAttendanceReport(string dtFrom, string dtTo, string employeeName, string level, string empId, int employeeCategory, int employeeType, string userGroupName, string gradeLevel, string swipeCard, int parentLevelid, int designation, string gender, int shft, int empAutoId)
    {
        // Fifteen keys in the same argument order as GetContractorAttendanceReport and
        // SelectPayslipReport, with empAutoId an int in all three. Only the procedure differs.
        Hashtable param = new Hashtable();
        param.Add("@FromDate", dtFrom);
        param.Add("@ToDate", dtTo);
        param.Add("@EmployeeName", employeeName);
        param.Add("@Level", level);
        param.Add("@EmpId", empId);
        param.Add("@EmployeeCategory", employeeCategory);
        param.Add("@EmployeeType", employeeType);
        param.Add("@UserGroupName", userGroupName);
        param.Add("@GradeLevel", gradeLevel);
        param.Add("@swipeCard", swipeCard);
        param.Add("@ParentLevelId", parentLevelid);
        param.Add("@Designation", designation);
        param.Add("@Gender", gender);
        param.Add("@Shift", shft);
        param.Add("@empAutoId", empAutoId);
        return objDataAccess.GetStoredProcCommand("TA_SP_SelectGeneralMonthlyAttendanceReport", param);
    }

    /// <summary>Procedure TA_SP_SelectInOut (report viewer).</summary>
    public DataSet SelectInOut(string fromDate, string toDate, string employee_code_id, string empName, string level, string strEmpCategory, string strEmpType)
    {
        // All seven arguments are strings, including category and type. The keys use the
        // lower-case "@fromDate" and "@toDate" and the name "@Employee_code_id", and no
        // "@empAutoId" key is sent.
        Hashtable param = new Hashtable();
        param.Add("@fromDate", fromDate);
        param.Add("@toDate", toDate);
        param.Add("@Employee_code_id", employee_code_id);
        param.Add("@EmpName", empName);
        param.Add("@Level", level);
        param.Add("@strEmpCategory", strEmpCategory);
        param.Add("@strEmpType", strEmpType);
        return objDataAccess.GetStoredProcCommand("TA_SP_SelectInOut", param);
    }

    /// <summary>Procedure TA_SP_SelectInOutEmployee (report viewer).</summary>
    public DataSet SelectInOutEmployee(string fromDate, string toDate, string empid, string empName, string level, string strEmpCategory, string strEmpType, string userGroupName, string gradeLevel, string swipeCard)
    {
        // Extends SelectInOut's keys with user group, grade and swipe card, but sends the id under
        // "@empid" in place of "@Employee_code_id". There is still no "@empAutoId" key.
        Hashtable param = new Hashtable();
        param.Add("@fromDate", fromDate);
        param.Add("@toDate", toDate);
        param.Add("@empid", empid);
        param.Add("@EmpName", empName);
        param.Add("@Level", level);
        param.Add("@strEmpCategory", strEmpCategory);
        param.Add("@strEmpType", strEmpType);
        param.Add("@UserGroupName", userGroupName);
        param.Add("@GradeLevel", gradeLevel);
        param.Add("@swipeCard", swipeCard);
        return objDataAccess.GetStoredProcCommand("TA_SP_SelectInOutEmployee", param);
    }

    /// <summary>Procedure TA_SP_SelectInOutEmployeeNew (report viewer).</summary>
    public DataSet SelectInOutEmployeeNew(string strEmpId, string employeeName, string level, string empCat, string empType, string userGroupName, string gradeLevel, string swipeCard, int parentLevelid, string strfdate, string strtdate, int designation, string gender, int empAutoId)
    {
        // The id comes first under "@strEmpId", and the dates come tenth and eleventh under
        // "@strfdate" and "@strtdate". Category and type are strings here, sent under "@empCat"
        // and "@EmpType".
        Hashtable param = new Hashtable();
        param.Add("@strEmpId", strEmpId);
        param.Add("@EmployeeName", employeeName);
        param.Add("@Level", level);
        param.Add("@empCat", empCat);
        param.Add("@EmpType", empType);
        param.Add("@UserGroupName", userGroupName);
        param.Add("@GradeLevel", gradeLevel);
        param.Add("@swipeCard", swipeCard);
        param.Add("@ParentLevelId", parentLevelid);
        param.Add("@strfdate", strfdate);
        param.Add("@strtdate", strtdate);
        param.Add("@Designation", designation);
        param.Add("@Gender", gender);
        param.Add("@empAutoId", empAutoId);
        return objDataAccess.GetStoredProcCommand("TA_SP_SelectInOutEmployeeNew", param);
    }

    /// <summary>Procedure TA_SP_SelectInOutEmployeeSummary (report viewer).</summary>
    public DataSet SelectInOutEmployeeSummary(string strEmpId, string employeeName, string level, string empCat, string empType, string userGroupName, string gradeLevel, string swipeCard, int parentLevelid, string strfdate, string strtdate, int designation, string gender, int empAutoId)
    {
        // The arguments, their order and the keys are the same as SelectInOutEmployeeNew's, and
        // only the procedure name differs. A filter change belongs in both.
        Hashtable param = new Hashtable();
        param.Add("@strEmpId", strEmpId);
        param.Add("@EmployeeName", employeeName);
        param.Add("@Level", level);
        param.Add("@empCat", empCat);
        param.Add("@EmpType", empType);
        param.Add("@UserGroupName", userGroupName);
        param.Add("@GradeLevel", gradeLevel);
        param.Add("@swipeCard", swipeCard);
        param.Add("@ParentLevelId", parentLevelid);
        param.Add("@strfdate", strfdate);
        param.Add("@strtdate", strtdate);
        param.Add("@Designation", designation);
        param.Add("@Gender", gender);
        param.Add("@empAutoId", empAutoId);
        return objDataAccess.GetStoredProcCommand("TA_SP_SelectInOutEmployeeSummary", param);
    }

    /// <summary>Procedure TA_SP_SelectLateExit (report viewer).</summary>
    public DataSet SelectLateExit(string dtFrom, string dtTo, string empId, int shft, string employeeName, string level, int employeeCategory, int employeeType, string userGroupName, string gradeLevel, string swipeCard, int parentLevelid, int designation, string gender, string minExceptkHours, int empAutoId)
    {
        // The dates lead here, followed by empId and shft. minExceptkHours, a string, goes to
        // "@MinExceptkHours" untouched, and empAutoId is an int.
        Hashtable param = new Hashtable();
        param.Add("@FromDate", dtFrom);
        param.Add("@ToDate", dtTo);
        param.Add("@EmpId", empId);
        param.Add("@Shift", shft);
        param.Add("@EmployeeName", employeeName);
        param.Add("@Level", level);
        param.Add("@EmployeeCategory", employeeCategory);
        param.Add("@EmployeeType", employeeType);
        param.Add("@UserGroupName", userGroupName);
        param.Add("@GradeLevel", gradeLevel);
        param.Add("@swipeCard", swipeCard);
        param.Add("@ParentLevelId", parentLevelid);
        param.Add("@Designation", designation);
        param.Add("@Gender", gender);
        param.Add("@MinExceptkHours", minExceptkHours);
        param.Add("@empAutoId", empAutoId);
        return objDataAccess.GetStoredProcCommand("TA_SP_SelectLateExit", param);
    }

    /// <summary>Procedure TA_SP_SelectLateInstanceReport (report viewer).</summary>
    public DataSet SelectLateInstanceReport(string empId, string level, string dtFrom, string dtTo, string employeeName, int shft, int employeeCategory, int employeeType, string userGroupName, string gradeLevel, string swipeCard, int parentLevelid, int designation, string gender, long empAutoId, int p15, string minExceptkHours)
    {
        // empAutoId is a long and comes before p15 and minExceptkHours, the last two arguments.
        // p15 goes as "@p15" unchanged.
        Hashtable param = new Hashtable();
        param.Add("@EmpId", empId);
        param.Add("@Level", level);
        param.Add("@FromDate", dtFrom);
        param.Add("@ToDate", dtTo);
        param.Add("@EmployeeName", employeeName);
        param.Add("@Shift", shft);
        param.Add("@EmployeeCategory", employeeCategory);
        param.Add("@EmployeeType", employeeType);
        param.Add("@UserGroupName", userGroupName);
        param.Add("@GradeLevel", gradeLevel);
        param.Add("@swipeCard", swipeCard);
        param.Add("@ParentLevelId", parentLevelid);
        param.Add("@Designation", designation);
        param.Add("@Gender", gender);
        param.Add("@empAutoId", empAutoId);
        param.Add("@p15", p15);
        param.Add("@MinExceptkHours", minExceptkHours);
        return objDataAccess.GetStoredProcCommand("TA_SP_SelectLateInstanceReport", param);
    }

    /// <summary>Procedure TA_SP_SelectLeave (report viewer).</summary>
    public DataSet SelectLeave(string dtFrom, string dtTo, string empId, int shft, string employeeName, string level, string leaveType, string status, int employeeCategory, int employeeType, string userGroupName, string gradeLevel, string swipeCard, int parentLevelid, int designation, string gender, int empAutoId)
    {
        // leaveType and status, both strings, sit between level and the int category. A swap
        // between them compiles and sends a status as "@LeaveType".
        Hashtable param = new Hashtable();
        param.Add("@FromDate", dtFrom);
        param.Add("@ToDate", dtTo);
        param.Add("@EmpId", empId);
        param.Add("@Shift", shft);
        param.Add("@EmployeeName", employeeName);
        param.Add("@Level", level);
        param.Add("@LeaveType", leaveType);
        param.Add("@Status", status);
        param.Add("@EmployeeCategory", employeeCategory);
        param.Add("@EmployeeType", employeeType);
        param.Add("@UserGroupName", userGroupName);
        param.Add("@GradeLevel", gradeLevel);
        param.Add("@swipeCard", swipeCard);
        param.Add("@ParentLevelId", parentLevelid);
        param.Add("@Designation", designation);
        param.Add("@Gender", gender);
        param.Add("@empAutoId", empAutoId);
        return objDataAccess.GetStoredProcCommand("TA_SP_SelectLeave", param);
    }

    /// <summary>Procedure TA_SP_SelectLeaveAnalysis (report viewer).</summary>
    public DataSet SelectLeaveAnalysis(string dtFrom, string dtTo, string empId, string employeeName, string level, string userGroupName, string gradeLevel, string strLeavePlanned, string strLeaveWI, string strLeaveWOI, long empAutoId)
    {
        // The three leave strings go under "@strLeavePlanned", "@strLeaveWI" and "@strLeaveWOI" as
        // given. There are no category, type, parent-level or designation filters, and empAutoId
        // is a long.
        Hashtable param = new Hashtable();
        param.Add("@FromDate", dtFrom);
        param.Add("@ToDate", dtTo);
        param.Add("@EmpId", empId);
        param.Add("@EmployeeName", employeeName);
        param.Add("@Level", level);
        param.Add("@UserGroupName", userGroupName);
        param.Add("@GradeLevel", gradeLevel);
        param.Add("@strLeavePlanned", strLeavePlanned);
        param.Add("@strLeaveWI", strLeaveWI);
        param.Add("@strLeaveWOI", strLeaveWOI);
        param.Add("@empAutoId", empAutoId);
        return objDataAccess.GetStoredProcCommand("TA_SP_SelectLeaveAnalysis", param);
    }

    /// <summary>Procedure TA_SP_SelectLeaveSummary (report viewer).</summary>
    public DataSet SelectLeaveSummary(string dtFrom, string dtTo, string empId, int shft, string employeeName, string leaveType, string status, int employeeCategory, int employeeType, string userGroupName, string gradeLevel, string swipeCard, int parentLevelid, int designation, string gender, int empAutoId, int yrSettingID)
    {
        // Unlike SelectLeave, there is no level argument or key.
        Hashtable param = new Hashtable();
        param.Add("@FromDate", dtFrom);
        param.Add("@ToDate", dtTo);
        param.Add("@EmpId", empId);
        param.Add("@Shift", shft);
        param.Add("@EmployeeName", employeeName);
        param.Add("@LeaveType", leaveType);
        param.Add("@Status", status);
        param.Add("@EmployeeCategory", employeeCategory);
        param.Add("@EmployeeType", employeeType);
        param.Add("@UserGroupName", userGroupName);
        param.Add("@GradeLevel", gradeLevel);
        param.Add("@swipeCard", swipeCard);
        param.Add("@ParentLevelId", parentLevelid);
        param.Add("@Designation", designation);
        param.Add("@Gender", gender);
        param.Add("@empAutoId", empAutoId);
        // yrSettingID, an int, goes under "@YrSettingID" alongside the date range. Both are sent
        // unchanged, and nothing here checks that they agree.
        param.Add("@YrSettingID", yrSettingID);
        return objDataAccess.GetStoredProcCommand("TA_SP_SelectLeaveSummary", param);
    }

    /// <summary>Procedure TA_SP_SelectLeave_Angler (report viewer).</summary>
    public DataSet SelectLeave_Angler(string dtFrom, string dtTo, string empId, int shft, string employeeName, string level, string leaveType, string status, int employeeCategory, int employeeType, string userGroupName, string gradeLevel, string swipeCard, long empAutoId, int chkunplan, int parentLevelid, int designation, string gender)
    {
        // Sends SelectLeave's keys plus "@chkunplan", an int. empAutoId is a long and sits before
        // chkunplan, with parent level, designation and gender moved to the end of the signature.
        Hashtable param = new Hashtable();
        param.Add("@FromDate", dtFrom);
        param.Add("@ToDate", dtTo);
        param.Add("@EmpId", empId);
        param.Add("@Shift", shft);
        param.Add("@EmployeeName", employeeName);
        param.Add("@Level", level);
        param.Add("@LeaveType", leaveType);
        param.Add("@Status", status);
        param.Add("@EmployeeCategory", employeeCategory);
        param.Add("@EmployeeType", employeeType);
        param.Add("@UserGroupName", userGroupName);
        param.Add("@GradeLevel", gradeLevel);
        param.Add("@swipeCard", swipeCard);
        param.Add("@empAutoId", empAutoId);
        param.Add("@chkunplan", chkunplan);
        param.Add("@ParentLevelId", parentLevelid);
        param.Add("@Designation", designation);
        param.Add("@Gender", gender);
        return objDataAccess.GetStoredProcCommand("TA_SP_SelectLeave_Angler", param);
    }

    /// <summary>Procedure TA_SP_SelectLessHoursWorkedReport (report viewer).</summary>
    public DataSet SelectLessHoursWorkedReport(string empId, string dtFrom, string dtTo, string employeeName, int shft, int employeeCategory, int employeeType, string userGroupName, string gradeLevel, string swipeCard, int parentLevelid, int designation, string gender, string summaryOrDetail, long empAutoId)
    {
        // There is no level argument or key.
        Hashtable param = new Hashtable();
        param.Add("@EmpId", empId);
        param.Add("@FromDate", dtFrom);
        param.Add("@ToDate", dtTo);
        param.Add("@EmployeeName", employeeName);
        param.Add("@Shift", shft);
        param.Add("@EmployeeCategory", employeeCategory);
        param.Add("@EmployeeType", employeeType);
        param.Add("@UserGroupName", userGroupName);
        param.Add("@GradeLevel", gradeLevel);
        param.Add("@swipeCard", swipeCard);
        param.Add("@ParentLevelId", parentLevelid);
        param.Add("@Designation", designation);
        param.Add("@Gender", gender);
        // summaryOrDetail is a string sent under "@SummaryOrDetail". Nothing in this method
        // branches on it, so the same DataSet shape choice is left to the procedure.
        param.Add("@SummaryOrDetail", summaryOrDetail);
        param.Add("@empAutoId", empAutoId);
        return objDataAccess.GetStoredProcCommand("TA_SP_SelectLessHoursWorkedReport", param);
    }

    /// <summary>Procedure TA_SP_SelectManualTimeEntryReport (report viewer).</summary>
    public DataSet SelectManualTimeEntryReport(string employeeName, string empId, string dtFrom, string dtTo, string level, int employeeCategory, int employeeType, string userGroupName, string gradeLevel, string status, string swipeCard, int parentLevelid, int designation, string gender, int empAutoId)
    {
        // The argument order and keys are the same as SelectOnDutyEntryReport's: name first, then
        // id, with status a string after grade level. Only the procedure differs.
        Hashtable param = new Hashtable();
        param.Add("@EmployeeName", employeeName);
        param.Add("@EmpId", empId);
        param.Add("@FromDate", dtFrom);
        param.Add("@ToDate", dtTo);
        param.Add("@Level", level);
        param.Add("@EmployeeCategory", employeeCategory);
        param.Add("@EmployeeType", employeeType);
        param.Add("@UserGroupName", userGroupName);
        param.Add("@GradeLevel", gradeLevel);
        param.Add("@Status", status);
        param.Add("@swipeCard", swipeCard);
        param.Add("@ParentLevelId", parentLevelid);
        param.Add("@Designation", designation);
        param.Add("@Gender", gender);
        param.Add("@empAutoId", empAutoId);
        return objDataAccess.GetStoredProcCommand("TA_SP_SelectManualTimeEntryReport", param);
    }

    /// <summary>Procedure TA_SP_SelectMonthlyAttendanceReport (report viewer).</summary>
    public DataSet SelectMonthlyAttendanceReport(string proc_TA_RptMonthlyAttendanceLabour, string minWorkHours, string dtFrom, string dtTo, string employeeName, string level, string empId, int employeeCategory, int employeeType, string userGroupName, string gradeLevel, string swipeCard, int parentLevelid, int designation, string gender, int shft, int monthlydataLoading, long empAutoId, int p18)
    {
        Hashtable param = new Hashtable();
        // The first argument is sent as a value under "@Proc_TA_RptMonthlyAttendanceLabour" and
        // does not choose the procedure. That is always TA_SP_SelectMonthlyAttendanceReport,
        // unlike SelectDailyAttendanceReport, where the name passed is the procedure run.
        param.Add("@Proc_TA_RptMonthlyAttendanceLabour", proc_TA_RptMonthlyAttendanceLabour);
        param.Add("@MinWorkHours", minWorkHours);
        param.Add("@FromDate", dtFrom);
        param.Add("@ToDate", dtTo);
        param.Add("@EmployeeName", employeeName);
        param.Add("@Level", level);
        param.Add("@EmpId", empId);
        param.Add("@EmployeeCategory", employeeCategory);
        param.Add("@EmployeeType", employeeType);
        param.Add("@UserGroupName", userGroupName);
        param.Add("@GradeLevel", gradeLevel);
        param.Add("@swipeCard", swipeCard);
        param.Add("@ParentLevelId", parentLevelid);
        param.Add("@Designation", designation);
        param.Add("@Gender", gender);
        param.Add("@Shift", shft);
        param.Add("@MonthlydataLoading", monthlydataLoading);
        param.Add("@empAutoId", empAutoId);
        // p18 is forwarded as "@p18" unchanged. The other keys repeat the ones MonthlyParams
        // builds, but they are added here directly, so a change to MonthlyParams does not reach
        // this method.
        param.Add("@p18", p18);
        return objDataAccess.GetStoredProcCommand("TA_SP_SelectMonthlyAttendanceReport", param);
    }

    /// <summary>Procedure TA_SP_SelectMonthlyAttendanceReportDashboard (report viewer).</summary>
    public DataSet SelectMonthlyAttendanceReportDashboard(string minWorkHours, string dtFrom, string dtTo, string employeeName, string level, string empId, int employeeCategory, int employeeType, string userGroupName, string gradeLevel, string swipeCard, int parentLevelid, int designation, string gender, int shft, int monthlydataLoading, long empAutoId)
    {
        // Sends exactly the seventeen keys MonthlyParams builds, in the same argument order and
        // with empAutoId a long. It builds its own table, though, so a change to MonthlyParams
        // does not reach it.
        Hashtable param = new Hashtable();
        param.Add("@MinWorkHours", minWorkHours);
        param.Add("@FromDate", dtFrom);
        param.Add("@ToDate", dtTo);
        param.Add("@EmployeeName", employeeName);
        param.Add("@Level", level);
        param.Add("@EmpId", empId);
        param.Add("@EmployeeCategory", employeeCategory);
        param.Add("@EmployeeType", employeeType);
        param.Add("@UserGroupName", userGroupName);
        param.Add("@GradeLevel", gradeLevel);
        param.Add("@swipeCard", swipeCard);
        param.Add("@ParentLevelId", parentLevelid);
        param.Add("@Designation", designation);
        param.Add("@Gender", gender);
        param.Add("@Shift", shft);
        param.Add("@MonthlydataLoading", monthlydataLoading);
        param.Add("@empAutoId", empAutoId);
        return objDataAccess.GetStoredProcCommand("TA_SP_SelectMonthlyAttendanceReportDashboard", param);
    }

    /// <summary>Procedure TA_SP_SelectMonthlyAttendance_Torveza (report viewer).</summary>
    public DataSet SelectMonthlyAttendance_Torveza(string minWorkHours, string dtFrom, string dtTo, string employeeName, string level, string empId, int employeeCategory, int employeeType, string userGroupName, string gradeLevel, string swipeCard, int parentLevelid, int designation, string gender, int shft, int monthlydataLoading, long empAutoId, int p17)
    {
        // Sends the same seventeen keys as the dashboard method plus "@p17", which is forwarded
        // unchanged from the last argument. This table is also built here and not by
        // MonthlyParams.
        Hashtable param = new Hashtable();
        param.Add("@MinWorkHours", minWorkHours);
        param.Add("@FromDate", dtFrom);
        param.Add("@ToDate", dtTo);
        param.Add("@EmployeeName", employeeName);
        param.Add("@Level", level);
        param.Add("@EmpId", empId);
        param.Add("@EmployeeCategory", employeeCategory);
        param.Add("@EmployeeType", employeeType);
        param.Add("@UserGroupName", userGroupName);
        param.Add("@GradeLevel", gradeLevel);
        param.Add("@swipeCard", swipeCard);
        param.Add("@ParentLevelId", parentLevelid);
        param.Add("@Designation", designation);
        param.Add("@Gender", gender);
        param.Add("@Shift", shft);
        param.Add("@MonthlydataLoading", monthlydataLoading);
        param.Add("@empAutoId", empAutoId);
        param.Add("@p17", p17);
        return objDataAccess.GetStoredProcCommand("TA_SP_SelectMonthlyAttendance_Torveza", param);
    }

    /// <summary>Procedure TA_SP_SelectMonthlyDeviationHrs (report viewer).</summary>
    public DataSet SelectMonthlyDeviationHrs(string empId, string level, string dtFrom, string dtTo, string empName, int employeeCategory, int employeeType, string userGroupName, string gradeLevel, string swipeCard, int empAutoId, int reportType, int parentLevelid)
    {
        // The name goes under the lower-case "@empName", and reportType, an int, under
        // "@reportType". There are no designation, gender or shift keys, and parentLevelid comes
        // last in the signature.
        Hashtable param = new Hashtable();
        param.Add("@EmpId", empId);
        param.Add("@Level", level);
        param.Add("@FromDate", dtFrom);
        param.Add("@ToDate", dtTo);
        param.Add("@empName", empName);
        param.Add("@EmployeeCategory", employeeCategory);
        param.Add("@EmployeeType", employeeType);
        param.Add("@UserGroupName", userGroupName);
        param.Add("@GradeLevel", gradeLevel);
        param.Add("@swipeCard", swipeCard);
        param.Add("@empAutoId", empAutoId);
        param.Add("@reportType", reportType);
        param.Add("@ParentLevelId", parentLevelid);
        return objDataAccess.GetStoredProcCommand("TA_SP_SelectMonthlyDeviationHrs", param);
    }

    /// <summary>Procedure TA_SP_SelectNotAllocationReport (report viewer).</summary>
    public DataSet SelectNotAllocationReport(string dtFrom, string dtTo, string employeeName, string level, string empId, int employeeCategory, int employeeType, string userGroupName, string gradeLevel, string swipeCard, int parentLevelid, int designation, string gender, long empAutoId)
    {
        // empAutoId is a long here, so the boxed value is Int64. A caller moving an id from
        // LeavePolicyNotAllocationReport, which takes an int, widens without loss.
        Hashtable param = new Hashtable();
        param.Add("@FromDate", dtFrom);
        param.Add("@ToDate", dtTo);
        param.Add("@EmployeeName", employeeName);
        param.Add("@Level", level);
        param.Add("@EmpId", empId);
        param.Add("@EmployeeCategory", employeeCategory);
        param.Add("@EmployeeType", employeeType);
        param.Add("@UserGroupName", userGroupName);
        param.Add("@GradeLevel", gradeLevel);
        param.Add("@swipeCard", swipeCard);
        param.Add("@ParentLevelId", parentLevelid);
        param.Add("@Designation", designation);
        param.Add("@Gender", gender);
        param.Add("@empAutoId", empAutoId);
        return objDataAccess.GetStoredProcCommand("TA_SP_SelectNotAllocationReport", param);
    }

    /// <summary>Procedure TA_SP_SelectOnDutyEntryReport (report viewer).</summary>
    public DataSet SelectOnDutyEntryReport(string employeeName, string empId, string dtFrom, string dtTo, string level, int employeeCategory, int employeeType, string userGroupName, string gradeLevel, string status, string swipeCard, int parentLevelid, int designation, string gender, int empAutoId)
    {
        // employeeName comes first and empId second. Both are strings, so a swap compiles, and
        // status is sent exactly as given.
        Hashtable param = new Hashtable();
        param.Add("@EmployeeName", employeeName);
        param.Add("@EmpId", empId);
        param.Add("@FromDate", dtFrom);
        param.Add("@ToDate", dtTo);
        param.Add("@Level", level);
        param.Add("@EmployeeCategory", employeeCategory);
        param.Add("@EmployeeType", employeeType);
        param.Add("@UserGroupName", userGroupName);
        param.Add("@GradeLevel", gradeLevel);
        param.Add("@Status", status);
        param.Add("@swipeCard", swipeCard);
        param.Add("@ParentLevelId", parentLevelid);
        param.Add("@Designation", designation);
        param.Add("@Gender", gender);
        param.Add("@empAutoId", empAutoId);
        return objDataAccess.GetStoredProcCommand("TA_SP_SelectOnDutyEntryReport", param);
    }

    /// <summary>Procedure TA_SP_SelectOverTime (report viewer).</summary>
    public DataSet SelectOverTime(string dtFrom, string dtTo, string empId, int shft, string employeeName, string level, int employeeCategory, int employeeType, string userGroupName, string gradeLevel, string status, string swipeCard, int parentLevelid, int designation, string gender, string sanctionType, int empAutoId)
    {
        // Seventeen keys are sent: the common filters plus status and sanctionType, both strings.
        // sanctionType sits after gender and before empAutoId.
        Hashtable param = new Hashtable();
        param.Add("@FromDate", dtFrom);
        param.Add("@ToDate", dtTo);
        param.Add("@EmpId", empId);
        param.Add("@Shift", shft);
        param.Add("@EmployeeName", employeeName);
        param.Add("@Level", level);
        param.Add("@EmployeeCategory", employeeCategory);
        param.Add("@EmployeeType", employeeType);
        param.Add("@UserGroupName", userGroupName);
        param.Add("@GradeLevel", gradeLevel);
        param.Add("@Status", status);
        param.Add("@swipeCard", swipeCard);
        param.Add("@ParentLevelId", parentLevelid);
        param.Add("@Designation", designation);
        param.Add("@Gender", gender);
        param.Add("@SanctionType", sanctionType);
        param.Add("@empAutoId", empAutoId);
        return objDataAccess.GetStoredProcCommand("TA_SP_SelectOverTime", param);
    }

    /// <summary>Procedure TA_SP_SelectOverTimeCompOff (report viewer).</summary>
    public DataSet SelectOverTimeCompOff(string dtFrom, string dtTo, string empId, int shft, string employeeName, string level, int employeeCategory, int employeeType, string userGroupName, string gradeLevel, string status, string swipeCard, int parentLevelid, int designation, string gender, int empAutoId)
    {
        // Sends SelectOverTime's keys without "@SanctionType". The signature drops sanctionType
        // too, so empAutoId follows gender directly as the last argument.
        Hashtable param = new Hashtable();
        param.Add("@FromDate", dtFrom);
        param.Add("@ToDate", dtTo);
        param.Add("@EmpId", empId);
        param.Add("@Shift", shft);
        param.Add("@EmployeeName", employeeName);
        param.Add("@Level", level);
        param.Add("@EmployeeCategory", employeeCategory);
        param.Add("@EmployeeType", employeeType);
        param.Add("@UserGroupName", userGroupName);
        param.Add("@GradeLevel", gradeLevel);
        param.Add("@Status", status);
        param.Add("@swipeCard", swipeCard);
        param.Add("@ParentLevelId", parentLevelid);
        param.Add("@Designation", designation);
        param.Add("@Gender", gender);
        param.Add("@empAutoId", empAutoId);
        return objDataAccess.GetStoredProcCommand("TA_SP_SelectOverTimeCompOff", param);
    }

    /// <summary>Procedure TA_SP_SelectOverTimewithAmountDetails (report viewer).</summary>
    public DataSet SelectOverTimewithAmountDetails(string dtFrom, string dtTo, string empId, int shft, string employeeName, string level, int employeeCategory, int employeeType, string userGroupName, string gradeLevel, string status, string swipeCard, int parentLevelid, int designation, string gender, decimal amount, int empAutoId)
    {
        // amount is a decimal and is boxed as one, not as a float or a string, for example
        // 125.50m. Otherwise the keys are SelectOverTime's, with "@Amount" in place of
        // "@SanctionType".
        Hashtable param = new Hashtable();
        param.Add("@FromDate", dtFrom);
        param.Add("@ToDate", dtTo);
        param.Add("@EmpId", empId);
        param.Add("@Shift", shft);
        param.Add("@EmployeeName", employeeName);
        param.Add("@Level", level);
        param.Add("@EmployeeCategory", employeeCategory);
        param.Add("@EmployeeType", employeeType);
        param.Add("@UserGroupName", userGroupName);
        param.Add("@GradeLevel", gradeLevel);
        param.Add("@Status", status);
        param.Add("@swipeCard", swipeCard);
        param.Add("@ParentLevelId", parentLevelid);
        param.Add("@Designation", designation);
        param.Add("@Gender", gender);
        param.Add("@Amount", amount);
        param.Add("@empAutoId", empAutoId);
        return objDataAccess.GetStoredProcCommand("TA_SP_SelectOverTimewithAmountDetails", param);
    }

    /// <summary>Procedure TA_SP_SelectOverTimewithAmountSummary (report viewer).</summary>
    public DataSet SelectOverTimewithAmountSummary()
    {
        // There are no arguments and the table stays empty, so no dates or filters come from this
        // side. The whole DataSet is returned.
        Hashtable param = new Hashtable();
        return objDataAccess.GetStoredProcCommand("TA_SP_SelectOverTimewithAmountSummary", param);
    }

    /// <summary>Procedure TA_SP_SelectPayrollReport (report viewer).</summary>
    public DataSet SelectPayrollReport(string level, string employeeName, string monthClosureId, string empId, int employeeCategory, int employeeType, string userGroupName, string gradeLevel, string swipeCard, int parentLevelid, int designation, string gender, int empAutoId)
    {
        // No date range is sent. In its place, monthClosureId, a string, goes under
        // "@MonthClosureId", third in the signature between employeeName and empId.
        Hashtable param = new Hashtable();
        param.Add("@Level", level);
        param.Add("@EmployeeName", employeeName);
        param.Add("@MonthClosureId", monthClosureId);
        param.Add("@EmpId", empId);
        param.Add("@EmployeeCategory", employeeCategory);
        param.Add("@EmployeeType", employeeType);
        param.Add("@UserGroupName", userGroupName);
        param.Add("@GradeLevel", gradeLevel);
        param.Add("@swipeCard", swipeCard);
        param.Add("@ParentLevelId", parentLevelid);
        param.Add("@Designation", designation);
        param.Add("@Gender", gender);
        param.Add("@empAutoId", empAutoId);
        return objDataAccess.GetStoredProcCommand("TA_SP_SelectPayrollReport", param);
    }

    /// <summary>Procedure TA_SP_SelectPayslipReport (report viewer).</summary>
    public DataSet SelectPayslipReport(string dtFrom, string dtTo, string employeeName, string level, string empId, int employeeCategory, int employeeType, string userGroupName, string gradeLevel, string swipeCard, int parentLevelid, int designation, string gender, int shft, int empAutoId)
    {
        // Fifteen keys in the same argument order as SelectGeneralMonthlyAttendanceReport, with
        // empAutoId an int. Only the procedure name differs.
        Hashtable param = new Hashtable();
        param.Add("@FromDate", dtFrom);
        param.Add("@ToDate", dtTo);
        param.Add("@EmployeeName", employeeName);
        param.Add("@Level", level);
        param.Add("@EmpId", empId);
        param.Add("@EmployeeCategory", employeeCategory);
        param.Add("@EmployeeType", employeeType);
        param.Add("@UserGroupName", userGroupName);
        param.Add("@GradeLevel", gradeLevel);
        param.Add("@swipeCard", swipeCard);
        param.Add("@ParentLevelId", parentLevelid);
        param.Add("@Designation", designation);
        param.Add("@Gender", gender);
        param.Add("@Shift", shft);
        param.Add("@empAutoId", empAutoId);
        return objDataAccess.GetStoredProcCommand("TA_SP_SelectPayslipReport", param);
    }

    /// <summary>Procedure TA_SP_SelectPermanentShiftReport (report viewer).</summary>
    public DataSet SelectPermanentShiftReport(string dtFrom, string level, string empId, string employeeName, int employeeCategory, int employeeType, string userGroupName, string gradeLevel, string swipeCard, int parentLevelid, int designation, string gender, int shft, long empAutoId)
    {
        // Only a start date is sent, with no "@ToDate". The keys and order match
        // SelectTempShiftReport exactly, with empAutoId a long in both, so the two differ only in
        // the procedure run.
        Hashtable param = new Hashtable();
        param.Add("@FromDate", dtFrom);
        param.Add("@Level", level);
        param.Add("@EmpId", empId);
        param.Add("@EmployeeName", employeeName);
        param.Add("@EmployeeCategory", employeeCategory);
        param.Add("@EmployeeType", employeeType);
        param.Add("@UserGroupName", userGroupName);
        param.Add("@GradeLevel", gradeLevel);
        param.Add("@swipeCard", swipeCard);
        param.Add("@ParentLevelId", parentLevelid);
        param.Add("@Designation", designation);
        param.Add("@Gender", gender);
        param.Add("@Shift", shft);
        param.Add("@empAutoId", empAutoId);
        return objDataAccess.GetStoredProcCommand("TA_SP_SelectPermanentShiftReport", param);
    }

    /// <summary>Procedure TA_SP_SelectPermissionReport (report viewer).</summary>
    public DataSet SelectPermissionReport(string dtFrom, string dtTo, string employeeName, string level, string empId, int employeeCategory, int employeeType, string userGroupName, string gradeLevel, string status, string swipeCard, int parentLevelid, int designation, string gender, long empAutoId)
    {
        // There is no "@Shift" key. status is a string after grade level, and empAutoId is a long.
        Hashtable param = new Hashtable();
        param.Add("@FromDate", dtFrom);
        param.Add("@ToDate", dtTo);
        param.Add("@EmployeeName", employeeName);
        param.Add("@Level", level);
        param.Add("@EmpId", empId);
        param.Add("@EmployeeCategory", employeeCategory);
        param.Add("@EmployeeType", employeeType);
        param.Add("@UserGroupName", userGroupName);
        param.Add("@GradeLevel", gradeLevel);
        param.Add("@Status", status);
        param.Add("@swipeCard", swipeCard);
        param.Add("@ParentLevelId", parentLevelid);
        param.Add("@Designation", designation);
        param.Add("@Gender", gender);
        param.Add("@empAutoId", empAutoId);
        return objDataAccess.GetStoredProcCommand("TA_SP_SelectPermissionReport", param);
    }

    /// <summary>Procedure TA_SP_SelectPunctuality (report viewer).</summary>
    public DataSet SelectPunctuality(string dtFrom, string dtTo, string empId, int shft, string employeeName, string level, int employeeCategory, int employeeType, string userGroupName, string gradeLevel, string swipeCard, int parentLevelid, int designation, string gender, long empAutoId, int p15)
    {
        // The keys and argument order are the same as SelectDiscrepancy's, including "@p15" after
        // empAutoId, and both take empAutoId as a long.
        Hashtable param = new Hashtable();
        param.Add("@FromDate", dtFrom);
        param.Add("@ToDate", dtTo);
        param.Add("@EmpId", empId);
        param.Add("@Shift", shft);
        param.Add("@EmployeeName", employeeName);
        param.Add("@Level", level);
        param.Add("@EmployeeCategory", employeeCategory);
        param.Add("@EmployeeType", employeeType);
        param.Add("@UserGroupName", userGroupName);
        param.Add("@GradeLevel", gradeLevel);
        param.Add("@swipeCard", swipeCard);
        param.Add("@ParentLevelId", parentLevelid);
        param.Add("@Designation", designation);
        param.Add("@Gender", gender);
        param.Add("@empAutoId", empAutoId);
        param.Add("@p15", p15);
        return objDataAccess.GetStoredProcCommand("TA_SP_SelectPunctuality", param);
    }

    /// <summary>Procedure TA_SP_SelectReportData (report viewer).</summary>
    public DataSet SelectReportData(string filters, string reportName, string reportType)
    {
        // All filters travel as one string under "@Filters", with the report name and type beside
        // it. Nothing here splits or checks that string, so its layout is whatever the caller and
        // the procedure agree on.
        Hashtable param = new Hashtable();
        param.Add("@Filters", filters);
        param.Add("@ReportName", reportName);
        param.Add("@ReportType", reportType);
        return objDataAccess.GetStoredProcCommand("TA_SP_SelectReportData", param);
    }

    /// <summary>Procedure TA_SP_SelectShiftAllocationReport_Solvimex (report viewer).</summary>
    public DataSet SelectShiftAllocationReport_Solvimex(string dtFrom, string dtTo, string employeeName, string level, string empId, int employeeCategory, int employeeType, string userGroupName, string gradeLevel, string swipeCard, int parentLevelid, int designation, string gender, int p13, long empAutoId)
    {
        // p13 comes after gender and goes as "@p13" unchanged. empAutoId is a long and is the last
        // argument.
        Hashtable param = new Hashtable();
        param.Add("@FromDate", dtFrom);
        param.Add("@ToDate", dtTo);
        param.Add("@EmployeeName", employeeName);
        param.Add("@Level", level);
        param.Add("@EmpId", empId);
        param.Add("@EmployeeCategory", employeeCategory);
        param.Add("@EmployeeType", employeeType);
        param.Add("@UserGroupName", userGroupName);
        param.Add("@GradeLevel", gradeLevel);
        param.Add("@swipeCard", swipeCard);
        param.Add("@ParentLevelId", parentLevelid);
        param.Add("@Designation", designation);
        param.Add("@Gender", gender);
        param.Add("@p13", p13);
        param.Add("@empAutoId", empAutoId);
        return objDataAccess.GetStoredProcCommand("TA_SP_SelectShiftAllocationReport_Solvimex", param);
    }

    /// <summary>Procedure TA_SP_SelectShiftNotAllocatedEmployees (report viewer).</summary>
    public int SelectShiftNotAllocatedEmployees(string strShiftClm, int empAutoId, int year, int month)
    {
        // strShiftClm is a string, and year and month go as plain ints, not as a date string as in
        // the other reports.
        Hashtable param = new Hashtable();
        param.Add("@strShiftClm", strShiftClm);
        param.Add("@empAutoId", empAutoId);
        param.Add("@Year", year);
        param.Add("@Month", month);
        // Only the first cell of the first table is read. Tables[0] throws when no result set
        // comes back, Rows[0] throws on an empty table, and Convert.ToInt32 throws
        // InvalidCastException on DBNull. A numeric string "7" converts to 7, and a decimal 2.5
        // rounds to even, giving 2.
        return Convert.ToInt32(objDataAccess.GetStoredProcCommand("TA_SP_SelectShiftNotAllocatedEmployees", param).Tables[0].Rows[0][0]);
    }

    /// <summary>Procedure TA_SP_SelectSummaryReport (report viewer).</summary>
    public DataSet SelectSummaryReport(string dtFrom, string userGroupName, int parentLevelid, int shft, int p4, int empAutoId)
    {
        // The keys are SelectDetailsReport's plus "@p4", which comes between shft and empAutoId in
        // the signature. Again, only "@FromDate" is sent as a date.
        Hashtable param = new Hashtable();
        param.Add("@FromDate", dtFrom);
        param.Add("@UserGroupName", userGroupName);
        param.Add("@ParentLevelId", parentLevelid);
        param.Add("@Shift", shft);
        param.Add("@p4", p4);
        param.Add("@empAutoId", empAutoId);
        return objDataAccess.GetStoredProcCommand("TA_SP_SelectSummaryReport", param);
    }

    /// <summary>Procedure TA_SP_SelectTempShiftReport (report viewer).</summary>
    public DataSet SelectTempShiftReport(string dtFrom, string level, string empId, string employeeName, int employeeCategory, int employeeType, string userGroupName, string gradeLevel, string swipeCard, int parentLevelid, int designation, string gender, int shft, long empAutoId)
    {
        // Only dtFrom is sent as a date. The argument list is the same as the permanent shift
        // report's, so a page can pass the same values to either.
        Hashtable param = new Hashtable();
        param.Add("@FromDate", dtFrom);
        param.Add("@Level", level);
        param.Add("@EmpId", empId);
        param.Add("@EmployeeName", employeeName);
        param.Add("@EmployeeCategory", employeeCategory);
        param.Add("@EmployeeType", employeeType);
        param.Add("@UserGroupName", userGroupName);
        param.Add("@GradeLevel", gradeLevel);
        param.Add("@swipeCard", swipeCard);
        param.Add("@ParentLevelId", parentLevelid);
        param.Add("@Designation", designation);
        param.Add("@Gender", gender);
        param.Add("@Shift", shft);
        param.Add("@empAutoId", empAutoId);
        return objDataAccess.GetStoredProcCommand("TA_SP_SelectTempShiftReport", param);
    }

    /// <summary>Procedure TA_SP_SelectTotalDaysWorkedReport (report viewer).</summary>
    public DataSet SelectTotalDaysWorkedReport(string dtFrom, string dtTo, string employeeName, string level, string empId, int employeeCategory, int employeeType, int noOfDays, string userGroupName, string gradeLevel, string swipeCard, int parentLevelid, int designation, string gender, string totalDays, int empAutoId)
    {
        // noOfDays, an int, goes under "@NoOfDays" right after employeeType, and totalDays, a
        // string, goes under "@TotalDays" after gender. They are separate keys, and nothing here
        // relates one to the other.
        Hashtable param = new Hashtable();
        param.Add("@FromDate", dtFrom);
        param.Add("@ToDate", dtTo);
        param.Add("@EmployeeName", employeeName);
        param.Add("@Level", level);
        param.Add("@EmpId", empId);
        param.Add("@EmployeeCategory", employeeCategory);
        param.Add("@EmployeeType", employeeType);
        param.Add("@NoOfDays", noOfDays);
        param.Add("@UserGroupName", userGroupName);
        param.Add("@GradeLevel", gradeLevel);
        param.Add("@swipeCard", swipeCard);
        param.Add("@ParentLevelId", parentLevelid);
        param.Add("@Designation", designation);
        param.Add("@Gender", gender);
        param.Add("@TotalDays", totalDays);
        param.Add("@empAutoId", empAutoId);
        return objDataAccess.GetStoredProcCommand("TA_SP_SelectTotalDaysWorkedReport", param);
    }

    /// <summary>Procedure TA_SP_SelectWeeklyWorkHours (report viewer).</summary>
    public DataSet SelectWeeklyWorkHours(string empId, string level, string dtFrom, string dtTo, string empName, int employeeCategory, int employeeType, string userGroupName, string gradeLevel, string swipeCard, int parentLevelid, int shft, int designation, string gender, int empAutoId)
    {
        // The name goes under the lower-case "@empName", as in SelectMonthlyDeviationHrs. shft
        // sits between parentLevelid and designation in the signature.
        Hashtable param = new Hashtable();
        param.Add("@EmpId", empId);
        param.Add("@Level", level);
        param.Add("@FromDate", dtFrom);
        param.Add("@ToDate", dtTo);
        param.Add("@empName", empName);
        param.Add("@EmployeeCategory", employeeCategory);
        param.Add("@EmployeeType", employeeType);
        param.Add("@UserGroupName", userGroupName);
        param.Add("@GradeLevel", gradeLevel);
        param.Add("@swipeCard", swipeCard);
        param.Add("@ParentLevelId", parentLevelid);
        param.Add("@Shift", shft);
        param.Add("@Designation", designation);
        param.Add("@Gender", gender);
        param.Add("@empAutoId", empAutoId);
        return objDataAccess.GetStoredProcCommand("TA_SP_SelectWeeklyWorkHours", param);
    }

    /// <summary>Procedure TA_SP_SelectWeeklyWorkHours_Angler (report viewer).</summary>
    public DataSet SelectWeeklyWorkHours_Angler(string empId, string level, string dtFrom, string dtTo, string empName, int employeeCategory, int employeeType, string userGroupName, string gradeLevel, string swipeCard, int empAutoId, int parentLevelid, int shft)
    {
        // This variant drops designation and gender from SelectWeeklyWorkHours and moves empAutoId
        // before parentLevelid and shft. With three ints in a row, a swap among them still
        // compiles.
        Hashtable param = new Hashtable();
        param.Add("@EmpId", empId);
        param.Add("@Level", level);
        param.Add("@FromDate", dtFrom);
        param.Add("@ToDate", dtTo);
        param.Add("@empName", empName);
        param.Add("@EmployeeCategory", employeeCategory);
        param.Add("@EmployeeType", employeeType);
        param.Add("@UserGroupName", userGroupName);
        param.Add("@GradeLevel", gradeLevel);
        param.Add("@swipeCard", swipeCard);
        param.Add("@empAutoId", empAutoId);
        param.Add("@ParentLevelId", parentLevelid);
        param.Add("@Shift", shft);
        return objDataAccess.GetStoredProcCommand("TA_SP_SelectWeeklyWorkHours_Angler", param);
    }

    /// <summary>Procedure TA_SP_SelectWorkedDaysDetailsWithDeviations_Angler (report viewer).</summary>
    public DataSet SelectWorkedDaysDetailsWithDeviations_Angler(string empId, string level, string dtFrom, string dtTo, string employeeName, int employeeCategory, int employeeType, string userGroupName, string gradeLevel, string swipeCard, int empAutoId, int designation, int parentLevelid, string gender)
    {
        // designation and parentLevelid are adjacent ints after empAutoId, in that order. Most
        // methods here use the reverse order, so passing them the usual way compiles but swaps the
        // two filters.
        Hashtable param = new Hashtable();
        param.Add("@EmpId", empId);
        param.Add("@Level", level);
        param.Add("@FromDate", dtFrom);
        param.Add("@ToDate", dtTo);
        param.Add("@EmployeeName", employeeName);
        param.Add("@EmployeeCategory", employeeCategory);
        param.Add("@EmployeeType", employeeType);
        param.Add("@UserGroupName", userGroupName);
        param.Add("@GradeLevel", gradeLevel);
        param.Add("@swipeCard", swipeCard);
        param.Add("@empAutoId", empAutoId);
        param.Add("@Designation", designation);
        param.Add("@ParentLevelId", parentLevelid);
        param.Add("@Gender", gender);
        return objDataAccess.GetStoredProcCommand("TA_SP_SelectWorkedDaysDetailsWithDeviations_Angler", param);
    }

    /// <summary>Procedure TA_SP_SelectYearClosureReport (report viewer).</summary>
    public DataSet SelectYearClosureReport(string level, string employeeName, string yearSettingsId, string empId, int employeeCategory, int employeeType, string userGroupName, string gradeLevel, string swipeCard, int parentLevelid, int designation, string gender, int empAutoId)
    {
        // No date range is sent. yearSettingsId, a string, goes under "@YearSettingsId", third in
        // the signature between employeeName and empId, the same place monthClosureId holds in
        // SelectPayrollReport.
        Hashtable param = new Hashtable();
        param.Add("@Level", level);
        param.Add("@EmployeeName", employeeName);
        param.Add("@YearSettingsId", yearSettingsId);
        param.Add("@EmpId", empId);
        param.Add("@EmployeeCategory", employeeCategory);
        param.Add("@EmployeeType", employeeType);
        param.Add("@UserGroupName", userGroupName);
        param.Add("@GradeLevel", gradeLevel);
        param.Add("@swipeCard", swipeCard);
        param.Add("@ParentLevelId", parentLevelid);
        param.Add("@Designation", designation);
        param.Add("@Gender", gender);
        param.Add("@empAutoId", empAutoId);
        return objDataAccess.GetStoredProcCommand("TA_SP_SelectYearClosureReport", param);
    }

    /// <summary>Procedure TA_SP_Select_Graph_Late_PunctualityReport (report viewer).</summary>
    public DataSet Select_Graph_Late_PunctualityReport(string empId, string level, string dtFrom, string dtTo, string employeeName, int shft, int employeeCategory, int employeeType, string userGroupName, string gradeLevel, string swipeCard, int empAutoId)
    {
        // Twelve keys are sent, without parent level, designation or gender. shft is an int placed
        // after employeeName, and empAutoId is an int and comes last.
        Hashtable param = new Hashtable();
        param.Add("@EmpId", empId);
        param.Add("@Level", level);
        param.Add("@FromDate", dtFrom);
        param.Add("@ToDate", dtTo);
        param.Add("@EmployeeName", employeeName);
        param.Add("@Shift", shft);
        param.Add("@EmployeeCategory", employeeCategory);
        param.Add("@EmployeeType", employeeType);
        param.Add("@UserGroupName", userGroupName);
        param.Add("@GradeLevel", gradeLevel);
        param.Add("@swipeCard", swipeCard);
        param.Add("@empAutoId", empAutoId);
        return objDataAccess.GetStoredProcCommand("TA_SP_Select_Graph_Late_PunctualityReport", param);
    }

    /// <summary>Procedure TA_SP_TimeSheetReport (report viewer).</summary>
    public DataSet TimeSheetReport(string dtFrom, string dtTo, string employeeName, string level, string empId, int employeeCategory, int employeeType, string userGroupName, string gradeLevel, string swipeCard, int parentLevelid, int designation, string gender, int empAutoId, int reportType, string status)
    {
        // reportType, an int, and status, a string, follow empAutoId at the end of the signature
        // and go under "@ReportType" and "@Status".
        Hashtable param = new Hashtable();
        param.Add("@FromDate", dtFrom);
        param.Add("@ToDate", dtTo);
        param.Add("@EmployeeName", employeeName);
        param.Add("@Level", level);
        param.Add("@EmpId", empId);
        param.Add("@EmployeeCategory", employeeCategory);
        param.Add("@EmployeeType", employeeType);
        param.Add("@UserGroupName", userGroupName);
        param.Add("@GradeLevel", gradeLevel);
        param.Add("@swipeCard", swipeCard);
        param.Add("@ParentLevelId", parentLevelid);
        param.Add("@Designation", designation);
        param.Add("@Gender", gender);
        param.Add("@empAutoId", empAutoId);
        param.Add("@ReportType", reportType);
        param.Add("@Status", status);
        return objDataAccess.GetStoredProcCommand("TA_SP_TimeSheetReport", param);
    }

    /// <summary>Procedure TA_SP_getMinLevel (report viewer).</summary>
    public DataSet getMinLevel()
    {
        // No parameters are added, so the procedure runs with none from this side, and the whole
        // DataSet is returned.
        Hashtable param = new Hashtable();
        return objDataAccess.GetStoredProcCommand("TA_SP_getMinLevel", param);
    }
}

using System;
using System.Collections;
using System.Data;
using DataAccessLayer;

/// <summary>
/// Leave masters: leave types, leave policies and their rules per leave type.
/// </summary>
public partial class LeaveEventData
{
    DataAccess objDataAccess = new DataAccess();

    /// <summary>The ids of a comma-separated list, as strings ("3,7" gives "3" and "7").</summary>
    public string[] commaStringToArray(string commaString)
    {
        return commaString.Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
    }

    /// <summary>One leave type (or all for 0) with its category, type and religion names; deleted ones for SuperAdmin only.</summary>
    public DataSet SelectLeaveTypeDetailsById(int leaveTypeId, string userGroupName)
    {
        Hashtable param = new Hashtable();
        param.Add("@LeaveTypeId", leaveTypeId);
        param.Add("@UserGroupName", userGroupName);
        return objDataAccess.GetStoredProcCommand("TA_SP_SelectLeaveTypeDetailsById", param);
    }

    /// <summary>Number of leave types with this name.</summary>
    public int CheckLeaveType_Insert(string leaveType)
    {
        Hashtable param = new Hashtable();
        param.Add("@LeaveType", leaveType);
        return objDataAccess.ExecuteScaler("TA_SP_CheckLeaveType_Insert", param);
    }

    /// <summary>Number of other leave types with this name.</summary>
    public int CheckLeaveType_Update(string leaveType, int leaveTypeId)
    {
        Hashtable param = new Hashtable();
        param.Add("@LeaveType", leaveType);
        param.Add("@LeaveTypeId", leaveTypeId);
        return objDataAccess.ExecuteScaler("TA_SP_CheckLeaveType_Update", param);
    }

    /// <summary>"count,names" of the active count-factor leave types other than this one.</summary>
    public string CheckCountFacorLeaveTypes(int leaveTypeId)
    {
        Hashtable param = new Hashtable();
        param.Add("@LeaveTypeId", leaveTypeId);
        DataSet ds = objDataAccess.GetStoredProcCommand("TA_SP_CheckCountFacorLeaveTypes", param);
        return ds.Tables[0].Rows.Count > 0 ? Convert.ToString(ds.Tables[0].Rows[0]["Result"]) : string.Empty;
    }

    /// <summary>Adds a leave type (leaveTypeId 0) or changes one.</summary>
    public void InsertLeaveTypeDetails(string leaveType, string leaveDescription, long employeeId, int employeeCategory,
        int employeeType, string gender, int religion, int countFactor, int isProrataRequired, int isDocProofRequired, int leaveTypeId)
    {
        Hashtable param = new Hashtable();
        param.Add("@LeaveType", leaveType);
        param.Add("@LeaveDescription", leaveDescription);
        param.Add("@EmployeeId", employeeId);
        param.Add("@EmployeeCategory", employeeCategory);
        param.Add("@EmployeeType", employeeType);
        param.Add("@Gender", gender);
        param.Add("@Religion", religion);
        param.Add("@CountFactor", countFactor);
        param.Add("@IsProrataRequired", isProrataRequired);
        param.Add("@IsDocProofRequired", isDocProofRequired);
        param.Add("@LeaveTypeId", leaveTypeId);
        objDataAccess.GetStoredProcCommand(param, "TA_SP_InsertLeaveTypeDetails");
    }

    /// <summary>Marks the leave types (comma-separated ids) deleted.</summary>
    public void Delete_LeaveTypes(string leaveTypeIds, int employeeId)
    {
        DeleteLeaveTypes("Delete", leaveTypeIds, employeeId);
    }

    /// <summary>Makes deleted leave types active again.</summary>
    public void RestoreLeaveTypes(string leaveTypeIds, int employeeId)
    {
        DeleteLeaveTypes("Restore", leaveTypeIds, employeeId);
    }

    /// <summary>Removes the leave types.</summary>
    public void PermanentDeleteLeaveTypes(string leaveTypeIds, int employeeId)
    {
        DeleteLeaveTypes("PermanentDelete", leaveTypeIds, employeeId);
    }

    void DeleteLeaveTypes(string mode, string leaveTypeIds, int employeeId)
    {
        Hashtable param = new Hashtable();
        param.Add("@Mode", mode);
        param.Add("@LeaveTypeIds", leaveTypeIds);
        param.Add("@EmployeeId", employeeId);
        objDataAccess.GetStoredProcCommand(param, "TA_SP_DeleteLeaveTypes");
    }

    /// <summary>Number of active leave types that restoring this one would repeat.</summary>
    public int CheckRestoreLeaveType(int leaveTypeId)
    {
        Hashtable param = new Hashtable();
        param.Add("@LeaveTypeId", leaveTypeId);
        return objDataAccess.ExecuteScaler("TA_SP_CheckRestoreLeaveType", param);
    }

    /// <summary>Number of leave policies and applications that use any of the leave types.</summary>
    public int CheckPermanentDeleteLeaveTypes(string leaveTypeIds)
    {
        Hashtable param = new Hashtable();
        param.Add("@LeaveTypeIds", leaveTypeIds);
        return objDataAccess.ExecuteScaler("TA_SP_CheckPermanentDeleteLeaveTypes", param);
    }

    /// <summary>Number of leave policies that give this leave type.</summary>
    public int CheckLeaveType(int leaveTypeId)
    {
        Hashtable param = new Hashtable();
        param.Add("@LeaveTypeId", leaveTypeId);
        return objDataAccess.ExecuteScaler("TA_SP_CheckLeaveType", param);
    }

    /// <summary>Number of leave applications of this leave type.</summary>
    public int CheckLeaveType_LeaveApp(int leaveTypeId)
    {
        Hashtable param = new Hashtable();
        param.Add("@LeaveTypeId", leaveTypeId);
        return objDataAccess.ExecuteScaler("TA_SP_CheckLeaveType_LeaveApp", param);
    }

    /// <summary>The active leave types whose name contains the text: LeaveType_Id, LeaveType, LeaveDescription, CountFactor, isWFH.</summary>
    public DataSet SelectLeaveTypeDetails(string leaveType)
    {
        Hashtable param = new Hashtable();
        param.Add("@LeaveType", leaveType);
        return objDataAccess.GetStoredProcCommand("TA_SP_SelectLeaveTypeDetails", param);
    }

    /// <summary>
    /// The leave types a policy for this employee category, type, gender and religion may give
    /// (empty, 0 or "All" for any): LeaveType_Id, LeaveType, CountFactor, isWFH.
    /// </summary>
    public DataSet SelectLeavePolicyDetails(string leaveType, string employeeCategory, string employeeType, string gender, string religion)
    {
        Hashtable param = new Hashtable();
        param.Add("@LeaveType", leaveType);
        param.Add("@EmployeeCategory", employeeCategory);
        param.Add("@EmployeeType", employeeType);
        param.Add("@Gender", gender);
        param.Add("@Religion", religion);
        return objDataAccess.GetStoredProcCommand("TA_SP_SelectLeaveTypesForPolicy", param);
    }

    /// <summary>The rules per leave type of a policy, with the leave type's name and count factor.</summary>
    public DataSet SelectLeavePolicyDetails(int policyId)
    {
        Hashtable param = new Hashtable();
        param.Add("@PolicyId", policyId);
        return objDataAccess.GetStoredProcCommand("TA_SP_SelectLeavePolicyDetails", param);
    }

    /// <summary>
    /// One policy (or all for 0) with its company, the ids (EmployeeCategory, EmployeeType, Religion)
    /// and names (EmployeeCategorys, EmployeeTypes, Religions) of its filters and its permission and
    /// comp-off rules; deleted ones for SuperAdmin only.
    /// </summary>
    public DataSet SelectLeavePolicyByID(int policyId, string userGroupName)
    {
        Hashtable param = new Hashtable();
        param.Add("@PolicyId", policyId);
        param.Add("@UserGroupName", userGroupName);
        return objDataAccess.GetStoredProcCommand("TA_SP_SelectLeavePolicyByID", param);
    }

    /// <summary>Number of policies with this name.</summary>
    public int LeavePolicyName(string policyName)
    {
        Hashtable param = new Hashtable();
        param.Add("@PolicyName", policyName);
        return objDataAccess.ExecuteScaler("TA_SP_LeavePolicyName", param);
    }

    /// <summary>Number of other policies with this name.</summary>
    public int CheckPolicyName(int policyId, string policyName)
    {
        Hashtable param = new Hashtable();
        param.Add("@PolicyId", policyId);
        param.Add("@PolicyName", policyName);
        return objDataAccess.ExecuteScaler("TA_SP_CheckPolicyName", param);
    }

    /// <summary>Number of designations that give this policy; a policy in use is not changed or removed.</summary>
    public int CheckLeavePolicy(int policyId)
    {
        Hashtable param = new Hashtable();
        param.Add("@PolicyId", policyId);
        return objDataAccess.ExecuteScaler("TA_SP_CheckLeavePolicy", param);
    }

    /// <summary>Count: active policies with the name of this deleted one; Count1: active policies for the same company and filters.</summary>
    public DataSet CheckLeavePolicyDuplicate(int policyId)
    {
        Hashtable param = new Hashtable();
        param.Add("@PolicyId", policyId);
        return objDataAccess.GetStoredProcCommand("TA_SP_CheckLeavePolicyDuplicate", param);
    }

    /// <summary>Adds (mode 'I') or changes ('U') a policy with its filters, permission and comp-off rules; returns the policy's id.</summary>
    public int UpdateLeavePolicy(char mode, int policyId, string policyName, string maxHrsPerMonth, int maxInstancePerMonth,
        string maxHrsPerInstance, int employeeId, int isBeforeLeave, int isAfterLeave, int otHourWise, int otDayWise,
        string fullDayCompOff, int employeeCategory, int employeeType, string gender, int religion, string halfDayCompOff,
        int compOffValidDays, int companyId, string minHrsPerInstance)
    {
        Hashtable param = new Hashtable();
        param.Add("@Mode", Convert.ToString(mode));
        param.Add("@PolicyId", policyId);
        param.Add("@PolicyName", policyName);
        param.Add("@MaxHrsPerMonth", maxHrsPerMonth);
        param.Add("@MaxInstancePerMonth", maxInstancePerMonth);
        param.Add("@MaxHrsPerInstance", maxHrsPerInstance);
        param.Add("@EmployeeId", employeeId);
        param.Add("@IsBeforeLeave", isBeforeLeave);
        param.Add("@IsAfterLeave", isAfterLeave);
        param.Add("@OtHourWise", otHourWise);
        param.Add("@OtDayWise", otDayWise);
        param.Add("@FullDayCompOff", fullDayCompOff);
        param.Add("@EmployeeCategory", employeeCategory);
        param.Add("@EmployeeType", employeeType);
        param.Add("@Gender", gender);
        param.Add("@Religion", religion);
        param.Add("@HalfDayCompOff", halfDayCompOff);
        param.Add("@CompOffValidDays", compOffValidDays);
        param.Add("@CompanyId", companyId);
        param.Add("@MinHrsPerInstance", minHrsPerInstance);
        return objDataAccess.ExecuteScaler("TA_SP_UpdateLeavePolicy", param);
    }

    /// <summary>Adds the rules of one leave type to a policy.</summary>
    public void InsertLeavePolicyDetails(int policyId, int leaveTypeId, float applicableDays, float maxDaysPerMonth,
        float maxDaysPerSpell, float minDaysPerSpell, int spellsPerYear, float maxAccDays, bool lossOfPay, float maxLopDays,
        bool countBefore, bool countAfter, bool countIntervening, bool borrow, bool carry, bool encash, float calcFactor,
        float minWorkedDays, bool weekDays, bool weekOff, bool leave, bool holidays, float applicableAfterDays,
        int employeeId, int availTimes)
    {
        Hashtable param = new Hashtable();
        param.Add("@PolicyId", policyId);
        param.Add("@LeaveTypeId", leaveTypeId);
        param.Add("@ApplicableDays", applicableDays);
        param.Add("@MaxDaysPerMonth", maxDaysPerMonth);
        param.Add("@MaxDaysPerSpell", maxDaysPerSpell);
        param.Add("@MinDaysPerSpell", minDaysPerSpell);
        param.Add("@SpellsPerYear", spellsPerYear);
        param.Add("@MaxAccDays", maxAccDays);
        param.Add("@LossOfPay", lossOfPay);
        param.Add("@MaxLopDays", maxLopDays);
        param.Add("@CountBefore", countBefore);
        param.Add("@CountAfter", countAfter);
        param.Add("@CountIntervening", countIntervening);
        param.Add("@Borrow", borrow);
        param.Add("@Carry", carry);
        param.Add("@Encash", encash);
        param.Add("@CalcFactor", calcFactor);
        param.Add("@MinWorkedDays", minWorkedDays);
        param.Add("@WeekDays", weekDays);
        param.Add("@WeekOff", weekOff);
        param.Add("@Leave", leave);
        param.Add("@Holidays", holidays);
        param.Add("@ApplicableAfterDays", applicableAfterDays);
        param.Add("@EmployeeId", employeeId);
        param.Add("@AvailTimes", availTimes);
        objDataAccess.GetStoredProcCommand(param, "TA_SP_InsertLeavePolicyDetails");
    }

    /// <summary>Removes the rules of a policy.</summary>
    public void PermanentDeleteLeavePolicyDetails(int policyId)
    {
        Hashtable param = new Hashtable();
        param.Add("@PolicyId", policyId);
        objDataAccess.GetStoredProcCommand(param, "TA_SP_PermanentDeleteLeavePolicyDetails");
    }

    /// <summary>Makes deleted policies (comma-separated ids) active again.</summary>
    public void RestoreLeavePolicies(string policyIds, int employeeId)
    {
        DeleteLeavePolicies("Restore", policyIds, employeeId);
    }

    /// <summary>Removes the policies (comma-separated ids) with their rules.</summary>
    public void PermanentDeleteLeavePolicies(string policyIds, int employeeId)
    {
        DeleteLeavePolicies("PermanentDelete", policyIds, employeeId);
    }

    void DeleteLeavePolicies(string mode, string policyIds, int employeeId)
    {
        Hashtable param = new Hashtable();
        param.Add("@Mode", mode);
        param.Add("@PolicyIds", policyIds);
        param.Add("@EmployeeId", employeeId);
        objDataAccess.GetStoredProcCommand(param, "TA_SP_DeleteLeavePolicies");
    }

    /// <summary>The leave policies.</summary>
    public DataSet SelectAllLeavePolicy(string search)
    {
        Hashtable param = new Hashtable();
        param.Add("@Search", search);
        return objDataAccess.GetStoredProcCommand("TA_SP_SelectAllLeavePolicy", param);
    }

    /// <summary>The leave policies for a category, type, gender and religion.</summary>
    public DataSet SelectLeavePolicyDetailsBasedOnFilter(int employeeCategory, int employeeType, string gender, int religion)
    {
        Hashtable param = new Hashtable();
        param.Add("@EmployeeCategory", employeeCategory);
        param.Add("@EmployeeType", employeeType);
        param.Add("@Gender", gender);
        param.Add("@Religion", religion);
        return objDataAccess.GetStoredProcCommand("TA_SP_SelectLeavePolicyDetailsBasedOnFilter", param);
    }
}

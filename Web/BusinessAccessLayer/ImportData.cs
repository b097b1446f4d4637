using System;
using System.Collections;
using System.Data;
using System.IO;
using DataAccessLayer;

/// <summary>
/// The employee import: checks and writes the rows read from the uploaded sheet.
/// </summary>
public partial class ImportData
{
    DataAccess objDataAccess = new DataAccess();

    /// <summary>EditImportErrorData (called by ImportEmployee.aspx.cs).</summary>
    public void EditImportErrorData(string lbl_Id, string emp_FirstName, string emp_MiddleName, string emp_LastName, string father_Name, string mother_Name, string dateOfBirth, string dateOfBirth_Record, string blood_Group, string email_Id, string contact_Address, string permanent_Address, string phone_Number, string mobile_Number, string gender, string marital_Status, string nationality, string religion, string personal_EmailID, string passport_No, string passport_ExpiryDate, string visa_No, string visa_ExpiryDate, string employee_Code, string dateOfJoining, string qualification_joiningtime, string qualification_Employement, string compOff_Eligible, string oT_Eligible, string report_Exclude, string employee_Status, string isDeleted, string hostel, string designation, string gradeName, string gradeNo, string employee_Type, string employee_Category, string basicSalary, string level1, string level2, string level3, string level4, string level5, string level6, string level7, string level8, string level9, string level10)
    {
        Hashtable param = new Hashtable();
        param.Add("@Lbl_Id", lbl_Id);
        param.Add("@Emp_FirstName", emp_FirstName);
        param.Add("@Emp_MiddleName", emp_MiddleName);
        param.Add("@Emp_LastName", emp_LastName);
        param.Add("@Father_Name", father_Name);
        param.Add("@Mother_Name", mother_Name);
        param.Add("@DateOfBirth", dateOfBirth);
        param.Add("@DateOfBirth_Record", dateOfBirth_Record);
        param.Add("@Blood_Group", blood_Group);
        param.Add("@Email_Id", email_Id);
        param.Add("@Contact_Address", contact_Address);
        param.Add("@Permanent_Address", permanent_Address);
        param.Add("@Phone_Number", phone_Number);
        param.Add("@Mobile_Number", mobile_Number);
        param.Add("@Gender", gender);
        param.Add("@Marital_Status", marital_Status);
        param.Add("@Nationality", nationality);
        param.Add("@Religion", religion);
        param.Add("@Personal_EmailID", personal_EmailID);
        param.Add("@Passport_No", passport_No);
        param.Add("@Passport_ExpiryDate", passport_ExpiryDate);
        param.Add("@Visa_No", visa_No);
        param.Add("@Visa_ExpiryDate", visa_ExpiryDate);
        param.Add("@Employee_Code", employee_Code);
        param.Add("@DateOfJoining", dateOfJoining);
        param.Add("@Qualification_joiningtime", qualification_joiningtime);
        param.Add("@Qualification_Employement", qualification_Employement);
        param.Add("@CompOff_Eligible", compOff_Eligible);
        param.Add("@OT_Eligible", oT_Eligible);
        param.Add("@Report_Exclude", report_Exclude);
        param.Add("@Employee_Status", employee_Status);
        param.Add("@IsDeleted", isDeleted);
        param.Add("@Hostel", hostel);
        param.Add("@Designation", designation);
        param.Add("@GradeName", gradeName);
        param.Add("@GradeNo", gradeNo);
        param.Add("@Employee_Type", employee_Type);
        param.Add("@Employee_Category", employee_Category);
        param.Add("@BasicSalary", basicSalary);
        param.Add("@Level1", level1);
        param.Add("@Level2", level2);
        param.Add("@Level3", level3);
        param.Add("@Level4", level4);
        param.Add("@Level5", level5);
        param.Add("@Level6", level6);
        param.Add("@Level7", level7);
        param.Add("@Level8", level8);
        param.Add("@Level9", level9);
        param.Add("@Level10", level10);
        objDataAccess.GetStoredProcCommand(param, "TA_SP_EditImportErrorData");
    }

    /// <summary>GetEmployeeInformation (called by ImportEmployee.aspx.cs).</summary>
    public DataSet GetEmployeeInformation()
    {
        Hashtable param = new Hashtable();
        return objDataAccess.GetStoredProcCommand("TA_SP_GetEmployeeInformation", param);
    }

    /// <summary>InsertGridMasterData (called by ImportEmployee.aspx.cs).</summary>
    public void InsertGridMasterData(string text, string demo, int param3)
    {
        Hashtable param = new Hashtable();
        param.Add("@Text", text);
        param.Add("@Demo", demo);
        param.Add("@Param3", param3);
        objDataAccess.GetStoredProcCommand(param, "TA_SP_InsertGridMasterData");
    }

    /// <summary>InsertMasterDataEnterPrise (called by ImportEmployee.aspx.cs).</summary>
    public void InsertMasterDataEnterPrise(System.Data.DataSet totalData, bool applnMode, int rblType)
    {
        Hashtable param = new Hashtable();
        param.Add("@TotalData", totalData);
        param.Add("@ApplnMode", applnMode);
        param.Add("@RblType", rblType);
        objDataAccess.GetStoredProcCommand(param, "TA_SP_InsertMasterDataEnterPrise");
    }

    /// <summary>ReadExcelSheet (called by ImportEmployee.aspx.cs).</summary>
    public DataSet ReadExcelSheet(FileInfo fileInfo)
    {
        Hashtable param = new Hashtable();
        param.Add("@FileInfo", fileInfo);
        return objDataAccess.GetStoredProcCommand("TA_SP_ReadExcelSheet", param);
    }

    /// <summary>SelectImportErrorData (called by ImportEmployee.aspx.cs).</summary>
    public DataSet SelectImportErrorData()
    {
        Hashtable param = new Hashtable();
        return objDataAccess.GetStoredProcCommand("TA_SP_SelectImportErrorData", param);
    }

    /// <summary>ToremoveImportErrorData (called by ImportEmployee.aspx.cs).</summary>
    public void ToremoveImportErrorData()
    {
        Hashtable param = new Hashtable();
        objDataAccess.GetStoredProcCommand(param, "TA_SP_ToremoveImportErrorData");
    }

    /// <summary>deleteImportMasterData (called by ImportEmployee.aspx.cs).</summary>
    public void deleteImportMasterData()
    {
        Hashtable param = new Hashtable();
        objDataAccess.GetStoredProcCommand(param, "TA_SP_deleteImportMasterData");
    }
}

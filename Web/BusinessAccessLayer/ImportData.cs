/*
 * Reads an uploaded Excel sheet into a table of strings and maps each row's headers to the
 * import's parameter names. It then sends the rows to stored procedures that either write
 * employees or hold the rows for review. ReadExcelSheet builds the table, and both
 * InsertMasterDataEnterPrise and InsertGridMasterData pass each row through RowParameters.
 * RowParameters normalises headers against columnNames and treats unrecognised non-empty columns
 * as organisation levels, in column order. The remaining methods read, edit or drop the held rows.
 * All database work goes through the one DataAccess instance each ImportData object creates.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.IO;
using DataAccessLayer;
using NPOI.SS.UserModel;

/// <summary>
/// The employee import: reads the uploaded sheet (Excel through NPOI), writes its rows as
/// employees, and keeps the rows that can't be written, with the reason, for review.
/// </summary>
public partial class ImportData
{
    /// <summary>
    /// Each ImportData object gets its own DataAccess; apart from it, the methods keep no state
    /// between calls.
    /// </summary>
    DataAccess objDataAccess = new DataAccess();

    /// <summary>The sheet's column names (as the page leaves them) and the import's names for them.</summary>
    static readonly Dictionary<string, string> columnNames = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase)
    {
        { "Emp_FirstName", "Emp_FirstName" }, { "EmployeeFirstName", "Emp_FirstName" },
        { "Emp_MiddleName", "Emp_MiddleName" }, { "EmployeeMiddleName", "Emp_MiddleName" },
        { "Emp_LastName", "Emp_LastName" }, { "EmployeeLastName", "Emp_LastName" },
        { "Father_Name", "Father_Name" }, { "FatherName", "Father_Name" },
        { "Mother_Name", "Mother_Name" }, { "MotherName", "Mother_Name" },
        { "DateOfBirth", "DateOfBirth" }, { "DateOfBirth_Record", "DateOfBirth_Record" },
        { "Blood_Group", "Blood_Group" }, { "BloodGroup", "Blood_Group" },
        { "Email_Id", "Email_Id" }, { "OfficialMailID", "Email_Id" },
        { "Contact_Address", "Contact_Address" }, { "ContactAddress", "Contact_Address" },
        { "Permanent_Address", "Permanent_Address" }, { "PermanentAddress", "Permanent_Address" },
        { "Phone_Number", "Phone_Number" }, { "PhoneNumber", "Phone_Number" },
        { "Mobile_Number", "Mobile_Number" }, { "MobileNumber", "Mobile_Number" },
        { "Gender", "Gender" }, { "Marital_Status", "Marital_Status" }, { "MaritalStatus", "Marital_Status" },
        { "Nationality", "Nationality" }, { "Religion", "Religion" }, { "ReligionName", "Religion" },
        { "Personal_EmailID", "Personal_EmailID" }, { "PersonalMailID", "Personal_EmailID" },
        { "Passport_No", "Passport_No" }, { "PassportNo", "Passport_No" },
        { "Passport_ExpiryDate", "Passport_ExpiryDate" }, { "PassportExpiryDate", "Passport_ExpiryDate" },
        { "Visa_No", "Visa_No" }, { "VisaNo", "Visa_No" },
        { "Visa_ExpiryDate", "Visa_ExpiryDate" }, { "VisaExpiryDate", "Visa_ExpiryDate" },
        { "Employee_Id", "Employee_Code" }, { "EmployeeID", "Employee_Code" }, { "Employee_Code", "Employee_Code" },
        { "Card_Number", "Card_Number" }, { "SwipeCardNo", "Card_Number" },
        { "DateOfJoining", "DateOfJoining" },
        { "Qualification_joiningtime", "Qualification_joiningtime" }, { "Qualification_Employement", "Qualification_Employement" },
        { "CompOff_Eligible", "CompOff_Eligible" }, { "OT_Eligible", "OT_Eligible" }, { "Report_Exclude", "Report_Exclude" },
        { "Employee_Status", "Employee_Status" }, { "Hostel", "Hostel" }, { "Designation", "Designation" },
        { "Grade", "Grade" }, { "GradeNo", "GradeNo" },
        { "Employee_Type", "Employee_Type" }, { "EmployeeType", "Employee_Type" },
        { "Employee_Category", "Employee_Category" }, { "EmployeeCategory", "Employee_Category" },
        { "BasicSalary", "BasicSalary" },
        { "QualificationonJoiningTime", "Qualification_joiningtime" }, { "QualificationDuringEmployement", "Qualification_Employement" },
        { "CompOffEligible", "CompOff_Eligible" }, { "OTEligible", "OT_Eligible" }, { "ReportExclude", "Report_Exclude" },
        { "EmployeeStatus", "Employee_Status" }, { "GradeName", "Grade" }
    };

    /// <summary>
    /// The first sheet of an Excel file (.xls or .xlsx) as a table: the first row names the columns,
    /// every other non-empty row is a record; dates come as dd-MMM-yyyy text, numbers as their text.
    /// </summary>
    public DataSet ReadExcelSheet(FileInfo fileInfo)
    {
        // Columns are added by name only, so every column is a string column and every value is
        // stored as text.
        DataSet ds = new DataSet();
        DataTable table = ds.Tables.Add("TheData");
        // The stream is read-only and is disposed by the using block, even when WorkbookFactory
        // throws on a file that is not a workbook.
        using (FileStream stream = new FileStream(fileInfo.FullName, FileMode.Open, FileAccess.Read))
        {
            IWorkbook workbook = WorkbookFactory.Create(stream);
            ISheet sheet = workbook.GetSheetAt(0);
            // The header is the first physical row the sheet has, which is not row 0 when the
            // sheet starts with unwritten rows.
            IRow header = sheet.GetRow(sheet.FirstRowNum);
            if (header == null)
            {
                return ds;
            }
            // LastCellNum is one past the last cell index, so the loop covers every header cell. A
            // blank or repeated header becomes "Column" plus its index; for example, a second
            // "Gender" in column 7 becomes "Column7", and RowParameters skips it.
            for (int c = 0; c < header.LastCellNum; c++)
            {
                string name = CellText(header.GetCell(c));
                table.Columns.Add(name == string.Empty || table.Columns.Contains(name) ? "Column" + c : name);
            }
            // Data cells to the right of the last header column are never read, because the inner
            // loop runs over the table's columns.
            for (int r = sheet.FirstRowNum + 1; r <= sheet.LastRowNum; r++)
            {
                IRow row = sheet.GetRow(r);
                if (row == null)
                {
                    // Rows that were never written in the sheet come back as null and are skipped
                    // without leaving a gap in the table.
                    continue;
                }
                DataRow record = table.NewRow();
                bool empty = true;
                for (int c = 0; c < table.Columns.Count; c++)
                {
                    string value = CellText(row.GetCell(c));
                    record[c] = value;
                    // A row is kept only if at least one cell gives non-empty text. Text cells are
                    // trimmed first, so a row holding only spaces counts as empty.
                    empty = empty && value == string.Empty;
                }
                if (!empty)
                {
                    table.Rows.Add(record);
                }
            }
        }
        return ds;
    }

    static string CellText(ICell cell)
    {
        if (cell == null)
        {
            return string.Empty;
        }
        // A formula cell is read through its cached result type and value; nothing is recalculated
        // here.
        CellType type = cell.CellType == CellType.Formula ? cell.CachedFormulaResultType : cell.CellType;
        switch (type)
        {
            case CellType.Numeric:
                // Dates are numeric cells with a date format. They come out as a two-digit day, a
                // three-letter month and a four-digit year, joined by hyphens. The invariant
                // culture keeps the month abbreviation English on any server.
                if (DateUtil.IsCellDateFormatted(cell))
                {
                    return cell.DateCellValue.Value.ToString("dd-MMM-yyyy", CultureInfo.InvariantCulture);
                }
                // Plain numbers use invariant text, so 1234.5 gives "1234.5" with a dot, and a
                // whole 42 gives "42" with no decimals.
                return cell.NumericCellValue.ToString(CultureInfo.InvariantCulture);
            case CellType.Boolean:
                return cell.BooleanCellValue ? "True" : "False";
            case CellType.String:
                return cell.StringCellValue.Trim();
            // Blank and error cells, and any other type, give an empty string, the same as a
            // missing cell.
            default:
                return string.Empty;
        }
    }

    /// <summary>
    /// Writes each row of the checked sheet as an employee; a row that can't be written waits
    /// for review with the reason. Columns the import does not know are the organisation levels,
    /// top first.
    /// </summary>
    public void InsertMasterDataEnterPrise(DataSet totalData, bool applnMode, int importType)
    {
        // Rows are sent one call each, in table order; an exception stops the loop, and the rows
        // sent before it stay sent. No @Id is passed on this path.
        foreach (DataRow row in totalData.Tables[0].Rows)
        {
            objDataAccess.GetStoredProcCommand(RowParameters(row, null), "TA_SP_ImportEmployeeRow");
        }
    }

    /// <summary>
    /// The rows of the review grid as XML: mode 1 keeps the uploaded rows waiting for review,
    /// mode 0 writes the rows as employees (the reviewed ones by their Id; the rows of an uploaded CSV sheet have none).
    /// </summary>
    public void InsertGridMasterData(string xml, string edition, int mode)
    {
        // ReadXml infers the schema from the XML, so every column holds text. Only the first
        // inferred table is used below.
        DataSet ds = new DataSet();
        ds.ReadXml(new StringReader(xml));
        if (ds.Tables.Count == 0)
        {
            // XML that yields no table writes nothing and raises nothing.
            return;
        }
        foreach (DataRow row in ds.Tables[0].Rows)
        {
            // Only mode 1 holds rows for review; every other mode value, not just 0, takes the
            // write path.
            if (mode == 1)
            {
                objDataAccess.GetStoredProcCommand(RowParameters(row, null), "TA_SP_StageImportRow");
            }
            else
            {
                // Convert.ToString turns a DBNull Id into an empty string. A row whose Id column
                // has no value therefore still sends @Id, as an empty string.
                objDataAccess.GetStoredProcCommand(RowParameters(row, row.Table.Columns.Contains("Id") ? Convert.ToString(row["Id"]) : null), "TA_SP_ImportEmployeeRow");
            }
        }
    }

    /// <summary>The values of a row under the import's names; the unknown columns are the levels.</summary>
    static Hashtable RowParameters(DataRow row, string id)
    {
        Hashtable param = new Hashtable();
        List<string> levels = new List<string>();
        foreach (DataColumn column in row.Table.Columns)
        {
            // Example: the header " *Employee ID (Mandatory)" is trimmed to "*Employee ID
            // (Mandatory)", loses the star, keeps only "Employee ID " before the bracket, and
            // drops its spaces, giving "EmployeeID". That maps to Employee_Code. Only space
            // characters are removed, not tabs.
            string name = column.ColumnName.Trim().TrimStart('*').Split('(')[0].Replace(" ", "");
            // A DBNull cell becomes an empty string, so every mapped parameter gets a string,
            // never null.
            string value = Convert.ToString(row[column]).Trim();
            string target;
            if (columnNames.TryGetValue(name, out target))
            {
                // The indexer is used, not Add, so two headers mapping to one name (for example
                // EmployeeID and Employee_Code) do not throw; the column further right wins.
                param["@" + target] = value;
            }
            else if (name.StartsWith("Level", StringComparison.OrdinalIgnoreCase) && name.Length > 5 && char.IsDigit(name[5]))
            {
                // Everything after "Level" is kept as the suffix, so "Level3" gives "@Level3" and
                // "Level12" gives "@Level12".
                param["@Level" + name.Substring(5)] = value;
            }
            else if (!name.StartsWith("Column", StringComparison.OrdinalIgnoreCase) && !name.StartsWith("Sl", StringComparison.OrdinalIgnoreCase)
                && name != "Id" && name != "ErrorText" && value != string.Empty)
            {
                // The name checks skip ReadExcelSheet's "Column" placeholders, any name starting
                // with Sl in any case, and the exact names Id and ErrorText. Empty values are
                // skipped, so positions close up. If the first unknown column is empty and the
                // second holds "Sales", Sales becomes level 1.
                levels.Add(value);
            }
        }
        // This runs after the columns are read, so a positional level overwrites an explicit
        // LevelN column of the same number. For example, Level1 = "A" plus an unknown column
        // holding "B" sends @Level1 = "B". Levels past the tenth are dropped.
        for (int i = 0; i < levels.Count && i < 10; i++)
        {
            param["@Level" + (i + 1)] = levels[i];
        }
        if (id != null)
        {
            // @Id is added only when the caller passes one, that is, only on the write path of the
            // grid.
            param["@Id"] = id;
        }
        return param;
    }

    /// <summary>Stores what was corrected in the review grid for a waiting row.</summary>
    public void EditImportErrorData(string id, string emp_FirstName, string emp_MiddleName, string emp_LastName, string father_Name, string mother_Name, string dateOfBirth, string dateOfBirth_Record, string blood_Group, string email_Id, string contact_Address, string permanent_Address, string phone_Number, string mobile_Number, string gender, string marital_Status, string nationality, string religion, string personal_EmailID, string passport_No, string passport_ExpiryDate, string visa_No, string visa_ExpiryDate, string employee_Code, string dateOfJoining, string qualification_joiningtime, string qualification_Employement, string compOff_Eligible, string oT_Eligible, string report_Exclude, string employee_Status, string isDeleted, string hostel, string designation, string grade, string gradeNo, string employee_Type, string employee_Category, string basicSalary, string level1, string level2, string level3, string level4, string level5, string level6, string level7, string level8, string level9, string level10)
    {
        // Hashtable.Add accepts null values, so every argument is sent as given, including nulls.
        // Only the key names are fixed here.
        Hashtable param = new Hashtable();
        param.Add("@Id", id);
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
        param.Add("@Grade", grade);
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

    /// <summary>The codes and swipe cards employees already have (the CSV import refuses them).</summary>
    public DataSet GetEmployeeInformation()
    {
        // Runs with no parameters and returns the procedure's tables unchanged.
        return objDataAccess.ExecuteDataSet("TA_SP_GetEmployeeInformation");
    }

    /// <summary>The rows waiting for review, with the reason each was refused.</summary>
    public DataSet SelectImportErrorData()
    {
        // Runs with no parameters; the reason for each row comes in the procedure's own result.
        return objDataAccess.ExecuteDataSet("TA_SP_SelectImportErrorData");
    }

    /// <summary>Drops the rows waiting for review.</summary>
    public void ToremoveImportErrorData()
    {
        // An empty Hashtable is passed because this overload takes parameters even when the
        // procedure needs none.
        objDataAccess.GetStoredProcCommand(new Hashtable(), "TA_SP_ToremoveImportErrorData");
    }

    /// <summary>Drops what an earlier upload left waiting, before a new upload.</summary>
    public void deleteImportMasterData()
    {
        // Calls the same procedure with the same empty parameters as ToremoveImportErrorData, so
        // the two have the same effect.
        objDataAccess.GetStoredProcCommand(new Hashtable(), "TA_SP_ToremoveImportErrorData");
    }
}

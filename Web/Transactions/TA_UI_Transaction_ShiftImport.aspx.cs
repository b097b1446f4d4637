/*
 * Imports a monthly shift-allocation CSV for employees and shows what the business layer returns
 * in a grid. The upload handler saves the posted file under Uploads, and ImportShiftData reads it
 * into a 36-column DataTable with SplitCsvLine. It then serializes that table to XML and passes
 * it, along with the selected weekly-off days and the skip checkbox, to objShiftAlloc. The result
 * is kept in Session["ShiftAllocaData"] so every Page_Load can rebind the grid. The aFile field
 * holds the open stream so the handler can dispose it if the import fails.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Resources;
using System.Threading;
using System.Globalization;
using System.IO;
using System.Configuration;
using System.Data;
using BusinessAccessLayer;
using System.Reflection;

public partial class Transactions_TA_UI_Transaction_ShiftImport : Base.BasePage
{
    /// <summary>
    /// Runs on every request: it sets the grid theme, the resource manager and the culture. Only
    /// the first GET checks the page, loads the captions and builds the menu, and then the grid is
    /// always rebound.
    /// </summary>
    protected override void Page_Load(object sender, EventArgs e)
    {
        try
        {
            base.Page_Load(sender, e);
            //---------Theme Setting Start-------
            grvImportDetails.Styles.CssFilePath = Convert.ToString(Session["GridCSS"]);
            //---------Theme Setting End-------

            //---------Resource reader Code start-------	 
            string strCulture = Convert.ToString(Session["Session_ActiveLanguage"]);
            // The resource base name is the active-language string from session, and every alert
            // and caption on the page is read through rm.
            rm = new ResourceManager(strCulture, Assembly.Load("App_GlobalResources"));
            //---------Resource reader Code End-------
            //---------GlobalCulture Setting Start-------
            ci = Thread.CurrentThread.CurrentCulture;
            site.SiteMapProvider = Convert.ToString(Session["SiteMapProvider"]);
            //---------GlobalCulture Setting End-------
            if (!IsPostBack)
            {
                // The same page number 201 is also passed to the menu call below.
                CheckPages(201);
                //---------Resource reader strings declared start-------
                LoadStrings(ci);
                //---------Resource reader strings declared End-------
                objcls_Common.menu("ShiftTransaction", "201");
            }
            // Rebinding from session on each request keeps the last import result visible across
            // postbacks. An empty session binds null, which gives an empty grid.
            grvImportDetails.DataSource = Session["ShiftAllocaData"] == null ? null : (DataSet)Session["ShiftAllocaData"];
            grvImportDetails.DataBind();

        }
        catch (Exception Ex)
        {
            Message(Ex.ToString());
        }
    }


    #region Button Event

    /// <summary>
    /// This Event use for Import Data FromFile
    /// </summary>
    protected void btn_btn_Upload(Object sender, EventArgs e)
    {
        try
        {
            if (fup_ShiftImport.HasFile)
            {
                // Keeps only the text after the last backslash, so "C:\data\shift.csv" becomes
                // "shift.csv". A bare name also passes through whole, because LastIndexOf returns
                // -1 and the start index becomes 0.
                String fileName = Path.GetFileName(fup_ShiftImport.FileName.Substring(fup_ShiftImport.FileName.LastIndexOf("\\") + 1));
                string Extension = Path.GetExtension(fileName);
                // The comparison is case-sensitive, so a file ending in ".CSV" takes the not-a-CSV
                // branch.
                if (Extension == ".csv")
                {
                    String path = Server.MapPath("Uploads");
                    // The FileInfo is built before the save, but its Length is first read
                    // afterwards, so it reflects the saved file.
                    FileInfo file = new FileInfo(path + "\\" + fileName);
                    fup_ShiftImport.SaveAs(path + "\\" + fileName);
                    // If the saved size differs from the posted byte count, the import is skipped
                    // and Alert_ErrorinShiftImporting is shown.
                    if (fup_ShiftImport.PostedFile.ContentLength == file.Length)
                    {
                        // A null result means the header check failed, and that method has already
                        // registered its own alert.
                        DataSet dt = ImportShiftData(file);

                        if (dt != null && dt.Tables.Count > 0)
                        {
                            // Only a result table with an Employee_Id column is treated as row
                            // data for the grid and the session. Any other table is read as a
                            // message table.
                            if (dt.Tables[0].Columns.Contains("Employee_Id"))
                            {
                                Session["ShiftAllocaData"] = dt;
                                grvImportDetails.DataSource = dt;
                                grvImportDetails.DataBind();
                                strScript = "<script language='javascript'>";
                                strScript = strScript + "alert('" + rm.GetString("Alert_ImportNotSuccessed", ci) + "');";
                                strScript += "</script>";
                                Page.RegisterStartupScript("Alert", strScript);
                            }
                            else
                            {
                                grvImportDetails.DataSource = null;
                                grvImportDetails.DataBind();

                                // Reads the first row's Message column, so an empty message table
                                // throws here and the catch block shows the exception text.
                                string strMesg = Convert.ToString(dt.Tables[0].Rows[0]["Message"]);
                                strScript = "<script language='javascript'>";

                                // A message containing "Msg:" selects Alert_ImportSuccessed; any
                                // other text selects Alert_ImportNotSuccessed.
                                strScript = strScript + "alert('" + rm.GetString(strMesg.Contains("Msg:") ? "Alert_ImportSuccessed" : "Alert_ImportNotSuccessed", ci) + "');";

                                strScript += "</script>";
                                Page.RegisterStartupScript("Alert", strScript);
                            }
                        }
                    }
                    else
                    {
                        strScript = "<script language='javascript'>";
                        strScript = strScript + "alert('" + rm.GetString("Alert_ErrorinShiftImporting", ci) + "');";
                        strScript += "</script>";
                        Page.RegisterStartupScript("Alert", strScript);
                    }
                }
                else
                {
                    strScript = "<script language='javascript'>";
                    strScript = strScript + "alert('" + rm.GetString("Alert_TheUploadedfileisnotCsvfile", ci) + "');";
                    strScript += "</script>";
                    Page.RegisterStartupScript("Alert", strScript);
                }
            }
            else
            {
                strScript = "<script language='javascript'>";
                strScript = strScript + "alert('" + rm.GetString("Alert_Youhavenotspecifiedafile", ci) + "');";
                strScript += "</script>";
                Page.RegisterStartupScript("Alert", strScript);
            }
        }

        catch (Exception ex)
        {
            String Message = Convert.ToString(ex.Message);
            strScript = "<script language='javascript' type='text/javascript'>";
            // Carriage returns and line feeds are removed and the message is JavaScript-encoded,
            // so the exception text fits inside the single-quoted alert string.
            strScript = strScript + "alert('" + HttpUtility.JavaScriptStringEncode(Message.Replace("\r", "").Replace("\n", "")) + "');";
            strScript += "</script>";
            Page.RegisterStartupScript("Alert", strScript);
            // Closes the stream when ImportShiftData threw before it could dispose it itself.
            if (aFile != null)
            {
                aFile.Dispose();
            }

        }
        finally
        {
            try
            {
                if (fup_ShiftImport.HasFile)
                {
                    // Rebuilds the same path as the save so the upload is removed after every
                    // outcome. File.Delete does not throw for a missing file, such as a rejected
                    // non-CSV upload, and any other error is swallowed so it cannot replace the
                    // alert already registered.
                    String strfilepath = Convert.ToString(Server.MapPath("Uploads")) + "\\" + Path.GetFileName(fup_ShiftImport.FileName.Substring(fup_ShiftImport.FileName.LastIndexOf("\\") + 1));
                    File.Delete(strfilepath);
                }
            }
            catch (Exception)
            {
            }
            // FileStream.Dispose can be called more than once, so disposing again after the catch
            // is harmless.
            if (aFile != null)
            {
                aFile.Dispose();
            }
        }
    }
    /// <summary>
    /// This Event use for Cancel 
    /// </summary>
    protected void btn_Cancel_Click(object sender, EventArgs e)
    {
        try
        {
            // Returns to the shift allocation page.
            Response.Redirect("TA_UI_Transaction_ShiftAllocation.aspx");
        }
        catch (Exception ex)
        {
            throw ex;
        }
    }


    /// <summary>
    /// This Event use for Download the Shift Allocation Import Template.
    /// </summary>
    protected void btnTemplate_Click(object sender, EventArgs e)
    {
        try
        {
            // Sends the stored template as a download named Shift_Allocation_Import.csv.
            // Response.End stops the page so no page markup follows the file bytes.
            string filePath = Server.MapPath("Templates/Shift_Allocation_Import_Template.csv");
            Byte[] fileBuffer = System.IO.File.ReadAllBytes(filePath);
            Response.Clear();
            Response.AddHeader("Content-Type", "application/Excel");
            Response.AddHeader("Content-Disposition", "attachment;filename=Shift_Allocation_Import.csv");
            Response.BinaryWrite(fileBuffer);
            Response.End();
        }
        catch (Exception ex)
        {
            throw ex;
        }
    }
    #endregion

    #region user Define Function

    /// <summary>
    /// This Funtion Use For Import Shift Data From CSV File.
    /// </summary>
    private DataSet ImportShiftData(FileInfo fileInfo)
    {
        string line;
        string[] arr;
        char[] splitparameter = new char[] { ',' };
        // Five identifying columns plus Day1 to Day31 make 36 columns. Only the header's field
        // count is checked against this, never the header names.
        string[] Properties = {"Employee_Code_Id","Employee_Name","Company_Name","Year","Mon",
                               "Day1","Day2","Day3","Day4","Day5","Day6","Day7","Day8","Day9","Day10",
                               "Day11","Day12","Day13","Day14","Day15","Day16","Day17","Day18","Day19","Day20",
                               "Day21","Day22","Day23","Day24","Day25","Day26","Day27","Day28","Day29","Day30","Day31"};
        // These dataset and table names become the element names in the XML that WriteXml produces
        // for the business layer.
        DataSet dset = new DataSet("Dst_ShiftAlloc");
        DataTable dt = dset.Tables.Add("Tbl_ShiftAlloc");
        foreach (string colName in Properties)
        {
            dt.Columns.Add(colName);
        }
        // The stream is stored in the field so the upload handler can dispose it if anything below
        // throws.
        aFile = new FileStream(fileInfo.FullName.ToString(), System.IO.FileMode.Open);
        {
            StreamReader r = new StreamReader(aFile);
            // The first line is the header. On an empty file ReadLine returns null, and the Split
            // below throws; the upload handler catches that.
            line = r.ReadLine();

            // The header uses a plain split, so a quoted comma inside a header cell changes the
            // count. Data lines go through SplitCsvLine instead.
            arr = line.Split(splitparameter);
            if (arr.Length != dt.Columns.Count)
            {
                strScript = "<script language='javascript'>";
                strScript = strScript + "alert('" + rm.GetString("Alert_ErrorinShiftImporting", ci) + "');";
                strScript += "</script>";
                Page.RegisterStartupScript("Alert", strScript);

                return null;
            }
            line = r.ReadLine();
            arr = null;
            while (line != null)
            {
                arr = SplitCsvLine(line, splitparameter[0]);
                // DataRowCollection.Add throws when a line has more than 36 fields. A line with
                // fewer fields leaves the remaining columns at their default.
                dt.Rows.Add(arr);
                line = r.ReadLine();
            }
            {
                string strWeekDays = string.Empty;
                for (int i = 0; i < lstWeeklyOffDays.Items.Count; i++)
                {
                    // Builds a comma list from the selected values in list order: Monday and
                    // Sunday selected gives "2,1". The selection is then cleared.
                    strWeekDays = lstWeeklyOffDays.Items[i].Selected == true ? (strWeekDays.Trim() == string.Empty) ? lstWeeklyOffDays.Items[i].Value : strWeekDays + "," + lstWeeklyOffDays.Items[i].Value : strWeekDays;
                    lstWeeklyOffDays.Items[i].Selected = false;
                }
                
                StringWriter stw = new StringWriter();
                // The whole dataset, including the table schema name, is serialized to an XML
                // string for the business call.
                dset.WriteXml(stw);
                string ObjData = Convert.ToString(stw);
                // The file is closed before the business call, so the delete in the upload
                // handler's finally block can remove it.
                aFile.Dispose();
                return objShiftAlloc.EmployeeShiftAllcationImport(ObjData, strWeekDays, chkSkip.Checked);
            }
        }
    }


    /// <summary>
    /// Splits one CSV line, keeping separators inside quoted fields.
    /// </summary>
    internal static string[] SplitCsvLine(string line, char separator)
    {
        // Walks the line one character at a time and tracks whether it is inside quotes.
        // Separators only end a field when outside quotes, and the quote characters themselves are
        // dropped.
        System.Collections.Generic.List<string> fields = new System.Collections.Generic.List<string>();
        System.Text.StringBuilder sb = new System.Text.StringBuilder();
        bool inQuotes = false;
        for (int i = 0; i < line.Length; i++)
        {
            char c = line[i];
            if (c == '"')
            {
                // Inside quotes a doubled quote becomes one literal quote. For example,
                // a,"b,""c""",d gives a | b,"c" | d.
                if (inQuotes && i + 1 < line.Length && line[i + 1] == '"') { sb.Append('"'); i++; }
                else inQuotes = !inQuotes;
            }
            else if (c == separator && !inQuotes) { fields.Add(sb.ToString()); sb.Length = 0; }
            else sb.Append(c);
        }
        // The last field is always added, so an empty line yields one empty field and a trailing
        // comma yields an empty last field.
        fields.Add(sb.ToString());
        return fields.ToArray();
    }

    #endregion

    #region ResourceReader

    /// <summary>
    /// This Funtion Use For Load String.
    /// </summary>
    /// <param name="ci"></param>
    private void LoadStrings(CultureInfo ci)
    {
        // Called only on the first GET, so later postbacks keep these captions and list items from
        // view state.
        lbl_Header.Text = rm.GetString("Transaction_Shift_Import", ci);
        btn_Upload.Text = "&nbsp;&nbsp;" + rm.GetString("btn_Upload", ci);
        btn_Cancel.Text = "&nbsp;&nbsp;" + rm.GetString("btn_Back", ci);
        btn_Template.Text = "&nbsp;&nbsp;" + rm.GetString("strDownloadTemplate", ci);
        lblWeeklyOffDays.Text = rm.GetString("ShiftAllocationWeeklyOffDays", ci);
        lblImportFilePath.Text = rm.GetString("SelectFileImport", ci);

        lstWeeklyOffDays.Items.Clear();
        // Item values are day numbers with Sunday as 1 and Saturday as 7. Sunday is listed last
        // but keeps value 1.
        lstWeeklyOffDays.Items.Add(new ListItem("  " + rm.GetString("Monday", ci) + "  ", "2"));
        lstWeeklyOffDays.Items.Add(new ListItem("  " + rm.GetString("Tuesday", ci) + "  ", "3"));
        lstWeeklyOffDays.Items.Add(new ListItem("  " + rm.GetString("Wednesday", ci) + "  ", "4"));
        lstWeeklyOffDays.Items.Add(new ListItem("  " + rm.GetString("Thursday", ci) + "  ", "5"));
        lstWeeklyOffDays.Items.Add(new ListItem("  " + rm.GetString("Friday", ci) + "  ", "6"));
        lstWeeklyOffDays.Items.Add(new ListItem("  " + rm.GetString("Saturday", ci) + "  ", "7"));
        lstWeeklyOffDays.Items.Add(new ListItem("  " + rm.GetString("Sunday", ci) + "  ", "1"));
    }

    #endregion

    #region Variables Declaration

    //---------Resource reader Declaration Start-------
    ResourceManager rm;
    /// <summary>
    /// Taken from the current thread culture, not the session language, and passed to every rm
    /// lookup.
    /// </summary>
    CultureInfo ci;
    //---------Resource reader Declaration End-------
    string strScript = string.Empty;//used in alert messages
    /// <summary>
    /// Business object that receives the XML, the weekly-off day list and the skip flag.
    /// </summary>
    ShiftAllocationEvendata objShiftAlloc = new ShiftAllocationEvendata();
    cls_Common objcls_Common = new cls_Common();
    /// <summary>
    /// Shared between ImportShiftData, which opens it, and the upload handler, which disposes it on
    /// failure and in its finally block.
    /// </summary>
    FileStream aFile;
    #endregion
}

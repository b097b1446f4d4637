/*
 * Serves an employee document as a PDF reply. The document's path comes from the Filepath query
 * string, and it must exist inside the EmployeeDocumentUpload folder; otherwise the reply is a
 * JSON object whose data field is unSuccess. Page_Load checks the path and hands it to LoadPDF,
 * which streams the bytes and ends the response.
 */
#region NameSpaces
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.IO;
#endregion
public partial class Masters_EmployeeDocumentView_Popup : System.Web.UI.Page
{
    protected void Page_Load(object sender, EventArgs e)
    {
        string documentType = string.Empty;
        string vstrResult = string.Empty;
        documentType = Request.QueryString["Filepath"].ToString();
        // The single trailing separator keeps a sibling folder such as EmployeeDocumentUpload2
        // from passing the StartsWith test below.
        string documentFolder = Path.GetFullPath(Server.MapPath("~/Masters/EmployeeDocumentUpload")).TrimEnd(Path.DirectorySeparatorChar) + Path.DirectorySeparatorChar;
        // GetFullPath resolves relative segments before the case-insensitive prefix comparison.
        if (System.IO.File.Exists(documentType) && Path.GetFullPath(documentType).StartsWith(documentFolder, StringComparison.OrdinalIgnoreCase))
        {
            LoadPDF(documentType);
            vstrResult = "Success";
        }
        else
        { vstrResult = "unSuccess"; Response.Clear(); Response.ContentType = "application/json";
            Response.Write("{\"data\": \"" + vstrResult + "\"}");
            Response.End();
        }
    }

    private void LoadPDF(string filePath)
    {
        if (File.Exists(filePath))
        {
            byte[] FileArray = File.ReadAllBytes(filePath);
            if (FileArray != null)
            {
                Response.Clear();
                Response.ContentType = "application/pdf";
                // Content length is the byte count of the whole file read above.
                Response.AddHeader("content-length", FileArray.Length.ToString());
                Response.BinaryWrite(FileArray);
                Response.Flush();
                // Ending here makes the PDF bytes the entire reply, with no page markup after
                // them.
                Response.End();

                string pdfData = Convert.ToBase64String(FileArray);

                iframePDf.Attributes["src"] = "data:application/pdf;base64," + pdfData;
                hdnFilepath.Value = filePath;
            }
        }
        else
        {
            // Reached only if the file disappeared after Page_Load's existence check.
            ScriptManager.RegisterStartupScript(this, this.GetType(), "Alert", "alert('There is no Record');", true);
        }
    }
}

/*
 * Talks to a remote REST service from a button click. GetSessionID posts a JSON login body to the
 * configured base URL and reads the session id from the bs-session-id response header.
 * btn_GetSession_Click then passes that id to ActiveorInActiveUsers, which sets the disabled flag
 * of users 2 and 3 first to true and then to false. Both request methods set process-wide
 * ServicePointManager options before sending, and both return "error" when an exception occurs.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Globalization;
using System.Resources;
using BusinessAccessLayer;
using System.Net.Security;
using System.Security.Cryptography.X509Certificates;
using System.Net;
using System.IO;
using System.Text;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;

public partial class Masters_TA_UI_Master_Sample : System.Web.UI.Page
{
    #region Decalartion

    protected Label lbl_HeaderCity;
    protected SiteMapPath site;
    protected Label lbl_IndicatesMandatoryFields;
    protected Label lbl_UserName;
    protected TextBox txtUserName;
    protected Label Label1;
    protected TextBox txtPassword;
    protected LinkButton btn_GetSession;

    ResourceManager rm;
    CultureInfo ci;
    string strSetAlert;
    int EmpID;
    string source_Language;
    Cls_CheckUser objCheckUser = new Cls_CheckUser();
    cls_Common objcommon = new cls_Common();
    DataSet ds_Checkuser = new DataSet();
    MultiLingualEventData objMultiLingualEventData = new MultiLingualEventData();
    DataSet dsEmployeeLingual = new DataSet();

    #endregion Decalartion

    #region PageEvents


    protected void Page_Load(object sender, EventArgs e)
    {

    }

    protected void btn_GetSession_Click(object sender, EventArgs e)
    {
        string sessionID = string.Empty;

        string postData1 = "{ \"User\": { \"login_id\": \"YOUR_LOGIN_ID\", \"password\": \"YOUR_PASSWORD\" }}";
        sessionID = GetSessionID("", postData1, "application/json");
        // An empty id means the login response had no bs-session-id header. That, or the "error"
        // marker, ends the click before any PUT request is sent.
        if (string.IsNullOrEmpty(sessionID) || sessionID == "error")
        {
            return;
        }

        //Disable Users - For disable multiple users pass the ids separated by comma.
        string disableLog = "{ \"User\": { \"disabled\": \"true\" }}";
        // The id list "2,3" splits into "2" and "3", so two PUT requests go out, one to /users/2
        // and one to /users/3, each with the same body.
        ActiveorInActiveUsers(sessionID, disableLog, "application/json", "2,3");

        //Enable Users -  For Enable multiple users pass the ids separated by comma.
        string enableLog = "{ \"User\": { \"disabled\": \"false\" }}";
        // This runs after the disable call returns, with the same ids and the session id it
        // already used, so the users end with disabled set to false.
        ActiveorInActiveUsers(sessionID, enableLog, "application/json", "2,3");



    }
    #endregion


    /// <summary>
    /// Returns the bs-session-id header from the login response, or null when that header is
    /// absent. Any exception, including the WebException that GetResponse throws for an error
    /// status, gives "error" instead.
    /// </summary>
    public string GetSessionID(string apiKey, string postData, string postDataContentType)
    {
        try
        {
            // ServicePointManager settings are static, so these lines change TLS and certificate
            // handling for every later HttpWebRequest in the process, not only for this call.
            ServicePointManager.ServerCertificateValidationCallback += new RemoteCertificateValidationCallback(ValidateServerCertificate);
            ServicePointManager.Expect100Continue = true;
            ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls | SecurityProtocolType.Tls11 | SecurityProtocolType.Tls12; //3072
            //// Create the request
            string url = System.Configuration.ConfigurationManager.AppSettings["BioStarApiUrl"] + "/login";
            HttpWebRequest req = (HttpWebRequest)WebRequest.Create(url);
            req.ContentType = postDataContentType;
            req.Method = "POST";
            req.KeepAlive = false;
            byte[] bytes = System.Text.Encoding.UTF8.GetBytes(postData);
            // Write in the request content (request body)
            Stream os = req.GetRequestStream();
            os.Write(bytes, 0, bytes.Length);
            os.Close();

            // Get the response
            HttpWebResponse httpWebRes = (HttpWebResponse)req.GetResponse();

            string sessionuser = null;
            sessionuser = httpWebRes.GetResponseHeader("bs-session-id");

            return sessionuser;


        }
        catch (Exception)
        {

        }
        return "error";
    }
    public static bool ValidateServerCertificate(
          object sender,
          X509Certificate certificate,
          X509Chain chain,
          SslPolicyErrors sslPolicyErrors)
    {
        // A certificate is accepted only when SslPolicyErrors reports no chain, name or
        // availability problem.
        return sslPolicyErrors == SslPolicyErrors.None;
    }
    /// <summary>
    /// Sends one PUT per id to the base URL plus "/users/{id}", with the session id in the
    /// bs-session-id header and the body encoded as UTF-8. An empty id list returns "UserID
    /// Missing" without sending a request. The first failing request ends the loop, so later ids
    /// are left unchanged.
    /// </summary>
    public string ActiveorInActiveUsers(string SessionID, string postData, string postDataContentType, string UserIDs)
    {
        try
        {
            ServicePointManager.ServerCertificateValidationCallback += new RemoteCertificateValidationCallback(ValidateServerCertificate);
            ServicePointManager.Expect100Continue = true;
            ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls | SecurityProtocolType.Tls11 | SecurityProtocolType.Tls12; //3072
            //// Create the request
            if (UserIDs != "")
            {
                string[] users = UserIDs.Split(',');

                for (var i = 0; i < users.Length; i++)
                {
                    string url = System.Configuration.ConfigurationManager.AppSettings["BioStarApiUrl"] + "/users/" + users[i].ToString();
                    var req = (HttpWebRequest)WebRequest.Create(url);
                    req.ContentType = postDataContentType;
                    req.Headers.Add("bs-session-id", SessionID);
                    req.Method = "PUT";
                    req.KeepAlive = false;
                    byte[] bytes = System.Text.Encoding.UTF8.GetBytes(postData);
                    // Write in the request content (request body)
                    Stream os = req.GetRequestStream();
                    os.Write(bytes, 0, bytes.Length);
                    os.Close();
                    // Get the response
                    var response = (HttpWebResponse)req.GetResponse();
                    StreamReader sr = new StreamReader(response.GetResponseStream());
                    string body = sr.ReadToEnd();
                    sr.Close();
                }

            }
            else
            {
                return "UserID Missing";
            }



        }
        catch (Exception)
        {

        }
        return "error";
    }



}

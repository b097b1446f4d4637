/*
 * Returns cascading location lookups as XML when the page is requested with numeric "type" and
 * "ID" query values. Type 1 stores the ID as the session country and answers with its states. Type
 * 2 stores it as the session state and answers with its cities. Type 3 only stores the city. On
 * postbacks, or when either query value is missing or empty, the page just runs its normal load.
 */
#pragma warning disable 1591

using System;
using System.Data;

/// <summary>
/// _Masters_Lookup_Remote_aspx 的控制項欄位。
/// </summary>
public class Masters_Lookup_Remote : Base.BasePage, System.Web.SessionState.IRequiresSessionState {
    
    /// <summary>
    /// form1 控制項。
    /// </summary>
    /// <remarks>
    /// 自動產生欄位。
    /// </remarks>
    protected global::System.Web.UI.HtmlControls.HtmlForm form1;
    
    private EmployeeEventData objEmployee = new EmployeeEventData();
    
    /// <summary>
    /// Profile 屬性。
    /// </summary>
    /// <remarks>
    /// 自動產生屬性。
    /// </remarks>
    protected global::System.Web.Profile.DefaultProfile Profile {
        get {
            return ((global::System.Web.Profile.DefaultProfile)(this.Context.Profile));
        }
    }
    
    /// <summary>
    /// ApplicationInstance 屬性。
    /// </summary>
    /// <remarks>
    /// 自動產生屬性。
    /// </remarks>
    protected new global::ASP.global_asax ApplicationInstance {
        get {
            return ((global::ASP.global_asax)(this.Context.ApplicationInstance));
        }
    }
    
    protected override void Page_Load(object sender, EventArgs e) {
        base.Page_Load(sender, e);
        if (!IsPostBack
            && Request.QueryString["type"] != null && Request.QueryString["type"] != ""
            && Request.QueryString["ID"] != null && Request.QueryString["ID"] != "") {
            // Convert.ToInt32 throws FormatException for a non-numeric value, so "type=abc" fails
            // the request instead of being ignored.
            int type = Convert.ToInt32(Request.QueryString["type"].ToString());
            int id = Convert.ToInt32(Request.QueryString["ID"].ToString());
            // The three checks are independent; a type outside 1–3 passes every test and does
            // nothing.
            if (type == 1) {
                Session["country"] = id;
                getStates(id);
            }
            if (type == 2) {
                Session["state"] = id;
                getCity(id);
            }
            if (type == 3) {
                Session["city"] = id;
            }
        }
    }
    
    private void getStates(int Id) {
        DataSet ds = objEmployee.SelectStates(Id);
        // Only the first table's row count is tested; with zero rows nothing is written and the
        // page renders its ordinary markup.
        if (ds.Tables[0].Rows.Count > 0) {
            // Clear drops any buffered page output so the body is only the DataSet XML, and End
            // stops further page processing.
            Response.Clear();
            Response.ContentType = "text/xml";
            Response.Write(ds.GetXml());
            Response.End();
            ds.Dispose();
        }
    }
    
    private void getCity(int Id) {
        DataSet ds = objEmployee.SelectCities(Id);
        if (ds.Tables[0].Rows.Count > 0) {
            Response.Clear();
            Response.ContentType = "text/xml";
            Response.Write(ds.GetXml());
            Response.End();
            ds.Dispose();
        }
    }
}

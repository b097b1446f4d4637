using System;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.HtmlControls;

#pragma warning disable 1591

/// <summary>
/// Transactions_TA_UI_Transactions_Transfer class.
/// </summary>
public class Transactions_TA_UI_Transactions_Transfer : Page, IRequiresSessionState {
    protected HtmlForm form1;

    public Transactions_TA_UI_Transactions_Transfer() {
    }

    protected void Page_Load(object sender, EventArgs e) {
    }
}
#pragma warning restore 1591

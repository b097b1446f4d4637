using System.Web.UI.WebControls;

/// <summary>
/// Members of cls_Common that the masters pages of m020 call.
/// </summary>
public partial class cls_Common
{
    /// <summary>A start-up script that selects the text of the box, so that typing replaces it.</summary>
    public string SelectAll(TextBox textBox)
    {
        return "<script language='javascript'>var t = document.getElementById('" + textBox.ClientID + "'); if (t) { t.focus(); t.select(); }</script>";
    }
}

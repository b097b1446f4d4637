using System;
using System.Text.RegularExpressions;
using System.Web;

/// <summary>
/// Turns the HTML body of a scheduled mail back into the plain text the schedule page edits.
/// </summary>
public class HtmlConverter
{
    /// <summary>Line breaks for br, div, p and li ends, no tags, entities decoded, blank lines collapsed.</summary>
    public string ConvertHtmlToPlainText(string html)
    {
        if (string.IsNullOrEmpty(html))
        {
            return string.Empty;
        }
        string text = Regex.Replace(html, "<(script|style)[^>]*>[\\s\\S]*?</\\1>", string.Empty, RegexOptions.IgnoreCase);
        text = Regex.Replace(text, "<li[^>]*>", "·", RegexOptions.IgnoreCase);
        text = Regex.Replace(text, "<br\\s*/?>|</(div|p|li|h[1-6])>", "\n", RegexOptions.IgnoreCase);
        text = HttpUtility.HtmlDecode(Regex.Replace(text, "<[^>]+>", string.Empty));
        text = Regex.Replace(text, "\n\\s*\n+", "\n");
        return text.Trim();
    }
}

/*
 * Signs in as the admin and fetches pages to check their markup for what the browser needs. The
 * jQuery and Bootstrap files a page links must resolve and answer with their banners, and jQuery
 * must be linked before Bootstrap. Each pop-up frame must sit inside a modal div whose id is used
 * both by the page's opening script and by the pop-up's hide script. From turns a page-relative
 * link into the root-relative path the client fetches, Linked finds and downloads one linked file,
 * and Modal cuts out one modal's markup so a frame id can be looked for inside it.
 */
using System.Text.RegularExpressions;
using Xunit;

namespace Web.Tests;

/// <summary>
/// What the pages' scripts need from the browser side: jQuery and Bootstrap served from their packages,
/// and each pop-up frame hosted in the modal element that the pop-up's own code closes
/// (parent.$('#…').modal('hide')). Opening and closing run in a browser; these tests read the pages.
/// </summary>
public class BrowserTests
{
    /// <summary>
    /// Prefix of client ids rendered for controls in the body content area, e.g. P + "iframePopup"
    /// is looked for as id="ctl00_BodyContentPH_iframePopup".
    /// </summary>
    const string P = "ctl00_BodyContentPH_";

    /// <summary>
    /// Fetches the sign-in page before posting its enter button with the admin account, as a
    /// browser would. The returned client keeps that session for every later request, and callers
    /// dispose it with using.
    /// </summary>
    static SiteClient SignIn()
    {
        var site = new SiteClient();
        site.Get("Index.aspx");
        site.PostBack("Index.aspx", "btn_Enter", new Dictionary<string, string> { ["txt_UserName"] = "admin", ["txt_Password"] = "admin@123" });
        return site;
    }

    /// <summary>A path given relative to a page, as the site's root-relative path.</summary>
    static string From(string page, string url) => Uri.UnescapeDataString(new Uri(new Uri("http://127.0.0.1:8080/" + page), url).PathAndQuery.TrimStart('/'));

    /// <summary>The file a page's &lt;script src&gt; or &lt;link href&gt; names, fetched from where the page is.</summary>
    static string Linked(string page, string html, string file)
    {
        // Takes the first src or href whose value ends in "/" plus the file name. A page in
        // Transactions/ linking "../js/jquery.min.js" yields exactly that relative text. When
        // nothing matches, the group is empty and the assert fails before any fetch is tried.
        var url = Regex.Match(html, "(?:src|href)=\"([^\"]*/" + Regex.Escape(file) + ")\"").Groups[1].Value;
        Assert.NotEqual("", url);
        // A second client that never signed in fetches the file, so the file must be served with
        // OK to a client without a session.
        using var files = new SiteClient();
        // From resolves the link against the page's address. For example, page
        // "Transactions/X.aspx" and url "../bootstrap/js/bootstrap.min.js" give
        // "/bootstrap/js/bootstrap.min.js", and the leading slash is then trimmed. Escapes such as
        // %20 are turned back into spaces.
        var text = files.Get(From(page, url));
        Assert.Equal(System.Net.HttpStatusCode.OK, files.Status);
        return text;
    }

    /// <summary>The modal element with this id, up to the end of the frame it hosts.</summary>
    static string Modal(string html, string id) => Regex.Match(html, "<div id=\"" + id + "\" class=\"modal\".*?</iframe>", RegexOptions.Singleline).Value;

    [PageFact("MasterFile/PassportVisaExpiry.aspx")]
    public void D02_The_master_loads_jQuery_and_Bootstrap_and_opens_the_expiry_pop_up_in_the_modal_it_closes()
    {
        using var site = SignIn();
        const string page = "Transactions/TA_UI_Transactions_GroupLeavePolicy.aspx";
        var html = site.Get(page);
        // The minified jQuery file begins with a banner comment naming the library, so StartsWith
        // shows the body is the library itself rather than an error page.
        Assert.StartsWith("/*! jQuery v3.", Linked(page, html, "jquery.min.js"));
        Assert.Contains("Bootstrap v3.4.1", Linked(page, html, "bootstrap.min.js"));
        Assert.Contains("Bootstrap v3.4.1", Linked(page, html, "bootstrap.min.css"));
        // Bootstrap's scripts need jQuery defined first, so the first mention of jquery.min.js
        // must come before the first mention of bootstrap.min.js.
        Assert.True(html.IndexOf("jquery.min.js") < html.IndexOf("bootstrap.min.js"));
        Assert.Contains("bootstrap-rtl", site.Get("bootstrap/css/bootstrap-rtl.min.css"));   // the Arabic layout's

        // The trailing quote makes the frame's id end at ifrmepassportvisa. Modal confines the
        // search to the passport_visaExpiry div, up to its first </iframe>.
        Assert.Contains("ifrmepassportvisa\"", Modal(html, "passport_visaExpiry"));
        Assert.Contains("$('#passport_visaExpiry').modal('show')", html);
    }

    [PageFact("Reports/TA_UI_Report_AnalysisReport.aspx")]
    public void D04_The_analysis_report_draws_its_charts_through_jQuery()
    {
        using var site = SignIn();
        const string page = "Reports/TA_UI_Report_AnalysisReport.aspx";
        var html = site.Get(page);
        Assert.StartsWith("/*! jQuery v3.", Linked(page, html, "jquery.min.js"));
        // No inline script may reassign window.$, so the $ the chart code calls stays the jQuery
        // linked above, both before and after the search post-back.
        Assert.DoesNotContain("window.$ =", html);
        site.PostBack(page, "ctl00$BodyContentPH$btnAbsentSearch", new Dictionary<string, string> { ["ctl00$BodyContentPH$txtAbsentFromDt"] = "12-Jan-" + DateTime.Today.Year, ["ctl00$BodyContentPH$ddlAbsentCompany"] = "8500" });
        // After the search, the document-ready handler must call AbsentbydeparmentChart with a
        // first argument containing 33.33 and a second containing CH Beta. [^}]* keeps the match
        // inside that one handler body.
        Assert.Matches(@"\$\(document\)\.ready\(function\(\) \{[^}]*AbsentbydeparmentChart\('[^']*33\.33[^']*', '[^']*CH Beta[^']*'\)", site.Text);
        Assert.DoesNotContain("window.$ =", site.Text);
    }

    [PageFact("Masters/TA_UI_EmailSchedule.aspx")]
    public void M31_The_schedule_hosts_its_e_mail_picker_and_the_report_filters_in_the_modals_they_close()
    {
        using var site = SignIn();
        const string page = "Masters/TA_UI_EmailSchedule.aspx";
        var html = site.Get(page);
        Assert.Contains("id=\"frmEmailIds\"", Modal(html, "myModal"));
        Assert.Matches(@"function OpenEmailIds\(type\) \{[^}]*\$\('#myModal'\)\.modal\('show'\)", html);
        Assert.Contains("id=\"frmReport\"", Modal(html, "myModalReport"));
        // The filters page is opened by setting frmReport's src first and then showing
        // myModalReport, so the frame loads inside the modal that hosts it.
        Assert.Matches(@"function openURL\(url\) \{ document\.getElementById\('frmReport'\)\.src = url; \$\('#myModalReport'\)\.modal\('show'\)", html);

        // Choosing filters for report 183 makes the reply call openURL with the RawData page's
        // Source=Email address. That address is resolved relative to the schedule page before it
        // is fetched.
        site.PostBack(page, "ctl00$BodyContentPH$btnChooseFilters", new Dictionary<string, string> { ["ctl00$BodyContentPH$ddlReportName"] = "183" });
        var filters = From(page, Regex.Match(site.Text, @"openURL\('([^']*TA_UI_Report_RawData\.aspx\?Source=Email)'\)").Groups[1].Value);
        Assert.Contains("function GethiddenValue()", site.Get(filters));
        // Posting Back on the filters page must answer with script that hides the parent window's
        // myModalReport, which is the modal the page is shown in.
        site.PostBack(filters, "ctl00$BodyContentPH$btnBack");
        Assert.Contains("parent.$('#myModalReport').modal('hide')", site.Text);
    }

    [PageFact("Organization Settings/GetEmailIdsPopup.aspx")]
    public void O06_The_company_settings_open_the_CC_picker_in_the_modal_it_closes()
    {
        using var site = SignIn();
        var html = site.Get("Organization Settings/Organization_LeaveSettingsCompany.aspx");
        Assert.Contains("id=\"" + P + "iframePopup\"", Modal(html, "myModal"));
        // The CC button opens the modal through Bootstrap's data-toggle and data-target attributes
        // rather than through script, and its markup must name the picker page.
        var cc = Regex.Match(html, "<input[^>]*id=\"" + P + "btnApprovalCC\"[^>]*>").Value;
        Assert.Contains("data-toggle=\"modal\"", cc);
        Assert.Contains("data-target=\"#myModal\"", cc);
        Assert.Contains("GetEmailIdsPopup.aspx", cc);
        // The picker's page is HTML-decoded before the search, so an encoded quote in its hide
        // call still matches the literal text.
        Assert.Contains("parent.$('#myModal').modal('hide')", System.Net.WebUtility.HtmlDecode(site.Get("Organization Settings/GetEmailIdsPopup.aspx")));
    }

    [PageFact("Transactions/PopUpManualTimeEntryApproval.aspx")]
    public void T09_T12_T15_O11_The_approval_page_reached_by_redirect_loads_jQuery_and_Bootstrap_and_the_pop_ups_open_in_the_modals_they_close()
    {
        using var site = SignIn();
        // The approval page is asked for with every filter empty. Under that query it emits a hide
        // call for a modal of its own window.
        const string approval = "Transactions/PopUpManualTimeEntryApproval.aspx?Status=All&FromDate=&ToDate=&EmpId=&EmpName=&EmpCategory=0&EmpType=0&SwipeCard=";
        var html = site.Get(approval);
        Assert.Contains("parent.$('#myModal').modal('hide')", html);   // no company chosen: it closes a modal of its own window
        Assert.StartsWith("/*! jQuery v3.", Linked(approval, html, "jquery.min.js"));
        Assert.Contains("Bootstrap v3.4.1", Linked(approval, html, "bootstrap.min.js"));
        Assert.True(html.IndexOf("jquery.min.js") < html.IndexOf("bootstrap.min.js"));

        // The three pages below each host their pop-up frame in a div with id myModal. Their
        // scripts set that frame's src and then show myModal.
        html = site.Get("Transactions/TA_UI_Transactions_OverTimeSanction.aspx");
        Assert.Contains("id=\"frmOTSanction\"", Modal(html, "myModal"));
        Assert.Contains("document.getElementById('frmOTSanction').src = page + q; $('#myModal').modal('show');", html);
        html = site.Get("Transactions/TA_UI_Transaction_ShiftRequisitionAdd.aspx");
        Assert.Contains("id=\"frmPicker\"", Modal(html, "myModal"));
        Assert.Contains("document.getElementById('frmPicker').src = 'PopUp_ShiftRequisitionadd.aspx'; $('#myModal').modal('show');", html);
        html = site.Get("Organization Settings/Organization_ExportData.aspx");
        Assert.Contains("id=\"frmCustomFields\"", Modal(html, "myModal"));
        Assert.Contains("onclick=\"return OpenCustomFields(this.href);\"", html);
        // The script must build the frame address from the link's href plus the Option and
        // DailyOrSummarizedData query values before showing the modal.
        Assert.Matches(@"function OpenCustomFields\(url\) \{[^}]*\?Option=[^}]*&DailyOrSummarizedData=[^}]*\$\('#myModal'\)\.modal\('show'\)", html);
    }

    [PageFact("System Settings/ExportDataForORCL.aspx")]
    public void O11_Y09_The_chosen_fields_go_unselected_so_the_export_posts_none_of_them()
    {
        using var site = SignIn();
        // Both export pages share the same field-moving script and export button, so each is
        // checked the same way.
        foreach (var page in new[] { "Organization Settings/Organization_ExportData.aspx", "System Settings/ExportDataForORCL.aspx" })
        {
            var html = site.Get(page);
            // MoveFields clears each option's selected flag before appending it to the other list,
            // so a moved option never arrives selected.
            Assert.Matches(@"function MoveFields\(from, to, all\) \{[^}]*\{ f\.options\[i\]\.selected = false; t\.appendChild\(f\.options\[i\]\); \}", html);
            // a field picked in the chosen list (to move it up or down) is let go before the export posts
            var export = System.Net.WebUtility.HtmlDecode(Regex.Match(html, @"<[^>]*id=""ctl00_BodyContentPH_btn_Export""[^>]*>").Value);
            // The button's onclick resets the chosen list's selectedIndex to -1 before the post.
            // The tag is HTML-decoded so the quotes in the onclick compare literally.
            Assert.Contains("onclick=\"document.getElementById('ctl00_BodyContentPH_lst_PayrollSelectedFieldList').selectedIndex = -1;", export);
        }
    }
}

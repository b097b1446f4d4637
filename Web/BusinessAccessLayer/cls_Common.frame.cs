using System;
using System.Collections;
using System.Data;
using System.Text.RegularExpressions;
using System.Web;
using System.Web.SessionState;
using DataAccessLayer;

/// <summary>
/// The menus, licensed pages, year setting, news, error report and time-zone members of the
/// shared business class.
/// </summary>
public partial class cls_Common
{
    /// <summary>
    /// The menu entries under a parent page (0 = top level) that the group may view, in menu order:
    /// pageid, displayName, path, Css.
    /// </summary>
    public DataSet getUserMenu(int parentPageId, int userGroupId, string edition)
    {
        Hashtable param = new Hashtable();
        param.Add("@ParentPageId", parentPageId);
        param.Add("@UserGroupId", userGroupId);
        param.Add("@Edition", edition);
        return objDataAccess.GetStoredProcCommand("TA_SP_GetUserMenu", param);
    }

    /// <summary>
    /// Report sub-menus: "ReportsMenu" lists the sub-menus, a ParentIdForSubMenu value lists its
    /// report pages (ParentIdForSubMenu, displayName, path); only pages the group may view.
    /// </summary>
    public DataSet getReportMenu(string parent, int userGroupId)
    {
        return getReportMenu(parent, userGroupId, "");
    }

    /// <summary>
    /// As getReportMenu(parent, userGroupId), for an edition.
    /// </summary>
    public DataSet getReportMenu(string parent, int userGroupId, string edition)
    {
        Hashtable param = new Hashtable();
        param.Add("@Parent", parent);
        param.Add("@UserGroupId", userGroupId);
        param.Add("@Edition", edition);
        return objDataAccess.GetStoredProcCommand("TA_SP_GetReportMenu", param);
    }

    /// <summary>
    /// Highlights the current page in the menu: Session["TopMenu"] becomes the menu the master
    /// built (Session["TopMenuPrevious"]) with the entry menuKey and the link pageId marked active.
    /// Before the master has built a menu there is nothing to mark.
    /// </summary>
    public void menu(string menuKey, string pageId)
    {
        HttpSessionState session = HttpContext.Current.Session;
        string html = Convert.ToString(session["TopMenuPrevious"]);
        if (html == string.Empty)
        {
            return;
        }
        html = MarkActive(html, "li", menuKey);
        html = MarkActive(html, "a", pageId);
        session["TopMenu"] = html;
    }

    /// <summary>
    /// Adds the class "active" to each tag of the given name whose id is the given value.
    /// </summary>
    private static string MarkActive(string html, string tagName, string id)
    {
        Regex tag = new Regex("<" + tagName + "\\s[^>]*\\bid='" + Regex.Escape(id) + "'[^>]*>");
        Regex cssClass = new Regex("\\sclass='");
        return tag.Replace(html, delegate(Match m)
        {
            if (cssClass.IsMatch(m.Value))
            {
                return cssClass.Replace(m.Value, " class='active ", 1);
            }
            return m.Value.Insert(tagName.Length + 1, " class='active'");
        });
    }

    /// <summary>
    /// 1 when the page is among the licensed pages, 0 when it is not.
    /// </summary>
    public int CheckPageExistsInLicense(int pageId)
    {
        Hashtable param = new Hashtable();
        param.Add("@PageId", pageId);
        return objDataAccess.ExecuteScaler("TA_SP_CheckPageExistsInLicense", param);
    }

    /// <summary>
    /// The active year setting: YearSettings_Id, FromDate, ToDate, YearSettingFromDate and
    /// YearSettingToDate (MM/dd/yyyy), StartMonth, StartYear, EndMonth, EndYear.
    /// </summary>
    public DataSet GetYearsetting()
    {
        return objDataAccess.GetStoredProcCommand("TA_SP_GetYearsetting", new Hashtable());
    }

    /// <summary>
    /// MandatoryChecking: the number of mandatory set-up steps still open (0 = none).
    /// </summary>
    public DataSet GetCheckMandatory()
    {
        return objDataAccess.GetStoredProcCommand("TA_SP_GetCheckMandatory", new Hashtable());
    }

    /// <summary>
    /// The current news of one banner ("LeftNewsEvent" or "RightNewsEvent"): NewsEventTitle,
    /// NewsEventDescription.
    /// </summary>
    public DataSet getNewsBanner(string newsPosition)
    {
        Hashtable param = new Hashtable();
        param.Add("@NewsPosition", newsPosition);
        return objDataAccess.GetStoredProcCommand("TA_SP_GetNewsBanner", param);
    }

    /// <summary>
    /// Records an error of a page and returns its report: DateTime, Version, ClientName, BugId,
    /// BugHistory, TrackingPlatform, PageName, ErrorMsg, ErrorText.
    /// </summary>
    public DataTable GetErrorVersionDetails(string pageName, string trackingPlatform, string errorMsg, string errorText)
    {
        Hashtable param = new Hashtable();
        param.Add("@PageName", pageName);
        param.Add("@TrackingPlatform", trackingPlatform);
        param.Add("@ErrorMsg", errorMsg);
        param.Add("@ErrorText", errorText);
        return objDataAccess.GetStoredProcCommand("TA_SP_GetErrorVersionDetails", param).Tables[0];
    }

    /// <summary>
    /// The current time of a time zone that is the given hours and minutes ahead of UTC.
    /// </summary>
    public DateTime TimezoneGetDateTime(int hoursToBeAdded, int minToBeAdded)
    {
        return DateTime.UtcNow.AddHours(hoursToBeAdded).AddMinutes(minToBeAdded);
    }
}

using System;
using System.Collections;
using System.Data;
using DataAccessLayer;

/// <summary>
/// News and banners shown in the header (TA_Tbl_NewsEvent).
/// </summary>
public partial class NewsEventData
{
    DataAccess objDataAccess = new DataAccess();

    /// <summary>
    /// RESULT is 1 when both dates fall within the active year setting, else 0.
    /// </summary>
    public DataSet CheckthedateYearSettings(DateTime fromDate, DateTime toDate)
    {
        Hashtable param = new Hashtable();
        param.Add("@FromDate", fromDate.ToString("yyyy-MM-dd"));
        param.Add("@ToDate", toDate.ToString("yyyy-MM-dd"));
        return objDataAccess.GetStoredProcCommand("TA_SP_CheckDateYearSettings", param);
    }

    /// <summary>
    /// Adds (mode "I") or modifies (mode "U", newsId) a news item or banner.
    /// </summary>
    public void insertNews(string fromDate, string toDate, string title, string description, int active, string image,
        int leftNews, int rightNews, int isDeleted, int isPermanentDeleted, string addedBy, string mode, int newsId)
    {
        Hashtable param = new Hashtable();
        param.Add("@FromDate", fromDate);
        param.Add("@ToDate", toDate);
        param.Add("@Title", title);
        param.Add("@Description", description);
        param.Add("@Active", active);
        param.Add("@Image", image);
        param.Add("@LeftNews", leftNews);
        param.Add("@RightNews", rightNews);
        param.Add("@IsDeleted", isDeleted);
        param.Add("@IsPermanentDeleted", isPermanentDeleted);
        param.Add("@AddedBy", addedBy);
        param.Add("@Mode", mode);
        param.Add("@NewsEventId", newsId);
        objDataAccess.GetStoredProcCommand(param, "TA_SP_InsertNewsEvent");
    }

    /// <summary>
    /// Every news item, oldest first.
    /// </summary>
    public DataSet selectAllNews()
    {
        return objDataAccess.GetStoredProcCommand("TA_SP_SelectAllNewsEvent", new Hashtable());
    }

    /// <summary>
    /// The list of the news page: deleted items only for SuperAdmin.
    /// </summary>
    public DataSet selectNewsList(string userGroupName)
    {
        Hashtable param = new Hashtable();
        param.Add("@UserGroupName", userGroupName);
        return objDataAccess.GetStoredProcCommand("TA_SP_SelectNewsEventList", param);
    }

    /// <summary>
    /// One news item.
    /// </summary>
    public DataSet getNews(int newsId)
    {
        Hashtable param = new Hashtable();
        param.Add("@NewsEventId", newsId);
        return objDataAccess.GetStoredProcCommand("TA_SP_GetNewsEvent", param);
    }

    /// <summary>
    /// Marks the news items (comma-separated ids) deleted.
    /// </summary>
    public void temporaryDeleteNews(string newsIds, string modifiedBy)
    {
        DeleteNews(newsIds, modifiedBy, "D");
    }

    /// <summary>
    /// Restores deleted news items.
    /// </summary>
    public void restoreNews(string newsIds, string modifiedBy)
    {
        DeleteNews(newsIds, modifiedBy, "R");
    }

    /// <summary>
    /// Removes deleted news items for good.
    /// </summary>
    public void permanentDeleteNews(string newsIds, string modifiedBy)
    {
        DeleteNews(newsIds, modifiedBy, "P");
    }

    void DeleteNews(string newsIds, string modifiedBy, string mode)
    {
        Hashtable param = new Hashtable();
        param.Add("@NewsEventIds", newsIds);
        param.Add("@ModifiedBy", modifiedBy);
        param.Add("@Mode", mode);
        objDataAccess.GetStoredProcCommand(param, "TA_SP_DeleteNewsEvent");
    }
}

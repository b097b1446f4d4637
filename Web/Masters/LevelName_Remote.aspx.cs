/*
 * Returns the bare name of one organisation level: Level_Id from the query string is looked up
 * through cls_Common, and the levelName of the first row becomes the response body.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

public partial class Masters_LevelName_Remote : Base.BasePage
{
    cls_Common objcommon = new cls_Common();
    protected override void Page_Load(object sender, EventArgs e)
    {
        base.Page_Load(sender, e);


            // If Level_Id is missing, ToString throws, and a value beyond the Int16 range makes
            // the conversion fail.
            int Level_Id = Convert.ToInt16(Request.QueryString["Level_Id"].ToString());
            DataSet ds_ParentLevels = new DataSet();
            ds_ParentLevels = objcommon.GetOrgLevel_FromLevelID(Level_Id);
            string levelname = ds_ParentLevels.Tables[0].Rows[0]["levelName"].ToString();
           // Clear and End make the name the only text sent.
           Response.Clear();
            Response.Write(levelname);          
            Response.End();
        
    }
}

/*
 * Returns levels as raw XML. On a first request it reads the integer "level" query value, fetches
 * matching rows through cls_master_levels.getLevel and writes the DataSet's XML as the whole
 * response.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

//Get the levels from database

public partial class Masters_getLevel : Base.BasePage
{
    #region Page Load
   
    protected override void Page_Load(object sender, EventArgs e)
    {
        base.Page_Load(sender, e);
        if (!IsPostBack)
        {

            // A missing "level" converts to 0; a non-numeric value throws.
            int level = Convert.ToInt16(Request.QueryString["level"]);



            setLevel1(level);
        }
    }
    #endregion




    protected void setLevel1(int para)
    {
        cls_master_levels objMaster_LevelData = new cls_master_levels();
        DataSet ds = new DataSet();
        ds = objMaster_LevelData.getLevel(para);
        if (ds.Tables[0].Rows.Count > 0)
        {       
      
            // Clearing the buffer drops the page markup so the body is only XML; with no rows
            // nothing is written and the normal page renders.
            Response.Clear();
            Response.ContentType = "text/xml";
            Response.Write(ds.GetXml());
            Response.End();
            ds.Dispose();
        }
    }


}

/*
 * Answers a request that carries a controlID query value by writing one HTML table row as the
 * whole response body. Page_Load loads the resource set named by the session language, takes the
 * current thread culture, reads the number and calls GenerateControls. GenerateControls adds that
 * number to every element id and passes it, with the localized alert texts, to the client-side
 * RoundoffValidation and removeRowOT calls. Without a non-empty controlID, GenerateControls is
 * skipped and normal page processing continues.
 */
using System;
using System.Data;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Threading;
using System.Globalization;
using System.Resources;

public class Masters_ConfigurationControlsCreation : Base.BasePage
{
    private int PolicyID;
    private string Policy;
    private int controlID;
    //create instance for Resource magager
    private ResourceManager rm;

    //create instance for Cuture Info
    private CultureInfo ci;

    protected HtmlForm form1;

    protected override void Page_Load(object sender, EventArgs e)
    {
        //For Garbage collection to avoid memory overflow.
        GC.Collect();
        base.Page_Load(sender, e);
        // Session_ActiveLanguage must already be set, because ToString is called on it directly.
        // Its value is used as the base name of the resource set loaded from App_GlobalResources.
        string ActiveLanguage = Session["Session_ActiveLanguage"].ToString();


        this.rm = new ResourceManager(ActiveLanguage, System.Reflection.Assembly.Load("App_GlobalResources"));
        ci = Thread.CurrentThread.CurrentCulture;

        // Null and empty values are both excluded. The value must parse as an Int32, otherwise
        // Convert.ToInt32 throws FormatException before any output is written.
        if (Request.QueryString["controlID"] != null && Request.QueryString["controlID"] != "")
        {

            controlID = Convert.ToInt32(Request.QueryString["controlID"].ToString());
            GenerateControls();
        }
    }
    private void GenerateControls()
    {
        // Clearing first drops anything already buffered, and Response.End at the bottom stops the
        // rest of the page lifecycle, so the client receives only this fragment. For controlID 3
        // the ids become txt_From3, txt_To3, txt_RoundedAs3 and Del_Button3.
        Response.Clear();
        string strTableCreation = "";


        strTableCreation += "<table id='tbl_LeavePolicy' width='100%'>";

        strTableCreation += "<tr class=" + "'pull-left-button'" + ">";
        // Paste, drop and cut are cancelled, so the box changes only by typing and the onblur
        // check sees every edit. The five-character limit fits a value such as 09:30.
        // RoundoffValidation receives the element, the row number and thirteen localized messages
        // in a fixed order that the script depends on.
        strTableCreation += "<td class='td pull-left-button'>" +
            "<input type='text' name='txt_From" + controlID + "' " +
            " ID='txt_From" + controlID + "' Class='textbox_short' onpaste='return false' ondrop='return false'" +
            " oncut='return false' EnableViewState='true' runat='server' MaxLength='5' onblur=\"javascript:return RoundoffValidation(this," + controlID + ",'" +
      rm.GetString("Alert_EnterStartTimeTheRangeis", ci) + "','" + rm.GetString("Alert_EntervalidStartTime", ci) + "','" +
      rm.GetString("Alert_GivenStartTimeshouldbegreaterthanoneminuteofpreviousEndTimePleaseverify", ci) + "','"
      + rm.GetString("Alert_GivenStartTimeshouldbelesserthancurrentEndTimePleaseverify", ci) + "','" +
      rm.GetString("Alert_EnterEndTimewhichshouldbegreaterthanStartTime", ci) + "','"
      + rm.GetString("Alert_EntervalidEndTimehhmm", ci) + "','" +
      rm.GetString("Alert_EnterEndTimewhichshouldbegreaterthanStartTimeandmaximumof", ci) + "','"
      + rm.GetString("Alert_EndTimeshouldbegreaterthanStartTime", ci) + "','" +
      rm.GetString("Alert_GivenEndTimeshouldbelesserthanoneminuteofnextStartTimePleaseverify", ci) + "','"
      + rm.GetString("Alert_GivenEndTimeshouldbegreaterthancurrentStartTimePleaseverify", ci) + "','" +
    rm.GetString("Alert_EnterRoundedAsTheRangeis", ci) + "','" + rm.GetString("Alert_EntervalidRoundedAs", ci) + "','" +
      rm.GetString("Alert_EnterRoundedAsTheRangeis", ci) + "');\"/></td>";

        strTableCreation += "<td class='td pull-left-button'>";
        // The To box passes exactly the same row number and message list as the From box; the only
        // difference is the element passed as the first argument.
        strTableCreation += "<input type='text' name='txt_To" + controlID + "' " +
       " ID='txt_To" + controlID + "' Class='textbox_short' onpaste='return false' ondrop='return false'" +
       " oncut='return false' EnableViewState='true' runat='server' MaxLength='5' onblur=\"javascript:return RoundoffValidation(this," + controlID + ",'" +
     rm.GetString("Alert_EnterStartTimeTheRangeis", ci) + "','" + rm.GetString("Alert_EntervalidStartTime", ci) + "','" +
     rm.GetString("Alert_GivenStartTimeshouldbegreaterthanoneminuteofpreviousEndTimePleaseverify", ci) + "','"
     + rm.GetString("Alert_GivenStartTimeshouldbelesserthancurrentEndTimePleaseverify", ci) + "','" +
     rm.GetString("Alert_EnterEndTimewhichshouldbegreaterthanStartTime", ci) + "','"
     + rm.GetString("Alert_EntervalidEndTimehhmm", ci) + "','" +
     rm.GetString("Alert_EnterEndTimewhichshouldbegreaterthanStartTimeandmaximumof", ci) + "','"
     + rm.GetString("Alert_EndTimeshouldbegreaterthanStartTime", ci) + "','" +
     rm.GetString("Alert_GivenEndTimeshouldbelesserthanoneminuteofnextStartTimePleaseverify", ci) + "','"
     + rm.GetString("Alert_GivenEndTimeshouldbegreaterthancurrentStartTimePleaseverify", ci) + "','" +
    rm.GetString("Alert_EnterRoundedAsTheRangeis", ci) + "','" + rm.GetString("Alert_EntervalidRoundedAs", ci) + "','" +
     rm.GetString("Alert_EnterRoundedAsTheRangeis", ci) + "');\"/></td>";

        strTableCreation += "<td class='td pull-left-button'>";
        // The RoundedAs box has the same paste, drop, cut and length restrictions but no onblur
        // handler of its own.
        strTableCreation += "<input type='text' name='txt_RoundedAs" + controlID + "' " +
         " ID='txt_RoundedAs" + controlID + "' Class='textbox_short' onpaste='return false' ondrop='return false'" +
         " oncut='return false' EnableViewState='true' runat='server' MaxLength='5');\"/></td>";

        strTableCreation += "<td class='td pull-left-button'>";
        // The delete button passes removeRowOT the row number, the button element and a localized
        // message. The verbatim string doubles its quotes to produce the quotes around the HTML
        // attributes.
        strTableCreation += @"<input Class=""but"" id=""Del_Button" + controlID + @""" type=""button"" value=""" + rm.GetString("btn_Delete", ci) + @""" runat=""server"" OnClick=""javascript:return removeRowOT(" + controlID + ",this,'" + rm.GetString("Alert_Deleteonebyonefromlastdata", ci) + @"');""/></td></tr>";

        strTableCreation += "</table >";

        Response.Write(strTableCreation);
        Response.End();
    }
}

/*
 * Returns a bare HTML fragment for one overtime round-off row: start time, end time and rounded-as
 * text boxes plus a delete button. Every name and id in the row carries the numeric controlID from
 * the query string. Page_Load only acts when controlID is present; GenerateControls then clears
 * the response, writes the fragment and ends the request, so no page markup follows. Each text box
 * wires its blur event to the client-side RoundoffValidation with the row number and a fixed list
 * of localized messages, and the button calls removeRowOT.
 */
using System;
using System.Data;
using System.Resources;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Globalization;
using System.Threading;
using System.Reflection;

public class Organization_Settings_OTRoundoff_Remote : Base.BasePage
{
    protected HtmlForm form1;

    int PolicyID;
    string Policy;
    int controlID;

    /// <summary>
    /// Resource lookup for the session's active language. GenerateControls depends on Page_Load
    /// setting it, together with ci, before it is called.
    /// </summary>
    ResourceManager rm;
    CultureInfo ci;

    protected override void Page_Load(object sender, EventArgs e)
    {
        GC.Collect();
        base.Page_Load(sender, e);
        string language = Convert.ToString(Session["Session_ActiveLanguage"]);
        rm = new ResourceManager(language, Assembly.Load("App_GlobalResources"));
        ci = Thread.CurrentThread.CurrentCulture;
        // Without a controlID nothing is written, and the page renders normally.
        if (Request.QueryString["controlID"] != null && Request.QueryString["controlID"] != "")
        {
            // Convert.ToInt32 throws for a non-numeric value, so only integer row numbers reach
            // GenerateControls.
            controlID = Convert.ToInt32(Request.QueryString["controlID"].ToString());
            GenerateControls();


        }
    }

    /// <summary>
    /// Example: controlID 3 yields the wrapper tbl_LeavePolicy3, the inputs txt_From3, txt_To3 and
    /// txt_RoundedAs3, and the button Del_Button3. This suffix is what lets client script tell rows
    /// apart.
    /// </summary>
    private void GenerateControls()
    {
        // Clearing first keeps any already buffered output out of the fragment.
        Response.Clear();
        string strict = "";

        strict += "<div id='tbl_LeavePolicy"+controlID+"' width='100%'>";

        strict += "<div class='row pull-left-button'>";

        // MaxLength 5 fits the hh:mm format. Paste, drop and cut all return false, so values can
        // only be typed. RoundoffValidation receives the row number followed by thirteen message
        // strings by position, with Alert_EnterRoundedAsTheRangeis in both the eleventh and
        // thirteenth slots. All three inputs pass this identical list, so a change to it must be
        // made in all three.
        strict += "<div class='col-md-3'><input type='text' placeholder='Start Time(hh:mm)' style=\"margin-bottom:15px\"  name='txt_From" + controlID + "'  ID='txt_From" + controlID + "' Class='form-control' onpaste='return false' ondrop='return false' oncut='return false' EnableViewState='true' runat='server' MaxLength='5' onblur=\"javascript:return RoundoffValidation(this," + controlID + ",'" + rm.GetString("Alert_EnterStartTimeTheRangeis", ci) + "','" + rm.GetString("Alert_EntervalidStartTime", ci) + "','" + rm.GetString("Alert_GivenStartTimeshouldbegreaterthanoneminuteofpreviousEndTimePleaseverify", ci) + "','" + rm.GetString("Alert_GivenStartTimeshouldbelesserthancurrentEndTimePleaseverify", ci) + "','" + rm.GetString("Alert_EnterEndTimewhichshouldbegreaterthanStartTime", ci) + "','" + rm.GetString("Alert_EntervalidEndTimehhmm", ci) + "','" + rm.GetString("Alert_EnterEndTimewhichshouldbegreaterthanStartTimeandmaximumof", ci) + "','" + rm.GetString("Alert_EndTimeshouldbegreaterthanStartTime", ci) + "','" + rm.GetString("Alert_GivenEndTimeshouldbelesserthanoneminuteofnextStartTimePleaseverify", ci) + "','" + rm.GetString("Alert_GivenEndTimeshouldbegreaterthancurrentStartTimePleaseverify", ci) + "','" + rm.GetString("Alert_EnterRoundedAsTheRangeis", ci) + "','" + rm.GetString("Alert_EntervalidRoundedAs", ci) + "','" + rm.GetString("Alert_EnterRoundedAsTheRangeis", ci) + "');\"/></div>";

        strict += "<div class='col-md-3'><input type='text' placeholder='End Time(hh:mm)' style=\"margin-bottom:15px\" name='txt_To" + controlID + "'  ID='txt_To" + controlID + "' Class='form-control' onpaste='return false' ondrop='return false' oncut='return false' EnableViewState='true' runat='server' MaxLength='5' onblur=\"javascript:return RoundoffValidation(this," + controlID + ",'" + rm.GetString("Alert_EnterStartTimeTheRangeis", ci) + "','" + rm.GetString("Alert_EntervalidStartTime", ci) + "','" + rm.GetString("Alert_GivenStartTimeshouldbegreaterthanoneminuteofpreviousEndTimePleaseverify", ci) + "','" + rm.GetString("Alert_GivenStartTimeshouldbelesserthancurrentEndTimePleaseverify", ci) + "','" + rm.GetString("Alert_EnterEndTimewhichshouldbegreaterthanStartTime", ci) + "','" + rm.GetString("Alert_EntervalidEndTimehhmm", ci) + "','" + rm.GetString("Alert_EnterEndTimewhichshouldbegreaterthanStartTimeandmaximumof", ci) + "','" + rm.GetString("Alert_EndTimeshouldbegreaterthanStartTime", ci) + "','" + rm.GetString("Alert_GivenEndTimeshouldbelesserthanoneminuteofnextStartTimePleaseverify", ci) + "','" + rm.GetString("Alert_GivenEndTimeshouldbegreaterthancurrentStartTimePleaseverify", ci) + "','" + rm.GetString("Alert_EnterRoundedAsTheRangeis", ci) + "','" + rm.GetString("Alert_EntervalidRoundedAs", ci) + "','" + rm.GetString("Alert_EnterRoundedAsTheRangeis", ci) + "');\"/></div>";

        // Same argument list as the two inputs above. Only the name, id and placeholder differ.
        strict += "<div class='col-md-3'><input type='text' placeholder='Rounded As(hh:mm)' style=\"margin-bottom:15px\" name='txt_RoundedAs" + controlID + "'  ID='txt_RoundedAs" + controlID + "' Class='form-control' onpaste='return false' ondrop='return false' oncut='return false' EnableViewState='true' runat='server' MaxLength='5' onblur=\"javascript:return RoundoffValidation(this," + controlID + ",'" + rm.GetString("Alert_EnterStartTimeTheRangeis", ci) + "','" + rm.GetString("Alert_EntervalidStartTime", ci) + "','" + rm.GetString("Alert_GivenStartTimeshouldbegreaterthanoneminuteofpreviousEndTimePleaseverify", ci) + "','" + rm.GetString("Alert_GivenStartTimeshouldbelesserthancurrentEndTimePleaseverify", ci) + "','" + rm.GetString("Alert_EnterEndTimewhichshouldbegreaterthanStartTime", ci) + "','" + rm.GetString("Alert_EntervalidEndTimehhmm", ci) + "','" + rm.GetString("Alert_EnterEndTimewhichshouldbegreaterthanStartTimeandmaximumof", ci) + "','" + rm.GetString("Alert_EndTimeshouldbegreaterthanStartTime", ci) + "','" + rm.GetString("Alert_GivenEndTimeshouldbelesserthanoneminuteofnextStartTimePleaseverify", ci) + "','" + rm.GetString("Alert_GivenEndTimeshouldbegreaterthancurrentStartTimePleaseverify", ci) + "','" + rm.GetString("Alert_EnterRoundedAsTheRangeis", ci) + "','" + rm.GetString("Alert_EntervalidRoundedAs", ci) + "','" + rm.GetString("Alert_EnterRoundedAsTheRangeis", ci) + "');\"/></div>";

        // The delete button hands removeRowOT the row number, the button element itself and one
        // localized message.
        strict += "<div class='col-md-3'><button type=\"button\" style=\"margin-left:0px\" id=\"Del_Button" + controlID + "\" class=\"btn save-btn\" runat=\"server\" OnClick=\"javascript:return removeRowOT(" + controlID + ",this,'" + rm.GetString("Alert_Deleteonebyonefromlastdata", ci) + "');\"><span class=\"fa fa-trash-o\"></span>  Delete</button> </div>";

        strict += "</div>";

        // Closes the wrapper div opened with the tbl_LeavePolicy id.
        strict += "</div >";

        // Response.End stops the request right after the fragment, so nothing from the page's own
        // markup is appended.
        Response.Write(strict);
        Response.End();

    }
   
}

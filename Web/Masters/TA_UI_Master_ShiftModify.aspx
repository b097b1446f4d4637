<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="TA_UI_Master_ShiftModify.aspx.cs" Inherits="Masters_TA_UI_Master_ShiftModify" MasterPageFile="~/App_Master/TimeCheck.master" %>
<asp:Content ID="Content1" ContentPlaceHolderID="BodyContentPH" runat="server">
    <script type="text/javascript">
        // The page hands its alert texts and the time format to these on load.
        var shiftAlerts = [];
        function chkPermission() { }
        function InvalidFun() { }
        function ChMaxLengthh() { }
        function MaxLengthh() { }
        function SetAlertMessages() { shiftAlerts = arguments; }
        function el(id) { return document.getElementById(id); }
        // Shows the straight-shift fields or the session and break fields, as the check box says.
        function ShowMinimumWorked() {
            var straight = el('<%= ckbStaightShift.ClientID %>').checked;
            el('<%= straightShiftParameters.ClientID %>').style.display = straight ? '' : 'none';
            el('<%= divFirstAndSecondSession.ClientID %>').style.display = straight ? 'none' : '';
            el('<%= Div_Break.ClientID %>').style.display = straight ? 'none' : '';
        }
        // Calculate Hours: ShiftRemote.aspx works out the first half, second half and total
        // hours ("FH*SH*total") from the timings, or answers InvalidBreakTime / InvalidShiftTime.
        function CalculateHours() {
            var q = { Shiftin: '<%= txt_ShiftInTime.ClientID %>', Shiftout: '<%= txt_ShiftOuttime.ClientID %>',
                FHStart: '<%= txt_FirstHalfStartTime.ClientID %>', FHEnd: '<%= txt_FirstHalfEndTime.ClientID %>',
                SHStart: '<%= txt_SecondHalfStartTime.ClientID %>', SHEnd: '<%= txt_SecondHalfEndTime.ClientID %>',
                BStartTime1: '<%= txt_BreakStratTime1.ClientID %>', BEndTime1: '<%= txt_BreakEndTime1.ClientID %>',
                BStartTime2: '<%= txt_BreakStartTime2.ClientID %>', BEndTime2: '<%= txt_BreakEndTime2.ClientID %>',
                BStartTime3: '<%= txt_BreakStartTime3.ClientID %>', BEndTime3: '<%= txt_BreakEndTime3.ClientID %>',
                BreakHrs: '<%= txtboxBreak.ClientID %>' };
            var url = 'ShiftRemote.aspx?ckbStaightShift=' + el('<%= ckbStaightShift.ClientID %>').checked;
            for (var k in q) url += '&' + k + '=' + encodeURIComponent(el(q[k]).value);
            var x = new XMLHttpRequest();
            x.open('GET', url, false);
            x.send();
            var r = x.responseText;
            if (r.indexOf('Invalid') == 0) { alert(r == 'InvalidBreakTime' ? 'Invalid break time' : 'Invalid shift time'); return false; }
            var p = r.split('*');
            el('<%= txtFirstHalfWorkHrs.ClientID %>').value = p[0];
            el('<%= txtSecondHalfWorkHrs.ClientID %>').value = p[1];
            el('<%= txt_TotalWorkingHourrs.ClientID %>').value = p[2];
            return false;
        }
        window.addEventListener('load', ShowMinimumWorked);
    </script>
    <asp:SiteMapPath ID="site" runat="server" Visible="false" />
    <h3><asp:Label ID="lbl_ShiftTiming" runat="server" /></h3>
    <asp:Label ID="lbl_IndicatesMandatoryFields" runat="server" />
    <asp:HiddenField ID="Hidden1" runat="server" />
    <asp:HiddenField ID="DefaultShiftCount" runat="server" />
    <fieldset>
        <legend><asp:Label ID="lbl_General" runat="server" /></legend>
        <div><asp:Label ID="lblCompany" runat="server" />
            <asp:DropDownList ID="ddlCompany" runat="server" AppendDataBoundItems="true"><asp:ListItem Text="-Select-" Value="0" /></asp:DropDownList></div>
        <div><asp:Label ID="lblDefaultShift" runat="server" />
            <asp:RadioButton ID="rbtnYes" runat="server" GroupName="DefaultShift" />
            <asp:RadioButton ID="rbtnNo" runat="server" GroupName="DefaultShift" Checked="true" /></div>
        <div><asp:Label ID="lblStraightShift" runat="server" />
            <asp:CheckBox ID="ckbStaightShift" runat="server" onclick="ShowMinimumWorked();" /></div>
        <div><asp:Label ID="lbl24HrsShift" runat="server" />
            <asp:RadioButton ID="rb24HrsShiftYes" runat="server" GroupName="Hrs24" />
            <asp:RadioButton ID="rb24HrsShiftNo" runat="server" GroupName="Hrs24" Checked="true" /></div>
        <div><asp:Label ID="lbl_ShiftName" runat="server" /> <asp:TextBox ID="txt_ShiftName" runat="server" MaxLength="100" /></div>
        <div><asp:Label ID="lbl_ShiftShortName" runat="server" /> <asp:TextBox ID="txtShiftShortName" runat="server" MaxLength="20" /></div>
        <div><asp:Label ID="lbl_ShiftDescription" runat="server" /> <asp:TextBox ID="txt_ShiftDescription" runat="server" TextMode="MultiLine" /></div>
        <div><asp:Label ID="lblService" runat="server" />
            <span id="lblshiftType" runat="server"><asp:RadioButton ID="rbFreeScan" runat="server" GroupName="ShiftType" Checked="true" /></span>
            <span id="lblshiftType1" runat="server"><asp:RadioButton ID="rbFunctionKey" runat="server" GroupName="ShiftType" /></span></div>
        <div id="straightShiftParameters" runat="server">
            <div><asp:Label ID="lbl_AttendancePresentMinHrs" runat="server" /> <asp:TextBox ID="txt_MinimumHrs" runat="server" /></div>
            <div><asp:Label ID="lblBreakHours" runat="server" /> <asp:TextBox ID="txtboxBreak" runat="server" /></div>
        </div>
        <div id="divNordanixShifts" runat="server"><asp:Label ID="lblEmpCategory" runat="server" />
            <asp:DropDownList ID="ddlEmpCatagory" runat="server" AppendDataBoundItems="true"><asp:ListItem Text="-Select-" Value="0" /></asp:DropDownList></div>
    </fieldset>
    <fieldset>
        <legend><asp:Label ID="lbl_ShiftTimings" runat="server" /></legend>
        <div><asp:Label ID="lbl_ShiftIn" runat="server" /> <asp:TextBox ID="txt_ShiftInTime" runat="server" /></div>
        <div><asp:Label ID="lbl_ShiftOut" runat="server" /> <asp:TextBox ID="txt_ShiftOuttime" runat="server" /></div>
        <div><asp:Label ID="lbl_GraceShiftIn" runat="server" /> <asp:TextBox ID="txt_GraceShiftIn" runat="server" /></div>
        <div><asp:Label ID="lbl_GraceShiftOut" runat="server" /> <asp:TextBox ID="txt_GraceShiftOut" runat="server" /></div>
        <div id="divFirstAndSecondSession" runat="server">
            <div><asp:Label ID="lbl_FirstHalfStartTime" runat="server" /> <asp:TextBox ID="txt_FirstHalfStartTime" runat="server" /></div>
            <div><asp:Label ID="lbl_FirstHalfEndTime" runat="server" /> <asp:TextBox ID="txt_FirstHalfEndTime" runat="server" /></div>
            <div><asp:Label ID="lbl_SecondHalfStartTime" runat="server" /> <asp:TextBox ID="txt_SecondHalfStartTime" runat="server" /></div>
            <div><asp:Label ID="lbl_SecondHalfEndTime" runat="server" /> <asp:TextBox ID="txt_SecondHalfEndTime" runat="server" /></div>
            <div><asp:Label ID="lblFirstHalfWorkHrs" runat="server" /> <asp:TextBox ID="txtFirstHalfWorkHrs" runat="server" /> <asp:Label ID="Label1" runat="server" /></div>
            <div><asp:Label ID="lblSecondHalfWorkHrs" runat="server" /> <asp:TextBox ID="txtSecondHalfWorkHrs" runat="server" /> <asp:Label ID="Label2" runat="server" /></div>
        </div>
        <div><asp:Label ID="lbl_MaxShiftWorkHours" runat="server" /> <asp:TextBox ID="txtMaxShiftWorkHours" runat="server" /></div>
    </fieldset>
    <fieldset id="Div_Break" runat="server">
        <legend><asp:Label ID="lbl_BreakTimings" runat="server" /></legend>
        <div><asp:Label ID="lbl_StartTime1" runat="server" /> <asp:TextBox ID="txt_BreakStratTime1" runat="server" />
            <asp:Label ID="lbl_EndTime1" runat="server" /> <asp:TextBox ID="txt_BreakEndTime1" runat="server" /></div>
        <div><asp:Label ID="lbl_StartTime2" runat="server" /> <asp:TextBox ID="txt_BreakStartTime2" runat="server" />
            <asp:Label ID="lbl_EndTime2" runat="server" /> <asp:TextBox ID="txt_BreakEndTime2" runat="server" /></div>
        <div><asp:Label ID="lbl_StartTime3" runat="server" /> <asp:TextBox ID="txt_BreakStartTime3" runat="server" />
            <asp:Label ID="lbl_EndTime3" runat="server" /> <asp:TextBox ID="txt_BreakEndTime3" runat="server" /></div>
    </fieldset>
    <fieldset>
        <legend><asp:Label ID="lbl_OverTime" runat="server" /></legend>
        <div id="divspOT1" runat="server"><asp:Label ID="lblSpecialOvertime" runat="server" /> <asp:TextBox ID="txtspecialOTstart1" runat="server" /> <asp:Label ID="Label4" runat="server" /></div>
        <div id="divspOT2" runat="server"><asp:Label ID="Label3" runat="server" /> <asp:TextBox ID="txtspecialOTstart2" runat="server" /> <asp:Label ID="Label5" runat="server" /></div>
        <div><asp:Label ID="lbl_MinimumExtraTimeforOT" runat="server" /> <asp:TextBox ID="txt_MinOTtmie" runat="server" /></div>
        <div><asp:Label ID="lbl_MaximumExtraTimeforOT" runat="server" /> <asp:TextBox ID="txt_MaxOTtime" runat="server" /></div>
        <div><asp:Label ID="lbl_OvertimeOnWorkingDays" runat="server" /> <asp:TextBox ID="txt_OverTimeWorkingDays" runat="server" />
            <asp:RangeValidator ID="RngOverTimeWorkingDays" runat="server" ControlToValidate="txt_OverTimeWorkingDays" Type="Double" MinimumValue="0" MaximumValue="24" Display="Dynamic" Text="*" /></div>
    </fieldset>
    <div><asp:Label ID="lbl_TotalWorkingHours" runat="server" /> <asp:TextBox ID="txt_TotalWorkingHourrs" runat="server" /> <asp:Label ID="lbl_hrs3" runat="server" />
        <asp:LinkButton ID="btnCalculateHrs" runat="server" OnClientClick="return CalculateHours();" /></div>
    <div>
        <asp:LinkButton ID="btn_Save" runat="server" OnClick="btn_Save_Click" />
        <asp:LinkButton ID="btn_Cancel" runat="server" OnClick="btn_Cancel_Click" CausesValidation="false" />
    </div>
    <p><asp:Label ID="lblImportNote" runat="server" /> <asp:Label ID="lblnotes1" runat="server" /> <asp:Label ID="lblnotes2" runat="server" /></p>
</asp:Content>

<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="TA_UI_Master_ShiftView.aspx.cs" Inherits="Masters_TA_UI_Master_ShiftView" %>
<!DOCTYPE html>
<html id="htmlShift" runat="server">
<head id="Head1" runat="server">
    <title>Shift</title>
    <link id="stylebootstrap" runat="server" rel="stylesheet" type="text/css" href="../bootstrap/css/bootstrap.min.css" />
    <link id="stylefontawesome" runat="server" rel="stylesheet" type="text/css" href="../bootstrap/font-awesome/css/font-awesome.css" />
    <link id="styleAdminLTE" runat="server" rel="stylesheet" type="text/css" href="../dist/css/AdminLTE.min.css" />
    <link id="stylecustom" runat="server" rel="stylesheet" type="text/css" href="../dist/css/custom.css" />
    <link id="stylefonts" runat="server" rel="stylesheet" type="text/css" href="../dist/css/fonts.css" />
</head>
<body>
    <form id="form1" runat="server">
        <h3><asp:Label ID="lbl_HeaderShiftTiming" runat="server" /></h3>
        <asp:Label ID="lblError" runat="server" />
        <table>
            <tr><th colspan="2"><asp:Label ID="lbl_General" runat="server" /></th></tr>
            <tr><td><asp:Label ID="lbl_OrganizationLevel" runat="server" /></td><td><asp:Label ID="lbl_OrgLevel" runat="server" /></td></tr>
            <tr><td><asp:Label ID="lblDefaultShift" runat="server" /></td><td><asp:Label ID="lblYesNo" runat="server" /></td></tr>
            <tr><td><asp:Label ID="lblStraightShift" runat="server" /></td><td><asp:Label ID="lblStraightShiftValue" runat="server" /></td></tr>
            <tr><td><asp:Label ID="lbl_ShiftName1" runat="server" /></td><td><asp:Label ID="lbl_ShiftName" runat="server" /></td></tr>
            <tr><td><asp:Label ID="lbl_ShiftShortName1" runat="server" /></td><td><asp:Label ID="lblShiftShortName" runat="server" /></td></tr>
            <tr><td><asp:Label ID="lbl_ShiftDescription" runat="server" /></td><td><asp:Label ID="lbl_ShiftDescr" runat="server" /></td></tr>
            <tr><td><asp:Label ID="lblSeriveType" runat="server" /></td><td><span id="lblshiftType" runat="server"></span><asp:Label ID="lblServiceTypeData" runat="server" /><span id="lblshiftType1" runat="server"></span></td></tr>
        </table>
        <div id="straightShiftParameters" runat="server" style="display:none">
            <div id="Div1" runat="server"><asp:Label ID="lblAttendancePresentMinHrs" runat="server" /> <asp:Label ID="lblMinimumHrs" runat="server" /></div>
            <div id="Div2" runat="server"><asp:Label ID="lblBreakHours" runat="server" /> <asp:Label ID="lblBreak" runat="server" /></div>
        </div>
        <div id="divNordanixShifts" runat="server"><asp:Label ID="lblEmpCategory" runat="server" /> <asp:Label ID="lblempCategoryvalue" runat="server" /></div>
        <table>
            <tr><th colspan="2"><asp:Label ID="lbl_ShiftTimings" runat="server" /></th></tr>
            <tr><td><asp:Label ID="lbl_ShiftTiming1" runat="server" /></td><td><asp:Label ID="lbl_ShiftTiming" runat="server" /></td></tr>
            <tr><td><asp:Label ID="lbl24HrsShift" runat="server" /></td><td><asp:Label ID="lbl24HrsShift_Data" runat="server" /></td></tr>
        </table>
        <div id="divFirstSessionAndSecond" runat="server">
            <table>
            <tr><td><asp:Label ID="lbl_FirstHalfTimings" runat="server" /></td><td><asp:Label ID="lblFirstHalfTimings" runat="server" /></td></tr>
            <tr><td><asp:Label ID="lbl_SecondHalfTimings" runat="server" /></td><td><asp:Label ID="lblSecondHalfTimings" runat="server" /></td></tr>
            <tr><td><asp:Label ID="lblFirstHalfWorkHrs" runat="server" /></td><td><asp:Label ID="lblFirstHalfWorkHrsData" runat="server" /></td></tr>
            <tr><td><asp:Label ID="lblSecondHalfWorkHrs" runat="server" /></td><td><asp:Label ID="lblSecondHalfWorkHrsData" runat="server" /></td></tr>
            </table>
        </div>
        <table>
            <tr><td><asp:Label ID="lbl_GraceShiftIn1" runat="server" /></td><td><asp:Label ID="lbl_GraceShiftin" runat="server" /></td></tr>
            <tr><td><asp:Label ID="lbl_GraceShiftOut1" runat="server" /></td><td><asp:Label ID="lbl_GraceShiftout" runat="server" /></td></tr>
        </table>
        <div id="div_Break" runat="server">
            <table>
                <tr><th colspan="4"><asp:Label ID="lbl_BreakTimings1" runat="server" /></th></tr>
                <tr><td><asp:Label ID="lbl_StartTime1" runat="server" /></td><td><asp:Label ID="lbl_brkin1" runat="server" /></td><td><asp:Label ID="lbl_EndTime1" runat="server" /></td><td><asp:Label ID="lbl_brkout1" runat="server" /></td></tr>
                <tr><td><asp:Label ID="lbl_StartTime2" runat="server" /></td><td><asp:Label ID="lbl_brkin2" runat="server" /></td><td><asp:Label ID="lbl_EndTime2" runat="server" /></td><td><asp:Label ID="lbl_brkout2" runat="server" /></td></tr>
                <tr><td><asp:Label ID="lbl_StartTime3" runat="server" /></td><td><asp:Label ID="lbl_brkin3" runat="server" /></td><td><asp:Label ID="lbl_EndTime3" runat="server" /></td><td><asp:Label ID="lbl_brkout3" runat="server" /></td></tr>
            </table>
        </div>
        <table>
            <tr><th colspan="2"><asp:Label ID="lbl_OverTime" runat="server" /></th></tr>
        </table>
        <div id="divspOT1" runat="server"><asp:Label ID="lblspecialOvertimeStart1" runat="server" /> <asp:Label ID="lblspecialOvertime1value" runat="server" /> <asp:Label ID="Label4" runat="server" /></div>
        <div id="divspOT2" runat="server"><asp:Label ID="lblspecialOvertimeStart2" runat="server" /> <asp:Label ID="lblspecialOvertimeStart2value" runat="server" /> <asp:Label ID="Label5" runat="server" /></div>
        <table>
            <tr><td><asp:Label ID="lbl_MinimumExtraTimeforOT" runat="server" /></td><td><asp:Label ID="lbl_MinOt" runat="server" /></td></tr>
            <tr><td><asp:Label ID="lbl_MaximumExtraTimeforOT" runat="server" /></td><td><asp:Label ID="lbl_MaxOt" runat="server" /></td></tr>
            <tr><td><asp:Label ID="lbl_OvertimeOnWorkingDays" runat="server" /></td><td><asp:Label ID="lbl_OtWorkingday" runat="server" /></td></tr>
            <tr><td><asp:Label ID="lbl_TotalWorkingHours" runat="server" /></td><td><asp:Label ID="lbl_TotalWorkinghrs" runat="server" /></td></tr>
        </table>
        <div id="DIVMaxShiftworkHours" runat="server"><asp:Label ID="lbl_MaxShiftWorkHours" runat="server" /> <asp:Label ID="lblMaxShiftWorkHours" runat="server" /></div>
        <div><asp:Label ID="lblDeleted" runat="server" /> <asp:Label ID="lblDeletedData" runat="server" /></div>
        <div>
            <asp:Button ID="btn_Modify" runat="server" OnClick="btn_Modify_Click" />
            <asp:Button ID="btn_Delete" runat="server" OnClick="btn_Delete_Click" />
            <asp:Button ID="btn_Restore" runat="server" OnClick="btn_Restore_Click" />
            <asp:Button ID="btn_PermanentDelete" runat="server" OnClick="btn_PermanentDelete_Click" />
            <asp:Button ID="btn_Cancel" runat="server" OnClick="btn_Cancel_Click" />
        </div>
    </form>
</body>
</html>

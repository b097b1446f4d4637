<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="TA_UI_Transactions_ManualCompensationEntry_Add.aspx.cs" Inherits="Transactions_TA_UI_Transactions_ManualCompensationEntry_Add" MasterPageFile="~/App_Master/TimeCheck.master" %>
<asp:Content ID="Content1" ContentPlaceHolderID="BodyContentPH" runat="server">
    <script type="text/javascript">
        var compMsgs = [];
        function SetAlertMessages() { compMsgs = arguments; }
        function compField(id) { return document.getElementById(id) || document.querySelector("[id$='_" + id + "']"); }
        function compAjax(url, done) {
            var x = new XMLHttpRequest();
            x.onreadystatechange = function () { if (x.readyState == 4 && x.status == 200) done(x.responseText); };
            x.open("GET", url, true); x.send();
        }
        // Employee code typed: its name, auto id and level from EmployeeNameForCompensationEntry.aspx.
        function EmpName(type) {
            var code = compField("txt_EmployeeId"); if (!code || code.value == "") return;
            compAjax("EmployeeNameForCompensationEntry.aspx?Type=empid&LevelId=0&EmpId=" + encodeURIComponent(code.value), function (r) {
                var p = r.split(",");
                if (p.length < 3) { alert(r); return; }
                compField("txt_Name").value = p[0]; compField("hdnEmployeeName").value = p[0];
                compField("hdfEmployee_Id").value = p[1]; compField("hdfTopLevelID").value = p[2];
            });
        }
        // Duty date chosen: the processed attendance of that day fills the worked-day fields.
        function EmpNameForCompensationEntry(type, format) {
            var code = compField("txt_EmployeeId") ? compField("txt_EmployeeId").value : compField("lblEmployeeIdData").innerText;
            var date = compField("txtFromDate").value; if (code == "" || date == "") return;
            compAjax("EmployeeNameForCompensationEntry.aspx?Type=date&LevelId=0&EmpId=" + encodeURIComponent(code) + "&EmpDate=" + encodeURIComponent(date), function (r) {
                var p = r.split(",");
                if (p[0] == "Invalid Date") { alert(r); return; }
                compField("hdfDayWorked").value = p[0]; compField("hdfInPunchTime").value = p[1]; compField("hdfoutPunchTime").value = p[2];
                compField("hdfTotalWorkedHrs").value = p[3]; compField("hdfProcess_Rec_ID").value = p[5]; compField("hdfEmployee_Id").value = p[6];
                compField("hdfOverTimeStatus").value = p[8]; compField("hdfTopLevelID").value = p[9]; compField("hdfExtraMins").value = p[10];
                compField("hdnDayCompStatus").value = p[11]; compField("hdnLeavePolicyStatus").value = p[13];
                compField("lbl_InPunchTime").innerText = p[1]; compField("lbl_outPunchTime").innerText = p[2];
                compField("lbl_TotalWorkedHrs").innerText = p[3];
                var t = compField("Txt_OTType"); if (t) t.value = p[0];
            });
        }
    </script>
    <h3><asp:Label ID="lblHeaderLeaveApplication" runat="server" /></h3>
    <asp:HiddenField ID="hdnDateFormat" runat="server" />
    <asp:HiddenField ID="hdnEmployeeId" runat="server" />
    <asp:HiddenField ID="hdnEmployeeName" runat="server" />
    <asp:HiddenField ID="hdnLeavePolicyStatus" runat="server" />
    <asp:HiddenField ID="hdnDayCompStatus" runat="server" />
    <asp:HiddenField ID="hdfProcess_Rec_ID" runat="server" />
    <asp:HiddenField ID="hdfEmployee_Id" runat="server" />
    <asp:HiddenField ID="hdfTotalWorkedHrs" runat="server" />
    <asp:HiddenField ID="hdfExtraMins" runat="server" />
    <asp:HiddenField ID="hdfOverTimeStatus" runat="server" />
    <asp:HiddenField ID="hdfTopLevelID" runat="server" />
    <asp:HiddenField ID="hdfDayWorked" runat="server" />
    <asp:HiddenField ID="hdfInPunchTime" runat="server" />
    <asp:HiddenField ID="hdfoutPunchTime" runat="server" />
    <asp:Label ID="lblManCount" runat="server" Visible="false" />
    <div id="divEmployees" runat="server"><table>
            <tr><td><asp:Label ID="lblEmployeeIDLabel" runat="server" /></td><td><asp:Label ID="lblEmployeeIdData" runat="server" /></td></tr>
            <tr><td><asp:Label ID="lblEmployeeNameLabel" runat="server" /></td><td><asp:Label ID="lblEmployeeNameData" runat="server" /></td></tr>
    </table></div>
    <div id="divAdmin" runat="server"><table>
            <tr><td><asp:Label ID="lblEmployeeIDLabel1" runat="server" /></td><td><asp:TextBox ID="txt_EmployeeId" runat="server" onchange="EmpName('CompOff');" /></td></tr>
            <tr><td><asp:Label ID="lblEmployeeNameLabel1" runat="server" /></td><td><asp:TextBox ID="txt_Name" runat="server" /></td></tr>
    </table></div>
    <table>
        <tr><td><asp:Label ID="lblLeaveApplicationDate" runat="server" /></td><td><asp:Label ID="lblLeaveApplicationDateData" runat="server" /></td></tr>
        <tr><td><asp:Label ID="lblFromDate" runat="server" /></td><td><asp:TextBox ID="txtFromDate" runat="server" onchange="EmpNameForCompensationEntry('date', compField('hdnDateFormat').value);" />
            <asp:RequiredFieldValidator ID="rfvFromDate" runat="server" ControlToValidate="txtFromDate" Display="Dynamic" ErrorMessage="Select the DutyDate to add permission details" />
            <asp:CustomValidator ID="cvFromDate" runat="server" ControlToValidate="txtFromDate" OnServerValidate="CompareDate" Display="None" /></td></tr>
        <tr><td><asp:Label ID="lbl_InTime" runat="server" /></td><td><span id="lbl_InPunchTime"></span></td></tr>
        <tr><td><asp:Label ID="lbl_outTime" runat="server" /></td><td><span id="lbl_outPunchTime"></span></td></tr>
        <tr><td><asp:Label ID="lbl_DayWorked" runat="server" /></td><td><input type="text" id="Txt_OTType" readonly="readonly" /></td></tr>
        <tr><td><asp:Label ID="lbl_WorkedHrs" runat="server" /></td><td><span id="lbl_TotalWorkedHrs"></span></td></tr>
        <tr><td><asp:Label ID="lblReason" runat="server" /></td><td><asp:TextBox ID="txtReason" runat="server" TextMode="MultiLine" MaxLength="500" /></td></tr>
    </table>
    <asp:LinkButton ID="btnAdd" runat="server" OnClick="btnAdd_Click" />
    <asp:LinkButton ID="btnCancel" runat="server" OnClick="btnCancel_Click" CausesValidation="false" />
</asp:Content>

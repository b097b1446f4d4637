<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="TA_UI_Transactions_OnDutyAdd.aspx.cs" Inherits="Transactions_TA_UI_Transactions_OnDutyAdd" MasterPageFile="~/App_Master/TimeCheck.master" EnableEventValidation="false" %>
<%@ Register Assembly="DevExpress.Web" Namespace="DevExpress.Web" TagPrefix="dx" %>
<%@ Register Assembly="AjaxControlToolkit" Namespace="AjaxControlToolkit" TagPrefix="ajaxToolkit" %>
<asp:Content ID="Content1" ContentPlaceHolderID="BodyContentPH" runat="server">
    <script type="text/javascript">
        function MaxLengthh() { }
        function SetAlertCheckDate() { }
        function SetAlertMessages() { }
        function show() { }
        function ModeOfAllocation() { }
        function EmpName() { }
        function ManualTimeEntry() { }
        // The employees typed (codes): the first one's name and auto id (EmployeeName.aspx answers "name,id,...").
        function SelectEmployee() {
            var box = document.getElementById('<%= txt_EmployeeId.ClientID %>'), x = new XMLHttpRequest();
            x.onload = function () {
                var p = x.responseText.split(','); if (p.length < 2) { alert(x.responseText); return; }
                document.getElementById('<%= txt_Name.ClientID %>').value = p[0];
                document.getElementById('<%= hdnEmployeeId.ClientID %>').value = p[1];
            };
            x.open('GET', 'EmployeeName.aspx?EmpId=' + encodeURIComponent(box.value.split(',')[0])); x.send();
        }
        // A terminal chosen (side 'I' or 'O'): the save reads it from its hidden field, and that side's punch
        // list is refilled with the terminal's punch types (AjaxManualTimeEntry.aspx answers them as XML, or "Fail").
        function TerminalChanged(list, side) {
            var punch = document.getElementById(side == 'I' ? '<%= ddlInPunchTypes.ClientID %>' : '<%= ddlOutPunchTypes.ClientID %>'), x = new XMLHttpRequest();
            document.getElementById(side == 'I' ? '<%= hdn_InTerminal.ClientID %>' : '<%= hdn_OutTerminal.ClientID %>').value = list.value;
            x.onload = function () {
                var rows = x.responseXML ? x.responseXML.getElementsByTagName(side == 'I' ? 'InPunchTypes' : 'OutPunchTypes') : [];
                punch.options.length = 0;
                for (var i = 0; i < rows.length; i++)
                    punch.options.add(new Option(rows[i].getElementsByTagName('PunchType')[0].textContent, rows[i].getElementsByTagName('PunchType_Id')[0].textContent));
                PunchTypeChanged(punch, side);
            };
            x.open('GET', 'AjaxManualTimeEntry.aspx?strType=PunchTypes&TerminalType=' + side + '&EntranceId=' + encodeURIComponent(list.value)); x.send();
        }
        // A punch type chosen: the save reads its text from the hidden field, as the load sets it.
        function PunchTypeChanged(list, side) {
            document.getElementById(side == 'I' ? '<%= hdn_InPunchType.ClientID %>' : '<%= hdn_OutPunchType.ClientID %>').value = list.selectedIndex < 0 ? '' : list.options[list.selectedIndex].text;
        }
    </script>
    <h3><asp:Label ID="lbl_Header" runat="server" /></h3>
    <asp:SiteMapPath ID="site" runat="server" />
    <asp:Label ID="lbl_IndicatesMandatoryFields" runat="server" />
    <asp:ValidationSummary ID="ValidationSummary1" runat="server" />
    <asp:HiddenField ID="Hidden1" runat="server" /><asp:HiddenField ID="Hidden2" runat="server" /><asp:HiddenField ID="hiddenTime" runat="server" />
    <asp:HiddenField ID="hdfStartTime" runat="server" /><asp:HiddenField ID="hdfStartEnd" runat="server" /><asp:HiddenField ID="hdnAllowMax" runat="server" Value="2" />
    <asp:HiddenField ID="hdnProgress" runat="server" />
    <asp:Panel ID="pnlProgress" runat="server"><asp:Panel ID="pnlLoading" runat="server"><asp:Label ID="lblLoading" runat="server" /></asp:Panel></asp:Panel>
    <ajaxToolkit:ModalPopupExtender ID="popupProgress" runat="server" TargetControlID="hdnProgress" PopupControlID="pnlProgress" />
    <asp:UpdatePanel ID="upLeave" runat="server"><ContentTemplate></ContentTemplate></asp:UpdatePanel>
    <iframe id="iframePopup" runat="server" style="display:none"></iframe>
    <asp:Label ID="lblSelectEmployee" runat="server" />
    <div id="divmode_Allocation" runat="server" style="display:none">
        <asp:RadioButton ID="rbtnManual" runat="server" GroupName="Mode" Checked="true" /> <asp:RadioButton ID="rbtnImport" runat="server" GroupName="Mode" />
    </div>
    <div id="divManual" runat="server">
        <asp:Label ID="lbl_TypeOfManualEntry" runat="server" />
        <asp:RadioButton ID="rbtSingle" runat="server" GroupName="EntryType" /> <asp:RadioButton ID="rbtGroup" runat="server" GroupName="EntryType" />
        <asp:Label ID="lbl_GroupEntryType" runat="server" />
        <asp:RadioButton ID="rbtBusLate" runat="server" GroupName="GroupEntryType" /> <asp:RadioButton ID="rbtOnDuty" runat="server" GroupName="GroupEntryType" />
        <div id="trEmployeeID" runat="server">
            <asp:Label ID="lbl_EmployeeId" runat="server" /> <asp:TextBox ID="txt_EmployeeId" runat="server" onchange="SelectEmployee()" OnTextChanged="txt_EmployeeId_TextChanged" />
            <asp:LinkButton ID="btn_Search" runat="server" Text="Search" OnClientClick="SelectEmployee(); return false;" />
            <asp:Label ID="lbl_EmployeeName" runat="server" /> <asp:TextBox ID="txt_Name" runat="server" />
            <asp:Label ID="lbl_Employees" runat="server" /> <asp:Button ID="btn_ViewEmployees" runat="server" Text="..." OnClientClick="return false;" />
            <asp:Button ID="btn_View" runat="server" Text="View" OnClientClick="return false;" />
        </div>
        <asp:Label ID="lbl_ManualTimeEntryDate" runat="server" /> <asp:Label ID="lbl_EntryDate" runat="server" />
        <asp:Label ID="lbl_SingleDay" runat="server" />
        <asp:RadioButton ID="rbSingleDayYes" runat="server" GroupName="SingleDay" Checked="true" AutoPostBack="true" OnCheckedChanged="rbSingleDayYes_CheckedChanged" />
        <asp:RadioButton ID="rbSingleDayNo" runat="server" GroupName="SingleDay" AutoPostBack="true" OnCheckedChanged="rbSingleDayNo_CheckedChanged" />
        <asp:Label ID="lbl_OttHoliday" runat="server" />
        <asp:RadioButton ID="rbIncludingWeeklyOff" runat="server" GroupName="WeeklyOff" /> <asp:RadioButton ID="rbExcludingWeeklyOff" runat="server" GroupName="WeeklyOff" Checked="true" />
        <div id="tr_ShiftDate" runat="server"><asp:Label ID="lbl_ShiftDate" runat="server" /> <asp:TextBox ID="txt_ShiftDate" runat="server" /></div>
        <div id="tr_ShiftDate1" runat="server"></div>
        <div id="tr_InDate" runat="server"><asp:Label ID="lbl_InDate" runat="server" /> <asp:TextBox ID="txt_InDate" runat="server" />
            <asp:Button ID="btn_InDateClear" runat="server" Text="x" OnClientClick="return false;" />
            <asp:CustomValidator ID="CustomValidator1" runat="server" ControlToValidate="txt_InDate" OnServerValidate="CheckInDate" Display="Dynamic" /></div>
        <div id="tr_Start_Session" runat="server"><asp:Label ID="lblSessionstart" runat="server" /> <asp:DropDownList ID="ddl_SessionFrom" runat="server">
            <asp:ListItem Value="0" Text="-Select-" /><asp:ListItem Value="First half" Text="First half" /><asp:ListItem Value="Second half" Text="Second half" /></asp:DropDownList></div>
        <div id="tr_OutDate" runat="server"><asp:Label ID="lbl_OutDate" runat="server" /> <asp:TextBox ID="txt_OutDate" runat="server" />
            <asp:Button ID="btn_OutDateClear" runat="server" Text="x" OnClientClick="return false;" />
            <asp:CustomValidator ID="CustomValidator3" runat="server" ControlToValidate="txt_OutDate" OnServerValidate="CheckOutDate" Display="Dynamic" /></div>
        <div id="tr_End_Session" runat="server"><asp:Label ID="lblSessionEnd" runat="server" /> <asp:DropDownList ID="ddl_SessionTo" runat="server">
            <asp:ListItem Value="0" Text="-Select-" /><asp:ListItem Value="First half" Text="First half" /><asp:ListItem Value="Second half" Text="Second half" /></asp:DropDownList></div>
        <div id="tr_InTime" runat="server"><asp:Label ID="lbl_InTime" runat="server" /> <asp:TextBox ID="txt_ShiftIn" runat="server" />
            <asp:Button ID="btn_InTimeClear" runat="server" Text="x" OnClientClick="return false;" /></div>
        <div id="tr_OutTime" runat="server"><asp:Label ID="lbl_OutTime" runat="server" /> <asp:TextBox ID="txt_ShiftOut" runat="server" />
            <asp:Button ID="btn_OutTimeClear" runat="server" Text="x" OnClientClick="return false;" />
            <asp:CustomValidator ID="CustomValidator2" runat="server" ControlToValidate="txt_ShiftOut" OnServerValidate="CheckTime" Display="Dynamic" /></div>
        <asp:Label ID="lbl_EntranceName" runat="server" /> <asp:DropDownList ID="ddlEntranceName" runat="server" AppendDataBoundItems="true"><asp:ListItem Value="0" Text="-Select-" /></asp:DropDownList>
        <asp:Label ID="lbl_InTerminal" runat="server" /> <asp:DropDownList ID="ddlInTerminals" runat="server" AppendDataBoundItems="true" onchange="TerminalChanged(this, 'I')"><asp:ListItem Value="0" Text="-Select-" /></asp:DropDownList>
        <asp:Label ID="lbl_InPunchType" runat="server" /> <asp:DropDownList ID="ddlInPunchTypes" runat="server" onchange="PunchTypeChanged(this, 'I')" />
        <asp:Label ID="lbl_OutTerminal" runat="server" /> <asp:DropDownList ID="ddlOutTerminals" runat="server" AppendDataBoundItems="true" onchange="TerminalChanged(this, 'O')"><asp:ListItem Value="0" Text="-Select-" /></asp:DropDownList>
        <asp:Label ID="lbl_OutPunchType" runat="server" /> <asp:DropDownList ID="ddlOutPunchTypes" runat="server" onchange="PunchTypeChanged(this, 'O')" />
        <asp:Label ID="lbl_RouteName" runat="server" /> <asp:DropDownList ID="ddlRouteName" runat="server"><asp:ListItem Value="0" Text="-Select-" /></asp:DropDownList>
        <asp:Label ID="lbl_Reason" runat="server" /> <asp:TextBox ID="txt_Reason" runat="server" TextMode="MultiLine" />
    </div>
    <div id="divImport" runat="server">
        <asp:Label ID="Label1" runat="server" /> <asp:FileUpload ID="fup_ShiftImport" runat="server" /> <asp:Label ID="lblImportFilePath" runat="server" />
        <asp:LinkButton ID="btn_Upload" runat="server" OnClick="btn_Upload_Click" Text="Upload" />
        <asp:LinkButton ID="btn_Template" runat="server" OnClick="btn_Template_Click" Text="Template" />
        <asp:LinkButton ID="lnkbtnRemove" runat="server" OnClick="lnkbtnRemove_Click" Text="Remove" />
        <asp:Label ID="Label2" runat="server" /> <asp:Label ID="lblInvalidDataCount" runat="server" /> <asp:Label ID="lblManCount" runat="server" />
        <asp:Label ID="lblcon" runat="server" /> <asp:Label ID="lblname" runat="server" />
        <asp:Label ID="lblnotes1" runat="server" /> <asp:Label ID="lblnotes3" runat="server" /> <asp:Label ID="lblnotes4" runat="server" /> <asp:Label ID="lblnotes5" runat="server" />
        <div id="grdControl" runat="server">
            <dx:ASPxGridView ID="grvImportDetails" runat="server" />
        </div>
    </div>
    <input type="hidden" id="hdnEmployeeId" runat="server" />
    <input type="hidden" id="hdn_InTerminal" runat="server" /><input type="hidden" id="hdn_OutTerminal" runat="server" />
    <input type="hidden" id="hdn_InPunchType" runat="server" /><input type="hidden" id="hdn_OutPunchType" runat="server" />
    <asp:Label ID="lbl_Error" runat="server" />
    <asp:LinkButton ID="btn_Add" runat="server" OnClick="btn_Add_Click" />
    <asp:LinkButton ID="btn_Cancel" runat="server" OnClick="btn_Cancel_Click" CausesValidation="false" />
    <asp:Button ID="Button1" runat="server" Text="" Style="display:none" OnClientClick="return false;" />
</asp:Content>

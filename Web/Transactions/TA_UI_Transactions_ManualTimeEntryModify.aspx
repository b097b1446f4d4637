<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="TA_UI_Transactions_ManualTimeEntryModify.aspx.cs" Inherits="Transactions_Transaction_ManualTimeEntryModify" MasterPageFile="~/App_Master/TimeCheck.master" %>
<asp:Content ID="Content1" ContentPlaceHolderID="BodyContentPH" runat="server">
    <script type="text/javascript">
        function MaxLengthh() { }
        function SetAlertMessages() { }
        function SetAlertCheckDate() { }
        function ManualTimeEntry() { }
        function meField(id) { return document.getElementById(id) || document.querySelector("[id$='_" + id + "']"); }
        // A terminal or punch type chosen: kept in the hidden field the save reads.
        function MeChosen(list, hidden) { meField(hidden).value = meField(list).value; }
    </script>
    <h3><asp:Label ID="lbl_Header" runat="server" /></h3>
    <asp:SiteMapPath ID="site" runat="server" />
    <asp:Label ID="lblFilter" runat="server" />
    <asp:Label ID="lbl_IndicatesMandatoryFields" runat="server" />
    <asp:HiddenField ID="hiddenTime" runat="server" />
    <asp:HiddenField ID="Hidden1" runat="server" />
    <asp:HiddenField ID="Hidden2" runat="server" />
    <asp:HiddenField ID="hdn_InTerminal" runat="server" />
    <asp:HiddenField ID="hdn_OutTerminal" runat="server" />
    <asp:HiddenField ID="hdn_InPunchType" runat="server" />
    <asp:HiddenField ID="hdn_OutPunchType" runat="server" />
    <asp:Label ID="lbl_Error" runat="server" />
    <table>
        <tr><td><asp:Label ID="lbl_EmployeeId" runat="server" /></td><td><asp:TextBox ID="txt_EmployeeId" runat="server" ReadOnly="true" /></td></tr>
        <tr><td><asp:Label ID="lbl_EmployeeName" runat="server" /></td><td><asp:TextBox ID="txt_Name" runat="server" ReadOnly="true" /></td></tr>
        <tr><td><asp:Label ID="lbl_ManualTimeEntryDate" runat="server" /></td><td><asp:Label ID="lbl_EntryDate" runat="server" /></td></tr>
        <tr><td><asp:Label ID="lblEntryType" runat="server" /></td><td><asp:Label ID="lbl_EntryType" runat="server" /></td></tr>
        <tr><td><asp:Label ID="lbl_EntranceName" runat="server" /></td><td><asp:DropDownList ID="ddlEntranceName" runat="server" AppendDataBoundItems="true"><asp:ListItem Value="-Select-" /></asp:DropDownList></td></tr>
        <tr><td><asp:Label ID="lbl_InTerminal" runat="server" /></td><td><asp:DropDownList ID="ddlInTerminals" runat="server" onchange="MeChosen('ddlInTerminals', 'hdn_InTerminal');" /></td></tr>
        <tr><td><asp:Label ID="lbl_InDate" runat="server" /></td><td><asp:TextBox ID="txt_InDate" runat="server" />
            <asp:CustomValidator ID="cvInDate" runat="server" ControlToValidate="txt_InDate" OnServerValidate="CheckInDate" Display="None" /></td></tr>
        <tr><td><asp:Label ID="lbl_InTime" runat="server" /></td><td><asp:TextBox ID="txt_ShiftIn" runat="server" /></td></tr>
        <tr><td><asp:Label ID="lbl_InPunchType" runat="server" /></td><td><asp:DropDownList ID="ddlInPunchTypes" runat="server" onchange="MeChosen('ddlInPunchTypes', 'hdn_InPunchType');" /></td></tr>
        <tr><td><asp:Label ID="lbl_OutTerminal" runat="server" /></td><td><asp:DropDownList ID="ddlOutTerminals" runat="server" onchange="MeChosen('ddlOutTerminals', 'hdn_OutTerminal');" /></td></tr>
        <tr><td><asp:Label ID="lbl_OutDate" runat="server" /></td><td><asp:TextBox ID="txt_OutDate" runat="server" />
            <asp:CustomValidator ID="cvOutDate" runat="server" ControlToValidate="txt_OutDate" OnServerValidate="CheckOutDate" Display="None" /></td></tr>
        <tr><td><asp:Label ID="lbl_OutTime" runat="server" /></td><td><asp:TextBox ID="txt_ShiftOut" runat="server" /></td></tr>
        <tr><td><asp:Label ID="lbl_OutPunchType" runat="server" /></td><td><asp:DropDownList ID="ddlOutPunchTypes" runat="server" onchange="MeChosen('ddlOutPunchTypes', 'hdn_OutPunchType');" /></td></tr>
        <tr><td><asp:Label ID="lbl_Reason" runat="server" /></td><td><asp:TextBox ID="txt_Reason" runat="server" TextMode="MultiLine" MaxLength="500" /></td></tr>
        <tr><td><asp:Label ID="lbl_Status1" runat="server" /></td><td><asp:Label ID="lbl_Status" runat="server" /></td></tr>
    </table>
    <asp:LinkButton ID="btn_Add" runat="server" OnClick="btn_Add_Click" />
    <asp:LinkButton ID="btn_Cancel" runat="server" OnClick="btn_Cancel_Click" CausesValidation="false" />
</asp:Content>

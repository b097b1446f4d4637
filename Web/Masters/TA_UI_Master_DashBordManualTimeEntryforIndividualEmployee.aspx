<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="TA_UI_Master_DashBordManualTimeEntryforIndividualEmployee.aspx.cs" Inherits="Masters_TA_UI_Master_DashBordManualTimeEntryforIndividualEmployee" MasterPageFile="~/App_Master/TimeCheck.master" %>
<asp:Content ID="Content1" ContentPlaceHolderID="BodyContentPH" runat="server">
    <script type="text/javascript">
        function byEnd(id) { return document.querySelector('[id$="' + id + '"]'); }
        function ManualTimeEntry() { }
        function rbtBox1() { }
        // The chosen punch types and terminals travel in the hidden fields the buttons read.
        function SetHidden(list, hidden) { var l = byEnd(list); byEnd(hidden).value = l.selectedIndex < 0 ? '' : l.options[l.selectedIndex].text; }
        function SetTerminal(list, hidden) { byEnd(hidden).value = byEnd(list).value; }
    </script>
    <h3><asp:Label ID="lbl_Header" runat="server" /></h3>
    <asp:SiteMapPath ID="site" runat="server" />
    <asp:HiddenField ID="Hidden1" runat="server" />
    <asp:HiddenField ID="Hidden2" runat="server" />
    <asp:HiddenField ID="hiddenTime" runat="server" />
    <asp:HiddenField ID="hdn_InTerminal" runat="server" />
    <asp:HiddenField ID="hdn_OutTerminal" runat="server" />
    <asp:HiddenField ID="hdn_InPunchType" runat="server" />
    <asp:HiddenField ID="hdn_OutPunchType" runat="server" />
    <asp:Label ID="lbl_IndicatesMandatoryFields" runat="server" />
    <asp:Label ID="lblLoading" runat="server" Visible="false" />
    <asp:Label ID="lblFilter" runat="server" /> <asp:Label ID="lblSelectEmployee" runat="server" />
    <table>
        <tr><td>Date</td><td><asp:Label ID="lbl_EntryDate" runat="server" /></td></tr>
        <tr><td>Entrance</td><td><asp:DropDownList ID="ddlEntranceName" runat="server" /></td></tr>
        <tr><td><asp:RadioButton ID="rbnIn" runat="server" GroupName="InOut" Text="In" Checked="true" /></td>
            <td><asp:DropDownList ID="ddlInTerminals" runat="server" onchange="SetTerminal('ddlInTerminals', 'hdn_InTerminal')" />
                <asp:DropDownList ID="ddlINpunch" runat="server" onchange="SetHidden('ddlINpunch', 'hdn_InPunchType')" /></td></tr>
        <tr><td>Out</td>
            <td><asp:DropDownList ID="ddlOutTerminals" runat="server" onchange="SetTerminal('ddlOutTerminals', 'hdn_OutTerminal')" />
                <asp:DropDownList ID="ddlOutpunch" runat="server" onchange="SetHidden('ddlOutpunch', 'hdn_OutPunchType')" /></td></tr>
        <tr><td>Reason</td><td><asp:TextBox ID="txt_Reason" runat="server" /></td></tr>
    </table>
    <asp:LinkButton ID="btn_ShiftIN" runat="server" Text="Shift In" OnClick="btn_ShiftIN_Click" />
    <asp:LinkButton ID="btn_BreakOut" runat="server" Text="Break Out" OnClick="btn_BreakOut_Click" />
    <asp:LinkButton ID="btn_BreakIN" runat="server" Text="Break In" OnClick="btn_BreakIN_Click" />
    <asp:LinkButton ID="btn_ShiftOut" runat="server" Text="Shift Out" OnClick="btn_ShiftOut_Click" />
</asp:Content>

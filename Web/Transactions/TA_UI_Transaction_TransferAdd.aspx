<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="TA_UI_Transaction_TransferAdd.aspx.cs" Inherits="Transactions_TA_UI_Transaction_TransferAdd" MasterPageFile="~/App_Master/TimeCheck.master" %>
<asp:Content ID="Content1" ContentPlaceHolderID="BodyContentPH" runat="server">
    <script type="text/javascript">
        function getOrg() { }
        function MaxLengthh() { }
        // The page hands its texts for a missing unit and for the dates on its first load only: they
        // are kept for the tab, past the post back that picks the employee.
        function SetAlertMessages(fillDetails, fillDates) { sessionStorage.setItem('TransferAdd.Alerts', JSON.stringify([fillDetails, fillDates])); }
        function SetAlertCheckDate() { }
        // Save: refused, as the transfer procedure refuses it, without a unit to transfer to, without the
        // date it begins, ending before it begins, or to the unit the picked employee is in (the page
        // keeps it in the session).
        function checkTransfer() {
            var texts = JSON.parse(sessionStorage.getItem('TransferAdd.Alerts') || '[]');
            var from = document.getElementById('<%= TextBox9.ClientID %>').value, to = document.getElementById('<%= TextBox1.ClientID %>').value;
            if (document.getElementById('<%= hdndepart.ClientID %>').value == '') { alert(texts[0]); return false; }
            if (from == '') { alert('Enter the date the transfer begins'); return false; }
            if (to != '' && new Date(to) < new Date(from)) { alert(texts[1]); return false; }
            if (document.getElementById('<%= hdndepart.ClientID %>').value == '<%= Session["LevelId"] %>') { alert('The employee is already in this unit'); return false; }
            return true;
        }
        function pickUnit(s) { document.getElementById('<%= hdndepart.ClientID %>').value = s.value; document.getElementById('<%= HdnDepartName.ClientID %>').value = s.options[s.selectedIndex].text; }
    </script>
    <asp:SiteMapPath ID="site" runat="server" Visible="false" />
    <asp:HiddenField ID="Hidden1" runat="server" />
    <asp:HiddenField ID="HdnEmployeeMaster" runat="server" />
    <asp:HiddenField ID="hdnComany" runat="server" />
    <asp:HiddenField ID="HdnComapnyName" runat="server" />
    <asp:HiddenField ID="HdnGetCompanyName" runat="server" />
    <asp:HiddenField ID="hdnBranch" runat="server" />
    <asp:HiddenField ID="HdnBranName" runat="server" />
    <asp:HiddenField ID="hdndepart" runat="server" />
    <asp:HiddenField ID="HdnDepartName" runat="server" />
    <h3><asp:Label ID="lbl_Header" runat="server" /></h3>
    <table>
        <tr><td><asp:Label ID="lbl_EmployeeId" runat="server" /> *</td>
            <td><asp:TextBox ID="txt_EmployeeId" runat="server" AutoPostBack="true" OnTextChanged="txt_EmployeeId_TextChanged" />
                <asp:LinkButton ID="btn_Search" runat="server" OnClick="btn_Search_Click" /></td></tr>
        <tr><td><asp:Label ID="lbl_EmployeeName" runat="server" /></td><td><asp:TextBox ID="txt_Name" runat="server" /></td></tr>
        <tr><td>Organization Levels</td><td><asp:TextBox ID="Txt_Company" runat="server" /></td></tr>
        <tr><td>Designation</td><td><asp:TextBox ID="Txt_Design" runat="server" /></td></tr>
        <tr><td>Raised On</td><td><asp:TextBox ID="txtEntryDate" runat="server" /></td></tr>
        <tr><td>New Organization Level</td><td>
            <asp:ObjectDataSource ID="odsUnits" runat="server" TypeName="GetReports" SelectMethod="TransferBranchandDepartment">
                <SelectParameters><asp:ControlParameter Name="parentId" ControlID="hdnComany" PropertyName="Value" Type="String" ConvertEmptyStringToNull="false" /></SelectParameters>
            </asp:ObjectDataSource>
            <select id="selUnit" onchange="pickUnit(this)"><option value="">Select</option>
                <asp:Repeater ID="rptUnits" runat="server" DataSourceID="odsUnits"><ItemTemplate><option value='<%# Eval("LevelId") %>'><%# Eval("LevelName") %></option></ItemTemplate></asp:Repeater>
            </select></td></tr>
        <tr><td>New Designation</td><td><asp:DropDownList ID="ddl_Designation" runat="server" /></td></tr>
        <tr><td>Transfer From</td><td><asp:TextBox ID="TextBox9" runat="server" /></td></tr>
        <tr><td>Transfer To</td><td><asp:TextBox ID="TextBox1" runat="server" /></td></tr>
    </table>
    <asp:Label ID="lbl_IndicatesMandatoryFields" runat="server" />
    <asp:LinkButton ID="btn_Save" runat="server" OnClick="btn_Save_Click" OnClientClick="return checkTransfer();" />
    <asp:LinkButton ID="btn_Back" runat="server" OnClick="btn_Back_Click" />
</asp:Content>

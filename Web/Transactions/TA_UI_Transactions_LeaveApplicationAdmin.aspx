<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="AjaxShiftExchangePopUp.aspx.cs" Inherits="Transactions_TA_UI_Transactions_LeaveApplicationAdmin" MasterPageFile="~/App_Master/TimeCheck.master" %>
<asp:Content ID="Content1" ContentPlaceHolderID="BodyContentPH" runat="server">
    <h3><asp:Label ID="lbl_Header" runat="server" /></h3>
    <asp:HiddenField ID="Hidden1" runat="server" />
    <table>
        <tr id="trSwipeCardNo" runat="server"><td><asp:Label ID="lblEmpSwipe" runat="server" /></td><td><asp:TextBox ID="txtSwipeCard" runat="server" /></td></tr>
        <tr id="trEmployeeDetails" runat="server">
            <td><asp:Label ID="lbl_EmployeeName" runat="server" /></td><td><asp:TextBox ID="txt_EmpName" runat="server" /></td>
            <td><asp:Label ID="lbl_EmployeeId" runat="server" /></td><td><asp:TextBox ID="txtEmployeeId" runat="server" /></td></tr>
        <tr><td><asp:Label ID="lblTimePeriod" runat="server" /></td><td>
            <asp:Label ID="lblLeaveStartDate" runat="server" /> <asp:TextBox ID="txtLeaveStartDate" runat="server" />
            <input type="image" id="btn_LeaveStartDate" runat="server" src="../Images/dateicon.gif" onclick="return false;" />
            <asp:Label ID="lblLeaveEndDate" runat="server" /> <asp:TextBox ID="txtLeaveEndDate" runat="server" />
            <input type="image" id="btn_LeaveEndDate" runat="server" src="../Images/dateicon.gif" onclick="return false;" /></td></tr>
    </table>
    <asp:Label ID="lbl_Error" runat="server" ForeColor="Red" />
    <asp:Button ID="btn_Search" runat="server" OnClick="btn_Search_Click" />
    <asp:Button ID="btn_Clear" runat="server" OnClick="btn_Clear_Click" />
    <asp:GridView ID="grv_LeaveApplication" runat="server" AutoGenerateColumns="false" AllowPaging="true" PageSize="20" OnRowDataBound="grv_LeaveApplication_RowDataBound">
        <Columns>
            <asp:HyperLinkField Text="View" DataNavigateUrlFields="LeaveApplication_Id" DataNavigateUrlFormatString="TA_UI_Transactions_MultipleLeaveApplicationView.aspx?LeaveApplication_Id={0}" />
            <asp:TemplateField><ItemTemplate><asp:Label ID="AppDate1" runat="server" Text='<%# Eval("LeaveApplicationDate") %>' /></ItemTemplate></asp:TemplateField>
            <asp:BoundField DataField="EmployeeName" />
            <asp:BoundField DataField="LevelName" />
            <asp:TemplateField><ItemTemplate><asp:Label ID="lbl_Duration" runat="server" Text='<%# Eval("Duration") %>' /></ItemTemplate></asp:TemplateField>
            <asp:BoundField DataField="LeaveType" HeaderText="Leave type" />
            <asp:BoundField DataField="NumberOfDays" />
            <asp:BoundField DataField="Status" />
            <asp:BoundField DataField="Remarks" />
        </Columns>
    </asp:GridView>
    <asp:ObjectDataSource ID="ObjectDataSource1" runat="server" TypeName="LeaveApplicationEventData_Angler" SelectMethod="SelectLeaveApplicationAdminList">
        <SelectParameters>
            <asp:SessionParameter Name="empAutoId" SessionField="EmpAutoId" Type="Int32" />
            <asp:Parameter Name="groupName" DefaultValue="Normal" />
            <asp:ControlParameter Name="employeeName" ControlID="txt_EmpName" PropertyName="Text" ConvertEmptyStringToNull="false" />
            <asp:ControlParameter Name="employeeId" ControlID="txtEmployeeId" PropertyName="Text" ConvertEmptyStringToNull="false" />
            <asp:ControlParameter Name="swipeCardNo" ControlID="txtSwipeCard" PropertyName="Text" ConvertEmptyStringToNull="false" />
            <asp:ControlParameter Name="fromDate" ControlID="txtLeaveStartDate" PropertyName="Text" ConvertEmptyStringToNull="false" />
            <asp:ControlParameter Name="toDate" ControlID="txtLeaveEndDate" PropertyName="Text" ConvertEmptyStringToNull="false" />
        </SelectParameters>
    </asp:ObjectDataSource>
    <asp:ObjectDataSource ID="ObjectDataSource2" runat="server" TypeName="LeaveApplicationEventData_Angler" SelectMethod="SelectLeaveApplicationAdminList">
        <SelectParameters>
            <asp:SessionParameter Name="empAutoId" SessionField="EmpAutoId" Type="Int32" />
            <asp:Parameter Name="groupName" DefaultValue="SuperAdmin" />
            <asp:ControlParameter Name="employeeName" ControlID="txt_EmpName" PropertyName="Text" ConvertEmptyStringToNull="false" />
            <asp:ControlParameter Name="employeeId" ControlID="txtEmployeeId" PropertyName="Text" ConvertEmptyStringToNull="false" />
            <asp:ControlParameter Name="swipeCardNo" ControlID="txtSwipeCard" PropertyName="Text" ConvertEmptyStringToNull="false" />
            <asp:ControlParameter Name="fromDate" ControlID="txtLeaveStartDate" PropertyName="Text" ConvertEmptyStringToNull="false" />
            <asp:ControlParameter Name="toDate" ControlID="txtLeaveEndDate" PropertyName="Text" ConvertEmptyStringToNull="false" />
        </SelectParameters>
    </asp:ObjectDataSource>
    <asp:Button ID="btn_Add" runat="server" OnClick="btn_Add_Click" />
</asp:Content>

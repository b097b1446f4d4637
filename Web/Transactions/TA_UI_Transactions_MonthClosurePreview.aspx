<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="TA_UI_Transactions_MonthClosurePreview.aspx.cs" Inherits="Transactions_TA_UI_Transactions_MonthClosurePreview" MasterPageFile="~/App_Master/TimeCheck.master" %>
<asp:Content ID="Content1" ContentPlaceHolderID="BodyContentPH" runat="server">
    <asp:SiteMapPath ID="site" runat="server" Visible="false" />
    <h3><asp:Label ID="lblMonthClosure" runat="server" /></h3>
    <asp:Label ID="lblEmployeeId" runat="server" /> <asp:TextBox ID="txtEmployeeId" runat="server" />
    <asp:Label ID="lblEmployeeName" runat="server" /> <asp:TextBox ID="txtEmployeeName" runat="server" />
    <asp:LinkButton ID="btn_View" runat="server" OnClick="btn_View_Click" />
    <asp:LinkButton ID="btnBack" runat="server" OnClick="btnBack_Click" />
    <asp:GridView ID="grvPayrollProcessDetails" runat="server" AutoGenerateColumns="false" AllowPaging="true" AllowSorting="true" PageSize="20"
        OnPageIndexChanging="grvPayrollProcessDetails_PageIndexChanging" OnPageIndexChanged="grvPayrollProcessDetails_PageIndexChanged" OnSorting="grvPayrollProcessDetails_Sorting">
        <Columns>
            <asp:BoundField DataField="Employee_Code_Id" SortExpression="Employee_Code_Id" />
            <asp:BoundField DataField="Employee_Name" SortExpression="Employee_Name" />
            <asp:BoundField DataField="HoursWorked" />
            <asp:BoundField DataField="NormalOT" />
            <asp:BoundField DataField="WeeklyOffOT" />
            <asp:BoundField DataField="HolidayOT" />
            <asp:BoundField DataField="LateInHours" />
            <asp:BoundField DataField="EarlyOutHours" />
            <asp:BoundField DataField="PresentDays" />
            <asp:BoundField DataField="LeaveDays" />
            <asp:BoundField DataField="Holidays" />
            <asp:BoundField DataField="AbsentDays" />
            <asp:BoundField DataField="LOPDays" />
            <asp:BoundField DataField="PermissionHours" />
        </Columns>
    </asp:GridView>
</asp:Content>

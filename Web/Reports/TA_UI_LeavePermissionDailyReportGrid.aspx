<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="TA_UI_LeavePermissionDailyReportGrid.aspx.cs" Inherits="Reports_TA_UI_LeavePermissionDailyReportGrid" MasterPageFile="~/App_Master/TimeCheck.master" %>
<asp:Content ID="Content1" ContentPlaceHolderID="BodyContentPH" runat="server">
    <asp:SiteMapPath ID="site" runat="server" Visible="false" />
    <table>
        <tr><td>To</td><td><asp:TextBox ID="txtApprovalTO" runat="server" /></td></tr>
        <tr><td>CC</td><td><asp:TextBox ID="txtApprovalCC" runat="server" /></td></tr>
    </table>
    <asp:Button ID="Button1" runat="server" Text="Send Mail" OnClick="Button1_Click" />
    <asp:Button ID="btn_Back" runat="server" Text="Back" OnClick="btn_Back_Click" />
    <div id="divLeave" runat="server">
        <asp:GridView ID="grv_DailyLeave" runat="server" AutoGenerateColumns="false" OnRowDataBound="grv_DailyLeave_RowDataBound">
            <Columns>
                <asp:BoundField DataField="Employee_Code_Id" HeaderText="Employee Id" />
                <asp:BoundField DataField="Employee_Name" HeaderText="Employee Name" />
                <asp:BoundField DataField="LevelName" HeaderText="Department" />
                <asp:TemplateField HeaderText="From"><ItemTemplate><asp:Label ID="lblFrom" runat="server" Text='<%# Eval("Leave_FromDate") %>' /></ItemTemplate></asp:TemplateField>
                <asp:TemplateField HeaderText="To"><ItemTemplate><asp:Label ID="lblTo" runat="server" Text='<%# Eval("Leave_ToDate") %>' /></ItemTemplate></asp:TemplateField>
                <asp:BoundField DataField="LeaveType" HeaderText="Leave Type" />
                <asp:BoundField DataField="NumberOfDays" HeaderText="Days" />
                <asp:BoundField DataField="Status" HeaderText="Status" />
                <asp:BoundField DataField="Reason" HeaderText="Reason" />
            </Columns>
        </asp:GridView>
    </div>
    <div id="divLeaveUnPlanned" runat="server">
        <asp:GridView ID="grdUnPlannedLeave" runat="server" AutoGenerateColumns="false" OnRowDataBound="grdUnPlannedLeave_RowDataBound">
            <Columns>
                <asp:BoundField DataField="Employee_Code_Id" HeaderText="Employee Id" />
                <asp:BoundField DataField="Employee_Name" HeaderText="Employee Name" />
                <asp:BoundField DataField="LevelName" HeaderText="Department" />
                <asp:TemplateField HeaderText="From"><ItemTemplate><asp:Label ID="lblFrom" runat="server" Text='<%# Eval("Leave_FromDate") %>' /></ItemTemplate></asp:TemplateField>
                <asp:TemplateField HeaderText="To"><ItemTemplate><asp:Label ID="lblTo" runat="server" Text='<%# Eval("Leave_ToDate") %>' /></ItemTemplate></asp:TemplateField>
                <asp:BoundField DataField="LeaveType" HeaderText="Leave Type" />
                <asp:BoundField DataField="NumberOfDays" HeaderText="Days" />
                <asp:BoundField DataField="Status" HeaderText="Status" />
                <asp:BoundField DataField="Reason" HeaderText="Reason" />
            </Columns>
        </asp:GridView>
    </div>
    <div id="divPermission" runat="server">
        <asp:GridView ID="grv_Permission" runat="server" AutoGenerateColumns="false" OnRowDataBound="grv_Permission_RowDataBound">
            <Columns>
                <asp:BoundField DataField="Employee_Code_Id" HeaderText="Employee Id" />
                <asp:BoundField DataField="Employee_Name" HeaderText="Employee Name" />
                <asp:BoundField DataField="LevelName" HeaderText="Department" />
                <asp:TemplateField HeaderText="Date"><ItemTemplate><asp:Label ID="lblPermissionDate" runat="server" Text='<%# Eval("Permission_Date") %>' /></ItemTemplate></asp:TemplateField>
                <asp:TemplateField HeaderText="From"><ItemTemplate><asp:Label ID="lblFrom" runat="server" Text='<%# Eval("FromTime") %>' /></ItemTemplate></asp:TemplateField>
                <asp:TemplateField HeaderText="To"><ItemTemplate><asp:Label ID="lblTo" runat="server" Text='<%# Eval("ToTime") %>' /></ItemTemplate></asp:TemplateField>
                <asp:BoundField DataField="NoOfHours" HeaderText="Hours" />
                <asp:BoundField DataField="Status" HeaderText="Status" />
            </Columns>
        </asp:GridView>
    </div>
    <div id="divPermissionUnPlanned" runat="server">
        <asp:GridView ID="grdUnplannedPermission" runat="server" AutoGenerateColumns="false" OnRowDataBound="grdUnplannedPermission_RowDataBound">
            <Columns>
                <asp:BoundField DataField="Employee_Code_Id" HeaderText="Employee Id" />
                <asp:BoundField DataField="Employee_Name" HeaderText="Employee Name" />
                <asp:BoundField DataField="LevelName" HeaderText="Department" />
                <asp:TemplateField HeaderText="Date"><ItemTemplate><asp:Label ID="lblPermissionDate" runat="server" Text='<%# Eval("Permission_Date") %>' /></ItemTemplate></asp:TemplateField>
                <asp:TemplateField HeaderText="From"><ItemTemplate><asp:Label ID="lblFrom" runat="server" Text='<%# Eval("FromTime") %>' /></ItemTemplate></asp:TemplateField>
                <asp:TemplateField HeaderText="To"><ItemTemplate><asp:Label ID="lblTo" runat="server" Text='<%# Eval("ToTime") %>' /></ItemTemplate></asp:TemplateField>
                <asp:BoundField DataField="NoOfHours" HeaderText="Hours" />
                <asp:BoundField DataField="Status" HeaderText="Status" />
            </Columns>
        </asp:GridView>
    </div>
</asp:Content>

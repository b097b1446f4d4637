<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="PopUp_LeaveAvailedQuota.aspx.cs" Inherits="Transactions_PopUp_LeaveAvailedQuota" %>
<!DOCTYPE html>
<html id="htmlLeaveQuota" runat="server">
<head id="Head1" runat="server">
    <title>Leave availed</title>
    <link id="stylebootstrap" runat="server" rel="stylesheet" />
    <link id="stylefontawesome" runat="server" rel="stylesheet" />
    <link id="styleAdminLTE" runat="server" rel="stylesheet" />
    <link id="stylecustom" runat="server" rel="stylesheet" />
    <link id="stylefonts" runat="server" rel="stylesheet" />
    <link id="styleselect2" runat="server" rel="stylesheet" />
    <link id="styleAutocomp" runat="server" rel="stylesheet" />
</head>
<body>
    <form id="form1" runat="server">
        <asp:Label ID="lblLeave" runat="server" />
        <asp:GridView ID="grv_LeaveAvailed" runat="server" AutoGenerateColumns="false" AllowPaging="true" AllowSorting="true" PageSize="20" ShowFooter="true"
            OnPageIndexChanging="grv_LeaveAvailed_PageIndexChanging" OnSorting="grv_LeaveAvailed_Sorting" OnRowDataBound="grv_LeaveAvailed_RowDataBound">
            <Columns>
                <asp:BoundField HeaderText="Leave Type" DataField="LeaveType" SortExpression="LeaveType" />
                <asp:BoundField HeaderText="From" DataField="Leave_FromDate" SortExpression="Leave_FromDate" />
                <asp:BoundField HeaderText="To" DataField="Leave_ToDate" SortExpression="Leave_ToDate" />
                <asp:TemplateField HeaderText="Days" SortExpression="NumberOfDays">
                    <ItemTemplate><asp:Label ID="lbl_NumberofDays" runat="server" Text='<%# Eval("NumberOfDays") %>' /></ItemTemplate>
                    <FooterTemplate><asp:Label ID="lblNumeberofDaysinYear" runat="server" /></FooterTemplate>
                </asp:TemplateField>
            </Columns>
        </asp:GridView>
    </form>
</body>
</html>

<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="PopUp_EmployeeLeaveQuota.aspx.cs" Inherits="Transactions_PopUp_EmployeeLeaveQuota" %>
<!DOCTYPE html>
<html id="htmlEmpLeavePop" runat="server">
<head id="Head1" runat="server">
    <title>Leave quota</title>
    <link id="stylebootstrap" runat="server" rel="stylesheet" />
    <link id="stylefontawesome" runat="server" rel="stylesheet" />
    <link id="styleAdminLTE" runat="server" rel="stylesheet" />
    <link id="stylecustom" runat="server" rel="stylesheet" />
    <link id="stylefonts" runat="server" rel="stylesheet" />
</head>
<body>
    <form id="form1" runat="server">
        <asp:Label ID="lblbalance" runat="server" />
        <asp:Label ID="lblLeave" runat="server" />
        <asp:GridView ID="grvLeaveQuota" runat="server" AutoGenerateColumns="false" AllowPaging="true" AllowSorting="true" PageSize="20"
            OnPageIndexChanging="grvLeaveQuota_PageIndexChanging" OnSorting="grvLeaveQuota_Sorting">
            <Columns>
                <asp:BoundField HeaderText="Leave Type" DataField="Leave Type" SortExpression="Leave Type" />
                <asp:BoundField HeaderText="Balance" DataField="RemainingNoOfLeaves" SortExpression="RemainingNoOfLeaves" />
            </Columns>
        </asp:GridView>
        <div id="divLOP" runat="server">
            <asp:Label ID="lblLOPLeave" runat="server" />
            <asp:GridView ID="grvLOPLeave" runat="server" AutoGenerateColumns="false" AllowPaging="true" AllowSorting="true" PageSize="20"
                OnPageIndexChanging="grvLOPLeave_PageIndexChanging" OnSorting="grvLOPLeave_Sorting">
                <Columns>
                    <asp:BoundField HeaderText="Leave Type" DataField="Max_LOP_Days" SortExpression="Max_LOP_Days" />
                    <asp:BoundField HeaderText="Balance" DataField="RemainingNoOfLeaves" SortExpression="RemainingNoOfLeaves" />
                </Columns>
            </asp:GridView>
        </div>
        <div id="divOthers" runat="server">
            <asp:Label ID="lblOtherDetails" runat="server" />
            <asp:Label ID="lblRestrictedHoliday" runat="server" /> <asp:Label ID="lblRestrictedHolidayData" runat="server" />
        </div>
        <asp:Label ID="lblCompOff" runat="server" /> <asp:Label ID="lblCompensationOffData" runat="server" />
    </form>
</body>
</html>

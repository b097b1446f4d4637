<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="PayrollReprocessPopup.aspx.cs" Inherits="Transactions_PayrollReprocessPopup" %>
<!DOCTYPE html>
<html id="htmlprocessPop" runat="server">
<head id="Head1" runat="server">
    <title>Payroll reprocess</title>
    <link id="stylebootstrap" runat="server" rel="stylesheet" type="text/css" />
    <link id="stylefontawesome" runat="server" rel="stylesheet" type="text/css" />
    <link id="styleAdminLTE" runat="server" rel="stylesheet" type="text/css" />
    <link id="stylecustom" runat="server" rel="stylesheet" type="text/css" />
    <link id="stylefonts" runat="server" rel="stylesheet" type="text/css" />
    <link id="styleselect2" runat="server" rel="stylesheet" type="text/css" />
    <link id="styleGrid" runat="server" rel="stylesheet" type="text/css" />
    <link id="styleAutocomp" runat="server" rel="stylesheet" type="text/css" />
    <script type="text/javascript">
        function SetAlertMessages_DeleteRestore() { }
    </script>
</head>
<body>
<form id="aspnetForm" runat="server">
    <asp:Label ID="lblId" runat="server" /> <asp:TextBox ID="txtEmployeeId" runat="server" />
    <asp:Label ID="lblName" runat="server" /> <asp:TextBox ID="txtEmployeeName" runat="server" />
    <asp:LinkButton ID="btnSearch" runat="server" OnClick="btnSearch_Click" />
    <asp:LinkButton ID="btnClear" runat="server" OnClick="btnClear_Click" />
    <asp:GridView ID="grv_Employee" runat="server" AutoGenerateColumns="false" AllowPaging="true" AllowSorting="true" PageSize="10"
        OnPageIndexChanging="grv_Employee_PageIndexChanging" OnRowDataBound="grv_Employee_RowDataBound" OnSorting="grv_Employee_Sorting">
        <Columns>
            <asp:TemplateField>
                <HeaderTemplate><asp:CheckBox ID="checkall" runat="server" AutoPostBack="true" OnCheckedChanged="grv_CheckAll_CheckedChanged" /><asp:Label ID="lblCheckAll" runat="server" /></HeaderTemplate>
                <ItemTemplate><asp:CheckBox ID="deletethis" runat="server" AutoPostBack="true" OnCheckedChanged="grv_Check_CheckedChanged" /></ItemTemplate>
            </asp:TemplateField>
            <asp:TemplateField HeaderText="Employee ID" SortExpression="Employee_Code_Id">
                <ItemTemplate><asp:Label ID="lbl_EmpId" runat="server" Text='<%# Eval("Employee_Code_Id") %>' /></ItemTemplate>
            </asp:TemplateField>
            <asp:BoundField HeaderText="Employee name" DataField="Employee_Name" SortExpression="Employee_Name" />
        </Columns>
    </asp:GridView>
    <asp:Label ID="lblStatus" runat="server" />
    <asp:LinkButton ID="btn_Reprocess" runat="server" OnClick="btn_Reprocess_Click" />
    <asp:LinkButton ID="btn_Back" runat="server" OnClick="btn_Back_Click" />
</form>
</body>
</html>

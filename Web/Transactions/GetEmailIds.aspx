<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="GetEmailIds.aspx.cs" Inherits="Transactions_GetEmailIds" %>
<%@ Register Src="~/UserControls/TA_uc_OrgLevelFilter_Updated.ascx" TagName="OrgLevelFilter" TagPrefix="uc" %>
<!DOCTYPE html>
<html id="Tran_htmlGetEmail" runat="server">
<head runat="server">
    <title>E-mail addresses</title>
    <link id="stylebootstrap" runat="server" rel="stylesheet" />
    <link id="stylefontawesome" runat="server" rel="stylesheet" />
    <link id="styleAdminLTE" runat="server" rel="stylesheet" />
    <link id="stylecustom" runat="server" rel="stylesheet" />
    <link id="stylefonts" runat="server" rel="stylesheet" />
    <link id="styleselect2" runat="server" rel="stylesheet" />
    <link id="styleGrid" runat="server" rel="stylesheet" />
    <link id="styleAutocomp" runat="server" rel="stylesheet" />
    <script type="text/javascript">
        function GetEmailList(type) { }
    </script>
</head>
<body>
    <form id="aspnetForm" runat="server">
        <uc:OrgLevelFilter ID="TA_uc_OrgLevel_Filter1" runat="server" />
        <asp:Label ID="lblEmployeeCode" runat="server" /> <asp:TextBox ID="txtEmployeeCode" runat="server" />
        <asp:Label ID="lblEmployeeName" runat="server" /> <asp:TextBox ID="txtEmployeeName" runat="server" />
        <asp:LinkButton ID="btn_Go" runat="server" OnClick="btn_Go_Click" />
        <asp:Label ID="lblError" runat="server" />
        <div id="Grid" runat="server">
        <asp:GridView ID="grv_Employee" runat="server" AutoGenerateColumns="false" AllowPaging="true" PageSize="50"
            OnRowDataBound="grv_Employee_RowDataBound" OnPageIndexChanging="grv_Employee_PageIndexChanging">
            <Columns>
                <asp:TemplateField>
                    <HeaderTemplate><asp:CheckBox ID="checkall" runat="server" AutoPostBack="true" OnCheckedChanged="grv_CheckAll_CheckedChanged" /></HeaderTemplate>
                    <ItemTemplate><asp:CheckBox ID="deletethis" runat="server" AutoPostBack="true" OnCheckedChanged="grv_Check_CheckedChanged" />
                        <asp:Label ID="lbl_EmpId" runat="server" Text='<%# Eval("Employee_Code_Id") %>' Visible="false" />
                        <asp:Label ID="lbl_EmailId" runat="server" Text='<%# Eval("EmailId") %>' Visible="false" /></ItemTemplate>
                </asp:TemplateField>
                <asp:BoundField HeaderText="Employee Id" DataField="Employee_Code_Id" />
                <asp:BoundField HeaderText="Name" DataField="EmployeeName" />
                <asp:BoundField HeaderText="E-mail" DataField="EmailId" />
            </Columns>
        </asp:GridView>
        </div>
        <asp:LinkButton ID="btnAddCC" runat="server" OnClick="btnAddCC_Click" />
        <asp:TextBox ID="txtAddCC" runat="server" />
        <asp:LinkButton ID="btn_Ok" runat="server" OnClick="btn_Ok_Click" />
        <asp:LinkButton ID="btn_Back" runat="server" />
    </form>
</body>
</html>

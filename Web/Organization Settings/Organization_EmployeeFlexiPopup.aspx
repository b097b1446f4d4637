<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="Organization_EmployeeFlexiPopup.aspx.cs" Inherits="Organization_Settings_Organization_EmployeeFlexiPopup" EnableEventValidation="false" %>
<%-- Event validation is off: the rows' check boxes post back (AutoPostBack) from a grid rebuilt on each search. --%>
<!DOCTYPE html>
<html id="htmlFlexi" runat="server">
<head id="Head1" runat="server">
    <title>Flexible hours</title>
    <link id="stylebootstrap" runat="server" rel="stylesheet" />
    <link id="stylefontawesome" runat="server" rel="stylesheet" />
    <link id="styleAdminLTE" runat="server" rel="stylesheet" />
    <link id="stylecustom" runat="server" rel="stylesheet" />
    <link id="stylefonts" runat="server" rel="stylesheet" />
</head>
<body>
    <form id="aspnetForm" runat="server">
        <div id="divModuleHeading" runat="server"><asp:Label ID="lblFlexibleHoursApplicability" runat="server" /></div>
        <asp:Label ID="lblErr" runat="server" ForeColor="Red" />
        <div id="divFlexiPopup" runat="server">
            <asp:Label ID="lblSelect" runat="server" />
            <asp:DropDownList ID="ddlChoice" runat="server">
                <asp:ListItem Value="3">All</asp:ListItem>
                <asp:ListItem Value="1">Flexible</asp:ListItem>
                <asp:ListItem Value="0">Non-flexible</asp:ListItem>
            </asp:DropDownList>
            <asp:Button ID="btnSearch" runat="server" OnClick="btnSearch_Click" />
            <asp:GridView ID="grd" runat="server" AutoGenerateColumns="false" AllowPaging="true" PageSize="50"
                OnPageIndexChanging="grd_PageIndexChanging" OnPageIndexChanged="grd_PageIndexChanged" OnRowDataBound="grd_RowDataBound">
                <Columns>
                    <asp:TemplateField>
                        <HeaderTemplate><asp:CheckBox ID="checkall" runat="server" AutoPostBack="true" OnCheckedChanged="grv_CheckAll_CheckedChanged" /></HeaderTemplate>
                        <ItemTemplate><asp:CheckBox ID="deletethis" runat="server" AutoPostBack="true" OnCheckedChanged="grv_Check_CheckedChanged" /><asp:Label ID="lblEID" runat="server" Text='<%# Eval("empAutoID") %>' Visible="false" /></ItemTemplate>
                    </asp:TemplateField>
                    <asp:TemplateField HeaderText="Flexible">
                        <ItemTemplate><asp:Label ID="lblFlexi" runat="server" Text='<%# Eval("IsFlexible") %>' /></ItemTemplate>
                    </asp:TemplateField>
                    <asp:BoundField DataField="EmployeeName" />
                    <asp:BoundField DataField="Employee_Code_Id" />
                    <asp:BoundField DataField="Designation" />
                    <asp:BoundField DataField="LevelName" />
                    <asp:BoundField DataField="IsFlexible" Visible="false" />
                </Columns>
            </asp:GridView>
            <asp:LinkButton ID="btnFlexi" runat="server" OnClick="btnFlexi_Click" />
            <asp:LinkButton ID="btnNonFlexi" runat="server" OnClick="btnNonFlexi_Click" />
        </div>
    </form>
</body>
</html>

<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="TA_UI_Transactions_GroupLeavePolicy_Popup.aspx.cs" Inherits="Transactions_TA_UI_Transactions_GroupLeavePolicy_Popup" EnableEventValidation="false" %>
<%-- Event validation is off: the rows' check boxes post back (AutoPostBack) from a grid rebuilt on each search. --%>
<%@ Register Src="~/UserControls/TA_uc_OrganizationLevels_Mandatory.ascx" TagName="OrganizationLevels" TagPrefix="uc" %>
<!DOCTYPE html>
<html id="htmlSelectpop" runat="server">
<head runat="server">
    <title>Employees</title>
    <link id="stylebootstrap" runat="server" rel="stylesheet" />
    <link id="stylefontawesome" runat="server" rel="stylesheet" />
    <link id="styleAdminLTE" runat="server" rel="stylesheet" />
    <link id="stylecustom" runat="server" rel="stylesheet" />
    <link id="stylefonts" runat="server" rel="stylesheet" />
    <link id="styleAutocomp" runat="server" rel="stylesheet" />
    <link id="styleselect2" runat="server" rel="stylesheet" />
    <script type="text/javascript">
        function MaxLengthh() { }
        function SelectLeavePolicy() { }
        function SetAlertMessages_DeleteRestore() { }
    </script>
</head>
<body>
    <form id="aspnetForm" runat="server">
        <asp:ScriptManager ID="scPopup" runat="server" />
        <asp:Label ID="lblFilter" runat="server" />
        <asp:Label ID="lbl_IndicatesMandatoryFields" runat="server" />
        <uc:OrganizationLevels ID="TA_uc_OrganizationLevels1" runat="server" />
        <table>
            <tr><td><asp:Label ID="lblLeavePolicy" runat="server" /></td><td><asp:DropDownList ID="ddlLeavePolicy" runat="server" /></td></tr>
            <tr><td><asp:Label ID="lblDesignation" runat="server" /></td><td><asp:DropDownList ID="ddlDesignation" runat="server" AppendDataBoundItems="true">
                <asp:ListItem Value="0" Text="-Select-" /></asp:DropDownList></td></tr>
            <tr><td><asp:Label ID="lblEmployeeId" runat="server" /></td><td><asp:TextBox ID="txtEmpCodeID" runat="server" /></td></tr>
            <tr><td><asp:Label ID="lblEmployeeName" runat="server" /></td><td><asp:TextBox ID="txtEmployeeName" runat="server" /></td></tr>
            <tr><td></td><td><asp:RadioButton ID="rbtnAll" runat="server" GroupName="Allocated" Text="All" Checked="true" />
                <asp:RadioButton ID="rbtnNotAllocated" runat="server" GroupName="Allocated" Text="Not allocated" /></td></tr>
        </table>
        <asp:LinkButton ID="butGo" runat="server" OnClick="butGo_Click" />
        <asp:Label ID="lblError" runat="server" ForeColor="Red" />
        <div id="divShift" runat="server">
        <asp:GridView ID="grv_Shift" runat="server" AutoGenerateColumns="false" AllowPaging="true" PageSize="50"
            OnRowDataBound="grv_Shift_RowDataBound" OnPageIndexChanging="grv_Shift_PageIndexChanging">
            <Columns>
                <asp:TemplateField>
                    <HeaderTemplate><asp:CheckBox ID="checkall" runat="server" AutoPostBack="true" OnCheckedChanged="grv_CheckAll_CheckedChanged" /></HeaderTemplate>
                    <ItemTemplate><asp:CheckBox ID="deletethis" runat="server" AutoPostBack="true" OnCheckedChanged="grv_Check_CheckedChanged" />
                        <asp:Label ID="lbl_EmpId" runat="server" Text='<%# Eval("Employee_Code_Id") %>' Visible="false" /></ItemTemplate>
                </asp:TemplateField>
                <asp:BoundField DataField="Employee_Code_Id" />
                <asp:BoundField DataField="Employee Name" />
                <asp:TemplateField><ItemTemplate><asp:Label ID="lbl_EmpDateOfJoining" runat="server" Text='<%# Eval("DateOfJoining") %>' /></ItemTemplate></asp:TemplateField>
            </Columns>
        </asp:GridView>
        </div>
        <asp:LinkButton ID="btn_done1" runat="server" OnClick="btn_done1_Click" />
    </form>
</body>
</html>

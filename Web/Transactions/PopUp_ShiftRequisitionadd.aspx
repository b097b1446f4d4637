<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="PopUp_ShiftRequisitionadd.aspx.cs" Inherits="Transactions_PopUp_ShiftRequisitionadd" %>
<%@ Register Src="~/UserControls/TA_uc_OrgLevelFilter_Updated.ascx" TagName="OrgLevelFilter" TagPrefix="uc" %>
<!DOCTYPE html>
<html id="htmlShiftAllocation" runat="server">
<head runat="server">
    <title>Select employees</title>
    <script type="text/javascript" src="../plugins/jquery/jquery.min.js"></script>
    <link id="stylebootstrap" runat="server" rel="stylesheet" type="text/css" />
    <link id="stylefontawesome" runat="server" rel="stylesheet" type="text/css" />
    <link id="styleAdminLTE" runat="server" rel="stylesheet" type="text/css" />
    <link id="stylecustom" runat="server" rel="stylesheet" type="text/css" />
    <link id="stylefonts" runat="server" rel="stylesheet" type="text/css" />
    <link id="styleselect2" runat="server" rel="stylesheet" type="text/css" />
    <link id="styleAutocomp" runat="server" rel="stylesheet" type="text/css" />
    <script type="text/javascript">
        // The page's alert texts, set on each load.
        var pickAlerts = [];
        function SetAlertMessages_DeleteRestore() { pickAlerts = arguments; }
    </script>
</head>
<body>
    <form id="aspnetForm" runat="server">
        <asp:Label ID="lblFilter" runat="server" /> <asp:Label ID="lbl_IndicatesMandatoryFields" runat="server" />
        <uc:OrgLevelFilter ID="TA_uc_OrgLevel_Filter1" runat="server" />
        <table>
            <tr>
                <td><asp:Label ID="lblEmployeeId" runat="server" /></td><td><asp:TextBox ID="txtEmpCodeID" runat="server" /></td>
                <td><asp:Label ID="lblEmployeeName" runat="server" /></td><td><asp:TextBox ID="txtEmployeeName" runat="server" /></td>
            </tr>
            <tr>
                <td><asp:Label ID="lblEmpCategory" runat="server" /><asp:HiddenField ID="hdnEmpCategory" runat="server" /></td>
                <td><asp:DropDownList ID="ddlEmpCatagory" runat="server" AppendDataBoundItems="true" AutoPostBack="true" OnSelectedIndexChanged="ddlEmpCatagory_SelectedIndexChanged"><asp:ListItem Value="0" /></asp:DropDownList></td>
                <td><asp:Label ID="lblEmpType" runat="server" /></td>
                <td><asp:DropDownList ID="ddlEmpType" runat="server" AppendDataBoundItems="true" AutoPostBack="true" OnSelectedIndexChanged="ddlEmpType_SelectedIndexChanged"><asp:ListItem Value="0" /></asp:DropDownList></td>
            </tr>
            <tr>
                <td><asp:Label ID="lblReligion" runat="server" /></td>
                <td><asp:DropDownList ID="ddlReligion" runat="server" AppendDataBoundItems="true"><asp:ListItem Value="0" Text="-Select-" /></asp:DropDownList></td>
            </tr>
        </table>
        <asp:Label ID="lblError" runat="server" ForeColor="Red" />
        <asp:LinkButton ID="butGo" runat="server" OnClick="butGo_Click" />
        <div id="Div1" runat="server">
            <asp:GridView ID="grv_Shift" runat="server" AutoGenerateColumns="false" AllowPaging="true" PageSize="10"
                OnPageIndexChanging="grv_Shift_PageIndexChanging" OnRowDataBound="grv_Shift_RowDataBound">
                <Columns>
                    <asp:TemplateField>
                        <HeaderTemplate><asp:CheckBox ID="checkall" runat="server" AutoPostBack="true" OnCheckedChanged="grv_CheckAll_CheckedChanged" /></HeaderTemplate>
                        <ItemTemplate><asp:CheckBox ID="deletethis" runat="server" AutoPostBack="true" OnCheckedChanged="grv_Check_CheckedChanged" /></ItemTemplate>
                    </asp:TemplateField>
                    <asp:TemplateField>
                        <ItemTemplate><asp:Label ID="lbl_EmpId" runat="server" Text='<%# Eval("Employee_Code_Id") %>' /></ItemTemplate>
                    </asp:TemplateField>
                    <asp:BoundField DataField="Employee Name" />
                </Columns>
            </asp:GridView>
            <asp:LinkButton ID="btn_done1" runat="server" OnClick="btn_done1_Click" />
        </div>
    </form>
</body>
</html>

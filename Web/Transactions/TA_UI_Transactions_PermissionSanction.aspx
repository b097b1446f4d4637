<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="TA_UI_Transactions_PermissionSanction.aspx.cs" Inherits="Transactions_TA_UI_Transactions_PermissionSanction" MasterPageFile="~/App_Master/TimeCheck.master" %>
<%@ Register Assembly="AjaxControlToolkit" Namespace="AjaxControlToolkit" TagPrefix="ajaxToolkit" %>
<%@ Register Src="~/UserControls/TA_uc_OrgLevelFilter_Updated.ascx" TagName="OrgLevelFilter" TagPrefix="uc" %>
<asp:Content ID="Content1" ContentPlaceHolderID="BodyContentPH" runat="server">
    <script type="text/javascript">
        function SetAlertMessages() { }
        function SetAlertCheckDate() { }
    </script>
    <h3><asp:Label ID="lbl_Header" runat="server" /></h3>
    <asp:SiteMapPath ID="site" runat="server" />
    <asp:Label ID="lblFilter" runat="server" />
    <asp:HiddenField ID="Hidden1" runat="server" />
    <asp:Label ID="lbl_IndicatesMandatoryFields" runat="server" />
    <uc:OrgLevelFilter ID="TA_UC_Organisation" runat="server" />
    <table>
        <tr id="trEmployeeDetails" runat="server"><td><asp:Label ID="lbl_EmployeeName" runat="server" /></td><td><asp:TextBox ID="txt_EmpName" runat="server" />
            <ajaxToolkit:AutoCompleteExtender ID="acEmpName" runat="server" TargetControlID="txt_EmpName" /></td>
            <td><asp:Label ID="lbl_EmployeeId" runat="server" /></td><td><asp:TextBox ID="txtEmployeeId" runat="server" />
            <ajaxToolkit:AutoCompleteExtender ID="acEmployeeId" runat="server" TargetControlID="txtEmployeeId" /></td></tr>
        <tr><td><asp:Label ID="lbl_From" runat="server" /></td><td><asp:TextBox ID="txtFromDate" runat="server" /></td>
            <td><asp:Label ID="lbl_To" runat="server" /></td><td><asp:TextBox ID="txtToDate" runat="server" />
            <asp:CustomValidator ID="cus_ComDate" runat="server" ControlToValidate="txtToDate" OnServerValidate="CompareDate" Display="Dynamic" /></td></tr>
        <tr id="trSwipeCardNo" runat="server"><td><asp:Label ID="lblEmpSwipe" runat="server" /></td><td><asp:TextBox ID="txtSwipeCard" runat="server" />
            <ajaxToolkit:AutoCompleteExtender ID="acSwipeCardNo" runat="server" TargetControlID="txtSwipeCard" /></td></tr>
        <tr><td><asp:Label ID="lbl_Status" runat="server" /></td><td><asp:DropDownList ID="ddlStatus" runat="server">
            <asp:ListItem Value="All" /><asp:ListItem Value="Approved" /><asp:ListItem Value="Forwarded" /><asp:ListItem Value="Pending" Selected="True" /><asp:ListItem Value="Rejected" />
        </asp:DropDownList></td></tr>
    </table>
    <asp:LinkButton ID="btn_View" runat="server" OnClick="btn_View_Click" />
</asp:Content>

<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="TA_UI_Report_Employee.aspx.cs" Inherits="Reports_TA_UI_Report_Employee" MasterPageFile="~/App_Master/TimeCheck.master" %>
<%@ Register Src="~/UserControls/TA_uc_OrgLevelFilter_Updated_WithoutMandatory.ascx" TagName="OrgLevelFilter" TagPrefix="uc" %>
<asp:Content ID="Content1" ContentPlaceHolderID="BodyContentPH" runat="server">
    <script type="text/javascript">
        function MaxLengthh() { }
        function SetAlertMessages() { }
        function SetAlertCheckDate() { }
    </script>
    <asp:SiteMapPath ID="site" runat="server" Visible="false" />
    <asp:HiddenField ID="Hidden1" runat="server" />
    <h3><asp:Label ID="lblEmployeeDetailsReport" runat="server" /></h3>
    <asp:Label ID="lblFilter" runat="server" />
    <uc:OrgLevelFilter ID="ucOrgLevelFilter" runat="server" />
    <div id="divEmployeeDetails" runat="server">
    <asp:PlaceHolder ID="PlaceHolderEmployees" runat="server">
    <table>
        <tr><td><asp:Label ID="lblEmployeeName" runat="server" /></td><td><asp:TextBox ID="txtEmployeeName" runat="server" /></td>
            <td><asp:Label ID="lblEmployeeId" runat="server" /></td><td><asp:TextBox ID="txtEmployeeId" runat="server" /></td></tr>
    </table>
    </asp:PlaceHolder>
    </div>
    <table>
        <tr><td><asp:Label ID="lblEmpCategory" runat="server" /></td>
            <td><asp:DropDownList ID="ddlEmpCatagory" runat="server" AppendDataBoundItems="true"><asp:ListItem Value="0">Select</asp:ListItem></asp:DropDownList></td>
            <td><asp:Label ID="lblEmpType" runat="server" /></td>
            <td><asp:DropDownList ID="ddlEmpType" runat="server" AppendDataBoundItems="true"><asp:ListItem Value="0">Select</asp:ListItem></asp:DropDownList></td></tr>
        <tr><td><asp:Label ID="lblDesignation" runat="server" /></td>
            <td><asp:DropDownList ID="ddlDesignation" runat="server" AppendDataBoundItems="true"><asp:ListItem Value="0">All</asp:ListItem></asp:DropDownList></td>
            <td><asp:Label ID="lblGender" runat="server" /></td>
            <td><asp:DropDownList ID="ddlGender" runat="server"><asp:ListItem Value="Both">Both</asp:ListItem><asp:ListItem Value="Male">Male</asp:ListItem><asp:ListItem Value="Female">Female</asp:ListItem></asp:DropDownList></td></tr>
        <tr><td><asp:Label ID="lblStatus" runat="server" /></td>
            <td><asp:DropDownList ID="ddlStatus" runat="server"><asp:ListItem Value="All">All</asp:ListItem><asp:ListItem Value="Active">Active</asp:ListItem><asp:ListItem Value="InActive">InActive</asp:ListItem></asp:DropDownList></td>
            <td><asp:Label ID="lblEmpSwipe" runat="server" /></td>
            <td><asp:DropDownList ID="ddlSwipeOpt" runat="server"><asp:ListItem Value="">Select</asp:ListItem><asp:ListItem Value="All">All</asp:ListItem><asp:ListItem Value="Exists">Exists</asp:ListItem><asp:ListItem Value="NotExists">Not Exists</asp:ListItem></asp:DropDownList></td></tr>
        <tr><td><asp:Label ID="lblEmpSwipeCard" runat="server" /></td><td><asp:TextBox ID="txtSwipeCard" runat="server" /></td></tr>
        <tr><td><asp:Label ID="lblAdvanced" runat="server" /></td></tr>
        <tr><td><asp:Label ID="lblUserGroup" runat="server" /></td>
            <td><asp:DropDownList ID="ddl_UserGroup" runat="server" AppendDataBoundItems="true"><asp:ListItem Value="0">Select</asp:ListItem></asp:DropDownList></td>
            <td><asp:Label ID="lblLeavepolicy" runat="server" /></td>
            <td><asp:DropDownList ID="ddl_LeavePolicy" runat="server" AppendDataBoundItems="true"><asp:ListItem Value="0">Select</asp:ListItem></asp:DropDownList></td></tr>
        <tr><td><asp:Label ID="lbl_ReportingTo" runat="server" /></td>
            <td><asp:DropDownList ID="ddl_ReportingTo" runat="server" AppendDataBoundItems="true"><asp:ListItem Value="0">Select</asp:ListItem></asp:DropDownList></td>
            <td><asp:Label ID="lbl_LeaveSanctioninguthority" runat="server" /></td>
            <td><asp:DropDownList ID="ddl_LeaveSancAuthority" runat="server" AppendDataBoundItems="true"><asp:ListItem Value="0">Select</asp:ListItem></asp:DropDownList></td></tr>
        <tr><td colspan="4"><asp:CheckBox ID="chkboxRemind_PassVisa" runat="server" Text="Passport / Visa Reminder Config" /> <asp:TextBox ID="txtPassVisaRemindDays" runat="server" /></td></tr>
        <tr><td><asp:Label ID="lblTimePeriod" runat="server" /></td><td colspan="3"><asp:Label ID="lblDateFilter" runat="server" />
            <asp:RadioButton ID="rbCustom" runat="server" GroupName="DateFilter" Checked="true" />
            <asp:RadioButton ID="rbThisweek" runat="server" GroupName="DateFilter" />
            <asp:RadioButton ID="rbThisMonth" runat="server" GroupName="DateFilter" />
            <asp:RadioButton ID="rbpreviousweek" runat="server" GroupName="DateFilter" />
            <asp:RadioButton ID="rbpreviousMonth" runat="server" GroupName="DateFilter" /></td></tr>
        <tr><td><asp:Label ID="lblFrom" runat="server" /></td><td><asp:TextBox ID="txtFromDate" runat="server" /></td>
            <td><asp:Label ID="lblTo" runat="server" /></td><td><asp:TextBox ID="txtToDate" runat="server" /></td></tr>
        <tr><td colspan="4"><asp:CustomValidator ID="cvFromDate" runat="server" ControlToValidate="txtFromDate" OnServerValidate="ValidateFromDate" />
            <asp:CustomValidator ID="cvToDate" runat="server" ControlToValidate="txtToDate" OnServerValidate="ValidateToDate" />
            <asp:CustomValidator ID="cvCompareDate" runat="server" ControlToValidate="txtToDate" OnServerValidate="CompareDate" /></td></tr>
    </table>
    <asp:LinkButton ID="btn_View" runat="server" CommandName="View" OnClick="btn_View_Click" />
    <asp:LinkButton ID="btn_Export" runat="server" CommandName="Excel" OnClick="btn_View_Click" />
</asp:Content>

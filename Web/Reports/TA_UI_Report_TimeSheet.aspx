<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="TA_UI_Report_TimeSheet.aspx.cs" Inherits="Reports_TA_UI_Report_TimeSheet" MasterPageFile="~/App_Master/TimeCheck.master" %>
<%@ Register Src="~/UserControls/TA_uc_OrganizationLevels.ascx" TagName="OrganizationLevels" TagPrefix="uc" %>
<asp:Content ID="Content1" ContentPlaceHolderID="BodyContentPH" runat="server">
    <script type="text/javascript">
        function MaxLengthh() { }
        function SetAlertMessages() { }
        function SetAlertCheckDate() { }
        function GethiddenValue() { }
    </script>
    <asp:SiteMapPath ID="site" runat="server" Visible="false" />
    <asp:HiddenField ID="Hidden1" runat="server" />
    <asp:HiddenField ID="Hidden2" runat="server" />
    <asp:HiddenField ID="hdnReportFilters" runat="server" />
    <asp:HiddenField ID="hdnReportType1" runat="server" />
    <asp:HiddenField ID="hdnCompanyId1" runat="server" />
    <h3><asp:Label ID="lblLeavePolicyNotAllocated_Header" runat="server" /></h3>
    <asp:Label ID="lblFilter" runat="server" /> <asp:Label ID="Label1" runat="server" />
    <asp:UpdatePanel ID="upOrgLevel" runat="server"><ContentTemplate>
        <asp:PlaceHolder ID="PlaceHolderShiftAllocation" runat="server"><uc:OrganizationLevels ID="ucOrganizationLevel" runat="server" /></asp:PlaceHolder>
    </ContentTemplate></asp:UpdatePanel>
    <div id="divEmployeeDetails" runat="server">
    <table>
        <tr><td><asp:Label ID="lblEmployeeName" runat="server" /></td><td><asp:TextBox ID="txtEmployeeName" runat="server" /></td>
            <td><asp:Label ID="lblEmployeeId" runat="server" /></td><td><asp:TextBox ID="txtEmployeeId" runat="server" /></td></tr>
        <tr><td><asp:Label ID="lblEmpSwipe" runat="server" /></td><td><asp:TextBox ID="txtSwipeCard" runat="server" />
            <ajaxToolkit:AutoCompleteExtender ID="acSwipeCardNo" runat="server" TargetControlID="txtSwipeCard" /></td></tr>
    </table>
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
        <tr><td><span id="strlblStatus" runat="server"><asp:Label ID="lblStatus" runat="server" /></span></td>
            <td><asp:DropDownList ID="ddlManualEntryStatus" runat="server"><asp:ListItem Value="0">All</asp:ListItem><asp:ListItem Value="1">Pending</asp:ListItem><asp:ListItem Value="2">Forwarded</asp:ListItem><asp:ListItem Value="3">Approved</asp:ListItem><asp:ListItem Value="4">Rejected</asp:ListItem></asp:DropDownList></td></tr>
        <tr><td><asp:Label ID="lblTimePeriod" runat="server" /></td><td colspan="3"><asp:Label ID="lblDateFilter" runat="server" />
            <asp:RadioButton ID="rbCustom" runat="server" GroupName="DateFilter" Checked="true" />
            <asp:RadioButton ID="rbThisweek" runat="server" GroupName="DateFilter" />
            <asp:RadioButton ID="rbThisMonth" runat="server" GroupName="DateFilter" />
            <asp:RadioButton ID="rbpreviousweek" runat="server" GroupName="DateFilter" />
            <asp:RadioButton ID="rbpreviousMonth" runat="server" GroupName="DateFilter" /></td></tr>
        <tr><td><asp:Label ID="lblFrom" runat="server" /></td><td><asp:TextBox ID="txtFromDate" runat="server" />
                <asp:RequiredFieldValidator ID="reqFromDate" runat="server" ControlToValidate="txtFromDate" EnableClientScript="false" />
                <asp:CustomValidator ID="cus_FromDate" runat="server" ControlToValidate="txtFromDate" OnServerValidate="ValidateFromDate" /></td>
            <td><asp:Label ID="lblTo" runat="server" /></td><td><asp:TextBox ID="txtToDate" runat="server" />
                <asp:RequiredFieldValidator ID="reqToDate" runat="server" ControlToValidate="txtToDate" EnableClientScript="false" />
                <asp:CustomValidator ID="cus_ToDate" runat="server" ControlToValidate="txtToDate" OnServerValidate="ValidateToDate" />
                <asp:CustomValidator ID="cus_ComToDate" runat="server" ControlToValidate="txtToDate" OnServerValidate="CompareDate" /></td></tr>
        <tr><td colspan="4"><asp:RadioButton ID="rbtNormalReport" runat="server" GroupName="ReportKind" Checked="true" Text="Normal Report" />
            <asp:RadioButton ID="rbtGraphReport" runat="server" GroupName="ReportKind" Text="Graph Report" /></td></tr>
    </table>
    <asp:ValidationSummary ID="ValidationSummary1" runat="server" />
    <asp:LinkButton ID="btn_View" runat="server" OnClick="btn_View_Click" />
    <asp:LinkButton ID="btn_Export" runat="server" OnClick="btn_Export_Click" />
    <asp:Button ID="IDTest1" runat="server" Visible="false" />
</asp:Content>

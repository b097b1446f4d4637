<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="TA_UI_Report_LessHoursWorked.aspx.cs" Inherits="Reports_TA_UI_Report_LessHoursWorked" MasterPageFile="~/App_Master/TimeCheck.master" %>
<%@ Register Src="~/UserControls/TA_uc_OrganizationLevels.ascx" TagName="OrganizationLevels" TagPrefix="uc" %>
<asp:Content ID="Content1" ContentPlaceHolderID="BodyContentPH" runat="server">
    <script type="text/javascript">
        function MaxLengthh() { }
        function SetAlertMessages() { }
        function SetAlertCheckDate() { }
        function GethiddenValue() { }
    </script>
    <asp:SiteMapPath ID="site" runat="server" Visible="false" />
    <div id="conHeader" runat="server"><h3><asp:Label ID="lblLessHrsWorkedReports" runat="server" /></h3></div>
    <asp:UpdatePanel ID="upOrgLevel" runat="server"><ContentTemplate><asp:PlaceHolder ID="PlaceHolderLateEntry" runat="server"><uc:OrganizationLevels ID="ucOrganizationLevel" runat="server" /></asp:PlaceHolder></ContentTemplate></asp:UpdatePanel>
    <div id="divEmployeeDetails" runat="server"><asp:Label ID="lblEmployeeName" runat="server" /> <asp:TextBox ID="txtEmployeeName" runat="server" /> <asp:Label ID="lblEmployeeId" runat="server" /> <asp:TextBox ID="txtEmployeeId" runat="server" /></div>
    <asp:Label ID="lblFilter" runat="server" />
    <asp:Label ID="Label1" runat="server" />
    <asp:HiddenField ID="Hidden1" runat="server" />
    <asp:HiddenField ID="Hidden2" runat="server" />
    <asp:HiddenField ID="hdnReportFilters" runat="server" />
    <asp:HiddenField ID="hdnReportType1" runat="server" />
    <asp:HiddenField ID="hdnCompanyId1" runat="server" />
    <asp:Label ID="lblEmpCategory" runat="server" />
    <asp:DropDownList ID="ddlEmpCatagory" runat="server" AppendDataBoundItems="true"><asp:ListItem Value="0">Select</asp:ListItem></asp:DropDownList>
    <asp:Label ID="lblEmpType" runat="server" />
    <asp:DropDownList ID="ddlEmpType" runat="server" AppendDataBoundItems="true"><asp:ListItem Value="0">Select</asp:ListItem></asp:DropDownList>
    <asp:Label ID="lblDesignation" runat="server" />
    <asp:DropDownList ID="ddlDesignation" runat="server" AppendDataBoundItems="true"><asp:ListItem Value="0">All</asp:ListItem></asp:DropDownList>
    <asp:Label ID="lblGender" runat="server" />
    <asp:DropDownList ID="ddlGender" runat="server"><asp:ListItem Value="Both">Both</asp:ListItem><asp:ListItem Value="Male">Male</asp:ListItem><asp:ListItem Value="Female">Female</asp:ListItem></asp:DropDownList>
    <asp:Label ID="lblShift" runat="server" />
    <asp:DropDownList ID="ddlShift" runat="server" />
    <asp:RequiredFieldValidator ID="RequiredFieldValidator1" runat="server" ControlToValidate="ddlShift" EnableClientScript="false" />
    <asp:Label ID="lblReportType" runat="server" />
    <asp:RadioButton ID="rbtSummary" runat="server" GroupName="SummaryDetail" />
    <asp:RadioButton ID="rbtDetail" runat="server" GroupName="SummaryDetail" Checked="true" />
    <asp:Label ID="lblEmpSwipe" runat="server" />
    <asp:TextBox ID="txtSwipeCard" runat="server" />
    <ajaxToolkit:AutoCompleteExtender ID="acSwipeCardNo" runat="server" TargetControlID="txtSwipeCard" ServiceMethod="GetCompletionList" />
    <asp:RadioButton ID="rbtNormalReport" runat="server" GroupName="ReportKind" Checked="true" Text="Normal Report" />
    <asp:RadioButton ID="rbtGraphReport" runat="server" GroupName="ReportKind" Text="Graph Report" />
    <div id="divdateTime" runat="server">
        <asp:Label ID="lblDateFilter" runat="server" />
        <asp:RadioButton ID="rbCustom" runat="server" GroupName="DateFilter" Checked="true" />
        <asp:RadioButton ID="rbpreviousweek" runat="server" GroupName="DateFilter" />
        <asp:RadioButton ID="rbThisweek" runat="server" GroupName="DateFilter" />
        <asp:RadioButton ID="rbpreviousMonth" runat="server" GroupName="DateFilter" />
        <asp:RadioButton ID="rbThisMonth" runat="server" GroupName="DateFilter" />
        <asp:Label ID="lblTimePeriod" runat="server" />
        <asp:Label ID="lblFrom" runat="server" />
        <asp:TextBox ID="txtFromDate" runat="server" />
        <asp:RequiredFieldValidator ID="reqFromDate" runat="server" ControlToValidate="txtFromDate" EnableClientScript="false" />
        <asp:CustomValidator ID="cus_FromDate" runat="server" ControlToValidate="txtFromDate" OnServerValidate="ValidateFromDate" />
        <asp:Label ID="lblTo" runat="server" />
        <asp:TextBox ID="txtToDate" runat="server" />
        <asp:RequiredFieldValidator ID="reqToDate" runat="server" ControlToValidate="txtToDate" EnableClientScript="false" />
        <asp:CustomValidator ID="cus_ToDate" runat="server" ControlToValidate="txtToDate" OnServerValidate="ValidateToDate" />
        <asp:CustomValidator ID="cus_ComToDate" runat="server" ControlToValidate="txtToDate" OnServerValidate="CompareDate" />
    </div>
    <div id="trView" runat="server"><asp:LinkButton ID="btn_View" runat="server" OnClick="btn_View_Click" /> <asp:LinkButton ID="btn_Export" runat="server" OnClick="btn_Export_Click" /> <asp:Button ID="IDTest1" runat="server" /> <asp:ValidationSummary ID="ValidationSummary1" runat="server" /></div>
    <div id="trSave" runat="server"><asp:LinkButton ID="btnSave" runat="server" OnClick="btnSave_Click" /> <asp:LinkButton ID="btnBack" runat="server" OnClick="btnBack_Click" /></div>
</asp:Content>

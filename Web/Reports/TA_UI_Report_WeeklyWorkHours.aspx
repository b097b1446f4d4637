<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="TA_UI_Report_WeeklyWorkHours.aspx.cs" Inherits="ASP.Reports_TA_UI_Report_WeeklyWorkHours" MasterPageFile="~/App_Master/TimeCheck.master" %>
<%@ Register Assembly="AjaxControlToolkit" Namespace="AjaxControlToolkit" TagPrefix="ajaxToolkit" %>
<%@ Register Src="~/UserControls/TA_uc_OrganizationLevels.ascx" TagName="TA_uc_OrganizationLevels" TagPrefix="uc" %>
<asp:Content ID="Content1" ContentPlaceHolderID="BodyContentPH" runat="server">
    <asp:Label ID="lblWeeklyWorkHours" runat="server" />
    <asp:SiteMapPath ID="site" runat="server" Visible="false" />
    <div id="conHeader" runat="server"></div>
    <asp:Label ID="lblFilter" runat="server" />
    <asp:HiddenField ID="Hidden1" runat="server" />
    <asp:HiddenField ID="Hidden2" runat="server" />
    <asp:HiddenField ID="hdnReportFilters" runat="server" />
    <asp:HiddenField ID="hdnReportType1" runat="server" />
    <asp:HiddenField ID="hdnCompanyId1" runat="server" />
    <asp:Label ID="lblEmpSwipe" runat="server" />
    <asp:TextBox ID="txtSwipeCard" runat="server" />
    <asp:Label ID="lblEmployeeName" runat="server" />
    <asp:TextBox ID="txtEmployeeName" runat="server" />
    <asp:Label ID="lblEmployeeId" runat="server" />
    <asp:TextBox ID="txtEmployeeId" runat="server" />
    <asp:Label ID="lblEmpCategory" runat="server" />
    <asp:DropDownList ID="ddlEmpCatagory" runat="server" AppendDataBoundItems="true"><asp:ListItem Value="0">Select</asp:ListItem></asp:DropDownList>
    <asp:Label ID="lblEmpType" runat="server" />
    <asp:DropDownList ID="ddlEmpType" runat="server" AppendDataBoundItems="true"><asp:ListItem Value="0">Select</asp:ListItem></asp:DropDownList>
    <asp:Label ID="lblDesignation" runat="server" />
    <asp:DropDownList ID="ddlDesignation" runat="server" AppendDataBoundItems="true"><asp:ListItem Value="0">All</asp:ListItem></asp:DropDownList>
    <asp:Label ID="lblGender" runat="server" />
    <asp:DropDownList ID="ddlGender" runat="server"><asp:ListItem Value="Both">Both</asp:ListItem><asp:ListItem Value="Male">Male</asp:ListItem><asp:ListItem Value="Female">Female</asp:ListItem></asp:DropDownList>
    <div id="divEmployeeDetails" runat="server"></div>
    <asp:Label ID="lblReportType" runat="server" />
    <asp:RadioButton ID="rbtnSummaryReport" runat="server" GroupName="ReportView" />
    <asp:RadioButton ID="rbtnDetailedReport" runat="server" GroupName="ReportView" />
    <asp:Label ID="lblShift" runat="server" />
    <asp:DropDownList ID="ddlShift" runat="server" AppendDataBoundItems="true"></asp:DropDownList>
    <asp:RequiredFieldValidator ID="RequiredFieldValidator1" runat="server" ControlToValidate="ddlShift" EnableClientScript="false" />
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
    <asp:CustomValidator ID="cus_FromDate" runat="server" EnableClientScript="false" OnServerValidate="ValidateFromDate" />
    <asp:Label ID="lblTo" runat="server" />
    <asp:TextBox ID="txtToDate" runat="server" />
    <asp:CustomValidator ID="cus_ComToDate" runat="server" EnableClientScript="false" OnServerValidate="CompareDate" />
    <asp:RequiredFieldValidator ID="reqToDate" runat="server" ControlToValidate="txtToDate" EnableClientScript="false" />
    <div id="divdateTime" runat="server"></div>
    <asp:PlaceHolder ID="PlaceHolderCumulative" runat="server" />
    <asp:RadioButton ID="rbtNormalReport" runat="server" GroupName="ReportView" Checked="true" Text="Normal Report" />
    <asp:RadioButton ID="rbtGraphReport" runat="server" GroupName="ReportView" Text="Graph Report" />
    <asp:LinkButton ID="btn_View" runat="server" OnClick="btn_View_Click" />
    <asp:LinkButton ID="btn_Export" runat="server" OnClick="btn_Export_Click" />
    <asp:ValidationSummary ID="ValidationSummary1" runat="server" />
    <div id="trView" runat="server"></div>
    <asp:LinkButton ID="btnSave" runat="server" OnClick="btnSave_Click" />
    <asp:LinkButton ID="btnBack" runat="server" OnClick="btnBack_Click" />
    <asp:ValidationSummary ID="ValidationSummary2" runat="server" />
    <div id="trSave" runat="server"></div>
    <asp:CustomValidator ID="cvToDate" runat="server" EnableClientScript="false" OnServerValidate="ValidateToDate" />
    <asp:UpdatePanel ID="upOrgLevel" runat="server"><ContentTemplate>
    <uc:TA_uc_OrganizationLevels ID="TA_uc_OrgLevel_Filter" runat="server" />
    </ContentTemplate></asp:UpdatePanel>
    <ajaxToolkit:AutoCompleteExtender ID="acSwipeCardNo" runat="server" TargetControlID="txtSwipeCard" />
</asp:Content>

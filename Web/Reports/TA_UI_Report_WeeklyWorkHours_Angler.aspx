<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="TA_UI_Report_WeeklyWorkHours_Angler.aspx.cs" Inherits="Reports_TA_UI_Report_WeeklyWorkHours_Angler" MasterPageFile="~/App_Master/TimeCheck.master" %>
<%@ Register Src="~/UserControls/TA_uc_OrganizationLevels.ascx" TagName="TA_uc_OrganizationLevels" TagPrefix="uc" %>
<asp:Content ID="Content1" ContentPlaceHolderID="BodyContentPH" runat="server">
    <asp:Label ID="lblWeeklyWorkHours" runat="server" />
    <asp:SiteMapPath ID="site" runat="server" Visible="false" />
    <div id="conHeader" runat="server"></div>
    <asp:Label ID="lblFilter" runat="server" />
    <asp:HiddenField ID="Hidden1" runat="server" />
    <asp:Label ID="lblEmployeeName" runat="server" />
    <asp:TextBox ID="txtEmployeeName" runat="server" />
    <asp:Label ID="lblEmployeeId" runat="server" />
    <asp:TextBox ID="txtEmployeeId" runat="server" />
    <asp:Label ID="lblEmpCategory" runat="server" />
    <asp:DropDownList ID="ddlEmpCatagory" runat="server" AppendDataBoundItems="true"><asp:ListItem Value="0">Select</asp:ListItem></asp:DropDownList>
    <asp:Label ID="lblEmpType" runat="server" />
    <asp:DropDownList ID="ddlEmpType" runat="server" AppendDataBoundItems="true"><asp:ListItem Value="0">Select</asp:ListItem></asp:DropDownList>
    <div id="divEmployeeDetails" runat="server"></div>
    <asp:Label ID="lblTimePeriod" runat="server" />
    <asp:Label ID="lblFrom" runat="server" />
    <asp:TextBox ID="txtFromDate" runat="server" />
    <asp:RequiredFieldValidator ID="reqFromDate" runat="server" ControlToValidate="txtFromDate" EnableClientScript="false" />
    <asp:Label ID="lblTo" runat="server" />
    <asp:TextBox ID="txtToDate" runat="server" />
    <asp:CustomValidator ID="cus_ComToDate" runat="server" EnableClientScript="false" OnServerValidate="CompareDate" />
    <asp:RequiredFieldValidator ID="reqToDate" runat="server" ControlToValidate="txtToDate" EnableClientScript="false" />
    <asp:Label ID="lblShift" runat="server" />
    <asp:DropDownList ID="ddlShift" runat="server" AppendDataBoundItems="true"></asp:DropDownList>
    <asp:RequiredFieldValidator ID="RequiredFieldValidator1" runat="server" ControlToValidate="ddlShift" EnableClientScript="false" />
    <asp:Label ID="lblReportType" runat="server" />
    <asp:RadioButton ID="rbtnSummaryReport" runat="server" GroupName="ReportView" Text="Employee In Out Summary" />
    <asp:RadioButton ID="rbtnDetailedReport" runat="server" GroupName="ReportView" Checked="true" Text="Employee In Out Details" />
    <asp:Label ID="lblEmpSwipe" runat="server" />
    <asp:TextBox ID="txtSwipeCard" runat="server" />
    <asp:PlaceHolder ID="PlaceHolderLateEntry" runat="server" />
    <asp:LinkButton ID="btn_View" runat="server" OnClick="btn_View_Click" />
    <asp:ValidationSummary ID="ValidationSummary1" runat="server" />
    <asp:CustomValidator ID="cvFromDate" runat="server" EnableClientScript="false" OnServerValidate="ValidateFromDate" />
    <asp:CustomValidator ID="cvToDate" runat="server" EnableClientScript="false" OnServerValidate="ValidateToDate" />
    <asp:UpdatePanel ID="upOrgLevel" runat="server"><ContentTemplate>
    <uc:TA_uc_OrganizationLevels ID="ucOrganizationLevel" runat="server" />
    </ContentTemplate></asp:UpdatePanel>
</asp:Content>

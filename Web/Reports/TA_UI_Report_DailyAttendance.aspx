<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="TA_UI_Report_DailyAttendance.aspx.cs" Inherits="Reports_TA_UI_Report_DailyAttendance" MasterPageFile="~/App_Master/TimeCheck.master" %>
<%@ Register Src="~/UserControls/TA_uc_OrganizationLevels.ascx" TagName="TA_uc_OrganizationLevels" TagPrefix="uc" %>
<asp:Content ID="Content1" ContentPlaceHolderID="BodyContentPH" runat="server">
    <asp:Label ID="lblDailyAttendanceReport" runat="server" />
    <asp:SiteMapPath ID="site" runat="server" Visible="false" />
    <div id="conHeader" runat="server"></div>
    <asp:Label ID="lblFilter" runat="server" />
    <asp:Label ID="Label1" runat="server" />
    <asp:HiddenField ID="Hidden1" runat="server" />
    <asp:HiddenField ID="hdnReportFilters" runat="server" />
    <asp:HiddenField ID="hdnReportType1" runat="server" />
    <asp:HiddenField ID="hdnCompanyId1" runat="server" />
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
    <asp:Label ID="lblShift" runat="server" />
    <asp:DropDownList ID="ddlShift" runat="server" AppendDataBoundItems="true"></asp:DropDownList>
    <asp:Label ID="lblTimePeriod" runat="server" />
    <asp:Label ID="lblFrom" runat="server" />
    <asp:TextBox ID="txtFromDate" runat="server" />
    <asp:CustomValidator ID="cus_FromDate" runat="server" EnableClientScript="false" OnServerValidate="ValidateFromDate" />
    <asp:RequiredFieldValidator ID="reqFromDate" runat="server" ControlToValidate="txtFromDate" EnableClientScript="false" />
    <asp:Label ID="lblLocation" runat="server" />
    <asp:DropDownList ID="ddlLocation" runat="server" AppendDataBoundItems="true"><asp:ListItem Value="0">All</asp:ListItem></asp:DropDownList>
    <div id="divProduct" runat="server"></div>
    <asp:PlaceHolder ID="PlaceHolderMonthlyAttendance" runat="server" />
    <asp:LinkButton ID="btn_View" runat="server" OnClick="btn_View_Click" />
    <asp:LinkButton ID="btn_Export" runat="server" OnClick="btn_Export_Click" />
    <div id="trView" runat="server"></div>
    <asp:ValidationSummary ID="ValidationSummary1" runat="server" />
    <div id="trSave" runat="server"></div>
    <asp:UpdatePanel ID="upOrgLevel" runat="server"><ContentTemplate>
    <uc:TA_uc_OrganizationLevels ID="ucOrganizationLevel" runat="server" />
    </ContentTemplate></asp:UpdatePanel>
</asp:Content>

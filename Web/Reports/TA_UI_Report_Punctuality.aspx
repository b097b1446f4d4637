<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="TA_UI_Report_Punctuality.aspx.cs" Inherits="Reports_TA_UI_Report_Punctuality" MasterPageFile="~/App_Master/TimeCheck.master" %>
<%@ Register Src="~/UserControls/TA_uc_OrganizationLevels.ascx" TagName="TA_uc_OrganizationLevels" TagPrefix="uc" %>
<asp:Content ID="Content1" ContentPlaceHolderID="BodyContentPH" runat="server">
    <asp:SiteMapPath ID="site" runat="server" Visible="false" />
    <asp:HiddenField ID="Hidden1" runat="server" />
    <asp:HiddenField ID="hdnCompanyId1" runat="server" />
    <asp:HiddenField ID="hdnReportFilters" runat="server" />
    <div id="conHeader" runat="server"><h3><asp:Label ID="lblPunctualityReport" runat="server" /></h3></div>
    <asp:Label ID="lblFilter" runat="server" />
    <table>
        <tr><td colspan="2"><asp:PlaceHolder ID="PlaceHolderPuntuality" runat="server" /><uc:TA_uc_OrganizationLevels ID="ucOrganizationLevel" runat="server" /></td></tr>
        <tr><td colspan="2"><div id="divEmployeeDetails" runat="server"><table>
            <tr><td><asp:Label ID="lblEmployeeId" runat="server" /></td><td><asp:TextBox ID="txtEmployeeId" runat="server" /></td></tr>
            <tr><td><asp:Label ID="lblEmployeeName" runat="server" /></td><td><asp:TextBox ID="txtEmployeeName" runat="server" /></td></tr>
        </table></div></td></tr>
        <tr><td><asp:Label ID="lblEmpSwipe" runat="server" /></td><td><asp:TextBox ID="txtSwipeCard" runat="server" /></td></tr>
        <tr><td><asp:Label ID="lblEmpCategory" runat="server" /></td>
            <td><asp:DropDownList ID="ddlEmpCatagory" runat="server" AppendDataBoundItems="true"><asp:ListItem Value="0">Select</asp:ListItem></asp:DropDownList></td></tr>
        <tr><td><asp:Label ID="lblEmpType" runat="server" /></td>
            <td><asp:DropDownList ID="ddlEmpType" runat="server" AppendDataBoundItems="true"><asp:ListItem Value="0">Select</asp:ListItem></asp:DropDownList></td></tr>
        <tr><td><asp:Label ID="lblDesignation" runat="server" /></td>
            <td><asp:DropDownList ID="ddlDesignation" runat="server" AppendDataBoundItems="true"><asp:ListItem Value="0">All</asp:ListItem></asp:DropDownList></td></tr>
        <tr><td><asp:Label ID="lblGender" runat="server" /></td>
            <td><asp:DropDownList ID="ddlGender" runat="server"><asp:ListItem Value="Both">Both</asp:ListItem><asp:ListItem Value="Male">Male</asp:ListItem><asp:ListItem Value="Female">Female</asp:ListItem></asp:DropDownList></td></tr>
        <tr><td><asp:Label ID="lblShift" runat="server" /></td><td><asp:DropDownList ID="ddlShift" runat="server" AppendDataBoundItems="true"></asp:DropDownList>
            <asp:RequiredFieldValidator ID="RequiredFieldValidator1" runat="server" ControlToValidate="ddlShift" EnableClientScript="false" /></td></tr>
        <tr><td colspan="2"><div id="divdateTime" runat="server"><table>
            <tr><td><asp:Label ID="lblTimePeriod" runat="server" /></td><td><asp:Label ID="lblDateFilter" runat="server" />
                <asp:RadioButton ID="rbCustom" runat="server" GroupName="DateFilter" Checked="true" />
                <asp:RadioButton ID="rbThisweek" runat="server" GroupName="DateFilter" />
                <asp:RadioButton ID="rbThisMonth" runat="server" GroupName="DateFilter" />
                <asp:RadioButton ID="rbpreviousweek" runat="server" GroupName="DateFilter" />
                <asp:RadioButton ID="rbpreviousMonth" runat="server" GroupName="DateFilter" /></td></tr>
            <tr><td><asp:Label ID="lblFrom" runat="server" /></td><td><asp:TextBox ID="txtFromDate" runat="server" />
                <asp:RequiredFieldValidator ID="reqFromDate" runat="server" ControlToValidate="txtFromDate" EnableClientScript="false" />
                <asp:CustomValidator ID="cvFromDate" runat="server" EnableClientScript="false" OnServerValidate="ValidateFromDate" /></td></tr>
            <tr><td><asp:Label ID="lblTo" runat="server" /></td><td><asp:TextBox ID="txtToDate" runat="server" />
                <asp:RequiredFieldValidator ID="reqToDate" runat="server" ControlToValidate="txtToDate" EnableClientScript="false" />
                <asp:CustomValidator ID="cvToDate" runat="server" EnableClientScript="false" OnServerValidate="ValidateToDate" />
                <asp:CustomValidator ID="cvCompareDate" runat="server" EnableClientScript="false" OnServerValidate="CompareDate" /></td></tr>
        </table></div></td></tr>
    </table>
    <div id="trView">
        <asp:RadioButton ID="rbtNormalReport" runat="server" GroupName="ReportView" Checked="true" />
        <asp:RadioButton ID="rbtGraphReport" runat="server" GroupName="ReportView" />
        <asp:LinkButton ID="btn_View" runat="server" OnClick="btn_View_Click" />
        <asp:LinkButton ID="btn_Export" runat="server" OnClick="btn_Export_Click" />
    </div>
    <div id="trSave">
        <asp:LinkButton ID="btnSave" runat="server" OnClick="btnSave_Click" />
        <asp:LinkButton ID="btnBack" runat="server" OnClick="btnBack_Click" />
    </div>
</asp:Content>

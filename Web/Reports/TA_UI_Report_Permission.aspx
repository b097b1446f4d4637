<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="TA_UI_Report_Permission.aspx.cs" Inherits="Reports_TA_UI_Report_Permission" MasterPageFile="~/App_Master/TimeCheck.master" %>
<%@ Register Src="~/UserControls/TA_uc_OrganizationLevels.ascx" TagName="TA_uc_OrganizationLevels" TagPrefix="uc" %>
<asp:Content ID="Content1" ContentPlaceHolderID="BodyContentPH" runat="server">
    <asp:HiddenField ID="Hidden1" runat="server" />
    <asp:LinkButton ID="IDTest1" runat="server" OnClick="IDTest1_Click" />
    <asp:PlaceHolder ID="PlaceHolderPermission" runat="server" />
    <asp:LinkButton ID="btnBack" runat="server" OnClick="btnBack_Click" />
    <asp:LinkButton ID="btnSave" runat="server" OnClick="btnSave_Click" />
    <asp:LinkButton ID="btn_Export" runat="server" OnClick="btn_Export_Click" />
    <asp:LinkButton ID="btn_View" runat="server" OnClick="btn_View_Click" />
    <div id="conHeader" runat="server"></div>
    <asp:DropDownList ID="ddlDesignation" runat="server" AppendDataBoundItems="true"><asp:ListItem Value="0">All</asp:ListItem></asp:DropDownList>
    <asp:DropDownList ID="ddlEmpCatagory" runat="server" AppendDataBoundItems="true"><asp:ListItem Value="0">Select</asp:ListItem></asp:DropDownList>
    <asp:DropDownList ID="ddlEmpType" runat="server" AppendDataBoundItems="true"><asp:ListItem Value="0">Select</asp:ListItem></asp:DropDownList>
    <asp:DropDownList ID="ddlGender" runat="server"><asp:ListItem Value="Both">Both</asp:ListItem><asp:ListItem Value="Male">Male</asp:ListItem><asp:ListItem Value="Female">Female</asp:ListItem></asp:DropDownList>
    <asp:DropDownList ID="ddlStatus" runat="server"><asp:ListItem Value="All">All</asp:ListItem><asp:ListItem Value="Approved">Approved</asp:ListItem><asp:ListItem Value="Forwarded">Forwarded</asp:ListItem><asp:ListItem Value="Pending">Pending</asp:ListItem><asp:ListItem Value="Rejected">Rejected</asp:ListItem></asp:DropDownList>
    <div id="divEmployeeDetails" runat="server"></div>
    <div id="divdateTime" runat="server"></div>
    <asp:HiddenField ID="hdnCompanyId1" runat="server" />
    <asp:HiddenField ID="hdnReportFilters" runat="server" />
    <asp:Label ID="lblDateFilter" runat="server" />
    <asp:Label ID="lblDesignation" runat="server" />
    <asp:Label ID="lblEmpCategory" runat="server" />
    <asp:Label ID="lblEmpSwipe" runat="server" />
    <asp:Label ID="lblEmpType" runat="server" />
    <asp:Label ID="lblEmployeeId" runat="server" />
    <asp:Label ID="lblEmployeeName" runat="server" />
    <asp:Label ID="lblFrom" runat="server" />
    <asp:Label ID="lblGender" runat="server" />
    <asp:Label ID="lblPermissionReport" runat="server" />
    <asp:Label ID="lblStatus" runat="server" />
    <asp:Label ID="lblTimePeriod" runat="server" />
    <asp:Label ID="lblTo" runat="server" />
    <asp:Label ID="lbl_Filters" runat="server" />
    <asp:RadioButton ID="rbCustom" runat="server" GroupName="DateFilter" Checked="true" />
    <asp:RadioButton ID="rbThisMonth" runat="server" GroupName="DateFilter" />
    <asp:RadioButton ID="rbThisweek" runat="server" GroupName="DateFilter" />
    <asp:RadioButton ID="rbpreviousMonth" runat="server" GroupName="DateFilter" />
    <asp:RadioButton ID="rbpreviousweek" runat="server" GroupName="DateFilter" />
    <asp:RequiredFieldValidator ID="reqFromDate" runat="server" ControlToValidate="txtFromDate" EnableClientScript="false" />
    <asp:RequiredFieldValidator ID="reqToDate" runat="server" ControlToValidate="txtToDate" EnableClientScript="false" />
    <asp:SiteMapPath ID="site" runat="server" Visible="false" />
    <asp:Label ID="strlblStatus" runat="server" />
    <div id="trSave" runat="server"></div>
    <div id="trView" runat="server"></div>
    <asp:TextBox ID="txtEmployeeId" runat="server" />
    <asp:TextBox ID="txtEmployeeName" runat="server" />
    <asp:TextBox ID="txtFromDate" runat="server" />
    <asp:TextBox ID="txtSwipeCard" runat="server" />
    <asp:TextBox ID="txtToDate" runat="server" />
    <uc:TA_uc_OrganizationLevels ID="ucOrganizationLevel" runat="server" />
    <asp:CustomValidator ID="cvFromDate" runat="server" EnableClientScript="false" OnServerValidate="ValidateFromDate" />
    <asp:CustomValidator ID="cvToDate" runat="server" EnableClientScript="false" OnServerValidate="ValidateToDate" />
    <asp:CustomValidator ID="cvCompareDate" runat="server" EnableClientScript="false" OnServerValidate="CompareDate" />
</asp:Content>

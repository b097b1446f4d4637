<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="TA_UI_Report_RawData.aspx.cs" Inherits="Reports_TA_UI_Report_RawData" MasterPageFile="~/App_Master/TimeCheck.master" %>
<%@ Register Src="~/UserControls/TA_uc_OrganizationLevels.ascx" TagName="OrgLevels" TagPrefix="uc" %>
<%@ Register Assembly="AjaxControlToolkit" Namespace="AjaxControlToolkit" TagPrefix="ajaxToolkit" %>
<asp:Content ID="Content1" ContentPlaceHolderID="BodyContentPH" runat="server">
    <script type="text/javascript">
        function MaxLengthh() { }
        function SetAlertMessages() { }
        function SetAlertCheckDate() { }
        function GethiddenValue() { }
    </script>
    <asp:Label ID="lblRawData" runat="server" />
    <asp:SiteMapPath ID="site" runat="server" Visible="false" />
    <div id="conHeader" runat="server"></div>
    <asp:Label ID="lblFilter" runat="server" />
    <asp:Label ID="Label1" runat="server" />
    <asp:HiddenField ID="Hidden1" runat="server" />
    <asp:HiddenField ID="Hidden2" runat="server" />
    <asp:HiddenField ID="hdnReportFilters" runat="server" />
    <asp:HiddenField ID="hdnReportType1" runat="server" />
    <asp:HiddenField ID="hdnCompanyId1" runat="server" />
    <asp:Label ID="lblEmpSwipe" runat="server" />
    <asp:TextBox ID="txtSwipeCard" runat="server" />
    <ajaxToolkit:AutoCompleteExtender ID="acSwipeCardNo" runat="server" TargetControlID="txtSwipeCard" ServicePath="" ServiceMethod="x" />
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
    <asp:DropDownList ID="ddlGender" runat="server" AppendDataBoundItems="true"><asp:ListItem Value="Both">Both</asp:ListItem><asp:ListItem Value="Male">Male</asp:ListItem><asp:ListItem Value="Female">Female</asp:ListItem></asp:DropDownList>
    <div id="divEmployeeDetails" runat="server"></div>
    <asp:Label ID="lblReportType" runat="server" />
    <asp:RadioButtonList ID="rblReportType" runat="server" RepeatDirection="Horizontal"><asp:ListItem Value="1" Selected="True">Recent</asp:ListItem><asp:ListItem Value="0">Detailed</asp:ListItem></asp:RadioButtonList>
    <asp:Label ID="lblDeviceIds" runat="server" />
    <asp:DropDownList ID="ddlDeviceIds" runat="server" AppendDataBoundItems="true"><asp:ListItem Value="All">All</asp:ListItem></asp:DropDownList>
    <asp:Label ID="lbl_ProcessType" runat="server" />
    <asp:RadioButtonList ID="rblProcessType" runat="server" RepeatDirection="Horizontal"><asp:ListItem Value="0" Selected="True">0</asp:ListItem><asp:ListItem Value="1">1</asp:ListItem><asp:ListItem Value="2">2</asp:ListItem></asp:RadioButtonList>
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
    <asp:Label ID="lblTo" runat="server" />
    <asp:TextBox ID="txtToDate" runat="server" />
    <asp:RequiredFieldValidator ID="reqToDate" runat="server" ControlToValidate="txtToDate" EnableClientScript="false" />
    <div id="divdateTime" runat="server"></div>
    <uc:OrgLevels ID="ucOrganizationLevel" runat="server" />
    <asp:PlaceHolder ID="PlaceHolderRawData" runat="server"></asp:PlaceHolder>
    <asp:UpdatePanel ID="upOrgLevel" runat="server"><ContentTemplate></ContentTemplate></asp:UpdatePanel>
    <asp:RadioButton ID="rbtNormalReport" runat="server" Text="Normal Report" />
    <asp:RadioButton ID="rbtGraphReport" runat="server" Text="Graph Report" />
    <asp:LinkButton ID="btn_View" runat="server" CommandName="View" OnClick="btn_View_Click" />
    <asp:LinkButton ID="btn_Export" runat="server" CommandName="Excel" OnClick="btn_Export_Click" />
    <asp:Button ID="IDTest1" runat="server" />
    <asp:ValidationSummary ID="ValidationSummary1" runat="server" ShowMessageBox="true" ShowSummary="false" />
    <div id="trView" runat="server"></div>
    <asp:LinkButton ID="btnSave" runat="server" OnClick="btnSave_Click" />
    <asp:LinkButton ID="btnBack" runat="server" OnClick="btnBack_Click" />
    <asp:ValidationSummary ID="ValidationSummary2" runat="server" ShowMessageBox="true" ShowSummary="false" />
    <div id="trSave" runat="server"></div>
    <asp:CustomValidator ID="cus_FromDate" runat="server" ControlToValidate="txtFromDate" OnServerValidate="ValidateFromDate" />
    <asp:CustomValidator ID="cus_ToDate" runat="server" ControlToValidate="txtToDate" />
    <asp:CustomValidator ID="cus_ComToDate" runat="server" ControlToValidate="txtToDate" OnServerValidate="CompareDate" />
</asp:Content>

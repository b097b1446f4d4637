<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="TA_UI_Report_Discrepancy.aspx.cs" Inherits="Reports_TA_UI_Report_Discrepancy" MasterPageFile="~/App_Master/TimeCheck.master" %>
<%@ Register Src="~/UserControls/TA_uc_OrgLevelFilter_Updated_WithoutMandatory.ascx" TagName="OrgLevelFilter" TagPrefix="uc" %>
<asp:Content ID="Content1" ContentPlaceHolderID="BodyContentPH" runat="server">
    <script type="text/javascript">
        function MaxLengthh() { }
        function SetAlertMessages() { }
        function SetAlertCheckDate() { }
    </script>
    <asp:DropDownList ID="ddlShift" runat="server" />
    <asp:DropDownList ID="ddlEmpCatagory" runat="server" AppendDataBoundItems="true"><asp:ListItem Value="0">Select</asp:ListItem></asp:DropDownList>
    <asp:DropDownList ID="ddlEmpType" runat="server" AppendDataBoundItems="true"><asp:ListItem Value="0">Select</asp:ListItem></asp:DropDownList>
    <asp:DropDownList ID="ddlDesignation" runat="server" AppendDataBoundItems="true"><asp:ListItem Value="0">All</asp:ListItem></asp:DropDownList>
    <asp:DropDownList ID="ddlGender" runat="server" ><asp:ListItem Value="Both">Both</asp:ListItem><asp:ListItem Value="Male">Male</asp:ListItem><asp:ListItem Value="Female">Female</asp:ListItem></asp:DropDownList>
    <div id="divdateTime" runat="server"></div>
    <div id="trView" runat="server"></div>
    <div id="trSave" runat="server"></div>
    <asp:LinkButton ID="IDTest1" runat="server" Text="IDTest1" OnClick="IDTest1_Click" />
    <asp:HiddenField ID="Hidden1" runat="server" />
    <asp:TextBox ID="txtFromDate" runat="server" />
    <asp:TextBox ID="txtToDate" runat="server" />
    <div id="divEmployeeDetails" runat="server">
    <asp:PlaceHolder ID="PlaceHolderDiscrepancy" runat="server">
    <asp:Label ID="lblEmployeeName" runat="server" />
    <asp:TextBox ID="txtEmployeeName" runat="server" />
    <asp:Label ID="lblEmployeeId" runat="server" />
    <asp:TextBox ID="txtEmployeeId" runat="server" />
    </asp:PlaceHolder>
    </div>
    <asp:Label ID="lblEmpSwipe" runat="server" />
    <asp:TextBox ID="txtSwipeCard" runat="server" />
    <div id="conHeader" runat="server"></div>
    <asp:SiteMapPath ID="site" runat="server" Visible="false" />
    <asp:Label ID="lblFilter" runat="server" />
    <asp:LinkButton ID="btn_View" runat="server" Text="btn_View" OnClick="btn_View_Click" />
    <asp:Label ID="lblDiscrepancyReport" runat="server" />
    <asp:Label ID="lblEmpCategory" runat="server" />
    <asp:Label ID="lblEmpType" runat="server" />
    <asp:Label ID="lblTimePeriod" runat="server" />
    <asp:Label ID="lblFrom" runat="server" />
    <asp:Label ID="lblTo" runat="server" />
    <asp:RequiredFieldValidator ID="reqFromDate" runat="server" ControlToValidate="txtFromDate" EnableClientScript="false" />
    <asp:RequiredFieldValidator ID="reqToDate" runat="server" ControlToValidate="txtToDate" EnableClientScript="false" />
    <asp:Label ID="lblShift" runat="server" />
    <asp:Label ID="lblDesignation" runat="server" />
    <asp:Label ID="lblGender" runat="server" />
    <asp:LinkButton ID="btnSave" runat="server" Text="btnSave" OnClick="btnSave_Click" />
    <asp:LinkButton ID="btnBack" runat="server" Text="btnBack" />
    <asp:Label ID="lblDateFilter" runat="server" />
    <asp:LinkButton ID="btn_Export" runat="server" Text="btn_Export" OnClick="btn_Export_Click" />
    <asp:RadioButton ID="rbCustom" runat="server" GroupName="DateFilter" Checked="true" />
    <asp:RadioButton ID="rbpreviousMonth" runat="server" GroupName="DateFilter" />
    <asp:RadioButton ID="rbpreviousweek" runat="server" GroupName="DateFilter" />
    <asp:RadioButton ID="rbThisMonth" runat="server" GroupName="DateFilter" />
    <asp:RadioButton ID="rbThisweek" runat="server" GroupName="DateFilter" />
    <asp:RadioButton ID="rbtNormalReport" runat="server" GroupName="ReportType" Checked="true" />
    <asp:RadioButton ID="rbtGraphReport" runat="server" GroupName="ReportType" />
    <asp:HiddenField ID="hdnReportFilters" runat="server" />
    <uc:OrgLevelFilter ID="ucOrganizationLevel" runat="server" />
    <asp:HiddenField ID="hdnCompanyId1" runat="server" />
</asp:Content>

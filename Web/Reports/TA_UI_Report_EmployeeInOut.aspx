<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="TA_UI_Report_EmployeeInOut.aspx.cs" Inherits="Reports_TA_UI_Report_EmployeeInOut" MasterPageFile="~/App_Master/TimeCheck.master" %>
<%@ Register Assembly="DevExpress.Web" Namespace="DevExpress.Web" TagPrefix="dx" %>
<%@ Register Src="~/UserControls/TA_uc_OrganizationLevels.ascx" TagName="OrgLevels" TagPrefix="uc" %>
<asp:Content ID="Content1" ContentPlaceHolderID="BodyContentPH" runat="server">
    <script type="text/javascript">
        function MaxLengthh() { }
        function SetAlertMessages() { }
        function SetAlertCheckDate() { }
    </script>
    <dx:ASPxGridViewExporter ID="ASPxGridViewExporter1" runat="server" GridViewID="gvData" />
    <dx:ASPxGridViewExporter ID="ASPxgve2" runat="server" GridViewID="gvDataDetailed" />
    <asp:HiddenField ID="Hidden1" runat="server" />
    <asp:PlaceHolder ID="PlaceHolderDetailedAttendance" runat="server"></asp:PlaceHolder>
    <asp:LinkButton ID="btnBack" runat="server" OnClick="btnBack_Click" />
    <asp:LinkButton ID="btnCustWindow" runat="server" />
    <asp:LinkButton ID="btnSave" runat="server" OnClick="btnSave_Click" />
    <asp:LinkButton ID="btn_Export" runat="server" CommandName="Excel" OnClick="btn_Export_Click" />
    <asp:LinkButton ID="btn_View" runat="server" CommandName="View" OnClick="btn_View_Click" />
    <div id="conHeader" runat="server"></div>
    <asp:DropDownList ID="ddlDesignation" runat="server" AppendDataBoundItems="true"><asp:ListItem Value="0">All</asp:ListItem></asp:DropDownList>
    <asp:DropDownList ID="ddlEmpCatagory" runat="server" AppendDataBoundItems="true"><asp:ListItem Value="0">Select</asp:ListItem></asp:DropDownList>
    <asp:DropDownList ID="ddlEmpType" runat="server" AppendDataBoundItems="true"><asp:ListItem Value="0">Select</asp:ListItem></asp:DropDownList>
    <asp:DropDownList ID="ddlGender" runat="server" AppendDataBoundItems="true"><asp:ListItem Value="Both">Both</asp:ListItem><asp:ListItem Value="Male">Male</asp:ListItem><asp:ListItem Value="Female">Female</asp:ListItem></asp:DropDownList>
    <asp:DropDownList ID="ddlMonth" runat="server" AppendDataBoundItems="true"></asp:DropDownList>
    <asp:DropDownList ID="ddlReportBy" runat="server" AppendDataBoundItems="true"></asp:DropDownList>
    <asp:DropDownList ID="ddlYear" runat="server" AppendDataBoundItems="true"></asp:DropDownList>
    <div id="divEmployeeDetails" runat="server"></div>
    <div id="divdateTime" runat="server"></div>
    <dx:ASPxGridView ID="gvData" runat="server"></dx:ASPxGridView>
    <dx:ASPxGridView ID="gvDataDetailed" runat="server" OnHtmlRowCreated="gvDataDetailed_HtmlRowCreated"></dx:ASPxGridView>
    <asp:HiddenField ID="hdnCompanyId1" runat="server" />
    <asp:HiddenField ID="hdnReportFilters" runat="server" />
    <asp:Label ID="lblDateFilter" runat="server" />
    <asp:Label ID="lblDesignation" runat="server" />
    <asp:Label ID="lblEmpCategory" runat="server" />
    <asp:Label ID="lblEmpSwipe" runat="server" />
    <asp:Label ID="lblEmpType" runat="server" />
    <asp:Label ID="lblEmployeeId" runat="server" />
    <asp:Label ID="lblEmployeeName" runat="server" />
    <asp:Label ID="lblFilter" runat="server" />
    <asp:Label ID="lblFrom" runat="server" />
    <asp:Label ID="lblGender" runat="server" />
    <asp:Label ID="lblReport" runat="server" />
    <asp:Label ID="lblReportType" runat="server" />
    <asp:Label ID="lblTimePeriod" runat="server" />
    <asp:Label ID="lblTo" runat="server" />
    <asp:Label ID="lblreportby" runat="server" />
    <asp:LinkButton ID="lnbtnClear" runat="server" OnClick="lnbtnClear_Click" />
    <asp:LinkButton ID="lnkbtnGrid" runat="server" OnClick="lnkbtnGrid_Click" />
    <asp:LinkButton ID="lnkbtnpdf" runat="server" CommandName="PDF" OnClick="btnExport_Click" />
    <asp:LinkButton ID="lnktbnexcel" runat="server" CommandName="Excel" OnClick="btnExport_Click" />
    <asp:RadioButton ID="rbCustom" runat="server" GroupName="DateFilter" Checked="true" />
    <asp:RadioButtonList ID="rbReportType" runat="server" RepeatDirection="Horizontal" AutoPostBack="true" OnSelectedIndexChanged="rbReportType_SelectedIndexChanged"><asp:ListItem Value="0" Selected="True">0</asp:ListItem><asp:ListItem Value="1">1</asp:ListItem></asp:RadioButtonList>
    <asp:RadioButton ID="rbThisMonth" runat="server" GroupName="DateFilter" />
    <asp:RadioButton ID="rbThisweek" runat="server" GroupName="DateFilter" />
    <asp:RadioButton ID="rbpreviousMonth" runat="server" GroupName="DateFilter" />
    <asp:RadioButton ID="rbpreviousweek" runat="server" GroupName="DateFilter" />
    <asp:SiteMapPath ID="site" runat="server" Visible="false" />
    <div id="trSave" runat="server"></div>
    <div id="trView" runat="server"></div>
    <asp:TextBox ID="txtEmployeeId" runat="server" />
    <asp:TextBox ID="txtEmployeeName" runat="server" />
    <asp:TextBox ID="txtFromDate" runat="server" />
    <asp:TextBox ID="txtSwipeCard" runat="server" />
    <asp:TextBox ID="txtToDate" runat="server" />
    <uc:OrgLevels ID="ucOrganizationLevel" runat="server" />
</asp:Content>

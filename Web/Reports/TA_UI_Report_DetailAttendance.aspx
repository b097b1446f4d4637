<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="TA_UI_Report_DetailAttendance.aspx.cs" Inherits="Reports_TA_UI_Report_DetailAttendance" MasterPageFile="~/App_Master/TimeCheck.master" %>
<%@ Register Assembly="DevExpress.Web" Namespace="DevExpress.Web" TagPrefix="dx" %>
<asp:Content ID="Content1" ContentPlaceHolderID="BodyContentPH" runat="server">
    <dx:ASPxGridViewExporter ID="ASPxGridViewExporter1" runat="server" GridViewID="gvData" />
    <asp:HiddenField ID="Hidden1" runat="server" />
    <asp:PlaceHolder ID="PlaceHolderDetailedAttendance" runat="server" />
    <asp:LinkButton ID="btnBack" runat="server" OnClick="btnBack_Click" />
    <asp:LinkButton ID="btnCustWindow" runat="server" />
    <asp:LinkButton ID="btnSave" runat="server" OnClick="btnSave_Click" />
    <asp:LinkButton ID="btn_EporttoXML" runat="server" />
    <asp:LinkButton ID="btn_Export" runat="server" OnClick="btn_Export_Click" />
    <asp:LinkButton ID="btn_View" runat="server" OnClick="btn_View_Click" />
    <div id="conHeader" runat="server"></div>
    <asp:DropDownList ID="ddlDesignation" runat="server" AppendDataBoundItems="true"><asp:ListItem Value="0">All</asp:ListItem></asp:DropDownList>
    <asp:DropDownList ID="ddlEmpCatagory" runat="server" AppendDataBoundItems="true"><asp:ListItem Value="0">Select</asp:ListItem></asp:DropDownList>
    <asp:DropDownList ID="ddlEmpType" runat="server" AppendDataBoundItems="true"><asp:ListItem Value="0">Select</asp:ListItem></asp:DropDownList>
    <asp:DropDownList ID="ddlGender" runat="server"><asp:ListItem Value="Both">Both</asp:ListItem><asp:ListItem Value="Male">Male</asp:ListItem><asp:ListItem Value="Female">Female</asp:ListItem></asp:DropDownList>
    <div id="divEmployeeDetails" runat="server"></div>
    <div id="divdateTime" runat="server"></div>
    <dx:ASPxGridView ID="gvData" runat="server" OnCustomCallback="gvData_CustomCallback" />
    <asp:HiddenField ID="hdnReportFilters" runat="server" />
    <asp:Label ID="lblDateFilter" runat="server" />
    <asp:Label ID="lblDesignation" runat="server" />
    <asp:Label ID="lblDetailedAttendanceReport" runat="server" />
    <asp:Label ID="lblEmpCategory" runat="server" />
    <asp:Label ID="lblEmpSwipe" runat="server" />
    <asp:Label ID="lblEmpType" runat="server" />
    <asp:Label ID="lblEmployeeId" runat="server" />
    <asp:Label ID="lblEmployeeName" runat="server" />
    <asp:Label ID="lblFilter" runat="server" />
    <asp:Label ID="lblFrom" runat="server" />
    <asp:Label ID="lblGender" runat="server" />
    <asp:Label ID="lblTimePeriod" runat="server" />
    <asp:Label ID="lblTo" runat="server" />
    <asp:Label ID="lblmanual" runat="server" />
    <asp:LinkButton ID="lnbtnClear" runat="server" OnClick="lnbtnClear_Click" />
    <asp:LinkButton ID="lnkbtnCollapse" runat="server" />
    <asp:LinkButton ID="lnkbtnExpand" runat="server" />
    <asp:LinkButton ID="lnkbtnpdf" runat="server" />
    <asp:LinkButton ID="lnktbnexcel" runat="server" />
    <asp:RadioButton ID="rbCustom" runat="server" GroupName="DateFilter" Checked="true" />
    <asp:RadioButton ID="rbThisMonth" runat="server" GroupName="DateFilter" />
    <asp:RadioButton ID="rbThisweek" runat="server" GroupName="DateFilter" />
    <asp:RadioButton ID="rbpreviousMonth" runat="server" GroupName="DateFilter" />
    <asp:RadioButton ID="rbpreviousweek" runat="server" GroupName="DateFilter" />
    <asp:RadioButton ID="rbtNormalReport" runat="server" GroupName="ReportView" Checked="true" />
    <asp:RequiredFieldValidator ID="reqFromDate" runat="server" ControlToValidate="txtFromDate" EnableClientScript="false" />
    <asp:RequiredFieldValidator ID="reqToDate" runat="server" ControlToValidate="txtToDate" EnableClientScript="false" />
    <asp:SiteMapPath ID="site" runat="server" Visible="false" />
    <div id="trSave" runat="server"></div>
    <div id="trView" runat="server"></div>
    <asp:TextBox ID="txtEmpId" runat="server" />
    <asp:TextBox ID="txtEmployeeName" runat="server" />
    <asp:TextBox ID="txtFromDate" runat="server" />
    <asp:TextBox ID="txtSwipeCard" runat="server" />
    <asp:TextBox ID="txtToDate" runat="server" />
    <asp:CustomValidator ID="cvFromDate" runat="server" EnableClientScript="false" OnServerValidate="ValidateFromDate" />
    <asp:CustomValidator ID="cvToDate" runat="server" EnableClientScript="false" OnServerValidate="ValidateToDate" />
    <asp:CustomValidator ID="cvCompareDate" runat="server" EnableClientScript="false" OnServerValidate="CompareDate" />
</asp:Content>

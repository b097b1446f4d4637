<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="TA_UI_Report_DailyWagesDeduction.aspx.cs" Inherits="Reports_TA_UI_Report_DailyWagesDeduction" MasterPageFile="~/App_Master/TimeCheck.master" %>
<asp:Content ID="Content1" ContentPlaceHolderID="BodyContentPH" runat="server">
    <asp:HiddenField ID="Hidden1" runat="server" />
    <asp:PlaceHolder ID="PlaceHolderMonthlyAttendance" runat="server" />
    <asp:LinkButton ID="btn_Export" runat="server" OnClick="btn_Export_Click" />
    <asp:LinkButton ID="btn_View" runat="server" OnClick="btn_View_Click" />
    <div id="conHeader" runat="server"></div>
    <asp:DropDownList ID="ddlDesignation" runat="server" AppendDataBoundItems="true"><asp:ListItem Value="0">All</asp:ListItem></asp:DropDownList>
    <asp:DropDownList ID="ddlEmpCatagory" runat="server" AppendDataBoundItems="true"><asp:ListItem Value="0">Select</asp:ListItem></asp:DropDownList>
    <asp:DropDownList ID="ddlEmpType" runat="server" AppendDataBoundItems="true"><asp:ListItem Value="0">Select</asp:ListItem></asp:DropDownList>
    <asp:DropDownList ID="ddlGender" runat="server"><asp:ListItem Value="Both">Both</asp:ListItem><asp:ListItem Value="Male">Male</asp:ListItem><asp:ListItem Value="Female">Female</asp:ListItem></asp:DropDownList>
    <asp:DropDownList ID="ddlShift" runat="server" AppendDataBoundItems="true"></asp:DropDownList>
    <div id="divEmployeeDetails" runat="server"></div>
    <div id="divdateTime" runat="server"></div>
    <asp:HiddenField ID="hdnReportFilters" runat="server" />
    <asp:Label ID="lblDateFilter" runat="server" />
    <asp:Label ID="lblDesignation" runat="server" />
    <asp:Label ID="lblEmpCategory" runat="server" />
    <asp:Label ID="lblEmpType" runat="server" />
    <asp:Label ID="lblEmployeeId" runat="server" />
    <asp:Label ID="lblEmployeeName" runat="server" />
    <asp:Label ID="lblFilter" runat="server" />
    <asp:Label ID="lblFrom" runat="server" />
    <asp:Label ID="lblGender" runat="server" />
    <asp:Label ID="lblMonthlyAttendanceReport" runat="server" />
    <asp:Label ID="lblReportType" runat="server" />
    <asp:Label ID="lblShift" runat="server" />
    <asp:Label ID="lblTimePeriod" runat="server" />
    <asp:Label ID="lblTo" runat="server" />
    <asp:RadioButton ID="rbCustom" runat="server" GroupName="DateFilter" Checked="true" />
    <asp:RadioButtonList ID="rbReportType" runat="server"><asp:ListItem Value="0" Selected="true">0</asp:ListItem><asp:ListItem Value="1">1</asp:ListItem></asp:RadioButtonList>
    <asp:RadioButton ID="rbThisMonth" runat="server" GroupName="DateFilter" />
    <asp:RadioButton ID="rbThisweek" runat="server" GroupName="DateFilter" />
    <asp:RadioButton ID="rbpreviousMonth" runat="server" GroupName="DateFilter" />
    <asp:RadioButton ID="rbpreviousweek" runat="server" GroupName="DateFilter" />
    <asp:SiteMapPath ID="site" runat="server" Visible="false" />
    <div id="trView" runat="server"></div>
    <asp:TextBox ID="txtEmployeeId" runat="server" />
    <asp:TextBox ID="txtEmployeeName" runat="server" />
    <asp:TextBox ID="txtFromDate" runat="server" />
    <asp:TextBox ID="txtToDate" runat="server" />
    <asp:CustomValidator ID="cvFromDate" runat="server" EnableClientScript="false" OnServerValidate="ValidateFromDate" />
    <asp:CustomValidator ID="cvToDate" runat="server" EnableClientScript="false" OnServerValidate="ValidateToDate" />
    <asp:CustomValidator ID="cvCompareDate" runat="server" EnableClientScript="false" OnServerValidate="CompareDate" />
</asp:Content>

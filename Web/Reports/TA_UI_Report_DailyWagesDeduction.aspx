<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="TA_UI_Report_DailyWagesDeduction.aspx.cs" Inherits="Reports_TA_UI_Report_DailyWagesDeduction" MasterPageFile="~/App_Master/TimeCheck.master" %>
<asp:Content ID="Content1" ContentPlaceHolderID="BodyContentPH" runat="server">
    <asp:HiddenField ID="Hidden1" runat="server" />
    <asp:HiddenField ID="hdnReportFilters" runat="server" />
    <asp:SiteMapPath ID="site" runat="server" Visible="false" />
    <div id="conHeader" runat="server"><h3><asp:Label ID="lblMonthlyAttendanceReport" runat="server" /></h3></div>
    <asp:Label ID="lblFilter" runat="server" />
    <table>
        <tr><td colspan="2"><asp:PlaceHolder ID="PlaceHolderMonthlyAttendance" runat="server" /></td></tr>
        <tr><td colspan="2"><div id="divEmployeeDetails" runat="server"><table>
            <tr><td><asp:Label ID="lblEmployeeId" runat="server" /></td><td><asp:TextBox ID="txtEmployeeId" runat="server" /></td></tr>
            <tr><td><asp:Label ID="lblEmployeeName" runat="server" /></td><td><asp:TextBox ID="txtEmployeeName" runat="server" /></td></tr>
        </table></div></td></tr>
        <tr><td><asp:Label ID="lblDesignation" runat="server" /></td><td><asp:DropDownList ID="ddlDesignation" runat="server" AppendDataBoundItems="true"><asp:ListItem Value="0">All</asp:ListItem></asp:DropDownList></td></tr>
        <tr><td><asp:Label ID="lblGender" runat="server" /></td><td><asp:DropDownList ID="ddlGender" runat="server"><asp:ListItem Value="Both">Both</asp:ListItem><asp:ListItem Value="Male">Male</asp:ListItem><asp:ListItem Value="Female">Female</asp:ListItem></asp:DropDownList></td></tr>
        <tr><td><asp:Label ID="lblEmpCategory" runat="server" /></td><td><asp:DropDownList ID="ddlEmpCatagory" runat="server" AppendDataBoundItems="true"><asp:ListItem Value="0">Select</asp:ListItem></asp:DropDownList></td></tr>
        <tr><td><asp:Label ID="lblEmpType" runat="server" /></td><td><asp:DropDownList ID="ddlEmpType" runat="server" AppendDataBoundItems="true"><asp:ListItem Value="0">Select</asp:ListItem></asp:DropDownList></td></tr>
        <tr><td><asp:Label ID="lblShift" runat="server" /></td><td><asp:DropDownList ID="ddlShift" runat="server" AppendDataBoundItems="true"></asp:DropDownList></td></tr>
        <tr><td><asp:Label ID="lblReportType" runat="server" /></td><td><asp:RadioButtonList ID="rbReportType" runat="server"><asp:ListItem Value="0" Selected="true">0</asp:ListItem><asp:ListItem Value="1">1</asp:ListItem></asp:RadioButtonList></td></tr>
        <tr><td colspan="2"><div id="divdateTime" runat="server"><table>
            <tr><td colspan="2"><asp:Label ID="lblTimePeriod" runat="server" /></td></tr>
            <tr><td><asp:Label ID="lblDateFilter" runat="server" /></td>
                <td><asp:RadioButton ID="rbCustom" runat="server" GroupName="DateFilter" Checked="true" />
                    <asp:RadioButton ID="rbThisMonth" runat="server" GroupName="DateFilter" />
                    <asp:RadioButton ID="rbThisweek" runat="server" GroupName="DateFilter" />
                    <asp:RadioButton ID="rbpreviousMonth" runat="server" GroupName="DateFilter" />
                    <asp:RadioButton ID="rbpreviousweek" runat="server" GroupName="DateFilter" /></td></tr>
            <tr><td><asp:Label ID="lblFrom" runat="server" /></td><td><asp:TextBox ID="txtFromDate" runat="server" /> <asp:CustomValidator ID="cvFromDate" runat="server" EnableClientScript="false" OnServerValidate="ValidateFromDate" /></td></tr>
            <tr><td><asp:Label ID="lblTo" runat="server" /></td><td><asp:TextBox ID="txtToDate" runat="server" /> <asp:CustomValidator ID="cvToDate" runat="server" EnableClientScript="false" OnServerValidate="ValidateToDate" /> <asp:CustomValidator ID="cvCompareDate" runat="server" EnableClientScript="false" OnServerValidate="CompareDate" /></td></tr>
        </table></div></td></tr>
        <tr><td colspan="2"><div id="trView" runat="server">
            <asp:LinkButton ID="btn_View" runat="server" OnClick="btn_View_Click" />
            <asp:LinkButton ID="btn_Export" runat="server" OnClick="btn_Export_Click" />
        </div></td></tr>
    </table>
</asp:Content>

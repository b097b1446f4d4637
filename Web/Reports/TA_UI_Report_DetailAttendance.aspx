<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="TA_UI_Report_DetailAttendance.aspx.cs" Inherits="Reports_TA_UI_Report_DetailAttendance" MasterPageFile="~/App_Master/TimeCheck.master" %>
<%@ Register Assembly="DevExpress.Web" Namespace="DevExpress.Web" TagPrefix="dx" %>
<asp:Content ID="Content1" ContentPlaceHolderID="BodyContentPH" runat="server">
    <asp:SiteMapPath ID="site" runat="server" Visible="false" />
    <asp:HiddenField ID="Hidden1" runat="server" />
    <asp:HiddenField ID="hdnReportFilters" runat="server" />
    <div id="conHeader" runat="server"><h3><asp:Label ID="lblDetailedAttendanceReport" runat="server" /></h3></div>
    <asp:Label ID="lblFilter" runat="server" />
    <table>
        <tr><td colspan="2"><asp:PlaceHolder ID="PlaceHolderDetailedAttendance" runat="server" /></td></tr>
        <tr><td colspan="2"><div id="divEmployeeDetails" runat="server"><table>
            <tr><td><asp:Label ID="lblEmployeeId" runat="server" /></td><td><asp:TextBox ID="txtEmpId" runat="server" /></td></tr>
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
    <div id="trView" runat="server">
        <asp:RadioButton ID="rbtNormalReport" runat="server" GroupName="ReportView" Checked="true" Text="Normal Report" />
        <asp:LinkButton ID="btn_View" runat="server" OnClick="btn_View_Click" />
        <asp:LinkButton ID="btn_Export" runat="server" OnClick="btn_Export_Click" />
        <asp:LinkButton ID="btn_EporttoXML" runat="server" />
    </div>
    <div id="trSave" runat="server">
        <asp:LinkButton ID="btnSave" runat="server" OnClick="btnSave_Click" />
        <asp:LinkButton ID="btnBack" runat="server" OnClick="btnBack_Click" />
    </div>
    <asp:Label ID="lblmanual" runat="server" />
    <asp:LinkButton ID="btnCustWindow" runat="server" Visible="false" />
    <asp:LinkButton ID="lnkbtnExpand" runat="server" Text="Expand" Visible="false" />
    <asp:LinkButton ID="lnkbtnCollapse" runat="server" Text="Collapse" Visible="false" />
    <asp:LinkButton ID="lnktbnexcel" runat="server" CommandName="excel" OnClick="btnExport_Click" Text="Excel" Visible="false" />
    <asp:LinkButton ID="lnkbtnpdf" runat="server" CommandName="pdf" OnClick="btnExport_Click" Text="PDF" Visible="false" />
    <asp:LinkButton ID="lnbtnClear" runat="server" OnClick="lnbtnClear_Click" Text="Clear" Visible="false" />
    <dx:ASPxGridView ID="gvData" runat="server" OnCustomCallback="gvData_CustomCallback" />
    <dx:ASPxGridViewExporter ID="ASPxGridViewExporter1" runat="server" GridViewID="gvData" />
</asp:Content>

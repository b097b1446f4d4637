<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="TA_UI_Report_EmployeeHistory.aspx.cs" Inherits="Reports_TA_UI_Report_EmployeeHistory" MasterPageFile="~/App_Master/TimeCheck.master" %>
<%@ Register Src="~/UserControls/TA_uc_OrgLevelFilter_Updated_WithoutMandatory.ascx" TagName="OrgLevelFilter" TagPrefix="uc" %>
<asp:Content ID="Content1" ContentPlaceHolderID="BodyContentPH" runat="server">
    <script type="text/javascript">
        function MaxLengthh() { }
        function SetAlertMessages() { }
        function SetAlertCheckDate() { }
    </script>
    <asp:SiteMapPath ID="site" runat="server" Visible="false" />
    <asp:HiddenField ID="Hidden1" runat="server" />
    <asp:HiddenField ID="hdnReportFilters" runat="server" />
    <asp:HiddenField ID="hdnCompanyId1" runat="server" />
    <h3><asp:Label ID="lblEmployeeHistoryReport" runat="server" /></h3>
    <asp:Label ID="lblFilter" runat="server" />
    <uc:OrgLevelFilter ID="ucOrganizationLevel" runat="server" />
    <div id="divEmployeeDetails" runat="server">
    <asp:PlaceHolder ID="PlaceHolderEmployees" runat="server">
    <table>
        <tr><td><asp:Label ID="lblEmployeeName" runat="server" /></td><td><asp:TextBox ID="txtEmployeeName" runat="server" /></td>
            <td><asp:Label ID="lblEmployeeId" runat="server" /></td><td><asp:TextBox ID="txtEmployeeId" runat="server" /></td></tr>
    </table>
    </asp:PlaceHolder>
    </div>
    <table>
        <tr><td><asp:Label ID="lblEmpCategory" runat="server" /></td>
            <td><asp:DropDownList ID="ddlEmpCatagory" runat="server" AppendDataBoundItems="true"><asp:ListItem Value="0">Select</asp:ListItem></asp:DropDownList></td>
            <td><asp:Label ID="lblEmpType" runat="server" /></td>
            <td><asp:DropDownList ID="ddlEmpType" runat="server" AppendDataBoundItems="true"><asp:ListItem Value="0">Select</asp:ListItem></asp:DropDownList></td></tr>
        <tr><td><asp:Label ID="lblDesignation" runat="server" /></td>
            <td><asp:DropDownList ID="ddlDesignation" runat="server" AppendDataBoundItems="true"><asp:ListItem Value="0">All</asp:ListItem></asp:DropDownList></td>
            <td><asp:Label ID="lblGender" runat="server" /></td>
            <td><asp:DropDownList ID="ddlGender" runat="server"><asp:ListItem Value="Both">Both</asp:ListItem><asp:ListItem Value="Male">Male</asp:ListItem><asp:ListItem Value="Female">Female</asp:ListItem></asp:DropDownList></td></tr>
        <tr><td><asp:Label ID="lblEmpSwipe" runat="server" /></td><td><asp:TextBox ID="txtSwipeCard" runat="server" /></td></tr>
        <tr><td><asp:Label ID="lblTimePeriod" runat="server" /></td><td colspan="3"><asp:Label ID="lblDateFilter" runat="server" />
            <asp:RadioButton ID="rbCustom" runat="server" GroupName="DateFilter" Checked="true" />
            <asp:RadioButton ID="rbThisweek" runat="server" GroupName="DateFilter" />
            <asp:RadioButton ID="rbThisMonth" runat="server" GroupName="DateFilter" />
            <asp:RadioButton ID="rbpreviousweek" runat="server" GroupName="DateFilter" />
            <asp:RadioButton ID="rbpreviousMonth" runat="server" GroupName="DateFilter" /></td></tr>
        <tr><td><asp:Label ID="lblFrom" runat="server" /></td><td><asp:TextBox ID="txtFromDate" runat="server" /></td>
            <td><asp:Label ID="lblTo" runat="server" /></td><td><asp:TextBox ID="txtToDate" runat="server" /></td></tr>
        <tr><td colspan="4"><asp:CustomValidator ID="cvFromDate" runat="server" ControlToValidate="txtFromDate" OnServerValidate="ValidateFromDate" />
            <asp:CustomValidator ID="cvToDate" runat="server" ControlToValidate="txtToDate" OnServerValidate="ValidateToDate" />
            <asp:CustomValidator ID="cvCompareDate" runat="server" ControlToValidate="txtToDate" OnServerValidate="CompareDate" /></td></tr>
    </table>
    <asp:LinkButton ID="btn_View" runat="server" OnClick="btn_View_Click" />
    <asp:LinkButton ID="btnSave" runat="server" Visible="false" OnClick="btnSave_Click" />
    <asp:LinkButton ID="btnBack" runat="server" Visible="false" OnClick="btnBack_Click" />
    <asp:LinkButton ID="IDTest1" runat="server" Visible="false" OnClick="IDTest1_Click" />
</asp:Content>

<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="TA_UI_Report_Shift.aspx.cs" Inherits="Reports_TA_UI_Report_Shift" MasterPageFile="~/App_Master/TimeCheck.master" %>
<%@ Register Src="~/UserControls/TA_uc_OrganizationLevels.ascx" TagName="OrganizationLevels" TagPrefix="uc" %>
<asp:Content ID="Content1" ContentPlaceHolderID="BodyContentPH" runat="server">
    <script type="text/javascript">
        function MaxLengthh() { }
        function SetAlertMessages() { }
        function SetAlertCheckDate() { }
        function GethiddenValue() { }
    </script>
    <asp:SiteMapPath ID="site" runat="server" Visible="false" />
    <asp:HiddenField ID="Hidden1" runat="server" />
    <asp:HiddenField ID="Hidden2" runat="server" />
    <asp:HiddenField ID="hdnReportFilters" runat="server" />
    <asp:HiddenField ID="hdnReportType1" runat="server" />
    <asp:HiddenField ID="hdnCompanyId1" runat="server" />
    <div id="conHeader" runat="server"><h3><asp:Label ID="lblShiftReport" runat="server" /></h3></div>
    <asp:Label ID="lblFilter" runat="server" /> <asp:Label ID="Label1" runat="server" />
    <asp:UpdatePanel ID="upOrgLevel" runat="server"><ContentTemplate>
        <asp:PlaceHolder ID="PlaceHolderShift" runat="server"><uc:OrganizationLevels ID="ucOrganizationLevel" runat="server" /></asp:PlaceHolder>
    </ContentTemplate></asp:UpdatePanel>
    <div id="divEmployeeDetails" runat="server">
    <table>
        <tr><td><asp:Label ID="lblEmployeeName" runat="server" /></td><td><asp:TextBox ID="txtEmployeeName" runat="server" /></td>
            <td><asp:Label ID="lblEmployeeId" runat="server" /></td><td><asp:TextBox ID="txtEmployeeId" runat="server" /></td></tr>
        <tr><td><asp:Label ID="lblEmpCategory" runat="server" /></td>
            <td><asp:DropDownList ID="ddlEmpCatagory" runat="server" AppendDataBoundItems="true"><asp:ListItem Value="0">Select</asp:ListItem></asp:DropDownList></td>
            <td><asp:Label ID="lblEmpType" runat="server" /></td>
            <td><asp:DropDownList ID="ddlEmpType" runat="server" AppendDataBoundItems="true"><asp:ListItem Value="0">Select</asp:ListItem></asp:DropDownList></td></tr>
        <tr><td><asp:Label ID="lblDesignation" runat="server" /></td>
            <td><asp:DropDownList ID="ddlDesignation" runat="server" AppendDataBoundItems="true"><asp:ListItem Value="0">All</asp:ListItem></asp:DropDownList></td>
            <td><asp:Label ID="lblGender" runat="server" /></td>
            <td><asp:DropDownList ID="ddlGender" runat="server"><asp:ListItem Value="Both">Both</asp:ListItem><asp:ListItem Value="Male">Male</asp:ListItem><asp:ListItem Value="Female">Female</asp:ListItem></asp:DropDownList></td></tr>
    </table>
    </div>
    <table>
        <tr><td><asp:Label ID="lblShift" runat="server" /></td><td><asp:DropDownList ID="ddlShift" runat="server" AppendDataBoundItems="true" />
            <asp:RequiredFieldValidator ID="RequiredFieldValidator1" runat="server" ControlToValidate="ddlShift" EnableClientScript="false" /></td>
            <td><asp:Label ID="lblEmpSwipe" runat="server" /></td><td><asp:TextBox ID="txtSwipeCard" runat="server" />
            <ajaxToolkit:AutoCompleteExtender ID="acSwipeCardNo" runat="server" TargetControlID="txtSwipeCard" /></td></tr>
        <tr><td><asp:Label ID="lblReportType" runat="server" /></td>
            <td colspan="3"><asp:RadioButtonList ID="rbReportType" runat="server"><asp:ListItem Value="1" Selected="True">Shift</asp:ListItem><asp:ListItem Value="2">Nearest shift</asp:ListItem></asp:RadioButtonList></td></tr>
        <tr><td><asp:Label ID="lblTimePeriod" runat="server" /></td><td><asp:TextBox ID="txtFromDate" runat="server" />
            <asp:RequiredFieldValidator ID="reqFromDate" runat="server" ControlToValidate="txtFromDate" EnableClientScript="false" />
            <asp:CustomValidator ID="cvFromDate" runat="server" ControlToValidate="txtFromDate" OnServerValidate="ValidateFromDate" /></td>
            <td colspan="2"><asp:RadioButton ID="rbtNormalReport" runat="server" GroupName="Rpt" Checked="true" /><asp:RadioButton ID="rbtGraphReport" runat="server" GroupName="Rpt" /></td></tr>
    </table>
    <div id="trView" runat="server">
        <asp:LinkButton ID="btn_View" runat="server" OnClick="btn_View_Click" />
        <asp:LinkButton ID="btn_Export" runat="server" OnClick="btn_Export_Click" />
    </div>
    <asp:Button ID="IDTest1" runat="server" OnClick="IDTest1_Click" style="display:none" />
    <div id="trSave" runat="server" visible="false">
        <asp:LinkButton ID="btnSave" runat="server" OnClick="btnSave_Click" />
        <asp:LinkButton ID="btnBack" runat="server" OnClick="btnBack_Click" CausesValidation="false" />
    </div>
    <asp:ValidationSummary ID="ValidationSummary1" runat="server" />
</asp:Content>

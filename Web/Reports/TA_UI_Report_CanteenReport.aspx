<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="TA_UI_Report_CanteenReport.aspx.cs" Inherits="Reports_TA_UI_Report_CanteenReport" MasterPageFile="~/App_Master/TimeCheck.master" %>
<asp:Content ID="Content1" ContentPlaceHolderID="BodyContentPH" runat="server">
    <script type="text/javascript">
        function MaxLengthh() { }
        function SetAlertMessages() { }
        function SetAlertCheckDate() { }
    </script>
    <asp:SiteMapPath ID="site" runat="server" Visible="false" />
    <asp:HiddenField ID="Hidden1" runat="server" />
    <asp:HiddenField ID="hdnReportFilters" runat="server" />
    <div id="conHeader" runat="server"><h3><asp:Label ID="lblCanteenReport" runat="server" /></h3></div>
    <asp:Label ID="lblFilter" runat="server" />
    <table>
        <tr><td colspan="2"><asp:PlaceHolder ID="PlaceHolderMovementsEntry" runat="server"></asp:PlaceHolder></td></tr>
        <tr><td colspan="2"><div id="divEmployeeDetails" runat="server"><table>
            <tr><td><asp:Label ID="lblEmployeeId" runat="server" /></td><td><asp:TextBox ID="txtEmployeeId" runat="server" /></td></tr>
            <tr><td><asp:Label ID="lblEmployeeName" runat="server" /></td><td><asp:TextBox ID="txtEmployeeName" runat="server" /></td></tr>
        </table></div></td></tr>
        <tr><td><asp:Label ID="lblEmpCategory" runat="server" /></td>
            <td><asp:DropDownList ID="ddlEmpCatagory" runat="server" AppendDataBoundItems="true"><asp:ListItem Value="0">Select</asp:ListItem></asp:DropDownList></td></tr>
        <tr><td><asp:Label ID="lblEmpType" runat="server" /></td>
            <td><asp:DropDownList ID="ddlEmpType" runat="server" AppendDataBoundItems="true"><asp:ListItem Value="0">Select</asp:ListItem></asp:DropDownList></td></tr>
        <tr><td><asp:Label ID="lblDesignation" runat="server" /></td>
            <td><asp:DropDownList ID="ddlDesignation" runat="server" AppendDataBoundItems="true"><asp:ListItem Value="0">All</asp:ListItem></asp:DropDownList></td></tr>
        <tr><td><asp:Label ID="lblGender" runat="server" /></td>
            <td><asp:DropDownList ID="ddlGender" runat="server" AppendDataBoundItems="true"><asp:ListItem Value="Both">Both</asp:ListItem><asp:ListItem Value="Male">Male</asp:ListItem><asp:ListItem Value="Female">Female</asp:ListItem></asp:DropDownList></td></tr>
        <tr><td><asp:Label ID="lblShift" runat="server" /></td><td><asp:DropDownList ID="ddlShift" runat="server" AppendDataBoundItems="true"></asp:DropDownList>
            <asp:RequiredFieldValidator ID="RequiredFieldValidator1" runat="server" ControlToValidate="ddlShift" EnableClientScript="false" /></td></tr>
        <tr><td><asp:Label ID="lblOccasiontypes" runat="server" /></td><td><asp:DropDownList ID="ddlOccasionTypes" runat="server" AppendDataBoundItems="true"></asp:DropDownList></td></tr>
        <tr><td><asp:Label ID="lbl_ReportType" runat="server" /></td>
            <td><asp:RadioButtonList ID="rbReportType" runat="server" RepeatDirection="Horizontal"><asp:ListItem Value="0" Selected="True">0</asp:ListItem><asp:ListItem Value="1">1</asp:ListItem></asp:RadioButtonList></td></tr>
        <tr><td colspan="2"><div id="divdateTime" runat="server"><table>
            <tr><td><asp:Label ID="lblTimePeriod" runat="server" /></td><td><asp:Label ID="lblDateFilter" runat="server" />
                <asp:RadioButton ID="rbCustom" runat="server" GroupName="DateFilter" Checked="true" />
                <asp:RadioButton ID="rbThisweek" runat="server" GroupName="DateFilter" />
                <asp:RadioButton ID="rbThisMonth" runat="server" GroupName="DateFilter" />
                <asp:RadioButton ID="rbpreviousweek" runat="server" GroupName="DateFilter" />
                <asp:RadioButton ID="rbpreviousMonth" runat="server" GroupName="DateFilter" /></td></tr>
            <tr><td><asp:Label ID="lblFrom" runat="server" /></td><td><asp:TextBox ID="txtFromDate" runat="server" />
                <asp:RequiredFieldValidator ID="reqFromDate" runat="server" ControlToValidate="txtFromDate" EnableClientScript="false" />
                <asp:CustomValidator ID="cvFromDate" runat="server" ControlToValidate="txtFromDate" OnServerValidate="ValidateFromDate" /></td></tr>
            <tr><td><asp:Label ID="lblTo" runat="server" /></td><td><asp:TextBox ID="txtToDate" runat="server" />
                <asp:RequiredFieldValidator ID="reqToDate" runat="server" ControlToValidate="txtToDate" EnableClientScript="false" />
                <asp:CustomValidator ID="cvToDate" runat="server" ControlToValidate="txtToDate" OnServerValidate="ValidateToDate" />
                <asp:CustomValidator ID="cvCompareDate" runat="server" ControlToValidate="txtToDate" OnServerValidate="CompareDate" /></td></tr>
        </table></div></td></tr>
    </table>
    <asp:LinkButton ID="btn_View" runat="server" CommandName="View" OnClick="btn_View_Click" />
    <asp:LinkButton ID="btn_Export" runat="server" CommandName="Excel" OnClick="btn_Export_Click" />
</asp:Content>

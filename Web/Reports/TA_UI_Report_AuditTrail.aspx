<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="TA_UI_Report_AuditTrail.aspx.cs" Inherits="Reports_TA_UI_Report_AuditTrail" MasterPageFile="~/App_Master/TimeCheck.master" %>
<asp:Content ID="Content1" ContentPlaceHolderID="BodyContentPH" runat="server">
    <script type="text/javascript">
        function SetAlertMessages() { }
        function SetAlertCheckDate() { }
    </script>
    <asp:SiteMapPath ID="site" runat="server" Visible="false" />
    <asp:HiddenField ID="Hidden1" runat="server" />
    <h3><asp:Label ID="lblAuditTrailReport" runat="server" /></h3>
    <asp:Label ID="lblFilter" runat="server" />
    <table>
        <tr><td><asp:Label ID="lblPageName" runat="server" /></td>
            <td><asp:DropDownList ID="ddlTableName" runat="server" AppendDataBoundItems="true"><asp:ListItem Value="All">All</asp:ListItem></asp:DropDownList></td>
            <td><asp:Label ID="lblOperation" runat="server" /></td>
            <td><asp:DropDownList ID="ddlOperation" runat="server"><asp:ListItem Value="All">All</asp:ListItem><asp:ListItem Value="I">Insert</asp:ListItem><asp:ListItem Value="U">Update</asp:ListItem><asp:ListItem Value="D">Delete</asp:ListItem></asp:DropDownList></td></tr>
        <tr><td><asp:Label ID="lblTimePeriod" runat="server" /></td><td colspan="3"><asp:Label ID="lblDateFilter" runat="server" />
            <asp:RadioButton ID="rbCustom" runat="server" GroupName="DateFilter" Checked="true" />
            <asp:RadioButton ID="rbThisweek" runat="server" GroupName="DateFilter" />
            <asp:RadioButton ID="rbThisMonth" runat="server" GroupName="DateFilter" />
            <asp:RadioButton ID="rbpreviousweek" runat="server" GroupName="DateFilter" />
            <asp:RadioButton ID="rbpreviousMonth" runat="server" GroupName="DateFilter" /></td></tr>
        <tr><td><asp:Label ID="lblFrom" runat="server" /></td><td><asp:TextBox ID="txtFromDate" runat="server" />
                <asp:RequiredFieldValidator ID="reqFromDate" runat="server" ControlToValidate="txtFromDate" EnableClientScript="false" />
                <asp:CustomValidator ID="cvFromDate" runat="server" ControlToValidate="txtFromDate" OnServerValidate="ValidateFromDate" /></td>
            <td><asp:Label ID="lblTo" runat="server" /></td><td><asp:TextBox ID="txtToDate" runat="server" />
                <asp:RequiredFieldValidator ID="reqToDate" runat="server" ControlToValidate="txtToDate" EnableClientScript="false" />
                <asp:CustomValidator ID="cvToDate" runat="server" ControlToValidate="txtToDate" OnServerValidate="ValidateToDate" />
                <asp:CustomValidator ID="cvCompareDate" runat="server" ControlToValidate="txtToDate" OnServerValidate="CompareDate" /></td></tr>
    </table>
    <asp:LinkButton ID="btn_View" runat="server" OnClick="btn_View_Click" />
</asp:Content>

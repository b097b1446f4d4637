<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="TA_UI_Report_Summary.aspx.cs" Inherits="Reports_TA_UI_Report_Summary" MasterPageFile="~/App_Master/TimeCheck.master" %>
<asp:Content ID="Content1" ContentPlaceHolderID="BodyContentPH" runat="server">
    <script type="text/javascript">
        function MaxLengthh() { }
        function SetAlertMessages() { }
        function SetAlertCheckDate() { }
    </script>
    <div id="trView" runat="server"></div>
    <div id="trSave" runat="server"></div>
    <asp:TextBox ID="txtFromDate" runat="server" />
    <asp:HiddenField ID="hdnReportFilters" runat="server" />
    <asp:DropDownList ID="ddlShift" runat="server" />
    <div id="conHeader" runat="server"></div>
    <asp:LinkButton ID="btn_View" runat="server" Text="btn_View" OnClick="btn_View_Click" />
    <asp:Label ID="lblSummary" runat="server" />
    <asp:Label ID="lblDate" runat="server" />
    <asp:Label ID="lblShift" runat="server" />
    <asp:Label ID="lblFilter" runat="server" />
    <asp:LinkButton ID="btnSave" runat="server" Text="btnSave" OnClick="btnSave_Click" />
    <asp:LinkButton ID="btnBack" runat="server" Text="btnBack" OnClick="btnBack_Click" />
    <asp:LinkButton ID="btn_Export" runat="server" Text="btn_Export" OnClick="btn_Export_Click" />
    <asp:RadioButton ID="rbtNormalReport" runat="server" GroupName="ReportType" Checked="true" />
    <asp:RadioButton ID="rbtGraphReport" runat="server" GroupName="ReportType" />
    <asp:RadioButton ID="rbtnDetails" runat="server" GroupName="DS" Text="Employee In Out Details" />
    <asp:RadioButton ID="rbtnSummary" runat="server" GroupName="DS" Checked="true" Text="Employee In Out Summary" />
    <asp:SiteMapPath ID="site" runat="server" Visible="false" />
    <asp:HiddenField ID="Hidden1" runat="server" />
    <asp:CustomValidator ID="cvFromDate" runat="server" ControlToValidate="txtFromDate" ValidateEmptyText="true" OnServerValidate="ValidateFromDate" />
    <asp:PlaceHolder ID="PlaceHolderSecretariatSummary" runat="server">
    </asp:PlaceHolder>
</asp:Content>

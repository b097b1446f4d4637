<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="ErrorPage.aspx.cs" Inherits="Error_Page_ErrorPage" MasterPageFile="~/Error Page/TA_Page_Template_Error.master" %>
<asp:Content ID="Content1" ContentPlaceHolderID="BodyContentPH" runat="server">
    <h2 id="errorTitle">An error occurred</h2>
    <table id="errorDetails">
        <tr><td><asp:Label ID="lblDate" runat="server" Text="Date" /></td><td><asp:Label ID="lblDateText" runat="server" /></td></tr>
        <tr><td><asp:Label ID="lblReportFrom" runat="server" Text="Reported from" /></td><td><asp:Label ID="lblReportFromText" runat="server" /></td></tr>
        <tr><td><asp:Label ID="lblVersion" runat="server" Text="Version" /></td><td><asp:Label ID="lblVersionText" runat="server" /></td></tr>
        <tr><td><asp:Label ID="lblTrackingPlatform" runat="server" Text="Browser" /></td><td><asp:Label ID="lblTrackingPlatformText" runat="server" /></td></tr>
        <tr><td><asp:Label ID="lblBugCount" runat="server" Text="Bug" /></td><td><asp:LinkButton ID="lnkBugHistoryText" runat="server" /></td></tr>
        <tr><td><asp:Label ID="lblPageName" runat="server" Text="Page" /></td><td><asp:Label ID="lblPageNameText" runat="server" /></td></tr>
        <tr><td><asp:Label ID="lblException" runat="server" Text="Error" /></td><td><asp:LinkButton ID="lnkErrorText" runat="server" /></td></tr>
    </table>
    <asp:Button ID="btnSendMail" runat="server" Text="Send error mail" OnClick="btnSendMail_Click" />
    <asp:LinkButton ID="btnHome" runat="server" Text="Home" OnClick="btnHome_Click" />
</asp:Content>

<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="TA_UI_Report_OrgSettings.aspx.cs" Inherits="Reports_TA_UI_Report_OrgSettings" MasterPageFile="~/App_Master/TimeCheck.master" %>
<asp:Content ID="Content1" ContentPlaceHolderID="BodyContentPH" runat="server">
    <asp:SiteMapPath ID="site" runat="server" Visible="false" />
    <h3><asp:Label ID="lblHeader" runat="server" /></h3>
    <asp:Label ID="lblFilter" runat="server" />
    <asp:LinkButton ID="btn_View" runat="server" OnClick="btn_View_Click" />
</asp:Content>

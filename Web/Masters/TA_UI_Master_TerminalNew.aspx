<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="TA_UI_Master_TerminalNew.aspx.cs" Inherits="Masters_TA_UI_Master_TerminalNew" MasterPageFile="~/App_Master/TimeCheck.master" %>
<asp:Content ID="Content1" ContentPlaceHolderID="BodyContentPH" runat="server">
    <h3><asp:Label ID="lbl_HeaderTerminal1" runat="server" /></h3>
    <asp:SiteMapPath ID="site" runat="server" />
    <ul>
        <li><a href="TA_UI_Master_TerminalDatatype.aspx"><asp:Label ID="lbl_TerminalDataType" runat="server" /></a></li>
        <li><a href="TA_UI_Master_Terminal.aspx"><asp:Label ID="lbl_TerminalMaster" runat="server" /></a></li>
    </ul>
</asp:Content>

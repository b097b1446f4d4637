<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="SMS_Configuration.aspx.cs" Inherits="Masters_SMS_Configuration" MasterPageFile="~/App_Master/TimeCheck.master" %>
<asp:Content ID="Content1" ContentPlaceHolderID="BodyContentPH" runat="server">
    <script type="text/javascript">function SetAlertMessages() { }</script>
    <h3><asp:Label ID="lbl_Header" runat="server" /></h3>
    <asp:SiteMapPath ID="site" runat="server" />
    <table>
        <tr><td><asp:Label ID="lbl_Url" runat="server" /></td><td><asp:TextBox ID="txt_Gateway" runat="server" /></td></tr>
        <tr><td><asp:Label ID="lbl_Des" runat="server" /></td><td><asp:TextBox ID="txtDesignation" runat="server" /></td></tr>
        <tr><td><asp:Label ID="lblmsgKey" runat="server" /></td><td><asp:TextBox ID="txtMsgkey" runat="server" /></td></tr>
        <tr><td><asp:Label ID="lblphNO" runat="server" /></td><td><asp:TextBox ID="txtphNo" runat="server" /></td></tr>
    </table>
    <asp:LinkButton ID="btn_save" runat="server" OnClick="btn_save_Click" />
</asp:Content>

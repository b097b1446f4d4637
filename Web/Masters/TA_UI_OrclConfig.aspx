<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="TA_UI_OrclConfig.aspx.cs" Inherits="Masters_TA_UI_OrclConfig" MasterPageFile="~/App_Master/TimeCheck.master" %>
<asp:Content ID="Content1" ContentPlaceHolderID="BodyContentPH" runat="server">
    <asp:SiteMapPath ID="site" runat="server" Visible="false" />
    <h3><asp:Label ID="lbl_Header" runat="server" /></h3>
    <asp:Label ID="lbl_Man" runat="server" />
    <fieldset>
        <div>Host name <asp:TextBox ID="txthostName" runat="server" /></div>
        <div>Port <asp:TextBox ID="txtPort" runat="server" /></div>
        <div>Service name <asp:TextBox ID="txtServiceName" runat="server" /></div>
        <div>User name <asp:TextBox ID="txtUserName" runat="server" /></div>
        <div>Password <asp:TextBox ID="txtPwd" runat="server" TextMode="Password" /></div>
    </fieldset>
    <div>
        <asp:Button ID="btn_save" runat="server" OnClick="btn_save_Click" />
        <asp:Button ID="btnTest" runat="server" Text="Test connection" OnClick="btnTest_Click" />
    </div>
</asp:Content>

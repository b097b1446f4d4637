<%@ Control Language="C#" AutoEventWireup="true" CodeBehind="TA_uc_MainMenuMain.ascx.cs" Inherits="TA_uc_MainMenuMain" %>
<div class="main-menu">
    <asp:Label ID="lbl_user" runat="server" />
    <asp:Label ID="lbl_Login" runat="server" />
    <asp:LinkButton ID="lbtn_logout" runat="server" OnClick="lbtn_logout_Click" />
    <asp:Label ID="lblYear" runat="server" /> <asp:Label ID="lblYearData" runat="server" />
    <div id="Div1" runat="server"></div>
    <div id="Div2" runat="server"></div>
    <div id="Div3" runat="server"></div>
    <div id="divMenu" runat="server" class="menu"></div>
</div>

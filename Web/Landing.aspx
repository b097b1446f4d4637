<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="Landing.aspx.cs" Inherits="Landing" MasterPageFile="~/App_Master/TimeCheck.master" %>
<asp:Content ID="Content1" ContentPlaceHolderID="BodyContentPH" runat="server">
    <div id="trLanding" runat="server" class="landing">
        <asp:Label ID="lblDemo" runat="server" />
    </div>
    <asp:HiddenField ID="hfLogout" runat="server" />
    <asp:HiddenField ID="Hidden1" runat="server" />
</asp:Content>

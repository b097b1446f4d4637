<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="Organization_levelAdd.aspx.cs" Inherits="Organization_Settings_Organization_levelAdd" MasterPageFile="~/App_Master/TimeCheck.master" %>
<asp:Content ID="Content1" ContentPlaceHolderID="BodyContentPH" runat="server">
    <asp:SiteMapPath ID="site" runat="server" Visible="false" />
    <h3><asp:Label ID="lblHeader" runat="server" /></h3>
    <asp:Label ID="lblFilter" runat="server" />
    <div>
        <asp:Label ID="lblLeavelName" runat="server" /> *
        <asp:TextBox ID="txtLevelName" runat="server" MaxLength="100" />
        <asp:RequiredFieldValidator ID="RequiredFieldValidator1" runat="server" ControlToValidate="txtLevelName" Display="Dynamic" />
    </div>
    <asp:LinkButton ID="btnAdd" runat="server" OnClick="butAdd_Click" />
    <asp:LinkButton ID="btnCancel" runat="server" OnClick="btn_Cancel_Click" CausesValidation="false" />
    <asp:Label ID="lbl_Man" runat="server" />
</asp:Content>

<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="TA_UI_MasterTaxPolicyAdd.aspx.cs" Inherits="Masters_TA_UI_MasterTaxPolicyAdd" MasterPageFile="~/App_Master/TimeCheck.master" %>
<asp:Content ID="Content1" ContentPlaceHolderID="BodyContentPH" runat="server">
    <asp:SiteMapPath ID="site" runat="server" Visible="false" />
    <h2><asp:Label ID="lbl_HeaderTaxPolicy" runat="server" Text="Tax Policy" /></h2>
</asp:Content>

<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="TA_UI_Master_OrganisationLevels.aspx.cs" Inherits="Masters_TA_UI_Master_OrganisationLevels" MasterPageFile="~/App_Master/TimeCheck.master" %>
<asp:Content ID="Content1" ContentPlaceHolderID="BodyContentPH" runat="server">
    <asp:SiteMapPath ID="site" runat="server" Visible="false" />
    <h3><asp:Label ID="lbl_Header" runat="server" /></h3>
    <asp:TreeView ID="tvLevel" runat="server" OnTreeNodePopulate="tvLevel_TreeNodePopulate" ShowLines="true" />
</asp:Content>

<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="TA_UI_Master_LevelRights.aspx.cs" Inherits="ASP.Masters_TA_UI_Master_LevelRights" MasterPageFile="~/App_Master/TimeCheck.master" %>
<asp:Content ID="Content1" ContentPlaceHolderID="BodyContentPH" runat="server">
    <asp:SiteMapPath ID="site" runat="server" Visible="false" />
    <h2><asp:Label ID="lblHeading" runat="server" /></h2>
    <h3><asp:Label ID="lblLevelRight" runat="server" /></h3>
    <p><asp:Label ID="lbl_UserGroup" runat="server" /> <asp:Label ID="lblGroupName" runat="server" /></p>
    <asp:TreeView ID="tvLevel" runat="server" ShowCheckBoxes="All" ExpandDepth="-1" OnTreeNodeCheckChanged="TreeView1_TreeNodeCheckChanged" />
    <asp:Panel ID="pnlLoading" runat="server" Style="display:none"><asp:Label ID="lblLoading" runat="server" /></asp:Panel>
    <asp:Panel ID="pnlProgress" runat="server" Style="display:none" />
    <asp:HiddenField ID="hdnProgress" runat="server" />
    <asp:LinkButton ID="btn_save" runat="server" OnClick="but_Click" />
    <asp:LinkButton ID="btn_cancel" runat="server" OnClick="btn_cancel_Click" />
</asp:Content>

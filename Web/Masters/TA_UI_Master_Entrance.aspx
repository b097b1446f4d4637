<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="TA_UI_Master_Entrance.aspx.cs" Inherits="Masters_TA_UI_Master_Entrance" MasterPageFile="~/App_Master/TimeCheck.master" %>
<%@ Register Assembly="DevExpress.Web" Namespace="DevExpress.Web" TagPrefix="dx" %>
<%@ Register Assembly="AjaxControlToolkit" Namespace="AjaxControlToolkit" TagPrefix="ajax" %>
<asp:Content ID="Content1" ContentPlaceHolderID="BodyContentPH" runat="server">
    <dx:ASPxGridView ID="grv_Entrance" runat="server" DataSourceID="ObjectDataSource1" KeyFieldName="TODO" OnHtmlRowCreated="grv_Entrance_HtmlRowCreated">
        <Columns>
        </Columns>
    </dx:ASPxGridView>
    <asp:SiteMapPath ID="site" runat="server" />
    <asp:Button ID="btn_Restore" runat="server" OnClick="btn_Restore_Click" />
    <asp:Button ID="btn_PermanentDelete" runat="server" OnClick="btn_PermanentDelete_Click" />
    <asp:Button ID="btn_add" runat="server" OnClick="btn_add_Click" />
    <asp:HiddenField ID="hdnSelectRow" runat="server" />
    <asp:Label ID="lbl_EntranceMaster" runat="server" />
    <asp:Button ID="btn_Delete" runat="server" OnClick="btn_Delete_Click" />
    <asp:Label ID="lblDataview" runat="server" />
    <asp:HiddenField ID="hdnDeletedData" runat="server" />
    <asp:ObjectDataSource ID="ObjectDataSource1" runat="server" TypeName="TODO" SelectMethod="TODO" />
</asp:Content>

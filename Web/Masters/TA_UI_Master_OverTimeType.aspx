<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="TA_UI_Master_OverTimeType.aspx.cs" Inherits="Masters_TA_UI_Master_OverTimeType" MasterPageFile="~/App_Master/TimeCheck.master" %>
<%@ Register Assembly="DevExpress.Web" Namespace="DevExpress.Web" TagPrefix="dx" %>
<%@ Register Assembly="AjaxControlToolkit" Namespace="AjaxControlToolkit" TagPrefix="ajax" %>
<asp:Content ID="Content1" ContentPlaceHolderID="BodyContentPH" runat="server">
    <dx:ASPxGridView ID="gv" runat="server" DataSourceID="ObjectDataSource1" KeyFieldName="TODO" OnHtmlRowCreated="gv_HtmlRowCreated">
        <Columns>
        </Columns>
    </dx:ASPxGridView>
    <asp:SiteMapPath ID="site" runat="server" />
    <asp:Button ID="btn_Restore" runat="server" OnClick="btn_Restore_Click" />
    <asp:Button ID="btn_PermanentDelete" runat="server" OnClick="btn_PermanentDelete_Click" />
    <asp:Button ID="btn_add" runat="server" OnClick="btn_add_Click" />
    <asp:HiddenField ID="hdnSelectRow" runat="server" />
    <asp:Label ID="lbl_Header" runat="server" />
    <asp:Button ID="btn_Delete" runat="server" OnClick="btn_Delete_Click" />
    <asp:Button ID="btn_Cancel" runat="server" OnClick="btn_Cancel_Click" />
    <asp:HiddenField ID="hdnDeletedData" runat="server" />
    <asp:ObjectDataSource ID="ObjectDataSource1" runat="server" TypeName="TODO" SelectMethod="TODO" />
</asp:Content>

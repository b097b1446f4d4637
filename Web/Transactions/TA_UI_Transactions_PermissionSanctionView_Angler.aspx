<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="TA_UI_Transactions_PermissionSanctionView_Angler.aspx.cs" Inherits="Transactions_TA_UI_Transactions_PermissionSanctionView_Angler" MasterPageFile="~/App_Master/TimeCheck.master" %>
<%@ Register Assembly="DevExpress.Web" Namespace="DevExpress.Web" TagPrefix="dx" %>
<asp:Content ID="Content1" ContentPlaceHolderID="BodyContentPH" runat="server">
    <h3><asp:Label ID="lbl_HeaderPermissionSanction" runat="server" /></h3>
    <dx:ASPxGridView ID="gdPermissionSanctionView" runat="server" KeyFieldName="Permission_Id" OnHtmlRowCreated="gdPermissionSanctionView_HtmlRowCreated">
        <Columns>
            <dx:GridViewDataTextColumn Caption="" FieldName="Employee_Name" />
            <dx:GridViewDataTextColumn Caption="" FieldName="name" />
            <dx:GridViewDataTextColumn Caption="" FieldName="Permission_AppliedDate" />
            <dx:GridViewDataTextColumn Caption="" FieldName="Permission_FromTime" />
            <dx:GridViewDataTextColumn Caption="">
                <DataItemTemplate><asp:Label ID="lblPermissionStatus" runat="server" Text='<%# Eval("Permission_Status") %>' /></DataItemTemplate>
            </dx:GridViewDataTextColumn>
            <dx:GridViewDataTextColumn Caption="" FieldName="Reason" />
            <dx:GridViewDataTextColumn Caption="">
                <DataItemTemplate><a href='TA_UI_Transactions_PermissionSanctionModify_Angler.aspx?Permission_Id=<%# Eval("Permission_Id") %>&amp;Status=<%# Eval("Permission_Status") %>&amp;LevelId=<%# Request.QueryString["LevelId"] %>'>Sanction</a></DataItemTemplate>
            </dx:GridViewDataTextColumn>
        </Columns>
    </dx:ASPxGridView>
    <asp:LinkButton ID="btnBack" runat="server" OnClick="btnBack_Click" />
</asp:Content>

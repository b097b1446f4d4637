<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="TA_UI_MasterTransportationMappingList.aspx.cs" Inherits="Master_TA_UI_MasterTransportationMappingList" MasterPageFile="~/App_Master/TimeCheck.master" %>
<asp:Content ID="Content1" ContentPlaceHolderID="BodyContentPH" runat="server">
    <h2>Route mapping</h2>
    <asp:LinkButton ID="btn_add" runat="server" Text="Add" OnClick="btn_add_Click" />
    <asp:LinkButton ID="btn_cancel" runat="server" Text="Back" OnClick="btn_cancel_Click" />
</asp:Content>

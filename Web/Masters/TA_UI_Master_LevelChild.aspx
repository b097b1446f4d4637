<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="TA_UI_Master_LevelChild.aspx.cs" Inherits="Masters_TA_UI_Master_LevelChild" MasterPageFile="~/App_Master/TimeCheck.master" %>
<asp:Content ID="Content1" ContentPlaceHolderID="BodyContentPH" runat="server">
    <h3><asp:Label ID="lblHead" runat="server" /></h3>
    <div><asp:LinkButton ID="btn_Add" runat="server" Text="Add" OnClick="btn_Add_Click" />
        <asp:LinkButton ID="btn_cancel" runat="server" Text="Back" OnClick="btn_cancel_Click" /></div>
</asp:Content>

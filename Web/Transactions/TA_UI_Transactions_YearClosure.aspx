<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="TA_UI_Transactions_YearClosure.aspx.cs" Inherits="Transactions_TA_UI_Transactions_YearClosure" MasterPageFile="~/App_Master/TimeCheck.master" %>
<asp:Content ID="Content1" ContentPlaceHolderID="BodyContentPH" runat="server">
    <h3><asp:Label ID="lbl_Header" runat="server" /></h3>
    <asp:LinkButton ID="btn_add" runat="server" OnClick="btn_add_Click" Text="Add" />
</asp:Content>

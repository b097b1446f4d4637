<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="NonProcessedData.aspx.cs" Inherits="Transactions_NonProcessedData" MasterPageFile="~/App_Master/TimeCheck.master" %>
<asp:Content ID="Content1" ContentPlaceHolderID="BodyContentPH" runat="server">
</asp:Content>

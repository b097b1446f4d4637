<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="TransactionLandingPage.aspx.cs" Inherits="Transactions_TransactionLandingPage" MasterPageFile="~/App_Master/TimeCheck.master" %>
<%@ Register Src="~/UserControls/TA_uc_TransactionLeft.ascx" TagName="Left" TagPrefix="uc" %>
<asp:Content ID="Content1" ContentPlaceHolderID="BodyContentPH" runat="server">
    <uc:Left ID="TA_uc_TransactionLeft1" runat="server" />
    <h2 class="module-title">Transactions</h2>
</asp:Content>

<%@ Control Language="C#" AutoEventWireup="true" CodeBehind="TA_uc_TransactionLeft.ascx.cs" Inherits="UserControls_TA_uc_TransactionLeft" %>
<div id="mnu" runat="server" class="left-menu"><span class="left-menu-title">Transactions</span></div>

<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="TA_UI_Transactions_ManualTimeEntryList.aspx.cs" Inherits="Transactions_TA_UI_Transactions_ManualTimeEntryList" MasterPageFile="~/App_Master/TimeCheck.master" %>
<asp:Content ID="Content1" ContentPlaceHolderID="BodyContentPH" runat="server">
    <h3><asp:Label ID="lbl_HeaderManualEntry" runat="server" /></h3>
    <asp:SiteMapPath ID="site" runat="server" />
    <ul>
        <li><a href="TA_UI_Transactions_ManualTimeEntry.aspx"><asp:Label ID="lbl_ManualTimeEntry" runat="server" /></a></li>
        <li id="Import" runat="server"><a href="TA_UI_Transactions_ManualEntryImport.aspx"><asp:Label ID="lbl_ManualTimeEntryImport" runat="server" /></a></li>
        <li id="Export" runat="server"><a href="TA_UI_Transactions_ManualEntryExport.aspx"><asp:Label ID="lbl_ManualTimeEntryExport" runat="server" /></a></li>
        <li><a href="TA_UI_Transactions_DiscrepancyList.aspx"><asp:Label ID="lblDiscrepancy" runat="server" /></a></li>
    </ul>
</asp:Content>

<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="TA_UI_Transactions_BonusLeaveList.aspx.cs" Inherits="Transactions_TA_UI_Transactions_BonusLeaveList" MasterPageFile="~/App_Master/TimeCheck.master" %>
<asp:Content ID="Content1" ContentPlaceHolderID="BodyContentPH" runat="server">
    <h3><asp:Label ID="lbl_HeaderBonusLeave" runat="server" /></h3>
    <ul>
        <li><a href="TA_UI_Transactions_BonusLeaveAllocation.aspx"><asp:Label ID="lbl_BonusLeaveAllocation" runat="server" /> (allocation)</a></li>
        <li><a href="TA_UI_Transactions_BonusLeaveApproval.aspx"><asp:Label ID="lbl_BonusLeaveApproval" runat="server" /> (approval)</a></li>
    </ul>
</asp:Content>

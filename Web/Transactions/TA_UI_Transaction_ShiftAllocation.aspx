<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="TA_UI_Transaction_ShiftAllocation.aspx.cs" Inherits="Transactions_TA_UI_Transaction_ShiftAllocation" MasterPageFile="~/App_Master/TimeCheck.master" %>
<asp:Content ID="Content1" ContentPlaceHolderID="BodyContentPH" runat="server">
    <asp:SiteMapPath ID="site" runat="server" Visible="false" />
    <h3><asp:Label ID="lbl_HeaderTerminal" runat="server" /></h3>
    <ul>
        <li id="ShiftAll" runat="server"><a href="TA_UI_Transaction_ShiftAllocationAdd.aspx"><asp:Label ID="lbl_TerminalDataType" runat="server" /></a></li>
        <li id="TerminalMaster" runat="server"><a href="TA_UI_Transaction_ShiftAllocationDelete.aspx"><asp:Label ID="lbl_TerminalMaster" runat="server" /></a></li>
        <li id="ShiftReq" runat="server"><a href="TA_UI_Transaction_ShiftRequisitionAdd.aspx">Shift Requisition</a></li>
        <li id="ShiftReqApproval" runat="server" style="display:none"><a href="TA_UI_Transaction_RequisitionApproval.aspx">Shift Requisition Approval</a></li>
    </ul>
</asp:Content>

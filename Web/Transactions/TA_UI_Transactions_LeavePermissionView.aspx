<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="TA_UI_Transactions_LeavePermissionView.aspx.cs" Inherits="Transactions_TA_UI_Transactions_LeavePermissionView" MasterPageFile="~/App_Master/TimeCheck.master" %>
<asp:Content ID="Content1" ContentPlaceHolderID="BodyContentPH" runat="server">
    <h3><asp:Label ID="lbl_Header" runat="server" /></h3>
    <table>
        <tr><td><asp:Label ID="lblEmployeeId" runat="server" /></td><td><asp:Label ID="lblEmployeeIdData" runat="server" /></td></tr>
        <tr><td><asp:Label ID="lbl_EmpName" runat="server" /></td><td><asp:Label ID="lbl_EmployeeName" runat="server" /></td></tr>
        <tr><td><asp:Label ID="lbl_PermissionApplicationDate1" runat="server" /></td><td><asp:Label ID="lbl_PermissionApplicationDate" runat="server" /></td></tr>
        <tr><td><asp:Label ID="lbl_Permissiondate" runat="server" /></td><td><asp:Label ID="lblPermissionDate" runat="server" /></td></tr>
        <tr><td><asp:Label ID="lbl_PermissionFromTime" runat="server" /></td><td><asp:Label ID="lblPermissionFromTime" runat="server" /></td></tr>
        <tr><td><asp:Label ID="lbl_PermissionToTime" runat="server" /></td><td><asp:Label ID="lblPermissionToTime" runat="server" /></td></tr>
        <tr><td><asp:Label ID="lbl_AppliedHours" runat="server" /></td><td><asp:Label ID="lblAppliedHours" runat="server" /></td></tr>
        <tr><td><asp:Label ID="lbl_Reason" runat="server" /></td><td><asp:Label ID="lblReason" runat="server" /></td></tr>
        <tr><td><asp:Label ID="lbl_Remarks" runat="server" /></td><td><asp:Label ID="lblRemarks" runat="server" /></td></tr>
        <tr><td><asp:Label ID="lbl_Status" runat="server" /></td><td><asp:Label ID="lblStatus" runat="server" /></td></tr>
    </table>
    <div id="divLeaveConversation" runat="server"></div>
    <asp:Label ID="lbl_Error" runat="server" ForeColor="Red" />
    <asp:Label ID="lblReasonForCancel" runat="server" />
    <asp:TextBox ID="txtReasonForCancel" runat="server" />
    <asp:RequiredFieldValidator ID="rfvReasonForCancel" runat="server" ControlToValidate="txtReasonForCancel" ValidationGroup="Cancel" EnableClientScript="false" />
    <asp:Label ID="lblApprovalCC" runat="server" />
    <asp:TextBox ID="txtApprovalCC" runat="server" />
    <asp:Button ID="btnApprovalCC" runat="server" Text="..." OnClientClick="document.getElementById('iframePopup').src = 'GetEmailIds.aspx?MailType=CC'; $('#myModal').modal('show'); return false;" />
    <asp:Button ID="btnModify" runat="server" Text="Modify" OnClick="btnModify_Click" CausesValidation="false" />
    <asp:Button ID="btn_Delete" runat="server" Text="Cancel permission" OnClick="btn_Delete_Click" ValidationGroup="Cancel" />
    <asp:Button ID="btnBack" runat="server" Text="Back" OnClick="btnBack_Click" CausesValidation="false" />
    <asp:ValidationSummary ID="ValidationSummary1" runat="server" ValidationGroup="Cancel" />
    <div id="myModal" class="modal" style="display:none"><div class="modal-dialog modal-lg"><div class="modal-content"><iframe id="iframePopup" style="width:100%;height:500px;border:0"></iframe></div></div></div>
</asp:Content>

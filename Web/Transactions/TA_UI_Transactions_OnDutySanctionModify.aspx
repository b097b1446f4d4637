<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="TA_UI_Transactions_OnDutySanctionModify.aspx.cs" Inherits="Transactions_TA_UI_Transactions_OnDutySanctionModify" MasterPageFile="~/App_Master/TimeCheck.master" %>
<%@ Register Assembly="AjaxControlToolkit" Namespace="AjaxControlToolkit" TagPrefix="ajaxToolkit" %>
<asp:Content ID="Content1" ContentPlaceHolderID="BodyContentPH" runat="server">
    <script type="text/javascript">
        // The status picked is what the save reads.
        function SetStatus(status) { document.getElementById('<%= hfstatus.ClientID %>').value = status; }
    </script>
    <h3><asp:Label ID="lbl_Header" runat="server" /></h3>
    <asp:SiteMapPath ID="site" runat="server" />
    <asp:Label ID="lbl_Man" runat="server" />
    <asp:Panel ID="pnlProgress" runat="server"><asp:Panel ID="pnlLoading" runat="server"><asp:Label ID="lblLoading" runat="server" /></asp:Panel></asp:Panel>
    <asp:HiddenField ID="hdnProgress" runat="server" />
    <ajaxToolkit:ModalPopupExtender ID="popupProgress" runat="server" TargetControlID="hdnProgress" PopupControlID="pnlProgress" />
    <asp:UpdatePanel ID="upLeave" runat="server"><ContentTemplate>
    <table>
        <tr><td><asp:Label ID="lbl_EmployeeId" runat="server" /></td><td><asp:Label ID="lbl_EmpId" runat="server" /></td></tr>
        <tr><td><asp:Label ID="lbl_EmployeeName" runat="server" /></td><td><asp:Label ID="lbl_EmpName" runat="server" /></td></tr>
        <tr><td><asp:Label ID="lbl_OnDutyType" runat="server" /></td><td><asp:Label ID="lblOnDutyTypeName" runat="server" /></td></tr>
        <tr><td><asp:Label ID="lbl_ManualTimeEntryDate" runat="server" /></td><td><asp:Label ID="lbl_EntryDate" runat="server" /></td></tr>
        <tr><td><asp:Label ID="lbl_Shiftname1" runat="server" /></td><td><asp:Label ID="lbl_Shiftname" runat="server" /></td></tr>
        <tr><td><asp:Label ID="lbl_EntranceName1" runat="server" /></td><td><asp:Label ID="lbl_EntranceName" runat="server" /></td></tr>
    </table>
    <div id="divSingle" runat="server"><table>
        <tr><td><asp:Label ID="lbl_InDate1" runat="server" /></td><td><asp:Label ID="lbl_InDate" runat="server" /></td></tr>
        <tr><td><asp:Label ID="lbl_InTime1" runat="server" /></td><td><asp:Label ID="lbl_InTime" runat="server" /></td></tr>
        <tr><td><asp:Label ID="lbl_InPunchType1" runat="server" /></td><td><asp:Label ID="lbl_InPunchType" runat="server" /></td></tr>
        <tr><td><asp:Label ID="lbl_OutDate1" runat="server" /></td><td><asp:Label ID="lbl_OutDate" runat="server" /></td></tr>
        <tr><td><asp:Label ID="lbl_OutTime1" runat="server" /></td><td><asp:Label ID="lbl_OutTime" runat="server" /></td></tr>
        <tr><td><asp:Label ID="lbl_OutPunchType1" runat="server" /></td><td><asp:Label ID="lbl_OutPunchType" runat="server" /></td></tr>
    </table></div>
    <div id="divMulti" runat="server"><table>
        <tr><td><asp:Label ID="lblFromDate1" runat="server" /></td><td><asp:Label ID="lblFromDate" runat="server" /></td></tr>
        <tr><td><asp:Label ID="lblFromSession1" runat="server" /></td><td><asp:Label ID="lblFromSession" runat="server" /></td></tr>
        <tr><td><asp:Label ID="lblToDate1" runat="server" /></td><td><asp:Label ID="lblToDate" runat="server" /></td></tr>
        <tr><td><asp:Label ID="lblTosession1" runat="server" /></td><td><asp:Label ID="lblTosession" runat="server" /></td></tr>
    </table></div>
    <table>
        <tr><td><asp:Label ID="lbl_Reason1" runat="server" /></td><td><asp:Label ID="lbl_Reason" runat="server" /></td></tr>
        <tr><td><asp:Label ID="lbl_Status1" runat="server" /></td><td><asp:Label ID="lbl_Status" runat="server" /></td></tr>
        <tr><td><asp:Label ID="lblEntryType" runat="server" /></td><td><asp:Label ID="lbl_EntryType" runat="server" /></td></tr>
        <tr><td><asp:Label ID="lbl_Remarks" runat="server" /></td><td><asp:TextBox ID="txtRemarks" runat="server" TextMode="MultiLine" /></td></tr>
    </table>
    <div id="divLeaveConversation" runat="server"></div>
    <div id="divComments" runat="server"></div>
    <div id="divStatus" runat="server">
    <asp:Label ID="lblStatus" runat="server" />
    <asp:RadioButton ID="rbApproved" runat="server" GroupName="Status" onclick="SetStatus('Approved')" />
    <asp:RadioButton ID="rbForwarded" runat="server" GroupName="Status" onclick="SetStatus('Forwarded')" />
    <asp:RadioButton ID="rbPending" runat="server" GroupName="Status" onclick="SetStatus('Pending')" />
    <asp:RadioButton ID="rbRejected" runat="server" GroupName="Status" onclick="SetStatus('Rejected')" />
    <asp:RadioButton ID="rbResend" runat="server" GroupName="Status" onclick="SetStatus('Resend')" />
    <asp:RadioButton ID="rbReply" runat="server" GroupName="Status" onclick="SetStatus('Reply')" />
    </div>
    <asp:HiddenField ID="hfstatus" runat="server" />
    <asp:Label ID="lbl_Error" runat="server" />
    </ContentTemplate></asp:UpdatePanel>
    <asp:HiddenField ID="hdnStatusofApplication" runat="server" />
    <asp:HiddenField ID="hdnAutorityLevel" runat="server" />
    <asp:LinkButton ID="btn_Save" runat="server" OnClick="btn_Save_Click" />
    <asp:Button ID="btn_Modify" runat="server" Style="display:none" />
    <asp:LinkButton ID="btn_Cancel" runat="server" OnClick="btn_Cancel_Click" />
    <asp:ValidationSummary ID="ValidationSummary1" runat="server" />
</asp:Content>

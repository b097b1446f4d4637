<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="TA_UI_Transactions_LeaveSanctionModify.aspx.cs" Inherits="Transactions_TA_UI_Transactions_LeaveSanctionModify" MasterPageFile="~/App_Master/TimeCheck.master" %>
<%@ Register Assembly="AjaxControlToolkit" Namespace="AjaxControlToolkit" TagPrefix="ajaxToolkit" %>
<asp:Content ID="Content1" ContentPlaceHolderID="BodyContentPH" runat="server">
    <script type="text/javascript">
        function MaxLengthh() { }
        function SetAlertMessages() { }
    </script>
    <h3><asp:Label ID="lbl_Header" runat="server" /></h3>
    <asp:SiteMapPath ID="site" runat="server" />
    <asp:Panel ID="pnlProgress" runat="server"><asp:Panel ID="pnlLoading" runat="server"><asp:Label ID="lblLoading" runat="server" /></asp:Panel></asp:Panel>
    <asp:HiddenField ID="hdnProgress" runat="server" />
    <ajaxToolkit:ModalPopupExtender ID="popupProgress" runat="server" TargetControlID="hdnProgress" PopupControlID="pnlProgress" />
    <asp:UpdatePanel ID="upLeave" runat="server"><ContentTemplate>
    <asp:Label ID="lbl_IndicatesMandatoryFields" runat="server" />
    <table>
        <tr><td><asp:Label ID="lbl_Empid" runat="server" /></td><td><asp:Label ID="lblEmpid" runat="server" /></td></tr>
        <tr><td><asp:Label ID="lbl_EmpName" runat="server" /></td><td><asp:Label ID="lbl_EmployeeName" runat="server" /></td></tr>
        <tr><td><asp:Label ID="lbl_FromDate" runat="server" /></td><td><asp:Label ID="lblFromDate" runat="server" /> <asp:Label ID="lblSessionFrom" runat="server" /></td></tr>
        <tr><td><asp:Label ID="lbl_Todate" runat="server" /></td><td><asp:Label ID="lblToDate" runat="server" /> <asp:Label ID="lblSessionTo" runat="server" /></td></tr>
        <tr><td><asp:Label ID="lbl_NoOfDays" runat="server" /></td><td><asp:Label ID="lblNoOfDaysValue" runat="server" /></td></tr>
        <tr><td><asp:Label ID="lbl_LeaveType" runat="server" /></td><td><asp:Label ID="lblLeaveType" runat="server" /></td></tr>
        <tr><td><asp:Label ID="lbl_Reason" runat="server" /></td><td><asp:Label ID="lblReason" runat="server" /></td></tr>
        <tr><td><asp:Label ID="lbl_Remarks" runat="server" /></td><td><asp:TextBox ID="txtRemarks" runat="server" TextMode="MultiLine" /></td></tr>
    </table>
    <div id="divDownload" runat="server" style="display:none">
        <asp:ImageButton ID="btnDownload" runat="server" OnClick="btnDownload_Click" AlternateText="Certificate" />
        <asp:LinkButton ID="lnkbtnDownload" runat="server" OnClick="lnkbtnDownload_Click">Download</asp:LinkButton>
    </div>
    <div id="divLeaveConversation" runat="server"></div>
    <asp:Label ID="lbl_Status" runat="server" />
    <asp:RadioButton ID="rbApproved" runat="server" GroupName="Status" OnCheckedChanged="rbApproved_OnCheckedChanged" />
    <asp:RadioButton ID="rbForwarded" runat="server" GroupName="Status" OnCheckedChanged="rbForwarded_OnCheckedChanged" />
    <asp:RadioButton ID="rbPending" runat="server" GroupName="Status" OnCheckedChanged="rbPending_OnCheckedChanged" />
    <asp:RadioButton ID="rbRejected" runat="server" GroupName="Status" OnCheckedChanged="rbRejected_OnCheckedChanged" />
    <% ClientScript.RegisterForEventValidation(rbApproved.UniqueID.Replace(rbApproved.ID, rbApproved.GroupName)); %>
    <asp:Label ID="lbl_Error" runat="server" />
    </ContentTemplate></asp:UpdatePanel>
    <asp:LinkButton ID="btn_Save" runat="server" OnClick="btn_Save_Click" />
    <asp:LinkButton ID="btn_Cancel" runat="server" OnClick="btn_Cancel_Click" />
</asp:Content>

<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="TA_UI_Transactions_LeaveSanctionModify_Angler.aspx.cs" Inherits="Transactions_TA_UI_Transactions_LeaveSanctionModify_Angler" MasterPageFile="~/App_Master/TimeCheck.master" %>
<asp:Content ID="Content1" ContentPlaceHolderID="BodyContentPH" runat="server">
    <script type="text/javascript">
        // The private notes' mail boxes show only while the private notes box is ticked.
        function showhidedivPrivateNotes() {
            var box = document.getElementById('<%= chkBoxPrivateNotes.ClientID %>');
            document.getElementById('divPrivateNotes').style.display = box && box.checked ? '' : 'none';
        }
        function hidedivPrivateNotes() { document.getElementById('divPrivateNotes').style.display = 'none'; }
        // After a save: the request again, with its new status.
        function RedirectionFunction() { location.replace(location.href); }
    </script>
    <h3><asp:Label ID="lbl_Header" runat="server" /></h3>
    <asp:Label ID="lbl_IndicatesMandatoryFields" runat="server" />
    <asp:HiddenField ID="hdnAutorityLevel" runat="server" />
    <asp:HiddenField ID="hdnEmployeeId" runat="server" />
    <asp:HiddenField ID="hdnStatusofApplication" runat="server" />
    <table>
        <tr><td><asp:Label ID="lbl_EmpName" runat="server" /></td><td><asp:Label ID="lbl_EmployeeName" runat="server" /> <asp:Label ID="lblEmployeeIdData" runat="server" /></td></tr>
        <tr><td></td><td><asp:Label ID="lblLevel" runat="server" /> <asp:Label ID="lblLeaveApplicationDateData" runat="server" /></td></tr>
        <tr><td></td><td><asp:Label ID="lblLeaveAvailedMonthData" runat="server" /> <asp:Label ID="lblLeaveAvailedYearData" runat="server" /></td></tr>
        <tr><td><asp:Label ID="lbl_Reason" runat="server" /></td><td><asp:Label ID="lblReason" runat="server" /></td></tr>
    </table>
    <asp:GridView ID="grv_LeaveApplication" runat="server" OnRowDataBound="grv_LeaveApplication_RowDataBound" />
    <div id="divLeaveConversation" runat="server"></div>
    <div id="divNotesConversation" runat="server"></div>
    <asp:RadioButton ID="rbtnP" runat="server" GroupName="Intimation" />
    <asp:RadioButton ID="rbtnUPWI" runat="server" GroupName="Intimation" />
    <asp:RadioButton ID="rbtnUPWOI" runat="server" GroupName="Intimation" />
    <div id="divStatus" runat="server">
        <asp:RadioButton ID="rbApproved" runat="server" GroupName="Status" AutoPostBack="true" OnCheckedChanged="rbApproved_OnCheckedChanged" />
        <asp:RadioButton ID="rbForwarded" runat="server" GroupName="Status" AutoPostBack="true" OnCheckedChanged="rbForwarded_OnCheckedChanged" />
        <asp:RadioButton ID="rbPending" runat="server" GroupName="Status" AutoPostBack="true" OnCheckedChanged="rbPending_OnCheckedChanged" />
        <asp:RadioButton ID="rbRejected" runat="server" GroupName="Status" AutoPostBack="true" OnCheckedChanged="rbRejected_OnCheckedChanged" />
        <asp:RadioButton ID="rbResend" runat="server" GroupName="Status" AutoPostBack="true" OnCheckedChanged="rbResend_OnCheckedChanged" />
        <asp:RadioButton ID="rbReply" runat="server" GroupName="Status" AutoPostBack="true" OnCheckedChanged="rbReply_OnCheckedChanged" />
    </div>
    <asp:Label ID="lbl_Remarks" runat="server" /> <asp:TextBox ID="txtRemarks" runat="server" TextMode="MultiLine" />
    <asp:CheckBox ID="chkBoxPrivateNotes" runat="server" onclick="showhidedivPrivateNotes()" />
    <div id="divPrivateNotes">
        <asp:TextBox ID="txtApprovalTO" runat="server" /> <asp:TextBox ID="txtApprovalCC" runat="server" />
    </div>
    <asp:LinkButton ID="btn_Save" runat="server" OnClick="btn_Save_Click" />
    <asp:LinkButton ID="btn_Cancel" runat="server" OnClick="btn_Cancel_Click" />
</asp:Content>

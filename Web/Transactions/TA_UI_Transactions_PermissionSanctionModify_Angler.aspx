<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="TA_UI_Transactions_PermissionSanctionModify_Angler.aspx.cs" Inherits="Transactions_TA_UI_Transactions_PermissionSanctionModify_Angler" MasterPageFile="~/App_Master/TimeCheck.master" %>
<asp:Content ID="Content1" ContentPlaceHolderID="BodyContentPH" runat="server">
    <script type="text/javascript">
        // After a save: the request again, with its new status.
        function RedirectionFunction() { location.replace(location.href); }
    </script>
    <h3><asp:Label ID="lbl_Header" runat="server" /></h3>
    <asp:Label ID="lbl_IndicatesMandatoryFields" runat="server" />
    <table>
        <tr><td><asp:Label ID="lbl_EmpName" runat="server" /></td><td><asp:Label ID="lblEmpID" runat="server" /> <asp:Label ID="lbl_EmployeeName" runat="server" /></td></tr>
        <tr><td></td><td><asp:Label ID="lblLevel" runat="server" /></td></tr>
        <tr><td></td><td><asp:Label ID="lblPermissionApplicationDateData" runat="server" /></td></tr>
        <tr><td><asp:Label ID="lbl_Permissiondate" runat="server" /></td><td><asp:Label ID="lblPermissionDate" runat="server" /></td></tr>
        <tr><td><asp:Label ID="lbl_PermissionFromTime" runat="server" /></td><td><asp:Label ID="lblPermissionFromTime" runat="server" /></td></tr>
        <tr><td><asp:Label ID="lbl_PermissionToTime" runat="server" /></td><td><asp:Label ID="lblPermissionToTime" runat="server" /></td></tr>
        <tr><td></td><td><asp:Label ID="lblAppliedHours" runat="server" /></td></tr>
        <tr><td><asp:Label ID="lbl_Reason" runat="server" /></td><td><asp:Label ID="lblReason" runat="server" /></td></tr>
        <tr><td><asp:Label ID="lbl_Remarks" runat="server" /></td><td><asp:TextBox ID="txtRemarks" runat="server" TextMode="MultiLine" /></td></tr>
        <tr><td>CC</td><td><asp:TextBox ID="txtApprovalCC" runat="server" /></td></tr>
    </table>
    <div id="divLeaveConversation" runat="server"></div>
    <div id="divStatus" runat="server">
        <asp:RadioButtonList ID="rblStatus" runat="server" />
        <asp:RadioButton ID="rbApproved" runat="server" GroupName="Status" OnCheckedChanged="rbApproved_OnCheckedChanged" />
        <asp:RadioButton ID="rbForwarded" runat="server" GroupName="Status" OnCheckedChanged="rbForwarded_OnCheckedChanged" />
        <asp:RadioButton ID="rbPending" runat="server" GroupName="Status" OnCheckedChanged="rbPending_OnCheckedChanged" />
        <asp:RadioButton ID="rbRejected" runat="server" GroupName="Status" OnCheckedChanged="rbRejected_OnCheckedChanged" />
        <asp:RadioButton ID="rbResend" runat="server" GroupName="Status" OnCheckedChanged="rbResend_OnCheckedChanged" />
        <asp:RadioButton ID="rbReply" runat="server" GroupName="Status" OnCheckedChanged="rbReply_OnCheckedChanged" />
    </div>
    <asp:HiddenField ID="hdnStatusofApplication" runat="server" />
    <asp:HiddenField ID="hdnAutorityLevel" runat="server" />
    <asp:LinkButton ID="btn_Save" runat="server" OnClick="btn_Save_Click" />
    <asp:LinkButton ID="btn_Cancel" runat="server" OnClick="btn_Cancel_Click" />
</asp:Content>

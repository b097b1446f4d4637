<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="TA_UI_Transactions_LeavePermissionModify.aspx.cs" Inherits="Transactions_TA_UI_Transactions_LeavePermissionModify" MasterPageFile="~/App_Master/TimeCheck.master" %>
<asp:Content ID="Content1" ContentPlaceHolderID="BodyContentPH" runat="server">
    <h3><asp:Label ID="lbl_HeaderPermission" runat="server" /></h3>
    <asp:SiteMapPath ID="site" runat="server" />
    <asp:Label ID="lbl_IndicatesMandatoryFields" runat="server" />
    <asp:Label ID="lbl_Error" runat="server" ForeColor="Red" />
    <asp:HiddenField ID="Hidden1" runat="server" />
    <asp:HiddenField ID="Hidden2" runat="server" />
    <asp:HiddenField ID="PolicyExistsEmployees" runat="server" />
    <input type="hidden" id="hdnEmployeeId" runat="server" />
    <table>
        <tr><td><asp:Label ID="lbl_EmployeeID1" runat="server" /></td><td><asp:Label ID="lbl_EmployeeID" runat="server" /></td></tr>
        <tr><td><asp:Label ID="lbl_EmployeeName1" runat="server" /></td><td><asp:Label ID="lbl_EmployeeName" runat="server" /></td></tr>
        <tr><td><asp:Label ID="lbl_PermissionApplicationDate1" runat="server" /></td><td><asp:Label ID="lbl_PermissionApplicationDate" runat="server" /></td></tr>
        <tr><td><asp:Label ID="lbl_PermissionDate" runat="server" /></td><td><asp:TextBox ID="TxtPermissionDate" runat="server" />
            <asp:CustomValidator ID="CustomValidator1" runat="server" ControlToValidate="TxtPermissionDate" OnServerValidate="CompareCurrentdate" Display="Dynamic" Text="*" /></td></tr>
        <tr><td><asp:Label ID="lbl_PermisssionTime" runat="server" /></td><td>
            <asp:Label ID="lbl_StartTime" runat="server" /> <asp:TextBox ID="txt_StartTime" runat="server" />
            <asp:CustomValidator ID="CustomValidator2" runat="server" ControlToValidate="txt_EndTime" OnServerValidate="CompareDate" Display="Dynamic" Text="*" />
            <asp:Label ID="lbl_EndTime" runat="server" /> <asp:TextBox ID="txt_EndTime" runat="server" />
            <asp:CustomValidator ID="CustomValidator3" runat="server" ControlToValidate="txt_EndTime" OnServerValidate="CompareTodate" Display="Dynamic" Text="*" />
            <asp:LinkButton ID="btn_CalculateHrs" runat="server" Text="Hours" /></td></tr>
        <tr><td><asp:Label ID="lbl_NumberofHoursapplied" runat="server" /></td><td><asp:TextBox ID="txt_NumberOfHours" runat="server" /></td></tr>
        <tr><td><asp:Label ID="lbl_RemainingNumberofHours" runat="server" /></td><td><asp:Label ID="lblRemainNoOfHours" runat="server" /></td></tr>
        <tr><td><asp:Label ID="lbl_Reason" runat="server" /></td><td><asp:TextBox ID="txtReason" runat="server" TextMode="MultiLine" /></td></tr>
        <tr><td></td><td><asp:TextBox ID="txtApprovalCC" runat="server" /></td></tr>
    </table>
    <asp:GridView ID="grv_Employees" runat="server" />
    <div id="divLeaveConversation" runat="server"></div>
    <asp:LinkButton ID="btn_Modify" runat="server" OnClick="btn_Modify_Click" />
    <asp:LinkButton ID="btn_Delete" runat="server" OnClick="btn_Delete_Click" CausesValidation="false" />
    <asp:LinkButton ID="btn_Cancel" runat="server" OnClick="btn_Cancel_Click" CausesValidation="false" />
    <asp:Button ID="btn_print" runat="server" Text="Print" OnClick="btn_print_Click" CausesValidation="false" />
</asp:Content>

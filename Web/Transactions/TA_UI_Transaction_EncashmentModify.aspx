<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="TA_UI_Transaction_EncashmentModify.aspx.cs" Inherits="Transactions_TA_UI_Transaction_EncashmentModify" MasterPageFile="~/App_Master/TimeCheck.master" %>
<asp:Content ID="Content1" ContentPlaceHolderID="BodyContentPH" runat="server">
    <script type="text/javascript">
        function MaxLengthh() { }
        function SetAlertMessages() { }
    </script>
    <h3><asp:Label ID="lbl_Header" runat="server" /></h3>
    <asp:SiteMapPath ID="site" runat="server" />
    <asp:Label ID="lbl_IndicatesMandatoryFields" runat="server" />
    <asp:Label ID="lbl_Error" runat="server" />
    <asp:HiddenField ID="hdnRemainingNoOfDays" runat="server" />
    <asp:HiddenField ID="hdnNumberOfDays" runat="server" />
    <table>
        <tr><td><asp:Label ID="lbl_Code" runat="server" /></td><td><asp:Label ID="lbl_EmpCode" runat="server" /></td></tr>
        <tr><td><asp:Label ID="lbl_Name" runat="server" /></td><td><asp:Label ID="lbl_EmpName" runat="server" /></td></tr>
        <tr><td><asp:Label ID="lbl_LeaveType" runat="server" /></td><td><asp:Label ID="lblLeaveTypeData" runat="server" /></td></tr>
        <tr><td><asp:Label ID="lbl_Nodays" runat="server" /></td><td><asp:Label ID="lblRemainingNoOfDaysData" runat="server" /></td></tr>
        <tr><td><asp:Label ID="lbl_Numberofdaysapp" runat="server" /></td><td><asp:TextBox ID="txt_Numberofdays" runat="server" />
            <asp:RequiredFieldValidator ID="RequiredFieldValidator1" runat="server" ControlToValidate="txt_Numberofdays" Display="Dynamic" /></td></tr>
        <tr><td><asp:Label ID="lbl_Reason" runat="server" /></td><td><asp:TextBox ID="txtReason" runat="server" TextMode="MultiLine" MaxLength="500" /></td></tr>
    </table>
    <asp:LinkButton ID="btn_Save" runat="server" OnClick="btn_Save_Click" />
    <asp:LinkButton ID="btn_Back" runat="server" OnClick="btn_Back_Click" CausesValidation="false" />
</asp:Content>

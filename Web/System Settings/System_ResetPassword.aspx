<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="System_ResetPassword.aspx.cs" Inherits="System_Settings_System_ResetPassword" MasterPageFile="~/App_Master/TimeCheck.master" %>
<asp:Content ID="Content1" ContentPlaceHolderID="BodyContentPH" runat="server">
    <script type="text/javascript">
        var maxLengthAlert = '';
        function MaxLengthh(text) { maxLengthAlert = text; }
        // The search button opens the employee pick-up, which writes the code it picked into the box.
        function OpenEmployeePopup() {
            window.open('Resetpassword_Popup.aspx?Txt=<%= txt_EmployeeId.ClientID %>', 'ResetPasswordPopup', 'width=700,height=500,scrollbars=yes');
            return false;
        }
    </script>
    <asp:SiteMapPath ID="site" runat="server" Visible="false" />
    <h3><asp:Label ID="lbl_Header" runat="server" /></h3>
    <asp:Label ID="lblMandatory" runat="server" />
    <fieldset>
        <legend><asp:Label ID="lblResetPassword" runat="server" /></legend>
        <div><asp:Label ID="lbl_EmpId" runat="server" /> <asp:TextBox ID="txt_EmployeeId" runat="server" MaxLength="50" />
            <asp:Button ID="btn_Search" runat="server" CausesValidation="false" OnClientClick="return OpenEmployeePopup();" />
            <asp:RequiredFieldValidator ID="RequiredFieldValidator1" runat="server" ControlToValidate="txt_EmployeeId" /></div>
    </fieldset>
    <div><asp:Button ID="btn_Reset1" runat="server" OnClick="btn_Reset1_Click" /></div>
</asp:Content>

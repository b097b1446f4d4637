<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="System_ChangePassword.aspx.cs" Inherits="System_Settings_System_ChangePassword" MasterPageFile="~/App_Master/TimeCheck.master" %>
<asp:Content ID="Content1" ContentPlaceHolderID="BodyContentPH" runat="server">
    <asp:SiteMapPath ID="site" runat="server" Visible="false" />
    <h3><asp:Label ID="lbl_Header" runat="server" /></h3>
    <asp:Label ID="lblMandatory" runat="server" />
    <fieldset>
        <div><asp:Label ID="lbl_OldPass" runat="server" /> <asp:TextBox ID="txt_OldPassword" runat="server" TextMode="Password" />
            <asp:RequiredFieldValidator ID="RequiredFieldValidator2" runat="server" ControlToValidate="txt_OldPassword" /></div>
        <div><asp:Label ID="lbl_Newpass" runat="server" /> <asp:TextBox ID="txt_NewPassword" runat="server" TextMode="Password" />
            <asp:RequiredFieldValidator ID="RequiredFieldValidator1" runat="server" ControlToValidate="txt_NewPassword" /></div>
        <div><asp:Label ID="lbl_ConfirmPassword" runat="server" /> <asp:TextBox ID="txt_ConfirmPassword" runat="server" TextMode="Password" />
            <asp:RequiredFieldValidator ID="RequiredFieldValidator3" runat="server" ControlToValidate="txt_ConfirmPassword" />
            <asp:CompareValidator ID="CompareValidator1" runat="server" ControlToValidate="txt_ConfirmPassword" ControlToCompare="txt_NewPassword" /></div>
    </fieldset>
    <div>
        <asp:Button ID="btn_Add" runat="server" OnClick="btn_Add_Click" />
        <asp:Button ID="btn_Cancel" runat="server" Text="Cancel" OnClick="btn_Cancel_Click" CausesValidation="false" />
    </div>
    <div><asp:Label ID="lblImportant" runat="server" />
        <ul><li><asp:Label ID="lblChangePassCon1" runat="server" /></li><li><asp:Label ID="lblChangePassCon2" runat="server" /></li><li><asp:Label ID="lblChangePassCon3" runat="server" /></li></ul></div>
</asp:Content>

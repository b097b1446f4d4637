<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="System_Branding.aspx.cs" Inherits="System_Settings_System_Branding" MasterPageFile="~/App_Master/TimeCheck.master" %>
<asp:Content ID="Content1" ContentPlaceHolderID="BodyContentPH" runat="server">
    <script type="text/javascript">
        var alertConfirmDelete, alertNoImage;
        function SetAlertMessages(confirmDelete, noImage) { alertConfirmDelete = confirmDelete; alertNoImage = noImage; }
        // Delete asks first, and only when a logo is stored.
        function ConfirmDeleteLogo() {
            if (document.getElementById('<%= hdnLogo.ClientID %>').value != '1') { alert(alertNoImage); return false; }
            return confirm(alertConfirmDelete);
        }
        function OpenPreview() { window.open('BrandingPreview.aspx', 'BrandingPreview', 'width=900,height=600'); return false; }
    </script>
    <asp:SiteMapPath ID="site" runat="server" Visible="false" />
    <h3><asp:Label ID="lblHeader_Branding" runat="server" /></h3>
    <asp:Label ID="lbl_IndicatesMandatoryFields" runat="server" />
    <div><asp:Label ID="lbl_CusLogo" runat="server" /> <asp:FileUpload ID="fp_Upload" runat="server" />
        <asp:RequiredFieldValidator ID="RequiredFieldValidator1" runat="server" ControlToValidate="fp_Upload" />
        <asp:Label ID="lbl_Error" runat="server" />
        <asp:HiddenField ID="hdnLogo" runat="server" Value="0" /></div>
    <div>
        <asp:Button ID="btn_Save" runat="server" OnClick="btn_Upload_Click" />
        <asp:Button ID="btn_Delete" runat="server" OnClick="btn_Delete_Click" CausesValidation="false" OnClientClick="return ConfirmDeleteLogo();" />
        <input type="button" value="Preview" onclick="return OpenPreview();" />
    </div>
</asp:Content>

<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="SystemSetting_License_Activation.aspx.cs" Inherits="System_Settings_SystemSetting_License_Activation" MasterPageFile="~/App_Master/TimeCheck.master" %>
<asp:Content ID="Content1" ContentPlaceHolderID="BodyContentPH" runat="server">
    <asp:SiteMapPath ID="site" runat="server" Visible="false" />
    <h3><asp:Label ID="lbl_Header" runat="server" Text="Licence activation" /></h3>
    <asp:UpdatePanel ID="UpdatePanel1" runat="server">
        <ContentTemplate>
            <div id="trActive" runat="server">
                <asp:Label ID="Label1" runat="server" Text="First activation" />
                <asp:LinkButton ID="btnActivation" runat="server" Text="Activate now" OnClick="btnActivation_Click" />
            </div>
            <asp:HiddenField ID="hdnActiveProgress" runat="server" />
            <asp:Panel ID="pnlActiveProgress" runat="server" style="display:none">
                <asp:Panel ID="pnlActiveLoading" runat="server">Please wait...</asp:Panel>
            </asp:Panel>
            <ajaxToolkit:ModalPopupExtender ID="popupActiveProgress" runat="server" TargetControlID="hdnActiveProgress" PopupControlID="pnlActiveProgress" />
        </ContentTemplate>
    </asp:UpdatePanel>
    <asp:UpdatePanel ID="upLeave" runat="server">
        <ContentTemplate>
            <div id="trReActive" runat="server">
                Reactivation
                <asp:LinkButton ID="btnReactivation" runat="server" Text="Reactivate now" OnClick="btnReactivation_Click" />
            </div>
            <asp:HiddenField ID="hdnProgress" runat="server" />
            <asp:Panel ID="pnlProgress" runat="server" style="display:none">
                <asp:Panel ID="pnlLoading" runat="server"><asp:Label ID="lblLoading" runat="server" Text="Please wait..." /></asp:Panel>
            </asp:Panel>
            <ajaxToolkit:ModalPopupExtender ID="popupProgress" runat="server" TargetControlID="hdnProgress" PopupControlID="pnlProgress" />
        </ContentTemplate>
    </asp:UpdatePanel>
    <p><a href="System_LicenseManager.aspx">Back</a></p>
</asp:Content>

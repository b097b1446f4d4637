<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="SystemSetting_LicenseUpdater.aspx.cs" Inherits="System_Settings_SystemSetting_LicenseUpdater" MasterPageFile="~/App_Master/TimeCheck.master" %>
<asp:Content ID="Content1" ContentPlaceHolderID="BodyContentPH" runat="server">
    <asp:SiteMapPath ID="site" runat="server" Visible="false" />
    <h3><asp:Label ID="lbl_Header" runat="server" /></h3>
    <asp:Label ID="lbl_IndicatesMandatoryFields" runat="server" />
    <asp:Label ID="lblError" runat="server" />
    <fieldset>
        <legend><asp:Label ID="lblManual" runat="server" /></legend>
        <div><asp:Label ID="lblLicenseFile" runat="server" /> <asp:FileUpload ID="fp_ImportFilePath" runat="server" /></div>
        <div>
            <asp:LinkButton ID="btnUpload" runat="server" OnClick="btnUpload_Click" />
            <asp:LinkButton ID="btnBack" runat="server" OnClick="btnBack_Click" />
        </div>
    </fieldset>
    <fieldset>
        <legend><asp:Label ID="lblOnlineUpdate" runat="server" /></legend>
        <asp:UpdatePanel ID="UpdatePanel1" runat="server">
            <ContentTemplate>
                <div id="trActive" runat="server">
                    <asp:Label ID="Label3" runat="server" Text="First activation" />
                    <asp:LinkButton ID="btnActivation" runat="server" OnClick="btnActivation_Click" />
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
    </fieldset>
</asp:Content>

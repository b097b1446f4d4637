<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="SystemLandingPage.aspx.cs" Inherits="System_Settings_SystemLandingPage" MasterPageFile="~/App_Master/TimeCheck.master" %>
<%@ Register Src="~/UserControls/TA_uc_SystemLeft.ascx" TagName="Left" TagPrefix="uc" %>
<asp:Content ID="Content1" ContentPlaceHolderID="BodyContentPH" runat="server">
    <uc:Left ID="TA_uc_SystemLeft1" runat="server" />
    <h2 class="module-title">System settings</h2>
</asp:Content>

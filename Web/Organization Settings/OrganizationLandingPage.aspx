<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="OrganizationLandingPage.aspx.cs" Inherits="Organization_Settings_OrganizationLandingPage" MasterPageFile="~/App_Master/TimeCheck.master" %>
<%@ Register Src="~/UserControls/TA_uc_OrganizationLeft.ascx" TagName="Left" TagPrefix="uc" %>
<asp:Content ID="Content1" ContentPlaceHolderID="BodyContentPH" runat="server">
    <uc:Left ID="TA_uc_OrganizationLeft1" runat="server" />
    <h2 class="module-title">Organization settings</h2>
</asp:Content>

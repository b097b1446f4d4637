<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="MasterLandingPage.aspx.cs" Inherits="Masters_MasterLandingPage" MasterPageFile="~/App_Master/TimeCheck.master" %>
<%@ Register Src="~/UserControls/TA_uc_Left.ascx" TagName="Left" TagPrefix="uc" %>
<asp:Content ID="Content1" ContentPlaceHolderID="BodyContentPH" runat="server">
    <uc:Left ID="TA_uc_Left1" runat="server" />
    <h2 class="module-title">Masters</h2>
</asp:Content>

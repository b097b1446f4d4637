<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="ReportsLandingPage.aspx.cs" Inherits="Reports_ReportsLandingPage" MasterPageFile="~/App_Master/TimeCheck.master" %>
<%@ Register Src="~/UserControls/TA_uc_RptLeft.ascx" TagName="Left" TagPrefix="uc" %>
<asp:Content ID="Content1" ContentPlaceHolderID="BodyContentPH" runat="server">
    <uc:Left ID="TA_uc_RptLeft1" runat="server" />
    <h2 class="module-title">Reports</h2>
</asp:Content>

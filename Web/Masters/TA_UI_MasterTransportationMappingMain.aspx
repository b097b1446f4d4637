<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="TA_UI_MasterTransportationMappingMain.aspx.cs" Inherits="Master_TA_UI_MasterTransportationMappingMain" MasterPageFile="~/App_Master/TimeCheck.master" %>
<asp:Content ID="Content1" ContentPlaceHolderID="BodyContentPH" runat="server">
    <asp:SiteMapPath ID="site" runat="server" Visible="false" />
    <h2><asp:Label ID="lbl_HeaderTransportation" runat="server" /></h2>
    <ul>
        <li><a href="TA_UI_MasterTransportationVehicleList.aspx"><asp:Label ID="lbl_VehicleMaster" runat="server" /></a></li>
        <li><a href="TA_UI_MasterTransportationRouteList.aspx"><asp:Label ID="lbl_RouteMaster" runat="server" /></a></li>
        <li><a href="TA_UI_MasterTransportationMappingList.aspx">Route mapping</a></li>
    </ul>
</asp:Content>

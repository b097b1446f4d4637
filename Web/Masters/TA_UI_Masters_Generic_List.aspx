<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="TA_UI_Masters_Generic_List.aspx.cs" Inherits="Masters_TA_UI_Masters_Generic_List" MasterPageFile="~/App_Master/TimeCheck.master" %>
<asp:Content ID="Content1" ContentPlaceHolderID="BodyContentPH" runat="server">
    <script type="text/javascript" src="TA_MasterList.js"></script>
    <asp:SiteMapPath ID="site" runat="server" Visible="false" />
    <h3><asp:Label ID="lbl_HeaderGeneric" runat="server" /></h3>
    <ul>
        <li><a href="TA_UI_Master_CountryList.aspx"><asp:Label ID="lbl_CountryMaster" runat="server" /></a></li>
        <li><a href="TA_UI_Master_StateList.aspx"><asp:Label ID="lbl_StateMaster" runat="server" /></a></li>
        <li><a href="TA_UI_Master_CityList.aspx"><asp:Label ID="lbl_CityMaster" runat="server" /></a></li>
        <li><a href="TA_UI_Master_GradeList.aspx"><asp:Label ID="lbl_GradeMaster" runat="server" /></a></li>
        <li><a href="TA_UI_Master_ReligionList.aspx"><asp:Label ID="lbl_Religion" runat="server" /></a></li>
    </ul>
</asp:Content>

<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="TA_UI_Master_APIList.aspx.cs" Inherits="Masters_TA_UI_Master_APIList" MasterPageFile="~/App_Master/TimeCheck.master" %>
<asp:Content ID="Content1" ContentPlaceHolderID="BodyContentPH" runat="server">
    <asp:SiteMapPath ID="site" runat="server" />
    <h2><asp:Label ID="lbl_Header" runat="server" /></h2>
    <asp:Label ID="Label1" runat="server" Text="Employee API" />
    <div id="discriptionValuse" runat="server">The employee API takes these parameters.</div>
    <span id="labl2" runat="server">Parameters</span>
    <div id="PH_Personal" runat="server">
        <asp:Table ID="tblEmployee" runat="server" BorderWidth="1" />
    </div>
    <div id="PH_Official" runat="server"></div>
    <span id="lblResponse" runat="server"></span>
    <div id="PH_LeavePolicy" runat="server"></div>
</asp:Content>

<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="TA_UI_XtraGridMain.aspx.cs" Inherits="Reports_TA_UI_XtraGridMain" MasterPageFile="~/App_Master/TimeCheck.master" %>
<asp:Content ID="Content1" ContentPlaceHolderID="BodyContentPH" runat="server">
    <asp:SiteMapPath ID="site" runat="server" Visible="false" />
    <h3><asp:Label ID="lbl_XtraGrid" runat="server" /></h3>
    <ul>
        <li><a href="TA_UI_XGReportEmployeeDetail.aspx"><asp:Label ID="lbl_EmployeeDetail" runat="server" /></a></li>
        <li><a href="TA_UI_XGReportAttendance.aspx"><asp:Label ID="lbl_Attendance" runat="server" /></a></li>
        <li><a href="TA_UI_XGReportAllSwipes.aspx"><asp:Label ID="lbl_AllSwipes" runat="server" /></a></li>
    </ul>
</asp:Content>

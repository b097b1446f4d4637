<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="TA_UI_Master_DashboardRights.aspx.cs" Inherits="Masters_TA_UI_Master_DashboardRights" MasterPageFile="~/App_Master/TimeCheck.master" %>
<asp:Content ID="Content1" ContentPlaceHolderID="BodyContentPH" runat="server">
    <asp:SiteMapPath ID="site" runat="server" Visible="false" />
    <h2><asp:Label ID="lbl_HeaderUserGroups" runat="server" /></h2>
    <h3><asp:Label ID="lblDashboardRights" runat="server" /></h3>
    <p><asp:Label ID="lbl_UserGroup" runat="server" /> <asp:Label ID="lblGroupName" runat="server" /></p>
    <fieldset><legend><asp:Label ID="lblAttendanceBoard" runat="server" /></legend>
        <asp:CheckBox ID="cbAttendanceAll" runat="server" /><asp:CheckBoxList ID="chklstAttendance" runat="server" /></fieldset>
    <fieldset><legend><asp:Label ID="lblApprovalBoard" runat="server" /></legend>
        <asp:CheckBox ID="cbApprovalAll" runat="server" /><asp:CheckBoxList ID="chklstApproval" runat="server" /></fieldset>
    <fieldset><legend><asp:Label ID="lblExceptionData" runat="server" /></legend>
        <asp:CheckBox ID="cbExcepAll" runat="server" /><asp:CheckBoxList ID="chklstException" runat="server" /></fieldset>
    <fieldset><legend><asp:Label ID="lblDisplay" runat="server" /></legend>
        <asp:CheckBox ID="chkbxDash" runat="server" /> <asp:CheckBox ID="chkbxGrid" runat="server" /> <asp:CheckBox ID="chkbxChart" runat="server" /></fieldset>
    <asp:LinkButton ID="btn_save" runat="server" OnClick="btn_save_Click" />
    <asp:LinkButton ID="btn_cancel" runat="server" OnClick="btn_cancel_Click" />
</asp:Content>

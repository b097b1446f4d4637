<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="FolderConfiguration.aspx.cs" Inherits="Masters_FolderConfiguration" MasterPageFile="~/App_Master/TimeCheck.master" %>
<asp:Content ID="Content1" ContentPlaceHolderID="BodyContentPH" runat="server">
    <asp:SiteMapPath ID="site" runat="server" />
    <h2>Folder Configuration</h2>
    <table>
        <tr><td>Employee master</td><td><asp:TextBox ID="txtempMaster" runat="server" Width="400" /></td></tr>
        <tr><td>Approved attendance</td><td><asp:TextBox ID="txtApprovedAttendance" runat="server" Width="400" /></td></tr>
        <tr><td>Approved absence</td><td><asp:TextBox ID="txtApprovedAbsence" runat="server" Width="400" /></td></tr>
        <tr><td>Attendance data</td><td><asp:TextBox ID="txtAttendancedata" runat="server" Width="400" /></td></tr>
    </table>
    <asp:Button ID="btn_Save" runat="server" Text="Save" OnClick="btn_Save_Click" />
</asp:Content>

<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="Organization_AddlWeekoffView.aspx.cs" Inherits="Organization_Settings_Organization_AddlWeekoffView" MasterPageFile="~/App_Master/TimeCheck.master" %>
<asp:Content ID="Content1" ContentPlaceHolderID="BodyContentPH" runat="server">
    <h3><asp:Label ID="lbl_Header" runat="server" /></h3>
    <asp:Label ID="lblError" runat="server" ForeColor="Red" />
    <table>
        <tr><td><asp:Label ID="lbl_Level" runat="server" /></td><td><asp:Label ID="lbl_LevelName" runat="server" /></td></tr>
        <tr><td><asp:Label ID="lbl_Weekoff" runat="server" /></td><td><asp:Label ID="lbl_Day" runat="server" /></td></tr>
        <tr><td><asp:Label ID="lbl_WeekDay" runat="server" /></td><td><asp:Label ID="lbl_Week" runat="server" /></td></tr>
        <tr><td><asp:Label ID="lblDeleted" runat="server" /></td><td><asp:Label ID="lblDeletedData" runat="server" /></td></tr>
    </table>
    <asp:LinkButton ID="btn_Save" runat="server" OnClick="btn_Save_Click" />
    <asp:LinkButton ID="btn_Delete" runat="server" OnClick="btn_Delete_Click" />
    <asp:LinkButton ID="btn_Restore" runat="server" OnClick="btn_Restore_Click" />
    <asp:LinkButton ID="btn_PermanentDelete" runat="server" OnClick="btn_PermanentDelete_Click" />
    <asp:LinkButton ID="btn_Cancel" runat="server" OnClick="btn_Cancel_Click" />
</asp:Content>

<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="System_DateTimeFormat.aspx.cs" Inherits="System_Settings_System_DateTimeFormat" MasterPageFile="~/App_Master/TimeCheck.master" %>
<asp:Content ID="Content1" ContentPlaceHolderID="BodyContentPH" runat="server">
    <asp:SiteMapPath ID="site" runat="server" Visible="false" />
    <h3><asp:Label ID="lbl_HeaderDateandTimeFormat" runat="server" /></h3>
    <fieldset>
        <legend><asp:Label ID="lbl_DateFormat" runat="server" /></legend>
        <asp:RadioButton ID="rbtnddmmyyyy" runat="server" GroupName="DateFormat" Text="dd/MM/yyyy" />
        <asp:RadioButton ID="rbtnmdyy" runat="server" GroupName="DateFormat" Text="M/d/yy" />
        <asp:RadioButton ID="rbtnmmddyy" runat="server" GroupName="DateFormat" Text="MM/dd/yy" />
        <asp:RadioButton ID="rbtnmmddyyyy" runat="server" GroupName="DateFormat" Text="MM/dd/yyyy" />
        <asp:RadioButton ID="rbtnyymmdd" runat="server" GroupName="DateFormat" Text="yy/MM/dd" />
        <asp:RadioButton ID="rbtnyyyymmdd" runat="server" GroupName="DateFormat" Text="yyyy/MM/dd" />
        <asp:RadioButton ID="rbtnddmmmyy" runat="server" GroupName="DateFormat" Text="dd-MMM-yy" />
    </fieldset>
    <fieldset>
        <legend><asp:Label ID="lbl_TimeFormat" runat="server" /></legend>
        <asp:RadioButton ID="rbtnhmmsstt" runat="server" GroupName="TimeFormat" Text="h:mm:ss tt" />
        <asp:RadioButton ID="rbtnhhmmsstt" runat="server" GroupName="TimeFormat" Text="hh:mm:ss tt" />
        <asp:RadioButton ID="rbtnHmmss" runat="server" GroupName="TimeFormat" Text="H:mm:ss" />
        <asp:RadioButton ID="rbtnHHmmss" runat="server" GroupName="TimeFormat" Text="HH:mm:ss" />
    </fieldset>
    <div><asp:Button ID="btn_Add" runat="server" OnClick="btn_Add_Click" /></div>
</asp:Content>

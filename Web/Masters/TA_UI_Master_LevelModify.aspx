<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="TA_UI_Master_LevelModify.aspx.cs" Inherits="Masters_TA_UI_Master_LevelModify" MasterPageFile="~/App_Master/TimeCheck.master" %>
<asp:Content ID="Content1" ContentPlaceHolderID="BodyContentPH" runat="server">
    <h3><asp:Label ID="lblHead" runat="server" /></h3>
    <div>Name <asp:TextBox ID="txtLevelName" runat="server" /></div>
    <div>Description <asp:TextBox ID="txtDescription" runat="server" /></div>
    <div>City <asp:TextBox ID="txtCity" runat="server" /></div>
    <div>State <asp:TextBox ID="txtState" runat="server" /></div>
    <div>Country <asp:TextBox ID="txtCountry" runat="server" /></div>
    <div>Zip <asp:TextBox ID="txtZip" runat="server" /></div>
    <div>Phone 1 <asp:TextBox ID="txtPhone1" runat="server" /></div>
    <div>Phone 2 <asp:TextBox ID="txtPhone2" runat="server" /></div>
    <div>Fax <asp:TextBox ID="txtFax" runat="server" /></div>
    <div>Mobile <asp:TextBox ID="txtMobile" runat="server" /></div>
    <div>E-mail <asp:TextBox ID="txtEmail" runat="server" /></div>
    <div>Web <asp:TextBox ID="txtWeb" runat="server" /></div>
    <div>
        <asp:Button ID="btn_save" runat="server" Text="Save" OnClick="btn_save_Click" />
        <asp:Button ID="btn_Delete" runat="server" Text="Delete" Visible="false" />
        <asp:Button ID="btn_cancel" runat="server" Text="Back" OnClick="btn_cancel_Click" />
    </div>
</asp:Content>

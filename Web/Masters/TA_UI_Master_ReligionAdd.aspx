<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="TA_UI_Master_ReligionAdd.aspx.cs" Inherits="Masters_TA_UI_Master_ReligionAdd" MasterPageFile="~/App_Master/TimeCheck.master" %>
<asp:Content ID="Content1" ContentPlaceHolderID="BodyContentPH" runat="server">
    <script type="text/javascript" src="TA_MasterList.js"></script>
    <asp:SiteMapPath ID="site" runat="server" Visible="false" />
    <h3><asp:Label ID="lbl_Header" runat="server" /></h3>
    <p><asp:Label ID="lbl_Man" runat="server" /></p>
    <div><asp:Label ID="lbl_ReligionName" runat="server" /> <asp:TextBox ID="txt_ReligionName" runat="server" MaxLength="50" /> <asp:RequiredFieldValidator ID="Req_Religion" runat="server" ControlToValidate="txt_ReligionName" Display="Dynamic" /></div>
    <div><asp:Label ID="lbl_ReligionDescription" runat="server" /> <asp:TextBox ID="txt_ReligionDescription" runat="server" MaxLength="50" /> <asp:RequiredFieldValidator ID="Req_Description" runat="server" ControlToValidate="txt_ReligionDescription" Display="Dynamic" /></div>
    <div><asp:LinkButton ID="btn_save" runat="server" OnClick="btn_save_Click" />
        <asp:LinkButton ID="btn_cancel" runat="server" OnClick="btn_cancel_Click" CausesValidation="false" /></div>
</asp:Content>

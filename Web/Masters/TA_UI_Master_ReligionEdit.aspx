<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="TA_UI_Master_ReligionEdit.aspx.cs" Inherits="Masters_TA_UI_Master_ReligionEdit" MasterPageFile="~/App_Master/TimeCheck.master" %>
<asp:Content ID="Content1" ContentPlaceHolderID="BodyContentPH" runat="server">
    <script type="text/javascript" src="TA_MasterList.js"></script>
    <asp:SiteMapPath ID="site" runat="server" Visible="false" />
    <h3><asp:Label ID="lbl_HeaderReligion" runat="server" /></h3>
    <p><asp:Label ID="lbl_Man" runat="server" /></p>
    <div><asp:Label ID="lbl_Religion" runat="server" /> <asp:TextBox ID="txt_religion" runat="server" MaxLength="50" /> <asp:RequiredFieldValidator ID="Req_Religion" runat="server" ControlToValidate="txt_religion" Display="Dynamic" /></div>
    <div><asp:Label ID="lbl_Des" runat="server" /> <asp:TextBox ID="txt_ReliguionDesc" runat="server" MaxLength="50" /> <asp:RequiredFieldValidator ID="Req_Desc" runat="server" ControlToValidate="txt_ReliguionDesc" Display="Dynamic" /></div>
    <div><asp:LinkButton ID="btn_save" runat="server" OnClick="btn_save_Click" />
        <asp:LinkButton ID="btn_cancel" runat="server" OnClick="btn_cancel_Click" CausesValidation="false" /></div>
</asp:Content>

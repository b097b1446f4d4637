<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="TA_UI_Master_LevelChildModify.aspx.cs" Inherits="Masters_TA_UI_Master_LevelChildModify" MasterPageFile="~/App_Master/TimeCheck.master" %>
<asp:Content ID="Content1" ContentPlaceHolderID="BodyContentPH" runat="server">
    <script type="text/javascript" src="TA_MasterList.js"></script>
    <asp:SiteMapPath ID="site" runat="server" Visible="false" />
    <h3><asp:Label ID="lblHead" runat="server" /></h3>
    <p><asp:Label ID="lbl_Man" runat="server" /></p>
    <div>
        <div><asp:Label ID="lbl_Name" runat="server" /> <asp:TextBox ID="txtLevelName" runat="server" MaxLength="100" /> <asp:RequiredFieldValidator ID="RequiredFieldValidator1" runat="server" ControlToValidate="txtLevelName" Display="Dynamic" /></div>
        <div><asp:Label ID="lbl_Description" runat="server" /> <asp:TextBox ID="txtDescription" runat="server" MaxLength="100" /></div>
        <div><asp:Label ID="lbl_City" runat="server" /> <asp:TextBox ID="txtCity" runat="server" MaxLength="100" /></div>
        <div><asp:Label ID="lbl_State" runat="server" /> <asp:TextBox ID="txtState" runat="server" MaxLength="100" /></div>
        <div><asp:Label ID="lbl_Country" runat="server" /> <asp:TextBox ID="txtCountry" runat="server" MaxLength="100" /></div>
        <div><asp:Label ID="lbl_Zip" runat="server" /> <asp:TextBox ID="txtZip" runat="server" MaxLength="100" /></div>
        <div><asp:Label ID="lbl_Phone1" runat="server" /> <asp:TextBox ID="txtPhone1" runat="server" MaxLength="100" /></div>
        <div><asp:Label ID="lbl_Phone2" runat="server" /> <asp:TextBox ID="txtPhone2" runat="server" MaxLength="100" /></div>
        <div><asp:Label ID="lbl_Fax" runat="server" /> <asp:TextBox ID="txtFax" runat="server" MaxLength="100" /></div>
        <div><asp:Label ID="lbl_Mobile" runat="server" /> <asp:TextBox ID="txtMobile" runat="server" MaxLength="100" /></div>
        <div><asp:Label ID="lbl_Email" runat="server" /> <asp:TextBox ID="txtEmail" runat="server" MaxLength="100" /> <asp:RegularExpressionValidator ID="RegularExpressionValidator1" runat="server" ControlToValidate="txtEmail" ValidationExpression="\w+([-+.']\w+)*@\w+([-.]\w+)*\.\w+([-.]\w+)*" Display="Dynamic" /></div>
        <div><asp:Label ID="lbl_WebAdd" runat="server" /> <asp:TextBox ID="txtWeb" runat="server" MaxLength="100" /> <asp:RegularExpressionValidator ID="RegularExpressionValidator2" runat="server" ControlToValidate="txtWeb" ValidationExpression="([\w-]+\.)+[\w-]+(/[\w- ./?%&amp;=]*)?" Display="Dynamic" /></div>
        <div id="LogoIdView" runat="server"><asp:Label ID="lbl_Logo" runat="server" /> <asp:FileUpload ID="upLogo" runat="server" /></div>
        <div><asp:Label ID="Label2" runat="server" Text="Time zone" /> <asp:DropDownList ID="ddlUTCTime" runat="server" /></div>
        <asp:HiddenField ID="hdnRequestId" runat="server" />
    </div>
    <asp:ValidationSummary ID="ValidationSummary1" runat="server" />
    <div><asp:LinkButton ID="btn_save" runat="server" OnClick="btn_save_Click" />
        <asp:LinkButton ID="btn_cancel" runat="server" OnClick="btn_cancel_Click" CausesValidation="false" /></div>
</asp:Content>

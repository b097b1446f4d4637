<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="TA_UI_Master_StateModify.aspx.cs" Inherits="Masters_TA_UI_Master_StateModify" MasterPageFile="~/App_Master/TimeCheck.master" %>
<asp:Content ID="Content1" ContentPlaceHolderID="BodyContentPH" runat="server">
    <script type="text/javascript" src="TA_MasterList.js"></script>
    <asp:SiteMapPath ID="site" runat="server" Visible="false" />
    <h3><asp:Label ID="lbl_HeaderState" runat="server" /></h3>
    <p><asp:Label ID="lbl_IndicatesMandatoryFields" runat="server" /></p>
    <div><asp:Label ID="lbl_CountryName" runat="server" /> <asp:DropDownList ID="ddl_Country" runat="server" AppendDataBoundItems="true"><asp:ListItem Value="0">Select</asp:ListItem></asp:DropDownList> <asp:RequiredFieldValidator ID="RequiredFieldValidator1" runat="server" ControlToValidate="ddl_Country" InitialValue="0" Display="Dynamic" /></div>
    <div><asp:Label ID="lbl_StateName" runat="server" /> <asp:TextBox ID="txt_StateName" runat="server" MaxLength="50" /> <asp:RequiredFieldValidator ID="RequiredFieldValidator3" runat="server" ControlToValidate="txt_StateName" Display="Dynamic" /></div>
    <div><asp:LinkButton ID="btn_save" runat="server" OnClick="btn_save_Click" />
        <asp:LinkButton ID="btn_Cancel" runat="server" OnClick="btn_Cancel_Click" CausesValidation="false" /></div>
</asp:Content>

<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="TA_UI_Master_TerminalModify.aspx.cs" Inherits="Masters_TA_UI_Master_TerminalModify" MasterPageFile="~/App_Master/TimeCheck.master" %>
<asp:Content ID="Content1" ContentPlaceHolderID="BodyContentPH" runat="server">
    <script type="text/javascript">function MaxLengthh() { }</script>
    <h3><asp:Label ID="lbl_TerminalMaster" runat="server" /></h3>
    <asp:SiteMapPath ID="site" runat="server" />
    <asp:Label ID="lbl_IndicatesMandatoryFields" runat="server" />
    <table>
        <tr><td><asp:Label ID="lbl_TerminalId" runat="server" />*</td>
            <td><asp:TextBox ID="txt_TerId" runat="server" MaxLength="50" />
                <asp:RequiredFieldValidator ID="RequiredFieldValidator2" runat="server" ControlToValidate="txt_TerId" Display="None" /></td></tr>
        <tr><td><asp:Label ID="lbl_TerminalName" runat="server" />*</td>
            <td><asp:TextBox ID="txt_TerminalName" runat="server" MaxLength="100" />
                <asp:RequiredFieldValidator ID="RequiredFieldValidator1" runat="server" ControlToValidate="txt_TerminalName" Display="None" /></td></tr>
        <tr><td><asp:Label ID="lbl_TerminalDescription" runat="server" /></td>
            <td><asp:TextBox ID="txt_TerminalDescription" runat="server" TextMode="MultiLine" /></td></tr>
        <tr><td><asp:Label ID="lbl_RawDataFormat" runat="server" />*</td>
            <td><asp:DropDownList ID="ddl_DataFormat" runat="server" />
                <asp:RequiredFieldValidator ID="RequiredFieldValidator3" runat="server" ControlToValidate="ddl_DataFormat" InitialValue="-Select-" Display="None" /></td></tr>
    </table>
    <asp:ValidationSummary ID="ValidationSummary1" runat="server" ShowMessageBox="true" ShowSummary="false" />
    <asp:LinkButton ID="btn_modify" runat="server" OnClick="btn_modify_Click" />
    <asp:LinkButton ID="btn_cancel" runat="server" CausesValidation="false" OnClick="btn_cancel_Click" />
</asp:Content>

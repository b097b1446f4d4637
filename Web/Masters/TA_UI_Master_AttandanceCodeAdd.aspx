<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="TA_UI_Master_AttandanceCodeAdd.aspx.cs" Inherits="Masters_TA_UI_Master_AttandanceCodeAdd" MasterPageFile="~/App_Master/TimeCheck.master" %>
<asp:Content ID="Content1" ContentPlaceHolderID="BodyContentPH" runat="server">
    <asp:Label ID="lbl_Header" runat="server" />
    <asp:SiteMapPath ID="site" runat="server" />
    <asp:Label ID="lbl_IndicatesMandatoryFields" runat="server" />
    <table>
        <tr><td><asp:Label ID="lblCompany" runat="server" /></td>
            <td><asp:DropDownList ID="ddlCompany" runat="server" AppendDataBoundItems="true"><asp:ListItem Value="0">-Select-</asp:ListItem></asp:DropDownList>
            <asp:RequiredFieldValidator ID="RequiredFieldValidator2" runat="server" ControlToValidate="ddlCompany" InitialValue="0" Display="None" /></td></tr>
        <tr><td><asp:Label ID="lbl_AttandanceCode" runat="server" /></td>
            <td><asp:TextBox ID="txt_AttandanceCode" runat="server" />
            <asp:RequiredFieldValidator ID="RequiredFieldValidator3" runat="server" ControlToValidate="txt_AttandanceCode" Display="None" /></td></tr>
        <tr><td><asp:Label ID="lbl_Attandance" runat="server" /></td>
            <td><asp:DropDownList ID="ddlAttandance" runat="server"><asp:ListItem Value="">-Select-</asp:ListItem><asp:ListItem Value="Absent">Absent</asp:ListItem><asp:ListItem Value="Present">Present</asp:ListItem><asp:ListItem Value="Leave">Leave</asp:ListItem></asp:DropDownList>
            <asp:RequiredFieldValidator ID="RequiredFieldValidator1" runat="server" ControlToValidate="ddlAttandance" Display="None" /></td></tr>
    </table>
    <asp:ValidationSummary ID="ValidationSummary1" runat="server" ShowMessageBox="true" ShowSummary="false" />
    <asp:Button ID="btn_add" runat="server" OnClick="btn_add_Click" />
    <asp:Button ID="btn_Cancel" runat="server" OnClick="btn_Cancel_Click" />
</asp:Content>

<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="TA_UI_Master_PF_ESIEntryAdd.aspx.cs" Inherits="Masters_TA_UI_Master_PF_ESIEntryAdd" MasterPageFile="~/App_Master/TimeCheck.master" %>
<asp:Content ID="Content1" ContentPlaceHolderID="BodyContentPH" runat="server">
    <asp:SiteMapPath ID="site" runat="server" Visible="false" />
    <h2><asp:Label ID="lbl_HeaderPF_ESIPolicy" runat="server" /></h2>
    <p><asp:Label ID="lbl_IndicatesMandatoryFields" runat="server" /></p>
    <table>
        <tr><td><asp:Label ID="lblCompany" runat="server" /></td>
            <td><asp:DropDownList ID="ddlCompany" runat="server" AppendDataBoundItems="true"><asp:ListItem Value="0">-Select-</asp:ListItem></asp:DropDownList></td></tr>
        <tr><td><asp:Label ID="lbl_PolicyName" runat="server" /> *</td>
            <td><asp:TextBox ID="txt_PolicyName" runat="server" MaxLength="200" />
                <asp:RequiredFieldValidator ID="reqPolicyName" runat="server" ControlToValidate="txt_PolicyName" Display="Dynamic" Text="*" /></td></tr>
        <tr><td><asp:Label ID="lblEmpCategory" runat="server" /></td>
            <td><asp:DropDownList ID="ddlEmpCatagory" runat="server" AppendDataBoundItems="true" OnDataBound="ddlEmpCatagory_DataBound"><asp:ListItem Value="0">All</asp:ListItem></asp:DropDownList></td></tr>
        <tr><td><asp:Label ID="lblEmpType" runat="server" /></td>
            <td><asp:DropDownList ID="ddlEmpType" runat="server" AppendDataBoundItems="true" OnDataBound="ddlEmpType_DataBound"><asp:ListItem Value="0">All</asp:ListItem></asp:DropDownList></td></tr>
        <tr><td><asp:Label ID="lblGender" runat="server" /></td>
            <td><asp:DropDownList ID="ddlGender" runat="server">
                    <asp:ListItem Value="0">Both</asp:ListItem><asp:ListItem Value="1">Male</asp:ListItem><asp:ListItem Value="2">Female</asp:ListItem>
                </asp:DropDownList></td></tr>
    </table>
    <h3><asp:Label ID="chkPF_ESIPolicy" runat="server" /></h3>
    <table>
        <tr><th></th><th><asp:Label ID="Label1" runat="server" Text="Employee %" /></th><th><asp:Label ID="Label2" runat="server" Text="Employer %" /></th></tr>
        <tr><td><asp:Label ID="Label5" runat="server" Text="PF" /></td>
            <td><asp:TextBox ID="txt_PFEmployee" runat="server" /></td><td><asp:TextBox ID="txt_PFEmployer" runat="server" /></td></tr>
        <tr><td><asp:Label ID="Label4" runat="server" Text="ESI" /></td>
            <td><asp:TextBox ID="txt_ESIEmployee" runat="server" /></td><td><asp:TextBox ID="txt_ESIEmployer" runat="server" /></td></tr>
    </table>
    <asp:LinkButton ID="btn_save" runat="server" OnClick="btn_save_Click" />
    <asp:LinkButton ID="btn_cancel" runat="server" CausesValidation="false" OnClick="btn_cancel_Click" />
</asp:Content>

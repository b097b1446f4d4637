<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="TA_UI_Master_TaxPolicyAdd.aspx.cs" Inherits="Masters_TA_UI_Master_TaxPolicyAdd" MasterPageFile="~/App_Master/TimeCheck.master" %>
<asp:Content ID="Content1" ContentPlaceHolderID="BodyContentPH" runat="server">
    <asp:SiteMapPath ID="site" runat="server" Visible="false" />
    <script type="text/javascript">
        // The save button's client check: a policy needs a name.
        function FieldValidation(message) {
            if (document.getElementById('<%= txt_PolicyName.ClientID %>').value.replace(/\s/g, '') == '') { alert(message); return false; }
            return true;
        }
    </script>
    <h2><asp:Label ID="lbl_HeaderTaxPolicy" runat="server" /></h2>
    <p><asp:Label ID="lbl_IndicatesMandatoryFields" runat="server" /></p>
    <asp:HiddenField ID="hdnTaxPolicyCount" runat="server" /><asp:HiddenField ID="hdnProfPolicyCount" runat="server" />
    <table>
        <tr><td><asp:Label ID="lblCompany" runat="server" /></td>
            <td><asp:DropDownList ID="ddlCompany" runat="server" AppendDataBoundItems="true"><asp:ListItem Value="0">-Select-</asp:ListItem></asp:DropDownList></td></tr>
        <tr><td><asp:Label ID="lbl_PolicyName" runat="server" /> *</td><td><asp:TextBox ID="txt_PolicyName" runat="server" MaxLength="200" /></td></tr>
        <tr><td><asp:Label ID="lblEmpCategory" runat="server" /></td>
            <td><asp:DropDownList ID="ddlEmpCatagory" runat="server" AppendDataBoundItems="true" OnDataBound="ddlEmpCatagory_DataBound"><asp:ListItem Value="0">All</asp:ListItem></asp:DropDownList></td></tr>
        <tr><td><asp:Label ID="lblEmpType" runat="server" /></td>
            <td><asp:DropDownList ID="ddlEmpType" runat="server" AppendDataBoundItems="true" OnDataBound="ddlEmpType_DataBound"><asp:ListItem Value="0">All</asp:ListItem></asp:DropDownList></td></tr>
        <tr><td><asp:Label ID="lblGender" runat="server" /></td>
            <td><asp:DropDownList ID="ddlGender" runat="server"><asp:ListItem Value="0">Both</asp:ListItem><asp:ListItem Value="1">Male</asp:ListItem><asp:ListItem Value="2">Female</asp:ListItem></asp:DropDownList></td></tr>
    </table>
    <h3><asp:CheckBox ID="chkTDS" runat="server" Checked="true" /></h3>
    <asp:PlaceHolder ID="PH_DynmCtrl" runat="server" />
    <asp:LinkButton ID="btn_AddSlab" runat="server" OnClick="btn_AddSlab_Click" />
    <h3><asp:CheckBox ID="chkProfessionalTax" runat="server" Checked="true" /></h3>
    <asp:RadioButton ID="rbtn_Amount" runat="server" GroupName="prof" Text="Amount" Checked="true" AutoPostBack="true" OnCheckedChanged="rbtn_Amount_CheckedChanged" />
    <asp:RadioButton ID="rbtn_Percentage" runat="server" GroupName="prof" Text="Percentage" AutoPostBack="true" OnCheckedChanged="rbtn_Percentage_CheckedChanged" />
    <asp:PlaceHolder ID="PHProfess_DynCtrl" runat="server" />
    <asp:LinkButton ID="btn_ProfessAddSlab" runat="server" OnClick="btn_ProfessAddSlab_Click" />
    <asp:LinkButton ID="btn_save" runat="server" OnClick="btn_save_Click" />
    <asp:LinkButton ID="btn_cancel" runat="server" OnClick="btn_cancel_Click" />
</asp:Content>

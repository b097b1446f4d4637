<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="TA_UI_Master_ConveyanceAllowanceEdit.aspx.cs" Inherits="Masters_TA_UI_Master_ConveyanceAllowanceEdit" MasterPageFile="~/App_Master/TimeCheck.master" %>
<asp:Content ID="Content1" ContentPlaceHolderID="BodyContentPH" runat="server">
    <asp:SiteMapPath ID="site" runat="server" Visible="false" />
    <h2><asp:Label ID="lbl_HeaderConveyance" runat="server" /></h2>
    <p><asp:Label ID="lbl_IndicatesMandatoryFields" runat="server" /></p>
    <script type="text/javascript">
        // The page saves the allowance from the hidden copy of its text box.
        function copyConAmount(box) { document.getElementById('<%= hdnTxtconAmount.ClientID %>').value = box.value; }
    </script>
    <asp:UpdatePanel ID="upLeave" runat="server"><ContentTemplate>
    <table>
        <tr><td><asp:Label ID="lblCompany" runat="server" /></td>
            <td><asp:DropDownList ID="ddlCompany" runat="server" AppendDataBoundItems="true"><asp:ListItem Value="0">-Select-</asp:ListItem></asp:DropDownList></td></tr>
        <tr><td><asp:Label ID="lbl_PolicyName" runat="server" /> *</td>
            <td><asp:TextBox ID="txt_PolicyName" runat="server" MaxLength="200" /></td></tr>
        <tr><td><asp:Label ID="lblEmpCategory" runat="server" /></td>
            <td><asp:DropDownList ID="ddlEmpCatagory" runat="server" AppendDataBoundItems="true" OnDataBound="ddlEmpCatagory_DataBound"><asp:ListItem Value="0">All</asp:ListItem></asp:DropDownList></td></tr>
        <tr><td><asp:Label ID="lblEmpType" runat="server" /></td>
            <td><asp:DropDownList ID="ddlEmpType" runat="server" AppendDataBoundItems="true" OnDataBound="ddlEmpType_DataBound"><asp:ListItem Value="0">All</asp:ListItem></asp:DropDownList></td></tr>
        <tr><td><asp:Label ID="lblGender" runat="server" /></td>
            <td><asp:DropDownList ID="ddlGender" runat="server">
                    <asp:ListItem Value="0">Both</asp:ListItem><asp:ListItem Value="1">Male</asp:ListItem><asp:ListItem Value="2">Female</asp:ListItem>
                </asp:DropDownList></td></tr>
        <tr><td><asp:Label ID="Label4" runat="server" Text="Maximum amount" /> *</td>
            <td><asp:TextBox ID="txt_MaximumAmount" runat="server" /></td></tr>
        <tr><td><asp:Label ID="Label2" runat="server" Text="Conveyance amount" /> *</td>
            <td><asp:TextBox ID="txt_ConAmount" runat="server" onchange="copyConAmount(this)" /><asp:HiddenField ID="hdnTxtconAmount" runat="server" />
                <script type="text/javascript">copyConAmount(document.getElementById('<%= txt_ConAmount.ClientID %>')); // the loaded amount, kept unless changed</script></td></tr>
    </table>
    <asp:LinkButton ID="btn_save" runat="server" OnClick="btn_save_Click" />
    <asp:LinkButton ID="btn_cancel" runat="server" CausesValidation="false" OnClick="btn_cancel_Click" />
    </ContentTemplate></asp:UpdatePanel>
    <asp:Panel ID="pnlProgress" runat="server" style="display:none"><asp:Panel ID="pnlLoading" runat="server"><asp:Label ID="lblLoading" runat="server" /></asp:Panel></asp:Panel>
    <asp:HiddenField ID="hdnProgress" runat="server" />
    <ajaxToolkit:ModalPopupExtender ID="popupProgress" runat="server" TargetControlID="hdnProgress" PopupControlID="pnlProgress" />
    <asp:HiddenField ID="hdfValidation" runat="server" /><asp:HiddenField ID="hdnLeaveCount" runat="server" />
    <asp:HiddenField ID="hdfOTHourType" runat="server" /><asp:HiddenField ID="hdfOTDayType" runat="server" /><asp:HiddenField ID="hdfFilter" runat="server" />
</asp:Content>

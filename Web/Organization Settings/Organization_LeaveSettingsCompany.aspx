<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="Organization_LeaveSettingsCompany.aspx.cs" Inherits="Organization_Settings_Organization_LeaveSettingsCompany" MasterPageFile="~/App_Master/TimeCheck.master" EnableEventValidation="false" %>
<%-- Event validation is off: Mono rejects the postback of a radio group none of whose buttons was checked when rendered. --%>
<asp:Content ID="Content1" ContentPlaceHolderID="BodyContentPH" runat="server">
    <asp:SiteMapPath ID="site" runat="server" />
    <h2><asp:Label ID="lbl_Header" runat="server" Text="Leave Settings - Company" /></h2>
    <asp:Label ID="lblSelectEmployee" runat="server" Text="Select employees" />
    <div id="myModal" class="modal" style="display:none"><div class="modal-dialog modal-lg"><div class="modal-content"><iframe id="iframePopup" runat="server" style="width:100%;height:400px;border:0"></iframe></div></div></div>
    <asp:Label ID="lbl_IndicatesMandatoryFields" runat="server" />
    <asp:Label ID="lbl_Error" runat="server" ForeColor="Red" />
    <table>
        <tr><td><asp:Label ID="lblCompany" runat="server" /></td>
            <td><asp:DropDownList ID="ddlCompany" runat="server" AppendDataBoundItems="true" AutoPostBack="true" OnSelectedIndexChanged="ddlCompany_SelectedIndexChanged">
                    <asp:ListItem Value="0">-Select-</asp:ListItem>
                </asp:DropDownList>
                <asp:RequiredFieldValidator ID="rfvCompany" runat="server" ControlToValidate="ddlCompany" InitialValue="0" Display="None" ErrorMessage="Select Company" /></td></tr>
        <tr><td><asp:Label ID="lbl_LeaveApproval" runat="server" Text="Leave approval" /></td>
            <td><asp:RadioButton ID="rbtBoth" runat="server" GroupName="Approval" Text="Both" />
                <asp:RadioButton ID="rbtEitherOne" runat="server" GroupName="Approval" Text="Either one" /></td></tr>
        <tr><td><asp:Label ID="lbl_FirstLevelIntimation" runat="server" Text="First level intimation" /></td>
            <td><asp:RadioButton ID="rbtFirstLevelYes" runat="server" GroupName="FirstLevel" Text="Yes" />
                <asp:RadioButton ID="rbtFirstLevelNo" runat="server" GroupName="FirstLevel" Text="No" /></td></tr>
        <tr><td><asp:Label ID="lbl_SecondLevelIntimation" runat="server" Text="Second level intimation" /></td>
            <td><asp:RadioButton ID="rbtSecondLevelYes" runat="server" GroupName="SecondLevel" Text="Yes" />
                <asp:RadioButton ID="rbtSecondLevelNo" runat="server" GroupName="SecondLevel" Text="No" /></td></tr>
        <tr><td><asp:Label ID="lblApprovalCC" runat="server" Text="Approval CC" /></td>
            <td><asp:TextBox ID="txtApprovalCC" runat="server" Width="400" />
                <asp:Button ID="btnApprovalCC" runat="server" Text="..." OnClick="btnApprovalCC_Click" CausesValidation="false" data-toggle="modal" data-target="#myModal" /></td></tr>
        <tr><td><asp:Label ID="lblDailyReportTO" runat="server" Text="Daily report To" /></td><td><asp:TextBox ID="txtDailyReportTO" runat="server" Width="400" /></td></tr>
        <tr><td><asp:Label ID="lblDailyReportCC" runat="server" Text="Daily report CC" /></td><td><asp:TextBox ID="txtDailyReportCC" runat="server" Width="400" /></td></tr>
    </table>
    <asp:LinkButton ID="butAdd" runat="server" OnClick="butAdd_Click" CausesValidation="false" />
    <asp:LinkButton ID="btn_Cancel" runat="server" OnClick="btn_Cancel_Click" CausesValidation="false" />
</asp:Content>

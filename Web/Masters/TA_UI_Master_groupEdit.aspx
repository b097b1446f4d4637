<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="TA_UI_Master_groupEdit.aspx.cs" Inherits="Masters_TA_UI_Master_groupEdit" MasterPageFile="~/App_Master/TimeCheck.master" %>
<asp:Content ID="Content1" ContentPlaceHolderID="BodyContentPH" runat="server">
    <asp:SiteMapPath ID="site" runat="server" Visible="false" />
    <h2><asp:Label ID="lbl_HeaderAddGroups" runat="server" /></h2>
    <p><asp:Label ID="lbl_IndicatesMandatoryFields" runat="server" /></p>
    <p><asp:Label ID="lblImportNote" runat="server" /></p>
    <table>
        <tr><td><asp:Label ID="lbl_GroupName" runat="server" /> *</td>
            <td><asp:TextBox ID="txt_groupName" runat="server" MaxLength="100" />
                <asp:RequiredFieldValidator ID="Req_LeaveType" runat="server" ControlToValidate="txt_groupName" Display="Dynamic" /></td></tr>
        <tr><td><asp:Label ID="lblIndividualUser" runat="server" /></td>
            <td><asp:RadioButtonList ID="rbtnIndUsers" runat="server" RepeatDirection="Horizontal" AutoPostBack="true" OnSelectedIndexChanged="rbtnIndUsers_OnSelectedIndexChanged">
                    <asp:ListItem Value="Yes">Yes</asp:ListItem><asp:ListItem Value="No" Selected="True">No</asp:ListItem>
                </asp:RadioButtonList></td></tr>
        <tr><td><asp:Label ID="lblSpecialRights" runat="server" /></td>
            <td><asp:CheckBox ID="cbSpecialRights" runat="server" /></td></tr>
        <tr><td>Reports based on</td>
            <td><asp:RadioButtonList ID="rblReportsBasedOn" runat="server" RepeatDirection="Horizontal">
                    <asp:ListItem Value="0" Selected="True">Level Rights</asp:ListItem><asp:ListItem Value="1">Reporting To Mapping</asp:ListItem>
                </asp:RadioButtonList></td></tr>
    </table>
    <div id="divAllowLeavePastEntry" runat="server"><asp:CheckBox ID="cbAllowLeaveApprovalPastEntry" runat="server" /></div>
    <asp:LinkButton ID="btn_save" runat="server" OnClick="btn_save_Click" />
    <asp:LinkButton ID="btn_cancel" runat="server" CausesValidation="false" OnClick="btn_cancel_Click" />
</asp:Content>

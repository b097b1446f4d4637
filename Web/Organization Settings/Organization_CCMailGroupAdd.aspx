<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="Organization_ApprovalSettings.aspx.cs" Inherits="Organization_Settings_Organization_CCMailGroupAdd" MasterPageFile="~/App_Master/TimeCheck.master" %>
<asp:Content ID="Content1" ContentPlaceHolderID="BodyContentPH" runat="server">
    <asp:SiteMapPath ID="site" runat="server" />
    <h2><asp:Label ID="lbl_Header" runat="server" Text="Add CC Mail Group" /></h2>
    <asp:ValidationSummary ID="vsCCGroup" runat="server" />
    <table>
        <tr><td><asp:Label ID="lblOrganization" runat="server" Text="Company" /></td>
            <td><asp:DropDownList ID="ddlOrganization" runat="server" AppendDataBoundItems="true" AutoPostBack="true" OnSelectedIndexChanged="ddlOrganization_SelectedIndexChanged">
                    <asp:ListItem Value="0">-Select-</asp:ListItem>
                </asp:DropDownList>
                <asp:RequiredFieldValidator ID="rfvOrganization" runat="server" ControlToValidate="ddlOrganization" InitialValue="0" Display="None" ErrorMessage="Select the company" /></td></tr>
        <tr><td><asp:Label ID="lblDesignation" runat="server" Text="Designation" /></td>
            <td><asp:DropDownList ID="ddlDesination" runat="server" AppendDataBoundItems="true">
                    <asp:ListItem Value="0">-Select-</asp:ListItem>
                </asp:DropDownList>
                <asp:RequiredFieldValidator ID="rfvDesignation" runat="server" ControlToValidate="ddlDesination" InitialValue="0" Display="None" ErrorMessage="Select the designation" /></td></tr>
    </table>
    <asp:Label ID="lblCcMailHeader1" runat="server" Text="CC mail to user groups" />
    <table>
        <tr><td><asp:Label ID="lblPlanned" runat="server" Text="Planned leave" /></td><td><asp:CheckBoxList ID="cblPlanned" runat="server" RepeatDirection="Horizontal" /></td></tr>
        <tr><td><asp:Label ID="lblUnPlanned" runat="server" Text="Unplanned leave" /></td><td><asp:CheckBoxList ID="cblUnPlanned" runat="server" RepeatDirection="Horizontal" /></td></tr>
        <tr><td><asp:Label ID="lblOthers" runat="server" Text="Others" /></td><td><asp:CheckBoxList ID="cblOthers" runat="server" RepeatDirection="Horizontal" /></td></tr>
        <tr><td><asp:Label ID="lblODApproval" runat="server" Text="On-duty approval" /></td><td><asp:CheckBoxList ID="cblODApproval" runat="server" RepeatDirection="Horizontal" /></td></tr>
    </table>
    <asp:Label ID="lblCCMailHeader2" runat="server" Text="Mail to the second level" />
    <table>
        <tr><td><asp:Label ID="lblPlanned_Supervisor" runat="server" Text="Planned leave" /></td>
            <td><asp:RadioButton ID="rbYes_Planned" runat="server" GroupName="Planned" Text="Yes" /><asp:RadioButton ID="rbNo_Planned" runat="server" GroupName="Planned" Text="No" Checked="true" /></td></tr>
        <tr><td><asp:Label ID="lblUnPlanned_Supervisor" runat="server" Text="Unplanned leave" /></td>
            <td><asp:RadioButton ID="rbYes_UnPlanned" runat="server" GroupName="UnPlanned" Text="Yes" /><asp:RadioButton ID="rbNo_UnPlanned" runat="server" GroupName="UnPlanned" Text="No" Checked="true" /></td></tr>
    </table>
    <asp:LinkButton ID="btnSave" runat="server" Text="Save" OnClick="btnSave_Click" />
    <asp:LinkButton ID="btnCancel" runat="server" Text="Back" OnClick="btnCancel_Click" CausesValidation="false" />
</asp:Content>

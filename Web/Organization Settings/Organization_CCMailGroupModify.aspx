<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="Organization_CCMailGroupModify.aspx.cs" Inherits="Organization_Settings_Organization_CCMailGroupModify" MasterPageFile="~/App_Master/TimeCheck.master" %>
<asp:Content ID="Content1" ContentPlaceHolderID="BodyContentPH" runat="server">
    <asp:SiteMapPath ID="site" runat="server" />
    <h2>Modify CC Mail Group</h2>
    <table>
        <tr><td><asp:Label ID="lblOrganization" runat="server" Text="Company" /></td>
            <td><asp:Label ID="lblOrganizationData" runat="server" /><asp:DropDownList ID="ddlOrganization" runat="server" Visible="false" OnSelectedIndexChanged="ddlOrganization_SelectedIndexChanged" /></td></tr>
        <tr><td><asp:Label ID="lblDesignation" runat="server" Text="Designation" /></td>
            <td><asp:Label ID="lblDesignationData" runat="server" /><asp:DropDownList ID="ddlDesination" runat="server" Visible="false" /></td></tr>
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
    <asp:LinkButton ID="btnModify" runat="server" Text="Save" OnClick="btnModify_Click" />
    <asp:LinkButton ID="btnDelete" runat="server" Text="Delete" OnClick="btnDelete_Click" OnClientClick="return confirm('Delete this CC group?');" />
    <asp:LinkButton ID="btnBack" runat="server" Text="Back" OnClick="btnBack_Click" />
</asp:Content>

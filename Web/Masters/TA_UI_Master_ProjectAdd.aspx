<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="TA_UI_Master_ProjectAdd.aspx.cs" Inherits="Masters_TA_UI_Master_ProjectAdd" MasterPageFile="~/App_Master/TimeCheck.master" %>
<asp:Content ID="Content1" ContentPlaceHolderID="BodyContentPH" runat="server">
    <asp:SiteMapPath ID="site" runat="server" Visible="false" />
    <asp:HiddenField ID="Hidden1" runat="server" />
    <h2><asp:Label ID="lbl_ProjectMaster" runat="server" /></h2>
    <p><asp:Label ID="lbl_IndicatesMandatoryFields" runat="server" /></p>
    <div id="divAddOrganization" runat="server"></div>
    <div id="divModifyOrganization" runat="server"></div>
    <table>
        <tr><td><asp:Label ID="lbl_ProjectId" runat="server" /></td><td><asp:TextBox ID="txtProjectId" runat="server" MaxLength="50" /></td></tr>
        <tr><td><asp:Label ID="lbl_ProjectName" runat="server" /> *</td>
            <td><asp:TextBox ID="txtProjectName" runat="server" MaxLength="200" />
                <asp:RequiredFieldValidator ID="reqProjectName" runat="server" ControlToValidate="txtProjectName" Display="Dynamic" Text="*" /></td></tr>
        <tr><td><asp:Label ID="lbl_ClientName" runat="server" /></td><td><asp:TextBox ID="txtClientName" runat="server" MaxLength="200" /></td></tr>
        <tr><td><asp:Label ID="lbl_ProjectDescription" runat="server" /></td><td><asp:TextBox ID="txtProjectDescription" runat="server" TextMode="MultiLine" /></td></tr>
        <tr><td><asp:Label ID="lbl_Status" runat="server" /></td>
            <td><asp:DropDownList ID="ddlProjectStatus" runat="server">
                    <asp:ListItem>-Select-</asp:ListItem><asp:ListItem>In Progress</asp:ListItem>
                    <asp:ListItem>On Hold</asp:ListItem><asp:ListItem>Completed</asp:ListItem>
                </asp:DropDownList></td></tr>
        <tr><td><asp:Label ID="lbl_ProjectStartdate" runat="server" /></td><td><asp:TextBox ID="txtProjectStartDate" runat="server" /></td></tr>
        <tr><td><asp:Label ID="lbl_ProjectEndDate" runat="server" /></td><td><asp:TextBox ID="txtProjectEndDate" runat="server" /></td></tr>
        <tr><td>Man-days</td><td><asp:TextBox ID="txtMandays" runat="server" /></td></tr>
        <tr><td>Man-hours</td><td><asp:TextBox ID="txtManHours" runat="server" /></td></tr>
    </table>
    <asp:GridView ID="gvTask" runat="server" AutoGenerateColumns="false" ShowFooter="true"
        OnRowCommand="gvTask_RowCommand" OnRowDeleting="gvTask_RowDeleting" OnRowDataBound="gvTask_RowDataBound"
        OnRowUpdating="gvTask_RowUpdating" OnRowCancelingEdit="gvTask_RowCancelingEdit" OnRowEditing="gvTask_RowEditing">
        <Columns>
            <asp:TemplateField HeaderText="Task">
                <ItemTemplate><asp:Label ID="lblTaskId" runat="server" Text='<%# Eval("TaskID") %>' Visible="false" /><%# Eval("TaskName") %></ItemTemplate>
                <EditItemTemplate><asp:Label ID="lblTaskId" runat="server" Text='<%# Eval("TaskID") %>' Visible="false" /><asp:TextBox ID="txtedit_TaskName" runat="server" Text='<%# Eval("TaskName") %>' /></EditItemTemplate>
                <FooterTemplate><asp:TextBox ID="txtAdd_TaskName" runat="server" /></FooterTemplate>
            </asp:TemplateField>
            <asp:TemplateField HeaderText="Hours">
                <ItemTemplate><%# Eval("Hours") %></ItemTemplate>
                <EditItemTemplate><asp:TextBox ID="txtedit_Hours" runat="server" Text='<%# Eval("Hours") %>' /></EditItemTemplate>
                <FooterTemplate><asp:TextBox ID="txtAdd_Hours" runat="server" /></FooterTemplate>
            </asp:TemplateField>
            <asp:TemplateField>
                <ItemTemplate>
                    <asp:LinkButton ID="lnkEdit" runat="server" CommandName="Edit" CausesValidation="false" Text="Edit" />
                    <asp:LinkButton ID="lnkDelete" runat="server" CommandName="Delete" CausesValidation="false" Text="Delete" />
                </ItemTemplate>
                <EditItemTemplate>
                    <asp:LinkButton ID="lnkUpdate" runat="server" CommandName="Update" CausesValidation="false" Text="Update" />
                    <asp:LinkButton ID="lnkCancel" runat="server" CommandName="Cancel" CausesValidation="false" Text="Cancel" />
                </EditItemTemplate>
                <FooterTemplate><asp:LinkButton ID="lnkAdd" runat="server" CommandName="ADD" CausesValidation="false" Text="Add" /></FooterTemplate>
            </asp:TemplateField>
        </Columns>
    </asp:GridView>
    <asp:LinkButton ID="btn_save" runat="server" OnClick="btn_save_Click" />
    <asp:LinkButton ID="btn_cancel" runat="server" CausesValidation="false" OnClick="btn_cancel_Click" />
</asp:Content>

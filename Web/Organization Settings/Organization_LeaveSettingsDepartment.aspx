<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="Organization_LeaveSettingsDepartment.aspx.cs" Inherits="Organization_Settings_Organization_LeaveSettingsDepartment" MasterPageFile="~/App_Master/TimeCheck.master" %>
<asp:Content ID="Content1" ContentPlaceHolderID="BodyContentPH" runat="server">
    <asp:SiteMapPath ID="site" runat="server" />
    <h2>Leave Settings - Departments</h2>
    <asp:Label ID="lblError" runat="server" ForeColor="Red" />
    <asp:GridView ID="grv_Departments" runat="server" AutoGenerateColumns="false" DataKeyNames="LevelId"
        OnRowEditing="grv_Departments_RowEditing" OnRowUpdating="grv_Departments_RowUpdating"
        OnRowCancelingEdit="grv_Departments_RowCancelingEdit" OnRowDataBound="grv_Departments_RowDataBound">
        <Columns>
            <asp:TemplateField HeaderText="Company">
                <ItemTemplate><asp:Label ID="lblLevelId" runat="server" Text='<%# Eval("LevelId") %>' Visible="false" /><%# Eval("CompanyName") %></ItemTemplate>
            </asp:TemplateField>
            <asp:BoundField HeaderText="Department" DataField="DepartmentName" ReadOnly="true" />
            <asp:TemplateField HeaderText="To mail ids">
                <ItemTemplate><%# Eval("ToMailIds") %></ItemTemplate>
                <EditItemTemplate><asp:TextBox ID="txt_ToMaildIds" runat="server" Text='<%# Eval("ToMailIds") %>' /></EditItemTemplate>
            </asp:TemplateField>
            <asp:TemplateField HeaderText="CC mail ids">
                <ItemTemplate><%# Eval("CCMailIds") %></ItemTemplate>
                <EditItemTemplate><asp:TextBox ID="txt_CCMaildIds" runat="server" Text='<%# Eval("CCMailIds") %>' /></EditItemTemplate>
            </asp:TemplateField>
            <asp:CommandField ShowEditButton="true" />
        </Columns>
    </asp:GridView>
    <asp:LinkButton ID="btn_Cancel" runat="server" Text="Back" OnClick="btn_Cancel_Click" />
</asp:Content>

<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="System_AuditTrail.aspx.cs" Inherits="System_Settings_System_AuditTrail" MasterPageFile="~/App_Master/TimeCheck.master" %>
<asp:Content ID="Content1" ContentPlaceHolderID="BodyContentPH" runat="server">
    <asp:SiteMapPath ID="site" runat="server" Visible="false" />
    <h3><asp:Label ID="lbl_HeaderAuditTrail" runat="server" /></h3>
    <asp:Label ID="lblAuditTrailNotDefined" runat="server" Visible="false" Text="Audit trail is not defined" />
    <asp:GridView ID="grvAuditTrail" runat="server" AutoGenerateColumns="false" OnRowCommand="grv_AuditTrail_RowCommand">
        <Columns>
            <asp:TemplateField>
                <ItemTemplate>
                    <asp:LinkButton ID="btnLink" runat="server" CommandName="Expand" Text="+" CssClass="fa fa-plus-circle" />
                    <asp:CheckBox ID="chkListTable" runat="server" AutoPostBack="true" OnCheckedChanged="chkListTable_CheckedChanged" />
                    <asp:HiddenField ID="hdnRowIndex" runat="server" />
                </ItemTemplate>
            </asp:TemplateField>
            <asp:BoundField DataField="Table Name" HeaderText="Table Name" />
            <asp:BoundField DataField="Page Name" HeaderText="Page Name" />
            <asp:BoundField DataField="Field Name" HeaderText="Field Name" />
            <asp:BoundField DataField="Label Name" HeaderText="Label Name" />
            <asp:TemplateField>
                <HeaderTemplate><asp:Label ID="lblInsert" runat="server" Text="Insert" /></HeaderTemplate>
                <ItemTemplate><asp:CheckBox ID="chkListInsertField" runat="server" AutoPostBack="true" OnCheckedChanged="chkListInsertField_CheckedChanged" /></ItemTemplate>
            </asp:TemplateField>
            <asp:TemplateField>
                <HeaderTemplate><asp:Label ID="lblUpdate" runat="server" Text="Update" /></HeaderTemplate>
                <ItemTemplate><asp:CheckBox ID="chkListUpdateField" runat="server" AutoPostBack="true" OnCheckedChanged="chkListUpdateField_CheckedChanged" /></ItemTemplate>
            </asp:TemplateField>
            <asp:TemplateField>
                <HeaderTemplate><asp:Label ID="lblDelete" runat="server" Text="Delete" /></HeaderTemplate>
                <ItemTemplate><asp:CheckBox ID="chkListDeleteField" runat="server" AutoPostBack="true" OnCheckedChanged="chkListDeleteField_CheckedChanged" /></ItemTemplate>
            </asp:TemplateField>
        </Columns>
    </asp:GridView>
    <asp:GridView ID="GrvAudiTrail" runat="server" AutoGenerateColumns="false" OnRowCommand="GrvAudiTrail_RowCommand">
        <Columns>
            <asp:TemplateField>
                <ItemTemplate>
                    <asp:Label ID="FieldID" runat="server" Text='<%# Eval("FieldID") %>' Style="display:none" />
                    <asp:Label ID="TableID" runat="server" Text='<%# Eval("TableID") %>' Style="display:none" />
                    <asp:CheckBox ID="ChkTabletruefalse" runat="server" Checked='<%# Eval("Status") %>' AutoPostBack="true" OnCheckedChanged="ChkTabletruefalse_CheckedChanged" />
                </ItemTemplate>
            </asp:TemplateField>
            <asp:BoundField DataField="TableName" HeaderText="Table Name" />
            <asp:BoundField DataField="PageName" HeaderText="Page Name" />
            <asp:BoundField DataField="FieldName" HeaderText="Field Name" />
            <asp:BoundField DataField="LabelName" HeaderText="Label Name" />
            <asp:TemplateField>
                <HeaderTemplate><asp:Label ID="lblInserts" runat="server" Text="Insert" /></HeaderTemplate>
                <ItemTemplate><asp:CheckBox ID="chkListInsertFields" runat="server" Checked='<%# Eval("InsertBit") %>' AutoPostBack="true" OnCheckedChanged="chkListInsertFields_CheckedChanged" /></ItemTemplate>
            </asp:TemplateField>
            <asp:TemplateField>
                <HeaderTemplate><asp:Label ID="lblUpdates" runat="server" Text="Update" /></HeaderTemplate>
                <ItemTemplate><asp:CheckBox ID="chkListUpdateFields" runat="server" Checked='<%# Eval("UpdateBit") %>' AutoPostBack="true" OnCheckedChanged="chkListUpdateFields_CheckedChanged" /></ItemTemplate>
            </asp:TemplateField>
            <asp:TemplateField>
                <HeaderTemplate><asp:Label ID="lblDeletes" runat="server" Text="Delete" /></HeaderTemplate>
                <ItemTemplate><asp:CheckBox ID="chkListDeleteFields" runat="server" Checked='<%# Eval("DeleteBit") %>' AutoPostBack="true" OnCheckedChanged="chkListDeleteFields_CheckedChanged" /></ItemTemplate>
            </asp:TemplateField>
        </Columns>
    </asp:GridView>
    <asp:LinkButton ID="btnSave" runat="server" OnClick="btnSave_Click" />
</asp:Content>

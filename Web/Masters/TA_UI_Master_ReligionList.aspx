<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="TA_UI_Master_ReligionList.aspx.cs" Inherits="Masters_TA_UI_Master_ReligionList" MasterPageFile="~/App_Master/TimeCheck.master" %>
<asp:Content ID="Content1" ContentPlaceHolderID="BodyContentPH" runat="server">
    <script type="text/javascript" src="TA_MasterList.js"></script>
    <asp:SiteMapPath ID="site" runat="server" Visible="false" />
    <h3><asp:Label ID="lbl_LeaveType" runat="server" /></h3>
    <asp:Label ID="lblDataView" runat="server" />
    <asp:HiddenField ID="hdnSelectRow" runat="server" />
    <asp:HiddenField ID="hdnDeletedData" runat="server" />
    <div>
        <asp:LinkButton ID="btn_add" runat="server" OnClick="btn_add_Click" />
        <asp:LinkButton ID="btn_Delete" runat="server" OnClick="btn_Delete_Click" OnClientClick="return SelectedRows();" />
        <asp:LinkButton ID="btn_Restore" runat="server" OnClick="btn_Restore_Click" OnClientClick="return SelectedRows();" />
        <asp:LinkButton ID="btn_PermanentDelete" runat="server" OnClick="btn_PermanentDelete_Click" OnClientClick="return SelectedRows();" />
        <asp:LinkButton ID="btn_Cancel" runat="server" OnClick="btn_Cancel_Click" />
    </div>
    <asp:ObjectDataSource ID="ObjectDataSource1" runat="server" TypeName="ReligionMaster" SelectMethod="SelectReligionList">
        <SelectParameters>
            <asp:SessionParameter Name="userGroupName" SessionField="UserGroupName" Type="String" DefaultValue="" ConvertEmptyStringToNull="false" />
        </SelectParameters>
    </asp:ObjectDataSource>
    <dx:ASPxGridView ID="gvReligion" runat="server" DataSourceID="ObjectDataSource1" KeyFieldName="ID" OnHtmlRowCreated="gvReligion_HtmlRowCreated">
        <Columns>
            <dx:GridViewDataColumn Caption="Select">
                <DataItemTemplate><input type="checkbox" id="chkSelect" runat="server" class="chkSelect" value='<%# Eval("ID") %>' /></DataItemTemplate>
            </dx:GridViewDataColumn>
            <dx:GridViewDataColumn FieldName="IsDeleted" Caption="Deleted">
                <DataItemTemplate><asp:Label ID="lblIsDeleted" runat="server" Text='<%# Eval("IsDeleted") %>' /></DataItemTemplate>
            </dx:GridViewDataColumn>
            <dx:GridViewDataTextColumn FieldName="Name" />
            <dx:GridViewDataTextColumn FieldName="Description" />
            <dx:GridViewDataColumn Caption="View">
                <DataItemTemplate><a href='TA_UI_Master_ReligionModify.aspx?ReligionId=<%# Eval("ID") %>'>View</a></DataItemTemplate>
            </dx:GridViewDataColumn>
            <dx:GridViewDataColumn Caption="Edit">
                <DataItemTemplate><asp:LinkButton ID="EditLinkButton" runat="server" Text="Edit" CommandName='<%# Eval("ID") %>' OnClick="EditLinkButton_Click" /></DataItemTemplate>
            </dx:GridViewDataColumn>
            <dx:GridViewDataColumn Caption="Delete">
                <DataItemTemplate><asp:LinkButton ID="btnDelete" runat="server" Text="Delete" CommandName='<%# Eval("ID") %>' OnClick="btn_delete_Click_1" OnClientClick="return confirm('Delete?');" /></DataItemTemplate>
            </dx:GridViewDataColumn>
        </Columns>
    </dx:ASPxGridView>
</asp:Content>

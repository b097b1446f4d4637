<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="TA_UI_Master_EmployeeCategoryList.aspx.cs" Inherits="Masters_TA_UI_Master_EmployeeCatagory" MasterPageFile="~/App_Master/TimeCheck.master" %>
<asp:Content ID="Content1" ContentPlaceHolderID="BodyContentPH" runat="server">
    <script type="text/javascript" src="TA_MasterList.js"></script>
    <asp:SiteMapPath ID="site" runat="server" Visible="false" />
    <h3><asp:Label ID="lbl_EmployeeCategory" runat="server" /></h3>
    <asp:HiddenField ID="hdnSelectRow" runat="server" />
    <asp:HiddenField ID="hdnGetAllid" runat="server" />
    <asp:HiddenField ID="hdnDeletedData" runat="server" />
    <div>
        <asp:LinkButton ID="btn_add" runat="server" OnClick="btn_add_Click" CausesValidation="false" />
        <asp:Button ID="btn_Delete" runat="server" OnClick="btn_Delete_Click" OnClientClick="return SelectedRows();" />
        <asp:Button ID="btn_Restore" runat="server" OnClick="btn_Restore_Click" OnClientClick="return SelectedRows();" />
        <asp:LinkButton ID="btn_PermanentDelete" runat="server" OnClick="btn_PermanentDelete_Click" OnClientClick="return SelectedRows();" />
        <asp:Button ID="btn_Back" runat="server" Text="Back" PostBackUrl="MasterLandingPage.aspx" CausesValidation="false" />
    </div>
    <asp:ObjectDataSource ID="ObjectDataSource1" runat="server" TypeName="CategoryEventData" SelectMethod="SelectCategoryList">
        <SelectParameters>
            <asp:SessionParameter Name="userGroupName" SessionField="UserGroupName" Type="String" DefaultValue="" ConvertEmptyStringToNull="false" />
        </SelectParameters>
    </asp:ObjectDataSource>
    <dx:ASPxGridView ID="grv_Category" runat="server" DataSourceID="ObjectDataSource1" KeyFieldName="CategoryId" OnHtmlRowCreated="grv_Category_HtmlRowCreated">
        <Columns>
            <dx:GridViewDataColumn Caption="Select">
                <DataItemTemplate><input type="checkbox" id="chkSelect" runat="server" class="chkSelect" value='<%# Eval("CategoryId") %>' /></DataItemTemplate>
            </dx:GridViewDataColumn>
            <dx:GridViewDataColumn FieldName="IsDeleted" Caption="Deleted">
                <DataItemTemplate><asp:Label ID="lblIsDeleted" runat="server" Text='<%# Eval("IsDeleted") %>' /></DataItemTemplate>
            </dx:GridViewDataColumn>
            <dx:GridViewDataTextColumn FieldName="CategoryName" />
            <dx:GridViewDataTextColumn FieldName="IsFlexible" />
            <dx:GridViewDataColumn Caption="Edit">
                <DataItemTemplate><asp:LinkButton ID="EditLinkButton" runat="server" Text="Edit" CommandName='<%# Eval("CategoryId") %>' OnClick="EditLinkButton_Click" CausesValidation="false" /></DataItemTemplate>
            </dx:GridViewDataColumn>
            <dx:GridViewDataColumn Caption="Delete">
                <DataItemTemplate><asp:LinkButton ID="btnDelete" runat="server" Text="Delete" CommandName='<%# Eval("CategoryId") %>' OnClick="btn_delete_Click_1" CausesValidation="false" OnClientClick="return confirm('Delete?');" /></DataItemTemplate>
            </dx:GridViewDataColumn>
        </Columns>
    </dx:ASPxGridView>
</asp:Content>

<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="TA_UI_Master_TitleFirstList.aspx.cs" Inherits="Master_TA_UI_Master_TitleFirstList" MasterPageFile="~/App_Master/TimeCheck.master" %>
<asp:Content ID="Content1" ContentPlaceHolderID="BodyContentPH" runat="server">
    <script type="text/javascript" src="TA_MasterList.js"></script>
    <asp:SiteMapPath ID="site" runat="server" Visible="false" />
    <h3><asp:Label ID="lbl_HeaderDesignation" runat="server" /></h3>
    <div>
        <asp:Label ID="lbl_Designation" runat="server" /> <asp:TextBox ID="txt_Designation" runat="server" />
        <asp:LinkButton ID="btn_Search" runat="server" OnClick="btn_Search_Click" />
        <asp:LinkButton ID="btn_Clear" runat="server" OnClick="btn_Clear_Click" />
    </div>
    <asp:HiddenField ID="hdnSelectRow" runat="server" />
    <asp:HiddenField ID="hdnGetAllid" runat="server" />
    <asp:HiddenField ID="hdnDeletedData" runat="server" />
    <div>
        <asp:LinkButton ID="btn_add" runat="server" OnClick="btn_add_Click" />
        <asp:LinkButton ID="btn_Delete" runat="server" OnClick="btn_Delete_Click" OnClientClick="return SelectedRows();" />
        <asp:LinkButton ID="btn_Restore" runat="server" OnClick="btn_Restore_Click" OnClientClick="return SelectedRows();" />
        <asp:LinkButton ID="btn_PermanentDelete" runat="server" OnClick="btn_PermanentDelete_Click" OnClientClick="return SelectedRows();" />
        <asp:LinkButton ID="btnCustWindow" runat="server" Text="Quick add" OnClientClick="document.querySelector('iframe[id$=iframePopup]').src='../Transactions/PopUp_DesignationAdd.aspx';return false;" />
        <asp:LinkButton ID="btnExport" runat="server" Text="Excel" CommandName="excel" OnClick="btnExport_Click" />
        <asp:LinkButton ID="btnExportPdf" runat="server" Text="PDF" CommandName="pdf" OnClick="btnExport_Click" />
    </div>
    <asp:Label ID="lblDataView" runat="server" />
    <asp:ObjectDataSource ID="ObjectDataSource1" runat="server" TypeName="cls_Master_Title" SelectMethod="SelectTitleList" OnSelecting="ObjectDataSource1_Selecting">
        <SelectParameters>
            <asp:Parameter Name="Designation" Type="String" DefaultValue="" ConvertEmptyStringToNull="false" />
            <asp:SessionParameter Name="userGroupName" SessionField="UserGroupName" Type="String" DefaultValue="" ConvertEmptyStringToNull="false" />
        </SelectParameters>
    </asp:ObjectDataSource>
    <dx:ASPxGridView ID="GridView1" runat="server" DataSourceID="ObjectDataSource1" KeyFieldName="TitleId" OnHtmlRowCreated="GridView1_HtmlRowCreated">
        <Columns>
            <dx:GridViewDataColumn Caption="Select">
                <DataItemTemplate><input type="checkbox" id="chkSelect" runat="server" class="chkSelect" value='<%# Eval("TitleId") %>' /></DataItemTemplate>
            </dx:GridViewDataColumn>
            <dx:GridViewDataColumn FieldName="IsDeleted" Caption="Deleted">
                <DataItemTemplate><asp:Label ID="lblIsDeleted" runat="server" Text='<%# Eval("IsDeleted") %>' /></DataItemTemplate>
            </dx:GridViewDataColumn>
            <dx:GridViewDataTextColumn FieldName="TitleName" />
            <dx:GridViewDataTextColumn FieldName="TitleDescription" />
            <dx:GridViewDataTextColumn FieldName="CompanyName" />
            <dx:GridViewDataColumn Caption="View">
                <DataItemTemplate><a href='TA_UI_Master_TitleFirstView.aspx?TitleId=<%# Eval("TitleId") %>'>View</a></DataItemTemplate>
            </dx:GridViewDataColumn>
            <dx:GridViewDataColumn Caption="Edit">
                <DataItemTemplate><asp:LinkButton ID="EditLinkButton" runat="server" Text="Edit" CommandName='<%# Eval("TitleId") %>' OnClick="EditLinkButton_Click" /></DataItemTemplate>
            </dx:GridViewDataColumn>
            <dx:GridViewDataColumn Caption="Delete">
                <DataItemTemplate><asp:LinkButton ID="btnDelete" runat="server" Text="Delete" CommandName='<%# Eval("TitleId") %>' OnClick="btn_delete_Click_1" OnClientClick="return confirm('Delete?');" /></DataItemTemplate>
            </dx:GridViewDataColumn>
            <dx:GridViewDataTextColumn FieldName="Grade_Name" />
            <dx:GridViewDataTextColumn FieldName="Grade_Level" />
        </Columns>
    </dx:ASPxGridView>
    <dx:ASPxGridViewExporter ID="ASPxGridViewExporter1" runat="server" GridViewID="GridView1" />
    <iframe id="iframePopup" runat="server" style="width:100%;height:400px;border:0"></iframe>
</asp:Content>

<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="TA_UI_Master_LevelDetails.aspx.cs" Inherits="Masters_TA_UI_Master_LevelDetails" MasterPageFile="~/App_Master/TimeCheck.master" %>
<%@ Register Src="~/UserControls/TA_uc_Levels.ascx" TagName="Levels" TagPrefix="uc" %>
<asp:Content ID="Content1" ContentPlaceHolderID="BodyContentPH" runat="server">
    <script type="text/javascript" src="TA_MasterList.js"></script>
    <asp:SiteMapPath ID="site" runat="server" Visible="false" />
    <h3><asp:Label ID="lblHead" runat="server" /></h3>
    <asp:HiddenField ID="hdnSelectRow" runat="server" />
    <asp:HiddenField ID="hdnDeletedData" runat="server" />
    <div id="btnDiv" runat="server">
        <asp:Label ID="lblFilter" runat="server" />
        <uc:Levels ID="TA_uc_Levels1" runat="server" />
        <asp:LinkButton ID="btn_Search" runat="server" OnClick="btn_Search_Click" />
        <asp:LinkButton ID="btn_Clear" runat="server" OnClick="btn_Clear_Click" />
    </div>
    <div>
        <asp:LinkButton ID="btn_Add" runat="server" OnClick="btn_Add_Click" />
        <asp:LinkButton ID="btn_PermanentDelete" runat="server" OnClick="btn_PermanentDelete_Click" OnClientClick="return SelectedRows();" />
        <asp:LinkButton ID="btn_cancel" runat="server" OnClick="btn_cancel_Click" />
        <asp:LinkButton ID="btnExport" runat="server" Text="Excel" CommandName="excel" OnClick="btnExport_Click" />
        <asp:LinkButton ID="btnExportPdf" runat="server" Text="PDF" CommandName="pdf" OnClick="btnExport_Click" />
    </div>
    <asp:Label ID="lblHead2" runat="server" />
    <asp:ObjectDataSource ID="ObjectDataSource2" runat="server" TypeName="org_levelsEventData" SelectMethod="selectOrgUnits">
        <SelectParameters>
            <asp:SessionParameter Name="orgLevelId" SessionField="orgLevelid" Type="Int32" DefaultValue="0" />
            <asp:SessionParameter Name="parentLevelId" SessionField="parentLevelIdForSearch" Type="Int32" DefaultValue="0" />
            <asp:SessionParameter Name="userGroupName" SessionField="UserGroupName" Type="String" DefaultValue="" ConvertEmptyStringToNull="false" />
            <asp:SessionParameter Name="levelRights" SessionField="LevelRights" Type="String" DefaultValue="" ConvertEmptyStringToNull="false" />
        </SelectParameters>
    </asp:ObjectDataSource>
    <dx:ASPxGridView ID="grvLevel" runat="server" DataSourceID="ObjectDataSource2" KeyFieldName="id" OnHtmlRowCreated="grvLevel_HtmlRowCreated">
        <Columns>
            <dx:GridViewDataColumn Caption="Select">
                <DataItemTemplate><input type="checkbox" id="chkSelect" runat="server" class="chkSelect" value='<%# Eval("id") %>' /></DataItemTemplate>
            </dx:GridViewDataColumn>
            <dx:GridViewDataColumn Caption="View">
                <DataItemTemplate><a href='TA_UI_Master_LevelChildView.aspx?tid=<%# Eval("levelid") %>&amp;chID=<%# Eval("id") %>'>View</a></DataItemTemplate>
            </dx:GridViewDataColumn>
            <dx:GridViewDataTextColumn FieldName="LevelName" />
            <dx:GridViewDataTextColumn FieldName="Description" />
            <dx:GridViewDataColumn FieldName="IsDeleted" Caption="Deleted">
                <DataItemTemplate><asp:Label ID="lblIsDeleted" runat="server" Text='<%# Eval("IsDeleted") %>' /></DataItemTemplate>
            </dx:GridViewDataColumn>
            <dx:GridViewDataColumn Caption="Edit">
                <DataItemTemplate><asp:LinkButton ID="EditLinkButton" runat="server" Text="Edit" CommandName='<%# Eval("levelid") %>' CommandArgument='<%# Eval("id") %>' OnClick="EditLinkButton_Click" /></DataItemTemplate>
            </dx:GridViewDataColumn>
            <dx:GridViewDataColumn Caption="Delete">
                <DataItemTemplate><asp:LinkButton ID="btnDelete" runat="server" Text="Delete" CommandName='<%# Eval("levelid") %>' CommandArgument='<%# Eval("id") %>' OnClick="deleteLinkButton_Click" OnClientClick="return confirm('Delete?');" /></DataItemTemplate>
            </dx:GridViewDataColumn>
        </Columns>
    </dx:ASPxGridView>
    <dx:ASPxGridViewExporter ID="ASPxGridViewExporter1" runat="server" GridViewID="grvLevel" />
</asp:Content>

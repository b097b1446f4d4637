<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="Organization_Levels.aspx.cs" Inherits="Organization_Settings_Organization_Levels" MasterPageFile="~/App_Master/TimeCheck.master" %>
<asp:Content ID="Content1" ContentPlaceHolderID="BodyContentPH" runat="server">
    <script type="text/javascript">
        // Puts the ids of the ticked levels into hdnSelectRow before a delete.
        function SelectedLevels() {
            var ids = [], boxes = document.querySelectorAll('input.chkSelect');
            for (var i = 0; i < boxes.length; i++) if (boxes[i].checked) ids.push(boxes[i].value);
            document.getElementById('<%= hdnSelectRow.ClientID %>').value = ids.join(',');
            return ids.length > 0 && confirm('Are you sure to delete?');
        }
    </script>
    <asp:SiteMapPath ID="site" runat="server" Visible="false" />
    <h3><asp:Label ID="lblTitle" runat="server" /></h3>
    <asp:HiddenField ID="hdnSelectRow" runat="server" />
    <asp:HiddenField ID="hdnGetAllid" runat="server" />
    <div>
        <asp:LinkButton ID="butAdd" runat="server" OnClick="butAdd_Click" />
        <asp:LinkButton ID="btn_Delete" runat="server" OnClick="btn_Delete_Click" OnClientClick="return SelectedLevels();" />
    </div>
    <asp:ObjectDataSource ID="ObjectDataSource1" runat="server" TypeName="levelsEventData" SelectMethod="GetLevels" OnUpdated="ObjectDataSource1_Updated" />
    <dx:ASPxGridView ID="grvLevel" runat="server" DataSourceID="ObjectDataSource1" KeyFieldName="LevelId" OnHtmlRowCreated="grvLevel_HtmlRowCreated">
        <Columns>
            <dx:GridViewDataTextColumn Caption="" FieldName="LevelId">
                <DataItemTemplate><input type="checkbox" class="chkSelect" value='<%# Eval("LevelId") %>' /></DataItemTemplate>
            </dx:GridViewDataTextColumn>
            <dx:GridViewDataTextColumn FieldName="LevelId" />
            <dx:GridViewDataTextColumn FieldName="LevelName" />
            <dx:GridViewDataTextColumn FieldName="ParentId" />
            <dx:GridViewDataTextColumn Caption="Edit">
                <DataItemTemplate><a href='Organization_LevelDetails.aspx?tid=<%# Eval("LevelId") %>'>Edit</a></DataItemTemplate>
            </dx:GridViewDataTextColumn>
            <dx:GridViewDataTextColumn Caption="View">
                <DataItemTemplate><a href='Organization_LevelDetails.aspx?tid=<%# Eval("LevelId") %>'>View</a></DataItemTemplate>
            </dx:GridViewDataTextColumn>
            <dx:GridViewDataTextColumn Caption="Delete">
                <DataItemTemplate><asp:LinkButton ID="btnDelete" runat="server" Text="Delete" CommandName='<%# Eval("LevelId") %>' OnClick="btn_delete_Click_1" OnClientClick="return confirm('Are you sure to delete?');" /></DataItemTemplate>
            </dx:GridViewDataTextColumn>
        </Columns>
    </dx:ASPxGridView>
    <asp:Label ID="lblImportNote" runat="server" />
    <asp:Label ID="lblnotes1" runat="server" />
    <asp:Label ID="Label1" runat="server" />
    <asp:Label ID="Label2" runat="server" />
    <asp:Label ID="Label3" runat="server" />
</asp:Content>

<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="Organization_LevelDetails.aspx.cs" Inherits="Organization_Settings_Organization_LevelDetails" MasterPageFile="~/App_Master/TimeCheck.master" %>
<asp:Content ID="Content1" ContentPlaceHolderID="BodyContentPH" runat="server">
    <script type="text/javascript">
        // Text of the delete confirmation, set by the page on every load.
        var levelDeleteAlert = 'Are you sure to delete?';
        function SetAlertMessages(text) { levelDeleteAlert = text; }
    </script>
    <asp:SiteMapPath ID="site" runat="server" Visible="false" />
    <h3><asp:Label ID="lblHeader" runat="server" /></h3>
    <h4><asp:Label ID="lblHead" runat="server" /></h4>
    <asp:ObjectDataSource ID="odsChildLevel" runat="server" TypeName="levelsEventData" SelectMethod="selectLevelDetails">
        <SelectParameters>
            <asp:QueryStringParameter Name="levelId" QueryStringField="tid" Type="Int16" DefaultValue="0" />
        </SelectParameters>
    </asp:ObjectDataSource>
    <asp:GridView ID="grvLevel" runat="server" DataSourceID="odsChildLevel" AutoGenerateColumns="false" OnRowDataBound="grvLevel_RowDataBound">
        <Columns>
            <asp:BoundField DataField="LevelId" HeaderText="Id" />
            <asp:BoundField DataField="ParentId" HeaderText="Parent" />
            <asp:TemplateField>
                <ItemTemplate><a href='Organization_LevelDetails.aspx?tid=<%# Eval("LevelId") %>'><%# Eval("levelName") %></a></ItemTemplate>
            </asp:TemplateField>
            <asp:TemplateField Visible="false" />
            <asp:TemplateField>
                <ItemTemplate><a href='delLevels.aspx?nid=<%# Eval("LevelId") %>' onclick="return confirm(levelDeleteAlert);"><asp:Label ID="lbllev" runat="server" /></a></ItemTemplate>
            </asp:TemplateField>
        </Columns>
    </asp:GridView>
    <asp:LinkButton ID="butAdd" runat="server" OnClick="butAdd_Click" />
    <asp:LinkButton ID="btn_Cancel" runat="server" OnClick="btn_Cancel_Click" />
</asp:Content>

<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="TA_UI_Master_TerminalDatatype.aspx.cs" Inherits="Masters_TA_UI_Master_TerminalDatatype" MasterPageFile="~/App_Master/TimeCheck.master" %>
<%@ Register Assembly="DevExpress.Web" Namespace="DevExpress.Web" TagPrefix="dx" %>
<asp:Content ID="Content1" ContentPlaceHolderID="BodyContentPH" runat="server">
    <script type="text/javascript">
        function RestoreAlert() { }
        function SelectRow(c) {
            var h = document.getElementById('<%= hdnSelectRow.ClientID %>');
            var ids = h.value ? h.value.split(',') : [];
            ids = ids.filter(function (v) { return v != c.value; });
            if (c.checked) ids.push(c.value);
            h.value = ids.join(',');
        }
    </script>
    <h3><asp:Label ID="lbl_HeaderTerminalDatatype1" runat="server" /></h3>
    <asp:SiteMapPath ID="site" runat="server" />
    <asp:Label ID="lblDataView" runat="server" />
    <asp:HiddenField ID="hdnSelectRow" runat="server" />
    <asp:HiddenField ID="hdnDeletedData" runat="server" />
    <dx:ASPxGridView ID="grv_TerminalDatatype" runat="server" DataSourceID="ObjectDataSource1" KeyFieldName="TerminalDatatype_ID" OnHtmlRowCreated="grv_TerminalDatatype_HtmlRowCreated">
        <Columns>
            <dx:GridViewDataTextColumn FieldName="TerminalDatatype_ID" Visible="false" />
            <dx:GridViewDataTextColumn FieldName="TerminalDatatype_ID" Caption=" ">
                <DataItemTemplate><input type="checkbox" id="chkSelect" runat="server" value='<%# Eval("TerminalDatatype_ID") %>' onclick="SelectRow(this)" /></DataItemTemplate>
            </dx:GridViewDataTextColumn>
            <dx:GridViewDataTextColumn FieldName="Raw_Data_Format" />
            <dx:GridViewDataTextColumn FieldName="FileType" />
            <dx:GridViewDataTextColumn FieldName="TerminalDatatype_ID" Caption="View">
                <DataItemTemplate><a href='TA_UI_Master_TerminalDatatypeView.aspx?TerminalDatatype_ID=<%# Eval("TerminalDatatype_ID") %>' target="_blank">View</a></DataItemTemplate>
            </dx:GridViewDataTextColumn>
            <dx:GridViewDataTextColumn FieldName="TerminalDatatype_ID" Caption="Edit">
                <DataItemTemplate><asp:LinkButton ID="btnEdit" runat="server" Text="Edit" CommandName='<%# Eval("TerminalDatatype_ID") %>' OnClick="EditLinkButton_Click" /></DataItemTemplate>
            </dx:GridViewDataTextColumn>
            <dx:GridViewDataTextColumn FieldName="IsDeleted" Caption="Delete">
                <DataItemTemplate>
                    <asp:Label ID="lblIsDeleted" runat="server" Text='<%# Eval("IsDeleted") %>' />
                    <asp:LinkButton ID="btnDelete" runat="server" Text="Delete" CommandName='<%# Eval("TerminalDatatype_ID") %>' OnClick="btn_delete_Click_1" OnClientClick="return confirm('Delete?');" />
                </DataItemTemplate>
            </dx:GridViewDataTextColumn>
        </Columns>
    </dx:ASPxGridView>
    <asp:ObjectDataSource ID="ObjectDataSource1" runat="server" TypeName="TerminalDatatypeEventData" SelectMethod="Select_TerminalDatatype">
        <SelectParameters>
            <asp:SessionParameter Name="param1" SessionField="UserGroupName" Type="String" />
        </SelectParameters>
    </asp:ObjectDataSource>
    <asp:LinkButton ID="btn_add" runat="server" OnClick="btn_add_Click" />
    <asp:LinkButton ID="btn_Delete" runat="server" OnClick="btn_Delete_Click" />
    <asp:LinkButton ID="btn_Restore" runat="server" OnClick="btn_Restore_Click" />
    <asp:LinkButton ID="btn_PermanentDelete" runat="server" OnClick="btn_PermanentDelete_Click" OnClientClick="return confirm('Delete?');" />
    <asp:LinkButton ID="btn_Cancel" runat="server" OnClick="btn_Cancel_Click" />
</asp:Content>

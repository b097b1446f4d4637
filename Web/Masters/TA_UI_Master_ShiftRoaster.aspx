<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="TA_UI_Master_ShiftRoaster.aspx.cs" Inherits="Masters_TA_UI_Master_ShiftRoaster" MasterPageFile="~/App_Master/TimeCheck.master" %>
<asp:Content ID="Content1" ContentPlaceHolderID="BodyContentPH" runat="server">
    <asp:SiteMapPath ID="site" runat="server" Visible="false" />
    <h2><asp:Label ID="lblHeader_ShiftRoster" runat="server" /></h2>
    <script type="text/javascript">
        // Keeps the ids of the ticked rows in hdnSelectRow for the delete and restore buttons.
        function selectRow(box) {
            var hdn = document.getElementById('<%= hdnSelectRow.ClientID %>');
            var ids = hdn.value ? hdn.value.split(',') : [];
            var i = ids.indexOf(box.value);
            if (box.checked && i < 0) ids.push(box.value);
            if (!box.checked && i >= 0) ids.splice(i, 1);
            hdn.value = ids.join(',');
        }
    </script>
    <asp:HiddenField ID="hdnSelectRow" runat="server" />
    <asp:HiddenField ID="hdnDeletedData" runat="server" />
    <asp:Label ID="lblDataView" runat="server" />
    <asp:ObjectDataSource ID="ObjectDataSource1" runat="server" TypeName="ShiftRoasterEventData" SelectMethod="GetShiftRoasterDetailsById">
        <SelectParameters><asp:Parameter Name="shiftRoasterId" Type="Int32" DefaultValue="0" /></SelectParameters>
    </asp:ObjectDataSource>
    <dx:ASPxGridView ID="grv_ShiftRoaster" runat="server" KeyFieldName="ShiftRoaster_Id" DataSourceID="ObjectDataSource1" OnHtmlRowCreated="grv_ShiftRoaster_HtmlRowCreated">
        <Columns>
            <dx:GridViewDataColumn>
                <DataItemTemplate><input type="checkbox" id="chkSelect" runat="server" value='<%# Eval("ShiftRoaster_Id") %>' onclick="selectRow(this)" /></DataItemTemplate>
            </dx:GridViewDataColumn>
            <dx:GridViewDataColumn FieldName="IsDeleted" Caption="Deleted">
                <DataItemTemplate><asp:Label ID="lblIsDeleted" runat="server" Text='<%# Eval("IsDeleted") %>' /></DataItemTemplate>
            </dx:GridViewDataColumn>
            <dx:GridViewDataTextColumn FieldName="ShiftRoaster_Name" />
            <dx:GridViewDataTextColumn FieldName="NumberOfPatterns" />
            <dx:GridViewDataTextColumn FieldName="Name" />
            <dx:GridViewDataColumn Caption="View">
                <DataItemTemplate><a href='TA_UI_Master_ShiftRoasterView.aspx?RoasterId=<%# Eval("ShiftRoaster_Id") %>&amp;Nodays=<%# Eval("NumberOfPatterns") %>'>View</a></DataItemTemplate>
            </dx:GridViewDataColumn>
            <dx:GridViewDataColumn Caption="Edit">
                <DataItemTemplate><asp:LinkButton ID="btnEdit" runat="server" CommandName='<%# Eval("ShiftRoaster_Id") %>' CommandArgument='<%# Eval("NumberOfPatterns") %>' OnClick="EditLinkButton_Click" Text="Edit" /></DataItemTemplate>
            </dx:GridViewDataColumn>
            <dx:GridViewDataColumn Caption="Delete">
                <DataItemTemplate><asp:LinkButton ID="btnDelete" runat="server" CommandName='<%# Eval("ShiftRoaster_Id") %>' OnClick="btn_delete_Click_1" OnClientClick="return confirm('Delete?');" Text="Delete" /></DataItemTemplate>
            </dx:GridViewDataColumn>
        </Columns>
    </dx:ASPxGridView>
    <asp:LinkButton ID="btn_Add" runat="server" OnClick="btn_Add_Click" />
    <asp:LinkButton ID="btn_Delete" runat="server" OnClick="btn_Delete_Click" />
    <asp:LinkButton ID="btn_Restore" runat="server" OnClick="btn_Restore_Click" />
    <asp:LinkButton ID="btn_PermanentDelete" runat="server" OnClick="btn_PermanentDelete_Click" />
</asp:Content>

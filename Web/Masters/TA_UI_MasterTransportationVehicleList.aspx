<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="TA_UI_MasterTransportationVehicleList.aspx.cs" Inherits="Master_TA_UI_MasterTransportationVehicleList" MasterPageFile="~/App_Master/TimeCheck.master" %>
<asp:Content ID="Content1" ContentPlaceHolderID="BodyContentPH" runat="server">
    <script type="text/javascript">
        // Texts of the restore and delete alerts, set by the page on first load.
        var listAlerts = [];
        function RestoreAlert() { listAlerts = arguments; }
        function MaxLengthh() { }
        // Puts the ids of the ticked rows into hdnSelectRow before a delete or restore.
        function SelectedRows() {
            var ids = [], boxes = document.querySelectorAll('input.chkSelect');
            for (var i = 0; i < boxes.length; i++) if (boxes[i].checked && !boxes[i].disabled) ids.push(boxes[i].value);
            document.getElementById('<%= hdnSelectRow.ClientID %>').value = ids.join(',');
            if (ids.length == 0) { alert(listAlerts[3] || 'Select data'); return false; }
            return confirm('Are you sure?');
        }
    </script>
    <asp:SiteMapPath ID="site" runat="server" Visible="false" />
    <h2><asp:Label ID="lbl_TransportationVehicle" runat="server" /></h2>
    <asp:HiddenField ID="hdnSelectRow" runat="server" />
    <asp:HiddenField ID="hdnDeletedData" runat="server" />
    <asp:Label ID="lblDataView" runat="server" />
    <div>
        <asp:LinkButton ID="btn_add" runat="server" OnClick="btn_add_Click" />
        <asp:LinkButton ID="btn_Delete" runat="server" OnClick="btn_Delete_Click" OnClientClick="return SelectedRows();" />
        <asp:LinkButton ID="btn_PermanentDelete" runat="server" OnClick="btn_PermanentDelete_Click" OnClientClick="return SelectedRows();" />
        <asp:LinkButton ID="btn_Restore" runat="server" OnClick="btn_Restore_Click" OnClientClick="return SelectedRows();" />
        <asp:LinkButton ID="btn_Cancel" runat="server" OnClick="btn_Cancel_Click" />
    </div>
    <asp:ObjectDataSource ID="odsList" runat="server" TypeName="cls_Master_Transportation" SelectMethod="SelectTransportationVehicleList">
        <SelectParameters>
            <asp:SessionParameter Name="userGroupName" SessionField="UserGroupName" DefaultValue="" Type="String" />
        </SelectParameters>
    </asp:ObjectDataSource>
    <dx:ASPxGridView ID="GridView1" runat="server" DataSourceID="odsList" KeyFieldName="VehicleId" OnHtmlRowCreated="GridView1_HtmlRowCreated">
        <Columns>
            <dx:GridViewDataTextColumn Caption="" FieldName="VehicleId">
                <DataItemTemplate><input type="checkbox" id="chkSelect" runat="server" class="chkSelect" value='<%# Eval("VehicleId") %>' /></DataItemTemplate>
            </dx:GridViewDataTextColumn>
            <dx:GridViewDataTextColumn FieldName="VehicleId" Caption="Id" />
            <dx:GridViewDataTextColumn FieldName="VehicleNo" />
            <dx:GridViewDataTextColumn FieldName="VehicleDescription" />
            <dx:GridViewDataTextColumn FieldName="IsDeleted">
                <DataItemTemplate><asp:Label ID="lblIsDeleted" runat="server" Text='<%# Eval("IsDeleted") %>' /></DataItemTemplate>
            </dx:GridViewDataTextColumn>
            <dx:GridViewDataTextColumn Caption="View">
                <DataItemTemplate><a href='TA_UI_MasterTransportationVehicleView.aspx?VehicleId=<%# Eval("VehicleId") %>' target="_blank">View</a></DataItemTemplate>
            </dx:GridViewDataTextColumn>
            <dx:GridViewDataTextColumn Caption="Edit">
                <DataItemTemplate><asp:LinkButton ID="btnEdit" runat="server" Text="Edit" CommandName='<%# Eval("VehicleId") %>' OnClick="EditLinkButton_Click" /></DataItemTemplate>
            </dx:GridViewDataTextColumn>
            <dx:GridViewDataTextColumn Caption="Delete">
                <DataItemTemplate><asp:LinkButton ID="btnDelete" runat="server" Text="Delete" CommandName='<%# Eval("VehicleId") %>' OnClick="btn_delete_Click_1" OnClientClick="return confirm('Are you sure to delete?');" /></DataItemTemplate>
            </dx:GridViewDataTextColumn>
        </Columns>
    </dx:ASPxGridView>
</asp:Content>

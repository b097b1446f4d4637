<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="TA_UI_Master_Holiday.aspx.cs" Inherits="Masters_TA_UI_Master_Holiday" MasterPageFile="~/App_Master/TimeCheck.master" %>
<asp:Content ID="Content1" ContentPlaceHolderID="BodyContentPH" runat="server">
    <script type="text/javascript">
        // Texts of the restore and delete alerts, set by the page on first load.
        var holidayListAlerts = [];
        function RestoreAlert() { holidayListAlerts = arguments; }
        // Puts the ids of the ticked rows into hdnSelectRow before a delete or restore.
        function SelectedRows() {
            var ids = [], boxes = document.querySelectorAll('input.chkSelect');
            for (var i = 0; i < boxes.length; i++) if (boxes[i].checked && !boxes[i].disabled) ids.push(boxes[i].value);
            document.getElementById('<%= hdnSelectRow.ClientID %>').value = ids.join(',');
            if (ids.length == 0) { alert(holidayListAlerts[3] || 'Select data'); return false; }
            return confirm(holidayListAlerts[5] || 'Are you sure?');
        }
    </script>
    <asp:SiteMapPath ID="site" runat="server" Visible="false" />
    <h3><asp:Label ID="lbl_HeaderHolidays" runat="server" /></h3>
    <asp:HiddenField ID="hdnSelectRow" runat="server" />
    <asp:HiddenField ID="hdnDeletedData" runat="server" />
    <div>
        <asp:LinkButton ID="btn_Add" runat="server" OnClick="btn_Add_Click" />
        <asp:LinkButton ID="btn_Delete" runat="server" OnClick="btn_Delete_Click" OnClientClick="return SelectedRows();" />
        <asp:LinkButton ID="btn_PermanentDelete" runat="server" OnClick="btn_PermanentDelete_Click" OnClientClick="return SelectedRows();" />
        <asp:LinkButton ID="btn_Restore" runat="server" OnClick="btn_Restore_Click" OnClientClick="return SelectedRows();" />
        <asp:LinkButton ID="btnExcel" runat="server" Text="Excel" CommandName="excel" OnClick="btnExport_Click" />
        <asp:LinkButton ID="btnPdf" runat="server" Text="PDF" CommandName="pdf" OnClick="btnExport_Click" />
    </div>
    <asp:ObjectDataSource ID="odsHoliday" runat="server" TypeName="HolidayEventData" SelectMethod="SelectHolidayDetails">
        <SelectParameters>
            <asp:SessionParameter Name="YearSettingsId" SessionField="YearsettingsId" DefaultValue="0" Type="Int32" />
        </SelectParameters>
    </asp:ObjectDataSource>
    <dx:ASPxGridView ID="grv_Holiday" runat="server" DataSourceID="odsHoliday" KeyFieldName="Holiday_Id" OnHtmlRowCreated="grv_Holiday_HtmlRowCreated">
        <Columns>
            <dx:GridViewDataTextColumn Caption="" FieldName="Holiday_Id">
                <DataItemTemplate><input type="checkbox" id="chkSelect" runat="server" class="chkSelect" value='<%# Eval("Holiday_Id") %>' /></DataItemTemplate>
            </dx:GridViewDataTextColumn>
            <dx:GridViewDataTextColumn FieldName="Levels" Caption="Organization" />
            <dx:GridViewDataTextColumn FieldName="Holiday_Description" Caption="Description" />
            <dx:GridViewDataTextColumn FieldName="HolidayDate" Caption="Date" />
            <dx:GridViewDataTextColumn FieldName="Holiday_Type" Caption="Holiday Type">
                <DataItemTemplate><asp:Label ID="lblHType1" runat="server" Text='<%# Eval("Holiday_Type") %>' /></DataItemTemplate>
            </dx:GridViewDataTextColumn>
            <dx:GridViewDataTextColumn FieldName="IsDeleted" Caption="Deleted">
                <DataItemTemplate><asp:Label ID="lblIsDeleted" runat="server" Text='<%# Eval("IsDeleted") %>' /></DataItemTemplate>
            </dx:GridViewDataTextColumn>
            <dx:GridViewDataTextColumn FieldName="Holiday_FromDate" Caption="From" />
            <dx:GridViewDataTextColumn Caption="Edit">
                <DataItemTemplate><asp:LinkButton ID="btnEdit" runat="server" Text="Edit" CommandName='<%# Eval("Holiday_Id") %>' OnClick="EditLinkButton_Click" /></DataItemTemplate>
            </dx:GridViewDataTextColumn>
            <dx:GridViewDataTextColumn Caption="Delete">
                <DataItemTemplate><asp:LinkButton ID="btnDelete" runat="server" Text="Delete" CommandName='<%# Eval("Holiday_Id") %>' OnClick="btn_delete_Click_1" OnClientClick="return confirm('Are you sure to delete?');" /></DataItemTemplate>
            </dx:GridViewDataTextColumn>
        </Columns>
    </dx:ASPxGridView>
    <dx:ASPxGridViewExporter ID="ASPxGridViewExporter1" runat="server" GridViewID="grv_Holiday" />
</asp:Content>

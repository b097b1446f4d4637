<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="TA_UI_Master_ConveyanceAllowanceList.aspx.cs" Inherits="Masters_TA_UI_Master_ConveyanceAllowanceList" MasterPageFile="~/App_Master/TimeCheck.master" %>
<asp:Content ID="Content1" ContentPlaceHolderID="BodyContentPH" runat="server">
    <asp:SiteMapPath ID="site" runat="server" Visible="false" />
    <h2><asp:Label ID="lbl_HeaderTaxPolicy" runat="server" /></h2>
    <script type="text/javascript">
        // Keeps the ids of the ticked rows in hdnSelectRow for the restore and delete buttons.
        function selectRow(box) {
            var hdn = document.getElementById('<%= hdnSelectRow.ClientID %>');
            var ids = hdn.value ? hdn.value.split(',') : [];
            var i = ids.indexOf(box.value);
            if (box.checked && i < 0) ids.push(box.value);
            if (!box.checked && i >= 0) ids.splice(i, 1);
            hdn.value = ids.join(',');
        }
        function RestoreAlert() { }
    </script>
    <asp:HiddenField ID="hdnSelectRow" runat="server" />
    <asp:HiddenField ID="hdnDeletedData" runat="server" />
    <asp:Label ID="lblDataView" runat="server" />
    <dx:ASPxGridView ID="grv_PFESIPolicy" runat="server" KeyFieldName="PFESI_Id" OnHtmlRowCreated="grv_PFESIPolicy_HtmlRowCreated">
        <Columns>
            <dx:GridViewDataColumn>
                <DataItemTemplate><input type="checkbox" id="chkSelect" runat="server" value='<%# Eval("PFESI_Id") %>' onclick="selectRow(this)" /></DataItemTemplate>
            </dx:GridViewDataColumn>
            <dx:GridViewDataColumn FieldName="IsDeleted" Caption="Deleted">
                <DataItemTemplate><asp:Label ID="lblIsDeleted" runat="server" Text='<%# Eval("IsDeleted") %>' /></DataItemTemplate>
            </dx:GridViewDataColumn>
            <dx:GridViewDataTextColumn FieldName="ConPolicyName" />
            <dx:GridViewDataColumn Caption="View">
                <DataItemTemplate><a href='TA_UI_Master_ConveyanceAllowanceView.aspx?C_Id=<%# Eval("PFESI_Id") %>' target="_blank">View</a></DataItemTemplate>
            </dx:GridViewDataColumn>
            <dx:GridViewDataColumn Caption="Edit">
                <DataItemTemplate><asp:LinkButton ID="btnEdit" runat="server" CommandName='<%# Eval("PFESI_Id") %>' OnClick="EditLinkButton_Click" Text="Edit" /></DataItemTemplate>
            </dx:GridViewDataColumn>
            <dx:GridViewDataColumn Caption="Delete">
                <DataItemTemplate><asp:LinkButton ID="btnDelete" runat="server" CommandName='<%# Eval("PFESI_Id") %>' OnClick="btn_delete_Click" OnClientClick="return confirm('Delete?');" Text="Delete" /></DataItemTemplate>
            </dx:GridViewDataColumn>
        </Columns>
    </dx:ASPxGridView>
    <asp:LinkButton ID="btn_Add" runat="server" OnClick="btn_Add_Click" />
    <asp:LinkButton ID="btn_Delete" runat="server" />
    <asp:LinkButton ID="btn_Restore" runat="server" OnClick="btn_Restore_Click" />
    <asp:LinkButton ID="btn_PermanentDelete" runat="server" OnClick="btn_PermanentDelete_Click" />
    <asp:LinkButton ID="btn_Cancel" runat="server" OnClick="btn_Cancel_Click" />
</asp:Content>

<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="TA_UI_Master_ProjectList.aspx.cs" Inherits="Masters_TA_UI_Master_ProjectList" MasterPageFile="~/App_Master/TimeCheck.master" %>
<asp:Content ID="Content1" ContentPlaceHolderID="BodyContentPH" runat="server">
    <asp:SiteMapPath ID="site" runat="server" Visible="false" />
    <h2><asp:Label ID="lbl_ProjectMaster" runat="server" /></h2>
    <script type="text/javascript">
        // Keeps the ids of the ticked rows in hdnSelectRow for the delete button.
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
    <asp:HiddenField ID="hdnGetAllid" runat="server" />
    <asp:HiddenField ID="hdnDeletedData" runat="server" />
    <asp:Label ID="lblDataView" runat="server" />
    <asp:ObjectDataSource ID="ObjectDataSource1" runat="server" />
    <dx:ASPxGridView ID="gv_Project" runat="server" KeyFieldName="Project_Id" OnHtmlRowCreated="gv_Project_HtmlRowCreated">
        <Columns>
            <dx:GridViewDataColumn>
                <DataItemTemplate><input type="checkbox" id="chkSelect" runat="server" value='<%# Eval("Project_Id") %>' onclick="selectRow(this)" /></DataItemTemplate>
            </dx:GridViewDataColumn>
            <dx:GridViewDataColumn FieldName="IsDeleted" Caption="Deleted">
                <DataItemTemplate><asp:Label ID="lblIsDeleted" runat="server" Text='<%# Eval("IsDeleted") %>' /></DataItemTemplate>
            </dx:GridViewDataColumn>
            <dx:GridViewDataTextColumn FieldName="Project_Code" />
            <dx:GridViewDataTextColumn FieldName="Project_Name" />
            <dx:GridViewDataTextColumn FieldName="Project_StartTime" />
            <dx:GridViewDataTextColumn FieldName="Project_EndTime" />
            <dx:GridViewDataTextColumn FieldName="Project_Status" />
            <dx:GridViewDataColumn Caption="View">
                <DataItemTemplate><a href='TA_UI_Master_ProjectView.aspx?Project_Id=<%# Eval("Project_Id") %>' target="_blank">View</a></DataItemTemplate>
            </dx:GridViewDataColumn>
            <dx:GridViewDataColumn Caption="Edit">
                <DataItemTemplate><asp:LinkButton ID="btnEdit" runat="server" CommandName='<%# Eval("Project_Id") %>' OnClick="EditLinkButton_Click" Text="Edit" /></DataItemTemplate>
            </dx:GridViewDataColumn>
            <dx:GridViewDataColumn Caption="Delete">
                <DataItemTemplate><asp:LinkButton ID="btnDelete" runat="server" CommandName='<%# Eval("Project_Id") %>' OnClick="btn_delete_Click_1" OnClientClick="return confirm('Delete?');" Text="Delete" /></DataItemTemplate>
            </dx:GridViewDataColumn>
        </Columns>
    </dx:ASPxGridView>
    <asp:Label ID="lblProjectList" runat="server" />
    <asp:GridView ID="gvProjectList" runat="server" AutoGenerateColumns="false" AllowPaging="true" OnPageIndexChanging="gvProjectList_PageIndexChanging">
        <Columns>
            <asp:BoundField DataField="Project_Id" /><asp:BoundField DataField="Project_Code" /><asp:BoundField DataField="Project_Name" />
            <asp:BoundField DataField="Project_StartTime" /><asp:BoundField DataField="Project_EndTime" /><asp:BoundField DataField="Project_Status" />
        </Columns>
    </asp:GridView>
    <iframe id="iframePopup" runat="server" style="display:none"></iframe>
    <asp:Button ID="btnPopup" runat="server" Style="display:none" />
    <asp:LinkButton ID="btn_add" runat="server" OnClick="btn_add_Click" />
    <asp:LinkButton ID="btn_PermanentDelete" runat="server" OnClick="btn_PermanentDelete_Click" />
    <asp:LinkButton ID="btn_Cancel" runat="server" OnClick="btn_Cancel_Click" />
</asp:Content>

<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="TA_UI_Master_PunchTypes_List.aspx.cs" Inherits="Master_TA_UI_Master_PunchTypes_List" MasterPageFile="~/App_Master/TimeCheck.master" %>
<asp:Content ID="Content1" ContentPlaceHolderID="BodyContentPH" runat="server">
    <asp:Label ID="lbl_Header" runat="server" />
    <asp:SiteMapPath ID="site" runat="server" />
    <asp:HiddenField ID="hdnSelectRow" runat="server" />
    <asp:HiddenField ID="hdnGetAllid" runat="server" />
    <dx:ASPxGridView ID="grv_InOut" runat="server" DataSourceID="ObjectDataSource1" KeyFieldName="PunchType_Id" OnHtmlRowCreated="grv_InOut_HtmlRowCreated">
        <Columns>
            <dx:GridViewDataTextColumn Caption="#" FieldName="PunchType_Id" />
            <dx:GridViewDataTextColumn Caption="">
                <DataItemTemplate><input type="checkbox" id="chkSelect" runat="server" value='<%# Eval("PunchType_Id") %>' /></DataItemTemplate>
            </dx:GridViewDataTextColumn>
            <dx:GridViewDataTextColumn Caption="" FieldName="Terminal_ReaderID" />
            <dx:GridViewDataTextColumn Caption="">
                <DataItemTemplate><asp:Label ID="lblPunchType" runat="server" Text='<%# Eval("PunchType") %>' /></DataItemTemplate>
            </dx:GridViewDataTextColumn>
            <dx:GridViewDataTextColumn Caption="" FieldName="Value" />
            <dx:GridViewDataTextColumn Caption="">
                <DataItemTemplate><a href='TA_UI_Master_PunchTypes_View.aspx?PunchType_Id=<%# Eval("PunchType_Id") %>'>View</a></DataItemTemplate>
            </dx:GridViewDataTextColumn>
            <dx:GridViewDataTextColumn Caption="">
                <DataItemTemplate><asp:LinkButton ID="EditLinkButton" runat="server" CommandName='<%# Eval("PunchType_Id") %>' OnClick="EditLinkButton_Click">Modify</asp:LinkButton></DataItemTemplate>
            </dx:GridViewDataTextColumn>
            <dx:GridViewDataTextColumn Caption="">
                <DataItemTemplate><asp:LinkButton ID="btnDelete" runat="server" CommandName='<%# Eval("PunchType_Id") %>' OnClick="btn_delete_Click">Delete</asp:LinkButton></DataItemTemplate>
            </dx:GridViewDataTextColumn>
            <dx:GridViewDataTextColumn Caption="">
                <DataItemTemplate><asp:Label ID="lblIsDeleted" runat="server" Text='<%# Eval("IsDeleted") %>' /></DataItemTemplate>
            </dx:GridViewDataTextColumn>
        </Columns>
    </dx:ASPxGridView>
    <dx:ASPxGridViewExporter ID="ASPxGridViewExporter1" runat="server" GridViewID="grv_InOut" />
    <asp:Label ID="lblDataView" runat="server" />
    <iframe id="iframePopup" runat="server"></iframe>
    <asp:LinkButton ID="btn_add" runat="server" OnClick="btn_add_Click" />
    <asp:LinkButton ID="btnsync" runat="server" OnClick="btnsync_Click" />
    <asp:LinkButton ID="btn_Delete" runat="server" OnClick="btn_Delete_Click" />
    <asp:LinkButton ID="btn_Restore" runat="server" OnClick="btn_Restore_Click" />
    <asp:HiddenField ID="hdnDeletedData" runat="server" />
    <asp:LinkButton ID="btn_PermanentDelete" runat="server" OnClick="btn_PermanentDelete_Click" />
    <asp:LinkButton ID="lnktbnexcel" runat="server" CommandName="excel" OnClick="lnktbnexcel_Click" Text="Excel" />
    <asp:LinkButton ID="lnkbtnpdf" runat="server" CommandName="pdf" OnClick="lnktbnexcel_Click" Text="PDF" />
    <asp:ObjectDataSource ID="ObjectDataSource1" runat="server" TypeName="PunchTypesEventdata" SelectMethod="Select_PunchTypeDetailsById">
        <SelectParameters>
            <asp:Parameter Name="punchTypeId" Type="Int32" DefaultValue="0" />
            <asp:SessionParameter Name="userGroupName" SessionField="UserGroupName" Type="String" />
        </SelectParameters>
    </asp:ObjectDataSource>
    <script type="text/javascript">
        // The ticked rows (chkSelect) go to hdnSelectRow, which the bulk delete and restore read.
        document.addEventListener("change", function (e) {
            if (!e.target || !/chkSelect$/.test(e.target.id)) return;
            var ids = [], boxes = document.querySelectorAll("input[id$='chkSelect']");
            for (var i = 0; i < boxes.length; i++) if (boxes[i].checked) ids.push(boxes[i].value);
            document.getElementById("<%= hdnSelectRow.ClientID %>").value = ids.join(",");
        });
    </script>
</asp:Content>

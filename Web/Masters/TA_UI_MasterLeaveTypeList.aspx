<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="TA_UI_MasterLeaveTypeList.aspx.cs" Inherits="Master_TA_UI_MasterLeaveTypeList" MasterPageFile="~/App_Master/TimeCheck.master" %>
<asp:Content ID="Content1" ContentPlaceHolderID="BodyContentPH" runat="server">
    <asp:Label ID="lbl_LeaveType" runat="server" />
    <asp:SiteMapPath ID="site" runat="server" />
    <asp:Label ID="lblDataView" runat="server" />
    <iframe id="iframePopup" runat="server"></iframe>
    <asp:HiddenField ID="hdnSelectRow" runat="server" />
    <asp:HiddenField ID="hdnGetAllid" runat="server" />
    <dx:ASPxGridView ID="GridView1" runat="server" DataSourceID="ObjectDataSource1" KeyFieldName="LeaveType_Id" OnHtmlRowCreated="GridView1_HtmlRowCreated">
        <Columns>
            <dx:GridViewDataTextColumn Caption="">
                <DataItemTemplate><input type="checkbox" id="chkSelect" runat="server" value='<%# Eval("LeaveType_Id") %>' /></DataItemTemplate>
            </dx:GridViewDataTextColumn>
            <dx:GridViewDataTextColumn Caption="#" FieldName="LeaveType_Id" />
            <dx:GridViewDataTextColumn Caption="" FieldName="LeaveType" />
            <dx:GridViewDataTextColumn Caption="" FieldName="LeaveDescription" />
            <dx:GridViewDataTextColumn Caption="">
                <DataItemTemplate><a href='TA_UI_MasterLeaveTypeView.aspx?LeaveId=<%# Eval("LeaveType_Id") %>'>View</a></DataItemTemplate>
            </dx:GridViewDataTextColumn>
            <dx:GridViewDataTextColumn Caption="">
                <DataItemTemplate><asp:LinkButton ID="EditLinkButton" runat="server" CommandName='<%# Eval("LeaveType_Id") %>' OnClick="EditLinkButton_Click">Modify</asp:LinkButton></DataItemTemplate>
            </dx:GridViewDataTextColumn>
            <dx:GridViewDataTextColumn Caption="">
                <DataItemTemplate><asp:LinkButton ID="btnDelete" runat="server" CommandName='<%# Eval("LeaveType_Id") %>' OnClick="btn_delete_Click">Delete</asp:LinkButton></DataItemTemplate>
            </dx:GridViewDataTextColumn>
            <dx:GridViewDataTextColumn Caption="">
                <DataItemTemplate><asp:Label ID="lblIsDeleted" runat="server" Text='<%# Eval("IsDeleted") %>' /></DataItemTemplate>
            </dx:GridViewDataTextColumn>
        </Columns>
    </dx:ASPxGridView>
    <asp:LinkButton ID="btn_add" runat="server" OnClick="btn_add_Click" />
    <asp:Button ID="btn_Delete" runat="server" OnClick="btn_Delete_Click" />
    <asp:LinkButton ID="btn_Restore" runat="server" OnClick="btn_Restore_Click" />
    <asp:HiddenField ID="hdnDeletedData" runat="server" />
    <asp:LinkButton ID="btn_PermanentDelete" runat="server" OnClick="btn_PermanentDelete_Click" />
    <asp:LinkButton ID="btn_Cancel" runat="server" OnClick="btn_Cancel_Click" />
    <asp:ObjectDataSource ID="ObjectDataSource1" runat="server" TypeName="LeaveEventData" SelectMethod="SelectLeaveTypeDetailsById">
        <SelectParameters>
            <asp:Parameter Name="leaveTypeId" Type="Int32" DefaultValue="0" />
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

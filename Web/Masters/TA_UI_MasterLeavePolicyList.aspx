<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="TA_UI_MasterLeavePolicyList.aspx.cs" Inherits="Master_TA_UI_MasterLeavePolicyList" MasterPageFile="~/App_Master/TimeCheck.master" %>
<asp:Content ID="Content1" ContentPlaceHolderID="BodyContentPH" runat="server">
    <dx:ASPxGridView ID="grv_LeavePolicy" runat="server" DataSourceID="ObjectDataSource1" KeyFieldName="Policy_Id" OnHtmlRowCreated="grv_LeavePolicy_HtmlRowCreated">
        <Columns>
            <dx:GridViewDataTextColumn Caption="">
                <DataItemTemplate><input type="checkbox" id="chkSelect" runat="server" value='<%# Eval("Policy_Id") %>' /></DataItemTemplate>
            </dx:GridViewDataTextColumn>
            <dx:GridViewDataTextColumn Caption="#" FieldName="Policy_Id" />
            <dx:GridViewDataTextColumn Caption="" FieldName="PolicyName" />
            <dx:GridViewDataTextColumn Caption="">
                <DataItemTemplate><a href='TA_UI_MasterLeavePolicyView.aspx?Policy_Id=<%# Eval("Policy_Id") %>'>View</a></DataItemTemplate>
            </dx:GridViewDataTextColumn>
            <dx:GridViewDataTextColumn Caption="">
                <DataItemTemplate><asp:LinkButton ID="EditLinkButton" runat="server" CommandName='<%# Eval("Policy_Id") %>' OnClick="EditLinkButton_Click">Modify</asp:LinkButton></DataItemTemplate>
            </dx:GridViewDataTextColumn>
            <dx:GridViewDataTextColumn Caption="">
                <DataItemTemplate><asp:LinkButton ID="btnDelete" runat="server" CommandName='<%# Eval("Policy_Id") %>' OnClick="btn_delete_Click">Delete</asp:LinkButton></DataItemTemplate>
            </dx:GridViewDataTextColumn>
            <dx:GridViewDataTextColumn Caption="">
                <DataItemTemplate><asp:Label ID="lblIsDeleted" runat="server" Text='<%# Eval("IsDeleted") %>' /></DataItemTemplate>
            </dx:GridViewDataTextColumn>
            <dx:GridViewDataTextColumn Caption="" FieldName="CompanyName" />
        </Columns>
    </dx:ASPxGridView>
    <asp:SiteMapPath ID="site" runat="server" />
    <asp:Button ID="btn_Restore" runat="server" OnClick="btn_Restore_Click" />
    <asp:Button ID="btn_PermanentDelete" runat="server" OnClick="btn_PermanentDelete_Click" />
    <asp:Button ID="btn_Add" runat="server" OnClick="btn_Add_Click" />
    <asp:HiddenField ID="hdnSelectRow" runat="server" />
    <asp:Label ID="lbl_HeaderLeavePolicy" runat="server" />
    <asp:Button ID="btn_Delete" runat="server" />
    <asp:Button ID="btn_Cancel" runat="server" OnClick="btn_Cancel_Click" />
    <asp:Label ID="lblDataView" runat="server" />
    <asp:HiddenField ID="hdnDeletedData" runat="server" />
    <asp:ObjectDataSource ID="ObjectDataSource1" runat="server" TypeName="LeaveEventData" SelectMethod="SelectLeavePolicyByID">
        <SelectParameters>
            <asp:Parameter Name="policyId" Type="Int32" DefaultValue="0" />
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

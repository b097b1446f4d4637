<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="TA_UI_Master_AttandanceCode.aspx.cs" Inherits="Masters_TA_UI_Master_AttandanceCode" MasterPageFile="~/App_Master/TimeCheck.master" %>
<asp:Content ID="Content1" ContentPlaceHolderID="BodyContentPH" runat="server">
    <dx:ASPxGridView ID="gv" runat="server" DataSourceID="ObjectDataSource1" KeyFieldName="AttandanceID" OnHtmlRowCreated="gv_HtmlRowCreated">
        <Columns>
            <dx:GridViewDataTextColumn Caption="">
                <DataItemTemplate><input type="checkbox" id="chkSelect" runat="server" value='<%# Eval("AttandanceID") %>' /></DataItemTemplate>
            </dx:GridViewDataTextColumn>
            <dx:GridViewDataTextColumn Caption="#" FieldName="AttandanceID" />
            <dx:GridViewDataTextColumn Caption="" FieldName="AttandanceCode" />
            <dx:GridViewDataTextColumn Caption="">
                <DataItemTemplate><asp:Label ID="lblAttandanceValue" runat="server" Text='<%# Eval("AttandanceValue") %>' /></DataItemTemplate>
            </dx:GridViewDataTextColumn>
            <dx:GridViewDataTextColumn Caption="" FieldName="CompanyName" />
            <dx:GridViewDataTextColumn Caption="">
                <DataItemTemplate><asp:LinkButton ID="EditLinkButton" runat="server" CommandName='<%# Eval("AttandanceID") %>' OnClick="EditLinkButton_Click">Modify</asp:LinkButton></DataItemTemplate>
            </dx:GridViewDataTextColumn>
            <dx:GridViewDataTextColumn Caption="">
                <DataItemTemplate><asp:LinkButton ID="btnDelete" runat="server" CommandName='<%# Eval("AttandanceID") %>' OnClick="btn_delete_Click_1">Delete</asp:LinkButton></DataItemTemplate>
            </dx:GridViewDataTextColumn>
            <dx:GridViewDataTextColumn Caption="">
                <DataItemTemplate><asp:Label ID="lblIsDeleted" runat="server" Text='<%# Eval("IsDeleted") %>' /></DataItemTemplate>
            </dx:GridViewDataTextColumn>
        </Columns>
    </dx:ASPxGridView>
    <asp:SiteMapPath ID="site" runat="server" />
    <asp:Button ID="btn_Restore" runat="server" OnClick="btn_Restore_Click" />
    <asp:Button ID="btn_PermanentDelete" runat="server" OnClick="btn_PermanentDelete_Click" />
    <asp:Button ID="btn_add" runat="server" OnClick="btn_add_Click" />
    <asp:HiddenField ID="hdnSelectRow" runat="server" />
    <asp:Label ID="lbl_Header" runat="server" />
    <asp:Button ID="btn_Delete" runat="server" OnClick="btn_Delete_Click" />
    <asp:Button ID="btn_Cancel" runat="server" OnClick="btn_Cancel_Click" />
    <asp:HiddenField ID="hdnDeletedData" runat="server" />
    <asp:ObjectDataSource ID="ObjectDataSource1" runat="server" TypeName="AttandanceCodeEventData" SelectMethod="SelectAttandanceByID">
        <SelectParameters>
            <asp:Parameter Name="attandanceId" Type="Int32" DefaultValue="0" />
            <asp:Parameter Name="isDeleted" Type="String" DefaultValue="No" />
            <asp:Parameter Name="attandanceCode" Type="String" DefaultValue="" ConvertEmptyStringToNull="false" />
            <asp:Parameter Name="attandance" Type="String" DefaultValue="" ConvertEmptyStringToNull="false" />
            <asp:Parameter Name="companyId" Type="Int32" DefaultValue="0" />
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

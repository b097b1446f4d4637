<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="Organization_NewsView.aspx.cs" Inherits="Organization_Settings_Organization_NewsView" MasterPageFile="~/App_Master/TimeCheck.master" %>
<asp:Content ID="Content1" ContentPlaceHolderID="BodyContentPH" runat="server">
    <asp:SiteMapPath ID="site" runat="server" />
    <h2><asp:Label ID="lbl_Header" runat="server" /></h2>
    <dx:ASPxGridView ID="GridView1" runat="server" DataSourceID="ObjectDataSource1" KeyFieldName="NewsEvent_Id" OnHtmlRowCreated="GridView1_HtmlRowCreated">
        <Columns>
            <dx:GridViewDataTextColumn Caption="">
                <DataItemTemplate><input type="checkbox" id="chkSelect" runat="server" value='<%# Eval("NewsEvent_Id") %>' /></DataItemTemplate>
            </dx:GridViewDataTextColumn>
            <dx:GridViewDataTextColumn Caption="" FieldName="NewsEventFromDate" />
            <dx:GridViewDataTextColumn Caption="" FieldName="NewsEventToDate" />
            <dx:GridViewDataTextColumn Caption="">
                <DataItemTemplate><a href='Organization_NewsEdit.aspx?nId=<%# Eval("NewsEvent_Id") %>'><%# Eval("NewsEventTitle") %></a></DataItemTemplate>
            </dx:GridViewDataTextColumn>
            <dx:GridViewDataTextColumn Caption="" FieldName="NewsEventDescription" />
            <dx:GridViewDataTextColumn Caption="">
                <DataItemTemplate><asp:Label ID="lblIsDeleted" runat="server" Text='<%# Eval("IsDeleted") %>' /></DataItemTemplate>
            </dx:GridViewDataTextColumn>
        </Columns>
    </dx:ASPxGridView>
    <asp:Button ID="btn_add" runat="server" OnClick="btn_add_Click" />
    <asp:Button ID="btn_Delete" runat="server" OnClick="btn_Delete_Click" />
    <asp:Button ID="btn_Restore" runat="server" OnClick="btn_Restore_Click" />
    <asp:Button ID="btn_PermanentDelete" runat="server" OnClick="btn_PermanentDelete_Click" />
    <asp:HiddenField ID="hdnSelectRow" runat="server" />
    <asp:HiddenField ID="hdnDeletedData" runat="server" />
    <asp:ObjectDataSource ID="ObjectDataSource1" runat="server" TypeName="NewsEventData" SelectMethod="selectNewsList">
        <SelectParameters>
            <asp:SessionParameter Name="userGroupName" SessionField="UserGroupName" Type="String" />
        </SelectParameters>
    </asp:ObjectDataSource>
    <script type="text/javascript">
        // The ticked rows (chkSelect) go to hdnSelectRow, which delete, restore and permanent delete read.
        document.addEventListener("change", function (e) {
            if (!e.target || !/chkSelect$/.test(e.target.id)) return;
            var ids = [], boxes = document.querySelectorAll("input[id$='chkSelect']");
            for (var i = 0; i < boxes.length; i++) if (boxes[i].checked) ids.push(boxes[i].value);
            document.getElementById("<%= hdnSelectRow.ClientID %>").value = ids.join(",");
        });
        function RestoreAlert() { }
    </script>
</asp:Content>

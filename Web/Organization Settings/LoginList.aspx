<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="LoginList.aspx.cs" Inherits="Organization_Settings_LoginList" MasterPageFile="~/App_Master/TimeCheck.master" %>
<asp:Content ID="Content1" ContentPlaceHolderID="BodyContentPH" runat="server">
    <asp:SiteMapPath ID="site" runat="server" />
    <h2><asp:Label ID="lbl_HeaderLoginList" runat="server" /></h2>
    <dx:ASPxGridView ID="grv_LoginList" runat="server" KeyFieldName="UserId" OnHtmlRowCreated="grv_LoginList_HtmlRowCreated">
        <Columns>
            <dx:GridViewDataTextColumn Caption="">
                <DataItemTemplate><input type="checkbox" id="chkSelect" runat="server" value='<%# Eval("UserId") %>' /></DataItemTemplate>
            </dx:GridViewDataTextColumn>
            <dx:GridViewDataTextColumn Caption="" FieldName="ConcurrentUserId" />
            <dx:GridViewDataTextColumn Caption="" FieldName="UserId" />
            <dx:GridViewDataTextColumn Caption="" FieldName="IpAddress" />
            <dx:GridViewDataTextColumn Caption="" FieldName="LoginTime" />
            <dx:GridViewDataTextColumn Caption="" FieldName="Status" />
        </Columns>
    </dx:ASPxGridView>
    <asp:Button ID="btn_Logout" runat="server" OnClick="btn_Logout_Click" />
    <asp:HiddenField ID="hdnSelectRow" runat="server" />
    <script type="text/javascript">
        // The ticked users (chkSelect) go to hdnSelectRow, which the logout reads.
        document.addEventListener("change", function (e) {
            if (!e.target || !/chkSelect$/.test(e.target.id)) return;
            var ids = [], boxes = document.querySelectorAll("input[id$='chkSelect']");
            for (var i = 0; i < boxes.length; i++) if (boxes[i].checked) ids.push(boxes[i].value);
            document.getElementById("<%= hdnSelectRow.ClientID %>").value = ids.join(",");
        });
        function SetAlertMessages() { }
    </script>
</asp:Content>

<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="TA_UI_Transactions_PermissionBulkSanction.aspx.cs" Inherits="Transactions_TA_UI_Transactions_PermissionBulkSanction" MasterPageFile="~/App_Master/TimeCheck.master" %>
<%@ Register Assembly="DevExpress.Web" Namespace="DevExpress.Web" TagPrefix="dx" %>
<asp:Content ID="Content1" ContentPlaceHolderID="BodyContentPH" runat="server">
    <script type="text/javascript">
        // The ticked rows as the comma-separated permission ids the save reads.
        function SelectRow() {
            var ids = [], boxes = document.getElementsByName('chkPermission');
            for (var i = 0; i < boxes.length; i++) if (boxes[i].checked) ids.push(boxes[i].value);
            document.getElementById('<%= hdnSelectRow.ClientID %>').value = ids.join(',');
        }
    </script>
    <h3><asp:Label ID="lbl_HeaderPermissionSanction" runat="server" /></h3>
    <asp:SiteMapPath ID="site" runat="server" />
    <asp:HiddenField ID="hdnSelectRow" runat="server" />
    <asp:HiddenField ID="hdnGetAllid" runat="server" />
    <dx:ASPxGridView ID="gdPermissionSanctionView" runat="server" KeyFieldName="Permission_Id" OnHtmlRowCreated="gdPermissionSanctionView_HtmlRowCreated">
        <Columns>
            <dx:GridViewDataTextColumn Caption="">
                <DataItemTemplate><input type="checkbox" name="chkPermission" value='<%# Eval("Permission_Id") %>' onclick="SelectRow()" /></DataItemTemplate>
            </dx:GridViewDataTextColumn>
            <dx:GridViewDataTextColumn Caption="Employee ID" FieldName="Employee_Code_Id" />
            <dx:GridViewDataTextColumn Caption="Employee name" FieldName="Employee_Name" />
            <dx:GridViewDataTextColumn Caption="Applied on" FieldName="Permission_AppliedDate" />
            <dx:GridViewDataTextColumn Caption="Permission" FieldName="Permission_FromTime" />
            <dx:GridViewDataTextColumn Caption="Hours" FieldName="NoOfHours" />
            <dx:GridViewDataTextColumn Caption="Reason" FieldName="Reason" />
            <dx:GridViewDataTextColumn Caption="Status">
                <DataItemTemplate><asp:Label ID="lblPermissionStatus" runat="server" Text='<%# Eval("Permission_Status") %>' /></DataItemTemplate>
            </dx:GridViewDataTextColumn>
        </Columns>
    </dx:ASPxGridView>
    <asp:LinkButton ID="btnSave" runat="server" OnClick="btnSave_Click" />
    <asp:LinkButton ID="btnBack" runat="server" OnClick="btnBack_Click" />
</asp:Content>

<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="TA_UI_Transactions_PermissionBulkSanction_Angler.aspx.cs" Inherits="Transactions_TA_UI_Transactions_PermissionBulkSanction_Angler" MasterPageFile="~/App_Master/TimeCheck.master" %>
<%@ Register Assembly="DevExpress.Web" Namespace="DevExpress.Web" TagPrefix="dx" %>
<asp:Content ID="Content1" ContentPlaceHolderID="BodyContentPH" runat="server">
    <script type="text/javascript">
        // The ticked permissions as the comma-separated ids the forward and approve buttons read.
        function SelectRow() {
            var ids = [], boxes = document.getElementsByClassName('chkPermission');
            for (var i = 0; i < boxes.length; i++) if (boxes[i].checked) ids.push(boxes[i].value);
            document.getElementById('<%= hdnSelectRow.ClientID %>').value = ids.join(',');
        }
        // After a save: the list again, without the decided permissions.
        function RedirectionFunction() { location.replace(location.href); }
    </script>
    <h3><asp:Label ID="lbl_HeaderPermissionSanction" runat="server" /></h3>
    <asp:HiddenField ID="hdnSelectRow" runat="server" />
    <dx:ASPxGridView ID="gdPermissionSanctionView" runat="server" KeyFieldName="Permission_Id" OnHtmlRowCreated="gdPermissionSanctionView_HtmlRowCreated">
        <Columns>
            <dx:GridViewDataTextColumn Caption="">
                <DataItemTemplate><input type="checkbox" id="chkSelect" runat="server" class="chkPermission" value='<%# Eval("Permission_Id") %>' onclick="SelectRow()" /></DataItemTemplate>
            </dx:GridViewDataTextColumn>
            <dx:GridViewDataTextColumn FieldName="Employee_Name" />
            <dx:GridViewDataTextColumn FieldName="name" />
            <dx:GridViewDataTextColumn FieldName="Permission_AppliedDate" />
            <dx:GridViewDataTextColumn FieldName="Permission_FromTime" />
            <dx:GridViewDataTextColumn FieldName="Permission_Status">
                <DataItemTemplate><asp:Label ID="lblPermissionStatus" runat="server" Text='<%# Eval("Permission_Status") %>' /></DataItemTemplate>
            </dx:GridViewDataTextColumn>
            <dx:GridViewDataTextColumn FieldName="Reason" />
        </Columns>
    </dx:ASPxGridView>
    <div id="divMandatory" runat="server">*</div>
    <div id="dvRemarks" runat="server">
        <asp:TextBox ID="txtRemarks" runat="server" TextMode="MultiLine" />
        <asp:TextBox ID="txtApprovalCC" runat="server" />
    </div>
    <asp:LinkButton ID="btnForward" runat="server" OnClick="btnForward_Click" Text="Forward" />
    <asp:LinkButton ID="btnApprove" runat="server" OnClick="btnApprove_Click" Text="Approve" />
    <asp:LinkButton ID="btnBack" runat="server" OnClick="btnBack_Click" />
</asp:Content>

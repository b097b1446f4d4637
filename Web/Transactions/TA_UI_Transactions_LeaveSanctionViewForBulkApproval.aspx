<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="TA_UI_Transactions_LeaveSanctionViewForBulkApproval.aspx.cs" Inherits="Transactions_TA_UI_Transactions_LeaveSanctionViewForBulkApproval" MasterPageFile="~/App_Master/TimeCheck.master" %>
<%@ Register Assembly="DevExpress.Web" Namespace="DevExpress.Web" TagPrefix="dx" %>
<asp:Content ID="Content1" ContentPlaceHolderID="BodyContentPH" runat="server">
    <script type="text/javascript">
        // The ticked applications as the comma-separated ids the save reads.
        function SelectRow() {
            var ids = [], boxes = document.getElementsByName('chkLeave');
            for (var i = 0; i < boxes.length; i++) if (boxes[i].checked) ids.push(boxes[i].value);
            document.getElementById('<%= hdnSelectRow.ClientID %>').value = ids.join(',');
        }
    </script>
    <h3><asp:Label ID="lbl_Header" runat="server" /></h3>
    <asp:SiteMapPath ID="site" runat="server" />
    <asp:HiddenField ID="hdnSelectRow" runat="server" />
    <dx:ASPxGridView ID="gdLeaveSanctionView" runat="server" KeyFieldName="LeaveApplication_Id" OnHtmlRowCreated="gdLeaveSanctionView_HtmlRowCreated">
        <Columns>
            <dx:GridViewDataTextColumn Caption="">
                <DataItemTemplate><input type="checkbox" name="chkLeave" value='<%# Eval("LeaveApplication_Id") %>' onclick="SelectRow()" /></DataItemTemplate>
            </dx:GridViewDataTextColumn>
            <dx:GridViewDataTextColumn FieldName="Employee_Code_Id" />
            <dx:GridViewDataTextColumn FieldName="Employee_Name" />
            <dx:GridViewDataTextColumn FieldName="Leave_ApplicationDate">
                <DataItemTemplate><asp:Label ID="Label1" runat="server" Text='<%# Eval("Leave_ApplicationDate") %>' /></DataItemTemplate>
            </dx:GridViewDataTextColumn>
            <dx:GridViewDataTextColumn FieldName="Duration" />
            <dx:GridViewDataTextColumn FieldName="LeaveType" />
            <dx:GridViewDataTextColumn FieldName="Status">
                <DataItemTemplate><asp:Label ID="Label2" runat="server" Text='<%# Eval("Status") %>' /></DataItemTemplate>
            </dx:GridViewDataTextColumn>
        </Columns>
    </dx:ASPxGridView>
    <asp:LinkButton ID="btnSave" runat="server" OnClick="btnSave_Click" />
    <asp:LinkButton ID="btnBack" runat="server" OnClick="btnBack_Click" />
</asp:Content>

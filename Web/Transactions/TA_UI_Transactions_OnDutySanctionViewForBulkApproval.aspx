<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="TA_UI_Transactions_OnDutySanctionViewForBulkApproval.aspx.cs" Inherits="Transactions_TA_UI_Transactions_OnDutySanctionViewForBulkApproval" MasterPageFile="~/App_Master/TimeCheck.master" %>
<%@ Register Assembly="DevExpress.Web" Namespace="DevExpress.Web" TagPrefix="dx" %>
<asp:Content ID="Content1" ContentPlaceHolderID="BodyContentPH" runat="server">
    <script type="text/javascript">
        // The ticked requests as the comma-separated ids the forward and approve buttons read.
        function SelectRow() {
            var ids = [], boxes = document.getElementsByName('chkOnduty');
            for (var i = 0; i < boxes.length; i++) if (boxes[i].checked) ids.push(boxes[i].value);
            document.getElementById('<%= hdnSelectRow.ClientID %>').value = ids.join(',');
        }
    </script>
    <h3><asp:Label ID="lbl_Header" runat="server" /></h3>
    <asp:SiteMapPath ID="site" runat="server" />
    <asp:HiddenField ID="hdnSelectRow" runat="server" />
    <dx:ASPxGridView ID="gdOndutySanctionViewBulk" runat="server" KeyFieldName="Onduty_Id">
        <Columns>
            <dx:GridViewDataTextColumn Caption="">
                <DataItemTemplate><input type="checkbox" name="chkOnduty" value='<%# Eval("Onduty_Id") %>' onclick="SelectRow()" /></DataItemTemplate>
            </dx:GridViewDataTextColumn>
            <dx:GridViewDataTextColumn FieldName="Employee_Code_Id" />
            <dx:GridViewDataTextColumn FieldName="Employee_Name" />
            <dx:GridViewDataTextColumn FieldName="Onduty_EntryDate" />
            <dx:GridViewDataTextColumn FieldName="Onduty_FromDate" />
            <dx:GridViewDataTextColumn FieldName="Onduty_FromTime" />
            <dx:GridViewDataTextColumn FieldName="Onduty_ToDate" />
            <dx:GridViewDataTextColumn FieldName="Onduty_ToTime" />
            <dx:GridViewDataTextColumn FieldName="Onduty_Reason" />
            <dx:GridViewDataTextColumn FieldName="Onduty_Status" />
        </Columns>
    </dx:ASPxGridView>
    <div id="dvRemarks" runat="server"><asp:TextBox ID="txtRemarks" runat="server" TextMode="MultiLine" /></div>
    <asp:LinkButton ID="btnForward" runat="server" OnClick="btnForward_Click" Text="Forward" />
    <asp:LinkButton ID="btnApprove" runat="server" OnClick="btnApprove_Click" Text="Approve" />
    <asp:LinkButton ID="btnSave" runat="server" Visible="false" />
    <asp:Label ID="lblLoading" runat="server" />
    <asp:LinkButton ID="btnBack" runat="server" Text="Back" OnClick="btnBack_Click" />
</asp:Content>

<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="TA_UI_Transactions_OnDutySanctionView.aspx.cs" Inherits="Transactions_TA_UI_Transactions_OnDutySanctionView" MasterPageFile="~/App_Master/TimeCheck.master" %>
<%@ Register Assembly="DevExpress.Web" Namespace="DevExpress.Web" TagPrefix="dx" %>
<asp:Content ID="Content1" ContentPlaceHolderID="BodyContentPH" runat="server">
    <script type="text/javascript">
        function MaxLengthh() { }
        function SetAlertMessages_DeleteRestore() { }
    </script>
    <h3><asp:Label ID="lbl_Header" runat="server" /></h3>
    <asp:SiteMapPath ID="site" runat="server" />
    <dx:ASPxGridView ID="gdOndutySanctionView" runat="server" KeyFieldName="Onduty_Id">
        <Columns>
            <dx:GridViewDataTextColumn Caption="">
                <DataItemTemplate><a href='TA_UI_Transactions_OnDutySanctionModify.aspx?ODID=<%# Eval("Onduty_Id") %>'>Sanction</a></DataItemTemplate>
            </dx:GridViewDataTextColumn>
            <dx:GridViewDataTextColumn Caption="" FieldName="Employee_Code_Id" />
            <dx:GridViewDataTextColumn Caption="" FieldName="Employee_Name" />
            <dx:GridViewDataTextColumn Caption="" FieldName="Onduty_EntryDate" />
            <dx:GridViewDataTextColumn Caption="" FieldName="Onduty_FromDate" />
            <dx:GridViewDataTextColumn Caption="" FieldName="Onduty_FromTime" />
            <dx:GridViewDataTextColumn Caption="" FieldName="Onduty_ToDate" />
            <dx:GridViewDataTextColumn Caption="" FieldName="Onduty_ToTime" />
            <dx:GridViewDataTextColumn Caption="" FieldName="Onduty_Reason" />
            <dx:GridViewDataTextColumn Caption="" FieldName="Onduty_Status" />
        </Columns>
    </dx:ASPxGridView>
    <asp:LinkButton ID="btnBack" runat="server" OnClick="btnBack_Click" />
</asp:Content>

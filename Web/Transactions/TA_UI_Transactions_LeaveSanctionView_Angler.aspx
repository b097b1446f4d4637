<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="TA_UI_Transactions_LeaveSanctionView_Angler.aspx.cs" Inherits="Transactions_TA_UI_Transactions_View_Angler" MasterPageFile="~/App_Master/TimeCheck.master" %>
<%@ Register Assembly="DevExpress.Web" Namespace="DevExpress.Web" TagPrefix="dx" %>
<asp:Content ID="Content1" ContentPlaceHolderID="BodyContentPH" runat="server">
    <h3><asp:Label ID="lbl_Header" runat="server" /></h3>
    <dx:ASPxGridView ID="gdLeaveSanctionView" runat="server" KeyFieldName="LeaveApplication_Id" OnHtmlRowCreated="gdLeaveSanctionView_HtmlRowCreated">
        <Columns>
            <dx:GridViewDataTextColumn Caption="" FieldName="Employee_Name" />
            <dx:GridViewDataTextColumn Caption="">
                <DataItemTemplate><asp:Label ID="Label1" runat="server" Text='<%# Eval("Leave_ApplicationDate") %>' /></DataItemTemplate>
            </dx:GridViewDataTextColumn>
            <dx:GridViewDataTextColumn Caption="">
                <DataItemTemplate><asp:Label ID="Label3" runat="server" Text='<%# Eval("Duration") %>' /></DataItemTemplate>
            </dx:GridViewDataTextColumn>
            <dx:GridViewDataTextColumn Caption="">
                <DataItemTemplate><asp:Label ID="Label2" runat="server" Text='<%# Eval("Status") %>' /></DataItemTemplate>
            </dx:GridViewDataTextColumn>
            <dx:GridViewDataTextColumn Caption="" FieldName="Reason" />
        </Columns>
    </dx:ASPxGridView>
    <asp:LinkButton ID="btnBack" runat="server" OnClick="btnBack_Click" />
</asp:Content>

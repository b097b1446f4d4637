<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="TA_UI_Transactions_PayrollProcessGrid.aspx.cs" Inherits="Transactions_Transaction_PayrollProcessGrid" MasterPageFile="~/App_Master/TimeCheck.master" %>
<%@ Register Assembly="DevExpress.Web" Namespace="DevExpress.Web" TagPrefix="dx" %>
<asp:Content ID="Content1" ContentPlaceHolderID="BodyContentPH" runat="server">
    <asp:SiteMapPath ID="site" runat="server" Visible="false" />
    <dx:ASPxGridView ID="grv_Discrepancies" runat="server" OnHtmlRowCreated="grv_Discrepancies_HtmlRowCreated">
        <Columns>
            <dx:GridViewDataTextColumn FieldName="Employee_Name" />
            <dx:GridViewDataTextColumn FieldName="Employee_Code_Id" />
            <dx:GridViewDataTextColumn FieldName="InReaderID" />
            <dx:GridViewDataTextColumn FieldName="InDate" />
            <dx:GridViewDataTextColumn FieldName="InTime" />
            <dx:GridViewDataTextColumn FieldName="OutReaderID" />
            <dx:GridViewDataTextColumn FieldName="OutDate" />
            <dx:GridViewDataTextColumn FieldName="OutTime" />
            <dx:GridViewDataTextColumn FieldName="ClockDate" />
        </Columns>
    </dx:ASPxGridView>
    <asp:LinkButton ID="btn_IndividualReprocess" runat="server" OnClick="btn_IndividualReprocess_Click" />
    <asp:LinkButton ID="btnBack" runat="server" OnClick="btnBack_Click" />
</asp:Content>

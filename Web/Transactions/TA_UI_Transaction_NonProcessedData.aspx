<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="TA_UI_Transaction_NonProcessedData.aspx.cs" Inherits="Transactions_TA_UI_Transaction_NonProcessedData" MasterPageFile="~/App_Master/TimeCheck.master" %>
<%@ Register Assembly="DevExpress.Web" Namespace="DevExpress.Web" TagPrefix="dx" %>
<asp:Content ID="Content1" ContentPlaceHolderID="BodyContentPH" runat="server">
    <asp:SiteMapPath ID="site" runat="server" Visible="false" />
    <h3><asp:Label ID="Label6" runat="server" Text="Non-processed data" /></h3>
    <dx:ASPxGridView ID="grvEmp" runat="server"><Columns><dx:GridViewDataTextColumn FieldName="Employee_Code_Id" /><dx:GridViewDataTextColumn FieldName="CardNo" /><dx:GridViewDataTextColumn FieldName="PunchDate" /><dx:GridViewDataTextColumn FieldName="PunchTime" /><dx:GridViewDataTextColumn FieldName="Terminal_Id" /></Columns></dx:ASPxGridView>
    <dx:ASPxGridView ID="grvTerm" runat="server"><Columns><dx:GridViewDataTextColumn FieldName="Terminal_Id" /><dx:GridViewDataTextColumn FieldName="Punches" /><dx:GridViewDataTextColumn FieldName="FromDate" /><dx:GridViewDataTextColumn FieldName="ToDate" /></Columns></dx:ASPxGridView>
    <dx:ASPxGridView ID="grvEmpShift" runat="server"><Columns><dx:GridViewDataTextColumn FieldName="Employee_Code_Id" /><dx:GridViewDataTextColumn FieldName="Employee_Name" /><dx:GridViewDataTextColumn FieldName="PunchDate" /></Columns></dx:ASPxGridView>
    <dx:ASPxGridView ID="grvTermPunch" runat="server"><Columns><dx:GridViewDataTextColumn FieldName="Terminal_Id" /><dx:GridViewDataTextColumn FieldName="Employee_Code_Id" /><dx:GridViewDataTextColumn FieldName="PunchDate" /><dx:GridViewDataTextColumn FieldName="PunchTime" /></Columns></dx:ASPxGridView>
</asp:Content>

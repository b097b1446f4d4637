<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="TA_UI_Transactions_MonthClosure.aspx.cs" Inherits="Transactions_TA_UI_Transactions_MonthClosure" MasterPageFile="~/App_Master/TimeCheck.master" %>
<%@ Register Assembly="DevExpress.Web" Namespace="DevExpress.Web" TagPrefix="dx" %>
<asp:Content ID="Content1" ContentPlaceHolderID="BodyContentPH" runat="server">
    <asp:SiteMapPath ID="site" runat="server" Visible="false" />
    <h3><asp:Label ID="lbl_Header" runat="server" /></h3>
    <asp:LinkButton ID="btn_add" runat="server" OnClick="btn_add_Click" />
    <asp:ObjectDataSource ID="ObjectDataSource1" runat="server" TypeName="MonthClosureEventData" SelectMethod="SelectMonthClosure" />
    <dx:ASPxGridView ID="grv_MonthClosure" runat="server" DataSourceID="ObjectDataSource1" KeyFieldName="MonthClosure_Id" OnHtmlRowCreated="grv_MonthClosure_HtmlRowCreated">
        <Columns>
            <dx:GridViewDataTextColumn FieldName="MonthClosure_Month" />
            <dx:GridViewDataTextColumn FieldName="LevelName" />
            <dx:GridViewDataTextColumn FieldName="MonthClosure_StartDate" />
            <dx:GridViewDataTextColumn FieldName="MonthClosure_EndDate" />
            <dx:GridViewDataTextColumn FieldName="MonthClosure_ClosingDate" />
            <dx:GridViewDataTextColumn FieldName="MonthClosure_Id" Caption=" ">
                <DataItemTemplate><a href='TA_UI_Transactions_MonthClosureView.aspx?MonthClose_Id=<%# Eval("MonthClosure_Id") %>'>View</a></DataItemTemplate>
            </dx:GridViewDataTextColumn>
        </Columns>
    </dx:ASPxGridView>
</asp:Content>

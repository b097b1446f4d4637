<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="TA_UI_Transactions_LeaveImport.aspx.cs" Inherits="Transactions_TA_UI_Transactions_LeaveImport" MasterPageFile="~/App_Master/TimeCheck.master" %>
<%@ Register Assembly="DevExpress.Web" Namespace="DevExpress.Web" TagPrefix="dx" %>
<asp:Content ID="Content1" ContentPlaceHolderID="BodyContentPH" runat="server">
    <h3><asp:Label ID="lbl_ImportEmployeeHeader" runat="server" /></h3>
    <asp:SiteMapPath ID="site" runat="server" />
    <asp:Label ID="lbl_IndicatesMandatoryFields" runat="server" />
    <asp:Label ID="lbl_ImportFilePath" runat="server" /> <asp:FileUpload ID="fuleave" runat="server" />
    <asp:LinkButton ID="btnTemplate" runat="server" OnClick="btnTemplate_Click" />
    <asp:LinkButton ID="btn_Upload" runat="server" OnClick="btn_Upload_Click" />
    <asp:LinkButton ID="btnClear" runat="server" OnClick="btnClear_Click">Clear</asp:LinkButton>
    <asp:LinkButton ID="btn_back" runat="server" OnClick="btn_back_Click" />
    <div id="import3" runat="server">
        <dx:ASPxGridView ID="grvImportDetails" runat="server">
            <Columns>
                <dx:GridViewDataTextColumn Caption="Employee ID" FieldName="Employee_Id" />
                <dx:GridViewDataTextColumn Caption="From date" FieldName="FromDate" />
                <dx:GridViewDataTextColumn Caption="To date" FieldName="ToDate" />
                <dx:GridViewDataTextColumn Caption="Leave type" FieldName="LeaveType" />
                <dx:GridViewDataTextColumn Caption="Days" FieldName="NumberOfDays" />
                <dx:GridViewDataTextColumn Caption="Reason" FieldName="Reason" />
                <dx:GridViewDataTextColumn Caption="Error" FieldName="Error" />
            </Columns>
        </dx:ASPxGridView>
    </div>
    <asp:Label ID="lblImportNote" runat="server" />
</asp:Content>

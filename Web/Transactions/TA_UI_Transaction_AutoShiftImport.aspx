<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="TA_UI_Transaction_AutoShiftImport.aspx.cs" Inherits="Transactions_TA_UI_Transaction_AutoShiftImport" MasterPageFile="~/App_Master/TimeCheck.master" %>
<asp:Content ID="Content1" ContentPlaceHolderID="BodyContentPH" runat="server">
    <asp:SiteMapPath ID="site" runat="server" Visible="false" />
    <h3><asp:Label ID="lbl_ImportEmployeeHeader" runat="server" /></h3>
    <asp:Label ID="lbl_IndicatesMandatoryFields" runat="server" />
    <div id="import3" runat="server">
        <asp:Label ID="lblImportNote" runat="server" /> <asp:Label ID="Label5" runat="server" /> <asp:Label ID="Label7" runat="server" /> <asp:Label ID="Label8" runat="server" />
        <br /><asp:Label ID="lbl_ImportFilePath" runat="server" /> <asp:FileUpload ID="fuAutoShift" runat="server" />
        <asp:LinkButton ID="btnTemplate" runat="server" OnClick="btnTemplate_Click" />
        <asp:LinkButton ID="btn_Upload" runat="server" OnClick="btn_Upload_Click" />
        <asp:LinkButton ID="btnClear" runat="server" Text="Clear" OnClick="btnClear_Click" />
        <asp:LinkButton ID="btn_back" runat="server" OnClick="btn_back_Click" />
    </div>
    <dx:ASPxGridView ID="grvImportDetails" runat="server">
        <Columns>
            <dx:GridViewDataTextColumn Caption="Employee Id" FieldName="Employee_Id" />
            <dx:GridViewDataTextColumn Caption="Employee Name" FieldName="Employee_Name" />
            <dx:GridViewDataTextColumn Caption="Reason" FieldName="Reason" />
        </Columns>
    </dx:ASPxGridView>
</asp:Content>

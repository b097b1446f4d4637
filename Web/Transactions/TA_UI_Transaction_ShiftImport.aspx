<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="TA_UI_Transaction_ShiftImport.aspx.cs" Inherits="Transactions_TA_UI_Transaction_ShiftImport" MasterPageFile="~/App_Master/TimeCheck.master" %>
<asp:Content ID="Content1" ContentPlaceHolderID="BodyContentPH" runat="server">
    <asp:SiteMapPath ID="site" runat="server" Visible="false" />
    <h3><asp:Label ID="lbl_Header" runat="server" /></h3>
    <asp:Label ID="lblImportFilePath" runat="server" /> <asp:FileUpload ID="fup_ShiftImport" runat="server" />
    <br /><asp:Label ID="lblWeeklyOffDays" runat="server" />
    <asp:CheckBoxList ID="lstWeeklyOffDays" runat="server" RepeatDirection="Horizontal" />
    <asp:CheckBox ID="chkSkip" runat="server" Text="Skip" />
    <br />
    <asp:LinkButton ID="btn_Upload" runat="server" OnClick="btn_btn_Upload" />
    <asp:LinkButton ID="btn_Template" runat="server" OnClick="btnTemplate_Click" />
    <asp:LinkButton ID="btn_Cancel" runat="server" OnClick="btn_Cancel_Click" />
    <dx:ASPxGridView ID="grvImportDetails" runat="server">
        <Columns>
            <dx:GridViewDataTextColumn Caption="Employee Id" FieldName="Employee_Id" />
            <dx:GridViewDataTextColumn Caption="Year" FieldName="Year" />
            <dx:GridViewDataTextColumn Caption="Month" FieldName="Month" />
            <dx:GridViewDataTextColumn Caption="Reason" FieldName="Reason" />
        </Columns>
    </dx:ASPxGridView>
</asp:Content>

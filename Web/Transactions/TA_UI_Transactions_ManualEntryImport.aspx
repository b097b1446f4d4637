<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="TA_UI_Transactions_ManualEntryImport.aspx.cs" Inherits="Transactions_TA_UI_Transactions_ManualEntryImport" MasterPageFile="~/App_Master/TimeCheck.master" %>
<%@ Register Assembly="DevExpress.Web" Namespace="DevExpress.Web" TagPrefix="dx" %>
<asp:Content ID="Content1" ContentPlaceHolderID="BodyContentPH" runat="server">
    <h3><asp:Label ID="lbl_ImportEmployeeHeader" runat="server" /></h3>
    <asp:SiteMapPath ID="site" runat="server" />
    <asp:Label ID="lbl_IndicatesMandatoryFields" runat="server" />
    <asp:Label ID="lbl_ImportFilePath" runat="server" />
    <asp:FileUpload ID="fp_ManualEntryImport" runat="server" />
    <asp:Label ID="Label1" runat="server" />
    <div id="importOption" runat="server" style="display:none">
        <asp:RadioButtonList ID="rblupload" runat="server">
            <asp:ListItem Value="1" Text="Manual entry" Selected="True" />
            <asp:ListItem Value="2" Text="Shift allocation" />
        </asp:RadioButtonList>
    </div>
    <asp:LinkButton ID="btnTemplate" runat="server" Text="Template" OnClick="btnTemplate_Click" />
    <asp:LinkButton ID="btn_Upload" runat="server" Text="Upload" OnClick="btn_Upload_Click" />
    <asp:LinkButton ID="btn_Cancel" runat="server" Text="Cancel" OnClick="btn_Cancel_Click" />
    <asp:LinkButton ID="btnDelete" runat="server" Text="Delete" OnClick="btnDelete_Click" />
    <dx:ASPxGridView ID="gvImportMaster" runat="server" />
    <asp:Label ID="lblImportNote" runat="server" />
    <asp:Label ID="lblnotes1" runat="server" />
    <asp:Label ID="lblnotes2" runat="server" />
    <asp:Label ID="lblcon" runat="server" />
    <asp:Label ID="lblnotes4" runat="server" />
</asp:Content>

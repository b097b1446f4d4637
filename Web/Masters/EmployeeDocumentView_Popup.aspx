<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="EmployeeDocumentView_Popup.aspx.cs" Inherits="Masters_EmployeeDocumentView_Popup" MasterPageFile="~/App_Master/TimeCheck.master" %>
<%@ Register Assembly="DevExpress.Web" Namespace="DevExpress.Web" TagPrefix="dx" %>
<asp:Content ID="Content1" ContentPlaceHolderID="BodyContentPH" runat="server">
    <asp:HiddenField ID="hdnFilepath" runat="server" />
    <iframe id="iframePDf" runat="server"></iframe>
</asp:Content>

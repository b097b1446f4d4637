<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="ImportEmployee.aspx.cs" Inherits="System_Settings_ImportEmployee" MasterPageFile="~/App_Master/TimeCheck.master" %>
<%@ Register Assembly="DevExpress.Web" Namespace="DevExpress.Web" TagPrefix="dx" %>
<asp:Content ID="Content1" ContentPlaceHolderID="BodyContentPH" runat="server">
    <asp:Button ID="btnDelete" runat="server" OnClick="btnDelete_Click" />
    <asp:Button ID="btnTemplate" runat="server" OnClick="btnTemplate_Click" />
    <asp:Button ID="btn_Upload" runat="server" OnClick="btn_Upload_Click" />
    <asp:FileUpload ID="fp_ImportFilePath" runat="server" />
    <asp:GridView ID="gvImportMaster" runat="server" />
    <asp:Label ID="lblActiveEmp" runat="server" />
    <asp:Label ID="lblAddedEmpCount" runat="server" />
    <asp:Label ID="lblImportNote" runat="server" />
    <asp:Label ID="lblInActiveEmp" runat="server" />
    <asp:Label ID="lbl_ImportEmployeeHeader" runat="server" />
    <asp:Label ID="lbl_ImportFilePath" runat="server" />
    <asp:Label ID="lbl_IndicatesMandatoryFields" runat="server" />
    <asp:Label ID="lbl_Type" runat="server" />
    <asp:Label ID="lblbalanceEmpCount" runat="server" />
    <asp:Label ID="lbltotEmployee" runat="server" />
    <asp:RadioButtonList ID="rblType" runat="server" />
    <asp:SiteMapPath ID="site" runat="server" />
</asp:Content>

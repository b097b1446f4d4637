<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="SMS_LogDetails.aspx.cs" Inherits="Masters_SMS_LogDetails" MasterPageFile="~/App_Master/TimeCheck.master" %>
<%@ Register Assembly="DevExpress.Web" Namespace="DevExpress.Web" TagPrefix="dx" %>
<asp:Content ID="Content1" ContentPlaceHolderID="BodyContentPH" runat="server">
    <h3><asp:Label ID="lbl_Header" runat="server" /></h3>
    <asp:SiteMapPath ID="site" runat="server" />
    <asp:HiddenField ID="hdnDateTime" runat="server" />
    <table>
        <tr><td><asp:Label ID="lblTemplate" runat="server" /></td><td><asp:DropDownList ID="ddlTemplate" runat="server" /></td>
            <td><asp:Label ID="lblReceivers" runat="server" /></td><td><asp:TextBox ID="txtReceivers" runat="server" /></td></tr>
        <tr><td><asp:Label ID="lblFromDate" runat="server" /></td><td><asp:TextBox ID="txtFromdate" runat="server" />
                <asp:RequiredFieldValidator ID="rfvFromdate" runat="server" ControlToValidate="txtFromdate" ErrorMessage="Enter the from date" Display="Dynamic" /></td>
            <td><asp:Label ID="lblToDate" runat="server" /></td><td><asp:TextBox ID="txtTodate" runat="server" />
                <asp:RequiredFieldValidator ID="rfvTodate" runat="server" ControlToValidate="txtTodate" ErrorMessage="Enter the to date" Display="Dynamic" /></td></tr>
        <tr><td><asp:Label ID="lblStatus" runat="server" /></td><td><asp:DropDownList ID="ddlStatus" runat="server">
                <asp:ListItem Value="0" Text="All" /><asp:ListItem Value="1" Text="Sent" /><asp:ListItem Value="2" Text="Failed" /></asp:DropDownList></td></tr>
    </table>
    <asp:LinkButton ID="btn_Search" runat="server" OnClick="btn_Search_Click" />
    <asp:LinkButton ID="btn_Clear" runat="server" CausesValidation="false" PostBackUrl="SMS_LogDetails.aspx" />
    <asp:LinkButton ID="lnkbtnPdf" runat="server" CommandName="pdf" CausesValidation="false" OnClick="btnExport_Click" />
    <asp:LinkButton ID="lnkbtnCSV" runat="server" CommandName="csv" CausesValidation="false" OnClick="btnExport_Click" />
    <asp:LinkButton ID="lnkbtnExcel" runat="server" CommandName="excel" CausesValidation="false" OnClick="btnExport_Click" />
    <dx:ASPxGridViewExporter ID="ASPxGridViewExporter1" runat="server" GridViewID="grdSmslog" />
    <dx:ASPxGridView ID="grdSmslog" runat="server">
        <Columns>
            <dx:GridViewDataTextColumn FieldName="LogId" Caption="#" />
            <dx:GridViewDataTextColumn FieldName="TemplateName" />
            <dx:GridViewDataTextColumn FieldName="Receivers" />
            <dx:GridViewDataTextColumn FieldName="Message" />
            <dx:GridViewDataTextColumn FieldName="TriggeredTimings" />
            <dx:GridViewDataTextColumn FieldName="Status" />
        </Columns>
    </dx:ASPxGridView>
</asp:Content>

<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="TA_UI_Transactions_Attendance_OracleExport.aspx.cs" Inherits="Transactions_TA_UI_Transactions_Attendance_OracleExport" MasterPageFile="~/App_Master/TimeCheck.master" %>
<asp:Content ID="Content1" ContentPlaceHolderID="BodyContentPH" runat="server">
    <asp:HiddenField ID="Hidden1" runat="server" />
    <asp:TextBox ID="txtFromDate" runat="server" />
    <asp:Button ID="btn_View" runat="server" Text="View" OnClick="btn_View_Click" />
    <asp:GridView ID="grv_Attendence_OracleExport" runat="server" AllowPaging="true" AllowSorting="true" PageSize="20"
        OnPageIndexChanging="grv_Attendence_OracleExport_PageIndexChanging" OnSorting="grv_Attendence_OracleExport_Sorting" />
    <asp:Button ID="btnExportToOracle" runat="server" Text="Export to Oracle" Visible="false" />
</asp:Content>

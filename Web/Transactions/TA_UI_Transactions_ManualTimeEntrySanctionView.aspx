<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="TA_UI_Transactions_ManualTimeEntrySanctionView.aspx.cs" Inherits="Transactions_TA_UI_Transactions_ManualTimeEntrySanctionView" MasterPageFile="~/App_Master/TimeCheck.master" %>
<asp:Content ID="Content1" ContentPlaceHolderID="BodyContentPH" runat="server">
    <h3><asp:Label ID="lbl_Header" runat="server" /></h3>
    <asp:GridView ID="gdManualEntrySanctionView" runat="server" AutoGenerateColumns="false" AllowPaging="true" AllowSorting="true"
        OnPageIndexChanging="gdManualEntrySanctionView_PageIndexChanging" OnPageIndexChanged="gdManualEntrySanctionView_PageIndexChanged" OnSorting="gdManualEntrySanctionView_Sorting">
        <Columns>
            <asp:BoundField DataField="name" SortExpression="name" />
            <asp:BoundField DataField="ManualTimeEntry_Date" SortExpression="ManualTimeEntry_Date" />
            <asp:BoundField DataField="InDateTime" SortExpression="InDateTime" />
            <asp:BoundField DataField="OutDateTime" SortExpression="OutDateTime" />
            <asp:BoundField DataField="ManualTimeEntry_Status" SortExpression="ManualTimeEntry_Status" />
        </Columns>
        <EmptyDataTemplate><asp:Label ID="lblNoRecords" runat="server" OnLoad="GetEmptyText" /></EmptyDataTemplate>
    </asp:GridView>
    <asp:LinkButton ID="btnBack" runat="server" OnClick="btnBack_Click" />
</asp:Content>

<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="PopUpOnDutyEntryApproval.aspx.cs" Inherits="Transactions_PopUpOnDutyEntryApproval" %>
<!DOCTYPE html>
<html>
<head runat="server"><title>On-duty approval</title>
    <script type="text/javascript">
        function MaxLengthh() { }
        function SetAlertMessages_DeleteRestore() { }
    </script>
</head>
<body>
<form id="aspnetForm" runat="server">
    <h3><asp:Label ID="lbl_Header" runat="server" /></h3>
    <asp:Label ID="lblApprovalStatus" runat="server" />
    <div id="Div1" runat="server">
        <asp:GridView ID="gdManualEntrySanctionView" runat="server" AutoGenerateColumns="false" AllowPaging="true" PageSize="20"
            OnRowDataBound="gdManualEntrySanctionView_RowDataBound" OnPageIndexChanging="gdManualEntrySanctionView_PageIndexChanging">
            <Columns>
                <asp:TemplateField>
                    <HeaderTemplate><asp:CheckBox ID="checkall" runat="server" AutoPostBack="true" OnCheckedChanged="grv_CheckAll_CheckedChanged" /></HeaderTemplate>
                    <ItemTemplate><asp:CheckBox ID="grv_Check" runat="server" AutoPostBack="true" Checked='<%# Convert.ToString(Eval("SelectedRecords")) == "1" %>' OnCheckedChanged="grv_Check_CheckedChanged" /></ItemTemplate>
                </asp:TemplateField>
                <asp:TemplateField><ItemTemplate><asp:Label ID="lblManualTimeEntryId" runat="server" Text='<%# Eval("ManualTimeEntry_Id") %>' /></ItemTemplate></asp:TemplateField>
                <asp:BoundField DataField="Employee_Code_Id" />
                <asp:BoundField DataField="name" />
                <asp:TemplateField><ItemTemplate><asp:Label ID="lblManualTimeEntryDate" runat="server" Text='<%# Eval("ManualTimeEntry_Date") %>' /></ItemTemplate></asp:TemplateField>
                <asp:TemplateField><ItemTemplate><asp:Label ID="lblInEntry" runat="server" Text='<%# Eval("InDateTime") %>' /></ItemTemplate></asp:TemplateField>
                <asp:TemplateField><ItemTemplate><asp:Label ID="lblOutEntry" runat="server" Text='<%# Eval("OutDateTime") %>' /></ItemTemplate></asp:TemplateField>
                <asp:TemplateField><ItemTemplate><asp:Label ID="lblManualTimeEntryReason" runat="server" Text='<%# Eval("ManualTimeEntry_Reason") %>' /></ItemTemplate></asp:TemplateField>
                <asp:TemplateField><ItemTemplate><asp:Label ID="lblManualTimeEntryStatus" runat="server" Text='<%# Eval("ManualTimeEntry_Status") %>' /></ItemTemplate></asp:TemplateField>
            </Columns>
            <EmptyDataTemplate><asp:Label ID="lblNoRecords" runat="server" OnLoad="GetEmptyText" /></EmptyDataTemplate>
        </asp:GridView>
        <asp:Label ID="lblRemarks" runat="server" /> <asp:TextBox ID="txtRemarks" runat="server" TextMode="MultiLine" />
        <asp:Button ID="btnPending" runat="server" Text="Pending" OnClick="btn_Pending_Click" />
        <asp:Button ID="btnApproved" runat="server" Text="Approve" OnClick="btn_Approved_Click" />
        <asp:Button ID="btnForwarded" runat="server" Text="Forward" OnClick="btn_Forwarded_Click" />
        <asp:Button ID="btnReject" runat="server" Text="Reject" OnClick="btn_Reject_Click" />
    </div>
    <asp:Button ID="btnBack" runat="server" Text="Back" OnClick="btnBack_Click" />
</form>
</body>
</html>

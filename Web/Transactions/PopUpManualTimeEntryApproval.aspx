<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="PopUpManualTimeEntryApproval.aspx.cs" Inherits="Transactions_PopUpManualTimeEntryApproval" %>
<!DOCTYPE html>
<html>
<head runat="server"><title>Manual time entry approval</title>
    <script type="text/javascript" src="../plugins/jquery/jquery.min.js"></script>
    <script type="text/javascript" src="../bootstrap/js/bootstrap.min.js"></script>
    <script type="text/javascript">
        function MaxLengthh() { }
        function SetAlertMessages_DeleteRestore() { }
    </script>
</head>
<body>
<form id="form1" runat="server">
    <h3><asp:Label ID="lbl_Header" runat="server" /></h3>
    <asp:SiteMapPath ID="site" runat="server" />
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
        <asp:LinkButton ID="btnPending" runat="server" OnClick="btn_Pending_Click" />
        <asp:LinkButton ID="btnApproved" runat="server" OnClick="btn_Approved_Click" />
        <asp:LinkButton ID="btnForwarded" runat="server" OnClick="btn_Forwarded_Click" />
        <asp:LinkButton ID="btnReject" runat="server" OnClick="btn_Reject_Click" />
    </div>
    <asp:LinkButton ID="btn_Back" runat="server" OnClick="btn_Back_Click" />
</form>
</body>
</html>

<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="PopUpShiftRequisitionApproval.aspx.cs" Inherits="Transactions_PopUpShiftRequisitionApproval" MasterPageFile="~/App_Master/TimeCheck.master" %>
<asp:Content ID="Content1" ContentPlaceHolderID="BodyContentPH" runat="server">
    <script type="text/javascript">
        function SetAlertMessages_DeleteRestore() { }
        function MaxLengthh() { }
    </script>
    <asp:SiteMapPath ID="site" runat="server" Visible="false" />
    <h3><asp:Label ID="lbl_Header" runat="server" /></h3>
    <div id="Div1" runat="server">
        <asp:GridView ID="gdManualEntrySanctionView" runat="server" AutoGenerateColumns="false" AllowPaging="true" PageSize="10"
            OnRowDataBound="gdManualEntrySanctionView_RowDataBound" OnPageIndexChanging="gdManualEntrySanctionView_PageIndexChanging">
            <Columns>
                <asp:TemplateField>
                    <HeaderTemplate><asp:CheckBox ID="checkall" runat="server" AutoPostBack="true" OnCheckedChanged="grv_CheckAll_CheckedChanged" /></HeaderTemplate>
                    <ItemTemplate><asp:CheckBox ID="deletethis" runat="server" AutoPostBack="true" OnCheckedChanged="grv_Check_CheckedChanged" Checked='<%# Convert.ToString(Eval("SelectedRecords")) == "1" %>' />
                        <asp:Label ID="lblManualTimeEntryId" runat="server" Text='<%# Eval("ShiftRequisitionID") %>' style="display:none" /></ItemTemplate>
                </asp:TemplateField>
                <asp:TemplateField>
                    <ItemTemplate><asp:Label ID="lblManualTimeEntryDate" runat="server" Text='<%# Eval("RequisitionDate") %>' /></ItemTemplate>
                </asp:TemplateField>
                <asp:BoundField DataField="Employee_Code_Id" />
                <asp:BoundField DataField="EmployeeName" />
                <asp:TemplateField>
                    <ItemTemplate><asp:Label ID="lblShiftMonth" runat="server" Text='<%# Eval("ShiftMonth") %>' /> <asp:Label ID="lblShifts" runat="server" Text='<%# Eval("Shifts") %>' /></ItemTemplate>
                </asp:TemplateField>
                <asp:TemplateField>
                    <ItemTemplate><asp:Label ID="lblManualTimeEntryStatus" runat="server" Text='<%# Eval("Status") %>' /></ItemTemplate>
                </asp:TemplateField>
            </Columns>
            <EmptyDataTemplate><asp:Label ID="lblEmpty" runat="server" OnLoad="GetEmptyText" /></EmptyDataTemplate>
        </asp:GridView>
        <asp:Label ID="lblRemarks" runat="server" /> <asp:TextBox ID="txtRemarks" runat="server" />
        <asp:Label ID="lblApprovalStatus" runat="server" />
        <br />
        <asp:LinkButton ID="btnPending" runat="server" OnClick="btn_Pending_Click" />
        <asp:LinkButton ID="btnApproved" runat="server" OnClick="btn_Approved_Click" />
        <asp:LinkButton ID="btnForwarded" runat="server" OnClick="btn_Forwarded_Click" />
        <asp:LinkButton ID="btnReject" runat="server" OnClick="btn_Reject_Click" />
        <asp:LinkButton ID="btn_Back" runat="server" OnClick="btn_Back_Click" />
    </div>
</asp:Content>

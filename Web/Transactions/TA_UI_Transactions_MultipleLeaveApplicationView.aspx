<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="TA_UI_Transactions_MultipleLeaveApplicationView.aspx.cs" Inherits="Transactions_TA_UI_Transactions_MultipleLeaveApplicationView" MasterPageFile="~/App_Master/TimeCheck.master" %>
<asp:Content ID="Content1" ContentPlaceHolderID="BodyContentPH" runat="server">
    <h3><asp:Label ID="lbl_HeaderLeaveApplication" runat="server" /></h3>
    <asp:SiteMapPath ID="site" runat="server" />
    <table>
        <tr><td><asp:Label ID="lbl_EmployeeID1" runat="server" /></td><td><asp:Label ID="lbl_EmployeeID" runat="server" /></td></tr>
        <tr><td><asp:Label ID="lbl_EmployeeName1" runat="server" /></td><td><asp:Label ID="lbl_EmployeeName" runat="server" /></td></tr>
        <tr><td></td><td><asp:Label ID="LblLevelData" runat="server" /></td></tr>
        <tr><td><asp:Label ID="lbl_Reason" runat="server" /></td><td><asp:Label ID="lblReason" runat="server" /></td></tr>
    </table>
    <asp:GridView ID="grv_LeaveApplication" runat="server" AutoGenerateColumns="false" OnRowDataBound="grv_LeaveApplication_RowDataBound"
        OnRowCommand="grv_LeaveApplication_RowCommand" OnRowCancelingEdit="grv_LeaveApplication_RowCancelingEdit">
        <Columns>
            <asp:BoundField HeaderText="Leave type" DataField="LeaveType" />
            <asp:TemplateField HeaderText="From"><ItemTemplate><asp:Label ID="lblLeaveFrom" runat="server" Text='<%# Eval("LeaveFrom") %>' /></ItemTemplate></asp:TemplateField>
            <asp:BoundField HeaderText="Session" DataField="Leave_SessionFrom" />
            <asp:TemplateField HeaderText="To"><ItemTemplate><asp:Label ID="lblLeaveTo" runat="server" Text='<%# Eval("LeaveTo") %>' /></ItemTemplate></asp:TemplateField>
            <asp:BoundField HeaderText="Session" DataField="Leave_SessionTo" />
            <asp:BoundField HeaderText="Days" DataField="NumberOfDays" />
            <asp:BoundField HeaderText="Status" DataField="LeaveStatus" />
            <asp:TemplateField>
                <ItemTemplate><asp:LinkButton ID="lbCancel" runat="server" CommandName="Cancel"
                    CommandArgument='<%# Eval("LeaveApplication_Id") + "," + Eval("LeaveFrom") + "," + Eval("LeaveTo") + "," + Eval("Leave_SessionFrom") + "," + Eval("Leave_SessionTo") %>' /></ItemTemplate>
            </asp:TemplateField>
        </Columns>
    </asp:GridView>
    <asp:TextBox ID="txtReasonForCancel" runat="server" />
    <asp:TextBox ID="txtApprovalCC" runat="server" />
    <div id="divLeaveConversation" runat="server"></div>
    <asp:LinkButton ID="btnModify" runat="server" Text="Modify" OnClick="btnModify_Click" />
    <asp:LinkButton ID="btn_Delete" runat="server" OnClick="btn_Delete_Click" />
    <asp:LinkButton ID="btn_Cancel" runat="server" OnClick="btn_Cancel_Click" />
</asp:Content>

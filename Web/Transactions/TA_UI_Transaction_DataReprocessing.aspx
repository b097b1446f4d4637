<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="TA_UI_Transaction_DataReprocessing.aspx.cs" Inherits="Transactions_TA_UI_Transaction_DataReprocessing" MasterPageFile="~/App_Master/TimeCheck.master" %>
<%@ Register Assembly="AjaxControlToolkit" Namespace="AjaxControlToolkit" TagPrefix="ajaxToolkit" %>
<asp:Content ID="Content1" ContentPlaceHolderID="BodyContentPH" runat="server">
    <script type="text/javascript">
        function byEnd(id) { return document.querySelector('[id$="' + id + '"]'); }
        // The employee picker opens in the frame.
        function OpenPicker() {
            var f = byEnd('iframePopup');
            f.src = 'PopUp_ShiftAllocation.aspx';
            $('#myModal').modal('show');
            return false;
        }
    </script>
    <asp:SiteMapPath ID="site" runat="server" Visible="false" />
    <h3><asp:Label ID="lbl_Header" runat="server" /></h3>
    <asp:HiddenField ID="Hidden1" runat="server" />
    <asp:Panel ID="pnlProgress" runat="server" style="display:none">
        <asp:Panel ID="pnlLoading" runat="server"><asp:Label ID="lblLoading" runat="server" /></asp:Panel>
    </asp:Panel>
    <asp:HiddenField ID="hdnProgress" runat="server" />
    <ajaxToolkit:ModalPopupExtender ID="popupProgress" runat="server" TargetControlID="hdnProgress" PopupControlID="pnlProgress" />
    <asp:UpdatePanel ID="upLeave" runat="server" />
    <div id="myModal" class="modal" style="display:none"><div class="modal-dialog modal-lg"><div class="modal-content">
        <asp:Label ID="lblSelectEmployee" runat="server" /><iframe id="iframePopup" runat="server" width="800" height="500"></iframe>
    </div></div></div>
    <asp:Label ID="lblError" runat="server" ForeColor="Red" />
    <asp:Label ID="lbl_IndicatesMandatoryFields" runat="server" />
    <div>
        <asp:Label ID="lbl_SelectedEmployees" runat="server" />
        <asp:LinkButton ID="btn_Add" runat="server" OnClientClick="return OpenPicker();" />
    </div>
    <asp:GridView ID="grv_Employees" runat="server" AutoGenerateColumns="false" AllowPaging="true" PageSize="10"
        OnRowDataBound="grv_Employees_RowDataBound" OnRowDeleting="grv_Employees_RowDeleting" OnPageIndexChanging="grv_Employees_PageIndexChanging">
        <Columns>
            <asp:CommandField ShowDeleteButton="true" ButtonType="Link" />
            <asp:TemplateField Visible="false">
                <ItemTemplate>
                    <asp:Label ID="lbl_EmpAutoId" runat="server" Text='<%# Eval("EmpID") %>' />
                    <asp:Label ID="lbl_LoginEmployeeId" runat="server" Text='<%# Eval("LoginEmployeeId") %>' />
                </ItemTemplate>
            </asp:TemplateField>
            <asp:BoundField DataField="EmployeeId" />
            <asp:BoundField DataField="EmployeeName" />
        </Columns>
    </asp:GridView>
    <table>
        <tr>
            <td><asp:Label ID="lbl_ScheduleFrom" runat="server" /></td>
            <td><asp:TextBox ID="txt_StartDate" runat="server" />
                <asp:CustomValidator ID="CustomValidator1" runat="server" ControlToValidate="txt_StartDate" OnServerValidate="CheckStartDate" Display="None" /></td>
        </tr>
        <tr>
            <td><asp:Label ID="lbl_ScheduleTo" runat="server" /></td>
            <td><asp:TextBox ID="txt_ToDate" runat="server" />
                <asp:CustomValidator ID="CustomValidator3" runat="server" ControlToValidate="txt_ToDate" OnServerValidate="CheckToDate" Display="None" /></td>
        </tr>
    </table>
    <asp:Label ID="lbl_Info" runat="server" />
    <asp:LinkButton ID="btn_Save" runat="server" OnClick="btn_Save_Click" />
    <asp:LinkButton ID="btn_Cancel" runat="server" OnClick="btn_Cancel_Click" CausesValidation="false" />
    <asp:ValidationSummary ID="ValidationSummary1" runat="server" ShowSummary="false" />
</asp:Content>

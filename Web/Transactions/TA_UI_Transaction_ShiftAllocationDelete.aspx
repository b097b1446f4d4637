<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="TA_UI_Transaction_ShiftAllocationDelete.aspx.cs" Inherits="Transactions_TA_UI_Transaction_ShiftAllocationDelete" MasterPageFile="~/App_Master/TimeCheck.master" %>
<%@ Register Assembly="AjaxControlToolkit" Namespace="AjaxControlToolkit" TagPrefix="ajaxToolkit" %>
<asp:Content ID="Content1" ContentPlaceHolderID="BodyContentPH" runat="server">
    <script type="text/javascript">
        // The page's alert texts, set on each load.
        var shiftDelAlerts = [];
        function SetAlertMessages() { shiftDelAlerts = arguments; }
        function byEnd(id) { return document.querySelector('[id$="' + id + '"]'); }
        // Single employee: picks the employee by code, then reloads the page with him listed.
        function SearchEmployee() {
            var code = byEnd('txt_EmployeeId').value;
            if (code == '') { alert(shiftDelAlerts[4]); return false; }
            var x = new XMLHttpRequest();
            x.open('GET', 'EmpShiftSingle.aspx?EmployeeCodeID=' + encodeURIComponent(code), false);
            x.send();
            if (x.responseText == 'Invalid EmployeeCode') alert(x.responseText);
            location.replace('TA_UI_Transaction_ShiftAllocationDelete.aspx');
            return false;
        }
    </script>
    <asp:SiteMapPath ID="site" runat="server" Visible="false" />
    <h3><asp:Label ID="lbl_Header" runat="server" /></h3>
    <asp:Panel ID="pnlProgress" runat="server" style="display:none">
        <asp:Panel ID="pnlLoading" runat="server"><asp:Label ID="lblLoading" runat="server" /></asp:Panel>
    </asp:Panel>
    <asp:HiddenField ID="hdnProgress" runat="server" />
    <ajaxToolkit:ModalPopupExtender ID="popupProgress" runat="server" TargetControlID="hdnProgress" PopupControlID="pnlProgress" />
    <asp:UpdatePanel ID="upLeave" runat="server" />
    <div style="display:none">
        <asp:Label ID="lblSelectEmployee" runat="server" /><iframe id="iframePopup" runat="server"></iframe>
        <asp:Label ID="lblDataView" runat="server" /><iframe id="iframePopup2" runat="server"></iframe>
    </div>
    <asp:Label ID="lblError" runat="server" ForeColor="Red" />
    <asp:HiddenField ID="Hidden1" runat="server" />
    <asp:Label ID="lbl_IndicatesMandatoryFields" runat="server" />
    <div>
        <asp:Label ID="lblAllocationType" runat="server" />
        <asp:RadioButton ID="rbtnSingle" runat="server" GroupName="EmpMode" Checked="true" AutoPostBack="true" />
        <asp:RadioButton ID="rbtnMultiple" runat="server" GroupName="EmpMode" AutoPostBack="true" />
    </div>
    <div id="divMultiple" runat="server">
        <asp:Label ID="lbl_SelectedEmployees" runat="server" />
        <asp:LinkButton ID="btn_Add" runat="server" OnClientClick="return false;" />
        <asp:LinkButton ID="btn_ShiftAllocationView" runat="server" OnClientClick="return false;" />
    </div>
    <div id="divSingle" runat="server">
        <asp:Label ID="lblEmployeeCode" runat="server" />
        <asp:TextBox ID="txt_EmployeeId" runat="server" />
        <asp:LinkButton ID="btn_Search" runat="server" Text="Search" OnClientClick="return SearchEmployee();" />
    </div>
    <div id="divShiftNotAllocated" runat="server" style="display:none"><asp:Label ID="lblNotAllocatedTitle" runat="server" /></div>
    <table>
        <tr>
            <td><asp:Label ID="lbl_ScheduleFrom" runat="server" /></td>
            <td><asp:TextBox ID="txt_StartDate" runat="server" />
                <asp:CustomValidator ID="CustomValidator1" runat="server" ControlToValidate="txt_StartDate" OnServerValidate="CheckStartDate" Display="None" /></td>
            <td><asp:Label ID="lbl_ScheduleTo" runat="server" /></td>
            <td><asp:TextBox ID="txt_ToDate" runat="server" />
                <asp:CustomValidator ID="CustomValidator3" runat="server" ControlToValidate="txt_ToDate" OnServerValidate="CheckToDate" Display="None" /></td>
        </tr>
    </table>
    <asp:LinkButton ID="btn_Delete" runat="server" OnClick="btn_Delete_Click" />
    <asp:LinkButton ID="btn_Cancel" runat="server" OnClick="btn_Cancel_Click" CausesValidation="false" />
    <asp:ValidationSummary ID="ValidationSummary1" runat="server" ShowMessageBox="true" ShowSummary="false" />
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
</asp:Content>

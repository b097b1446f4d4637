<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="TA_UI_Transaction_ShiftAllocationAdd.aspx.cs" Inherits="Transactions_TA_UI_Transaction_ShiftAllocationAdd" MasterPageFile="~/App_Master/TimeCheck.master" %>
<%@ Register Assembly="DevExpress.Web" Namespace="DevExpress.Web" TagPrefix="dx" %>
<%@ Register Assembly="AjaxControlToolkit" Namespace="AjaxControlToolkit" TagPrefix="ajaxToolkit" %>
<asp:Content ID="Content1" ContentPlaceHolderID="BodyContentPH" runat="server">
    <script type="text/javascript">
        // The page's alert texts, set on each load.
        var shiftAllocAlerts = [], shiftAllocDateAlerts = [];
        function SetAlertMessages() { shiftAllocAlerts = arguments; }
        function SetAlertCheckDate() { shiftAllocDateAlerts = arguments; }
        function byEnd(id) { return document.querySelector('[id$="' + id + '"]'); }
        // Shows the fields of the chosen kind of allocation (shift, pattern or roster).
        function showPattern() {
            var kinds = { rbtnShifts: 'trShifts', rbtnShiftPattern: 'trPattern', rbtnShiftRoaster: 'trRoster' };
            for (var k in kinds) {
                var r = byEnd(k), row = document.getElementById(kinds[k]);
                if (row) row.style.display = r && r.checked ? '' : 'none';
            }
        }
        // Shows the manual or the import part.
        function ModeOfAllocation() {
            var imp = byEnd('rbtnImport');
            byEnd('divManual').style.display = imp && imp.checked ? 'none' : 'block';
            byEnd('divImport').style.display = imp && imp.checked ? 'block' : 'none';
        }
        // Multiple employees: the picker opens in the frame; its OK reloads this page.
        function OpenPicker() {
            var f = byEnd('iframePopup');
            f.src = 'PopUp_ShiftAllocation.aspx';
            $('#myModal').modal('show');
            return false;
        }
        // The allocations: the view pop-up lists the permanent ones (the kind this page saves) and edits their rows.
        function OpenView() {
            byEnd('iframePopup2').src = 'ShiftAllocationView_Popup.aspx?Shift=Permanent';
            $('#myModalView').modal('show');
            return false;
        }
        // Single employee: picks the employee by code, then reloads the page with him listed.
        function SearchEmployee() {
            var code = byEnd('txt_EmployeeId').value;
            if (code == '') { alert(shiftAllocAlerts[8]); return false; }
            var x = new XMLHttpRequest();
            x.open('GET', 'EmpShiftSingle.aspx?EmployeeCodeID=' + encodeURIComponent(code), false);
            x.send();
            if (x.responseText == 'Invalid EmployeeCode') alert(x.responseText);
            location.replace('TA_UI_Transaction_ShiftAllocationAdd.aspx');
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
    <div id="myModal" class="modal" style="display:none"><div class="modal-dialog modal-lg"><div class="modal-content">
        <asp:Label ID="lblSelectEmployee" runat="server" /><iframe id="iframePopup" runat="server" width="800" height="500"></iframe>
    </div></div></div>
    <div id="myModalView" class="modal" style="display:none"><div class="modal-dialog modal-lg"><div class="modal-content">
        <asp:Label ID="lblDataView" runat="server" /><iframe id="iframePopup2" runat="server" width="800" height="500"></iframe>
    </div></div></div>
    <asp:Label ID="lbl_IndicatesMandatoryFields" runat="server" />
    <asp:Label ID="lblError" runat="server" ForeColor="Red" />
    <asp:Label ID="lbl_Mandatory" runat="server" /> <asp:Label ID="lblcount" runat="server" />
    <asp:Label ID="lbl_Mandatory1" runat="server" /> <asp:Label ID="Label3" runat="server" />
    <div>
        <asp:Label ID="lblMode" runat="server" />
        <asp:RadioButton ID="rbtnManual" runat="server" GroupName="Mode" Checked="true" onclick="ModeOfAllocation()" />
        <asp:RadioButton ID="rbtnImport" runat="server" GroupName="Mode" onclick="ModeOfAllocation()" />
    </div>
    <div id="divManual" runat="server">
        <div>
            <asp:Label ID="lblAllocationType" runat="server" />
            <asp:RadioButton ID="rbtnSingle" runat="server" GroupName="EmpMode" Checked="true" AutoPostBack="true" />
            <asp:RadioButton ID="rbtnMultiple" runat="server" GroupName="EmpMode" AutoPostBack="true" />
            <asp:LinkButton ID="btn_ShiftAllocationView" runat="server" OnClientClick="return OpenView();" />
        </div>
        <div id="divMultiple" runat="server">
            <asp:Label ID="lbl_SelectedEmployees" runat="server" />
            <asp:LinkButton ID="btn_Add" runat="server" OnClick="btn_Add_Click" OnClientClick="return OpenPicker();" />
        </div>
        <div id="divSingle" runat="server">
            <asp:Label ID="lblEmployeeCode" runat="server" />
            <asp:TextBox ID="txt_EmployeeId" runat="server" />
            <asp:LinkButton ID="btn_Search" runat="server" Text="Search" OnClientClick="return SearchEmployee();" />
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
        <div>
            <asp:RadioButton ID="rbtnShifts" runat="server" GroupName="Kind" Checked="true" onclick="showPattern()" />
            <asp:RadioButton ID="rbtnShiftPattern" runat="server" GroupName="Kind" onclick="showPattern()" />
            <asp:RadioButton ID="rbtnShiftRoaster" runat="server" GroupName="Kind" onclick="showPattern()" />
        </div>
        <table>
            <tr id="trPattern">
                <td><asp:Label ID="lbl_ShiftPattern" runat="server" /></td>
                <td><asp:DropDownList ID="ddl_Pattern" runat="server" AppendDataBoundItems="true" AutoPostBack="true" OnSelectedIndexChanged="ddl_Pattern_SelectedIndexChanged"><asp:ListItem Value="-Select-" /></asp:DropDownList></td>
                <td><asp:Label ID="lbl_StartDay" runat="server" /></td>
                <td><asp:DropDownList ID="ddl_StartDay" runat="server"><asp:ListItem Value="-Select-" /></asp:DropDownList></td>
                <td><asp:Label ID="lbl_ActualPattern" runat="server" /> <asp:Label ID="lbl_Pattern" runat="server" /></td>
            </tr>
            <tr id="trShifts">
                <td><asp:Label ID="lblShifts" runat="server" /></td>
                <td><asp:DropDownList ID="ddlShifts" runat="server" AppendDataBoundItems="true"><asp:ListItem Value="-Select-" /></asp:DropDownList></td>
                <td><asp:Label ID="lblWeeklyOffDays" runat="server" /></td>
                <td><asp:CheckBoxList ID="lstWeeklyOffDays" runat="server" RepeatDirection="Horizontal">
                    <asp:ListItem Value="1" /><asp:ListItem Value="2" /><asp:ListItem Value="3" /><asp:ListItem Value="4" />
                    <asp:ListItem Value="5" /><asp:ListItem Value="6" /><asp:ListItem Value="7" />
                </asp:CheckBoxList></td>
            </tr>
            <tr id="trRoster">
                <td><asp:Label ID="lblShiftRoaster" runat="server" /></td>
                <td><asp:DropDownList ID="ddlShiftRoaster" runat="server" AppendDataBoundItems="true"><asp:ListItem Value="-Select-" /></asp:DropDownList></td>
            </tr>
            <tr>
                <td><asp:Label ID="lbl_ScheduleFrom" runat="server" /></td>
                <td><asp:TextBox ID="txt_StartDate" runat="server" />
                    <asp:CustomValidator ID="CustomValidator1" runat="server" ControlToValidate="txt_StartDate" OnServerValidate="CheckStartDate" Display="None" /></td>
                <td><asp:Label ID="lbl_ScheduleTo" runat="server" /></td>
                <td><asp:TextBox ID="txt_ToDate" runat="server" />
                    <asp:CustomValidator ID="CustomValidator3" runat="server" ControlToValidate="txt_ToDate" OnServerValidate="CheckToDate" Display="None" /></td>
            </tr>
        </table>
        <asp:Label ID="lbl_Info" runat="server" />
        <div id="divShiftLocation" runat="server" style="display:none">
            <asp:Label ID="lblShiftLocation" runat="server" Text="Location" />
            <asp:DropDownList ID="ddlLocation" runat="server" AppendDataBoundItems="true"><asp:ListItem Value="-Select-" Text="-Select-" /></asp:DropDownList>
        </div>
        <asp:LinkButton ID="btn_Save" runat="server" OnClick="btn_Save_Click" />
        <asp:LinkButton ID="btn_Cancel" runat="server" OnClick="btn_Cancel_Click" CausesValidation="false" />
        <asp:ValidationSummary ID="ValidationSummary1" runat="server" ShowMessageBox="true" ShowSummary="false" />
        <asp:HiddenField ID="Hidden1" runat="server" />
    </div>
    <div id="divImport" runat="server" style="display:none">
        <asp:Label ID="lblImportFilePath" runat="server" /> <asp:FileUpload ID="fup_ShiftImport" runat="server" />
        <div>
            <asp:Label ID="Label1" runat="server" />
            <asp:CheckBox ID="ChbMonday" runat="server" /><asp:CheckBox ID="ChbTuesday" runat="server" /><asp:CheckBox ID="ChbWednesday" runat="server" />
            <asp:CheckBox ID="ChbThuday" runat="server" /><asp:CheckBox ID="ChbFriday" runat="server" /><asp:CheckBox ID="ChbSaturday" runat="server" />
            <asp:CheckBox ID="ChbSunday" runat="server" />
        </div>
        <asp:Label ID="lblImportNote" runat="server" />
        <asp:Label ID="Label5" runat="server" /><asp:Label ID="Label6" runat="server" /><asp:Label ID="Label7" runat="server" /><asp:Label ID="Label8" runat="server" />
        <asp:Label ID="lblSkip" runat="server" /><asp:CheckBox ID="chkSkip" runat="server" />
        <asp:LinkButton ID="btn_Upload" runat="server" OnClick="btn_btn_Upload" />
        <asp:LinkButton ID="btn_Template" runat="server" OnClick="btnTemplate_Click" />
        <asp:LinkButton ID="LinkButton1" runat="server" OnClick="btn_Cancel_Click" Text="Back" />
        <asp:Label ID="lblUnProcess" runat="server" />
        <dx:ASPxGridView ID="grvImportDetails" runat="server" AutoGenerateColumns="false">
            <Columns>
                <dx:GridViewDataTextColumn FieldName="Employee_Id" />
                <dx:GridViewDataTextColumn FieldName="Year" />
                <dx:GridViewDataTextColumn FieldName="Month" />
                <dx:GridViewDataTextColumn FieldName="Reason" />
            </Columns>
        </dx:ASPxGridView>
    </div>
</asp:Content>

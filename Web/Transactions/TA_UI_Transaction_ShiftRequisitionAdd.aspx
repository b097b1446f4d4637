<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="TA_UI_Transaction_ShiftRequisitionAdd.aspx.cs" Inherits="Transactions_TA_UI_Transaction_ShiftRequisitionAdd" MasterPageFile="~/App_Master/TimeCheck.master" %>
<asp:Content ID="Content1" ContentPlaceHolderID="BodyContentPH" runat="server">
    <script type="text/javascript">
        // The page's alert texts, set on each load.
        var requisitionAlerts = [];
        function SetAlertMessages() { requisitionAlerts = arguments; }
        function SetAlertCheckDate() { }
        function showPattern() { }
        function byEnd(id) { return document.querySelector('[id$="' + id + '"]'); }
        // Single employee: picks the employee by code, then reloads the page with him listed.
        function SearchEmployee() {
            var code = byEnd('txt_EmployeeId').value;
            if (code == '') return false;
            var x = new XMLHttpRequest();
            x.open('GET', 'EmpShiftSingle.aspx?EmployeeCodeID=' + encodeURIComponent(code), false);
            x.send();
            if (x.responseText == 'Invalid EmployeeCode') alert(x.responseText);
            location.replace('TA_UI_Transaction_ShiftRequisitionAdd.aspx');
            return false;
        }
        // Several employees: the picker pop-up.
        function OpenPicker() { document.getElementById('frmPicker').src = 'PopUp_ShiftRequisitionadd.aspx'; $('#myModal').modal('show'); return false; }
    </script>
    <asp:SiteMapPath ID="site" runat="server" Visible="false" />
    <h3><asp:Label ID="lbl_Header" runat="server" /></h3>
    <asp:Label ID="lbl_Info" runat="server" /> <asp:Label ID="lbl_Mandatory" runat="server" /> <asp:Label ID="lbl_IndicatesMandatoryFields" runat="server" />
    <asp:HiddenField ID="Hidden1" runat="server" />
    <div style="display:none"><asp:Label ID="lblLoading" runat="server" /></div>
    <div id="divManual" runat="server">
        <asp:Label ID="lblAllocationType" runat="server" />
        <asp:RadioButton ID="rbtnSingle" runat="server" GroupName="Mode" Checked="true" AutoPostBack="true" />
        <asp:RadioButton ID="rbtnMultiple" runat="server" GroupName="Mode" AutoPostBack="true" />
        <asp:Label ID="lblcount" runat="server" />
        <div id="divSingle" runat="server">
            <asp:Label ID="lblEmployeeCode" runat="server" /> <asp:TextBox ID="txt_EmployeeId" runat="server" />
            <a href="#" onclick="return SearchEmployee();">Search</a>
        </div>
        <div id="divMultiple" runat="server">
            <asp:Label ID="lblSelectEmployee" runat="server" />
            <asp:LinkButton ID="btn_Add" runat="server" OnClick="btn_Add_Click" OnClientClick="return OpenPicker();" />
        </div>
        <asp:Label ID="lbl_SelectedEmployees" runat="server" />
        <asp:GridView ID="grv_Employees" runat="server" AutoGenerateColumns="false" AllowPaging="true" PageSize="10"
            OnPageIndexChanging="grv_Employees_PageIndexChanging" OnRowDeleting="grv_Employees_RowDeleting" OnRowDataBound="grv_Employees_RowDataBound">
            <Columns>
                <asp:CommandField ShowDeleteButton="true" />
                <asp:TemplateField>
                    <ItemTemplate><asp:Label ID="lbl_EmpAutoId" runat="server" Text='<%# Eval("EmpID") %>' style="display:none" /><asp:Label ID="lbl_LoginEmployeeId" runat="server" Text='<%# Eval("LoginEmployeeId") %>' style="display:none" /></ItemTemplate>
                </asp:TemplateField>
                <asp:BoundField DataField="EmployeeId" />
                <asp:BoundField DataField="EmployeeName" />
            </Columns>
        </asp:GridView>
        <asp:Label ID="lbl_ScheduleFrom" runat="server" />
        <asp:DropDownList ID="ddl_Month" runat="server" AutoPostBack="true" OnSelectedIndexChanged="ddl_NoDays_SelectedIndexChanged" />
        <div id="divShiftLocation" runat="server"><asp:DropDownList ID="ddlLocation" runat="server" /></div>
        <asp:GridView ID="grv_Employeess" runat="server" AutoGenerateColumns="false" AllowPaging="false"
            OnPageIndexChanging="grv_Employeess_PageIndexChanging" OnRowDataBound="grv_Employeess_RowDataBound">
            <Columns>
                <asp:TemplateField>
                    <ItemTemplate><asp:Label ID="lbl_EmpAutoId" runat="server" Text='<%# Eval("EmpID") %>' style="display:none" /><asp:Label ID="lbl_LoginEmployeeId" runat="server" Text='<%# Eval("LoginEmployeeId") %>' style="display:none" /><asp:Label ID="lbl_EmpId" runat="server" Text='<%# Eval("EmployeeId") %>' /></ItemTemplate>
                </asp:TemplateField>
                <asp:TemplateField>
                    <ItemTemplate><asp:Label ID="lbl_EmpName" runat="server" Text='<%# Eval("EmployeeName") %>' /></ItemTemplate>
                </asp:TemplateField>
                <asp:TemplateField HeaderText="1">
                    <ItemTemplate><asp:Label ID="lblShift" runat="server" Text='<%# Eval("Shift1") %>' style="display:none" /><asp:DropDownList ID="ddlShiftShortName" runat="server" /></ItemTemplate>
                </asp:TemplateField>
                <asp:TemplateField HeaderText="2">
                    <ItemTemplate><asp:Label ID="lblShift2" runat="server" Text='<%# Eval("Shift2") %>' style="display:none" /><asp:DropDownList ID="ddlShiftShortName2" runat="server" /></ItemTemplate>
                </asp:TemplateField>
                <asp:TemplateField HeaderText="3">
                    <ItemTemplate><asp:Label ID="lblShift3" runat="server" Text='<%# Eval("Shift3") %>' style="display:none" /><asp:DropDownList ID="ddlShiftShortName3" runat="server" /></ItemTemplate>
                </asp:TemplateField>
                <asp:TemplateField HeaderText="4">
                    <ItemTemplate><asp:Label ID="lblShift4" runat="server" Text='<%# Eval("Shift4") %>' style="display:none" /><asp:DropDownList ID="ddlShiftShortName4" runat="server" /></ItemTemplate>
                </asp:TemplateField>
                <asp:TemplateField HeaderText="5">
                    <ItemTemplate><asp:Label ID="lblShift5" runat="server" Text='<%# Eval("Shift5") %>' style="display:none" /><asp:DropDownList ID="ddlShiftShortName5" runat="server" /></ItemTemplate>
                </asp:TemplateField>
                <asp:TemplateField HeaderText="6">
                    <ItemTemplate><asp:Label ID="lblShift6" runat="server" Text='<%# Eval("Shift6") %>' style="display:none" /><asp:DropDownList ID="ddlShiftShortName6" runat="server" /></ItemTemplate>
                </asp:TemplateField>
                <asp:TemplateField HeaderText="7">
                    <ItemTemplate><asp:Label ID="lblShift7" runat="server" Text='<%# Eval("Shift7") %>' style="display:none" /><asp:DropDownList ID="ddlShiftShortName7" runat="server" /></ItemTemplate>
                </asp:TemplateField>
                <asp:TemplateField HeaderText="8">
                    <ItemTemplate><asp:Label ID="lblShift8" runat="server" Text='<%# Eval("Shift8") %>' style="display:none" /><asp:DropDownList ID="ddlShiftShortName8" runat="server" /></ItemTemplate>
                </asp:TemplateField>
                <asp:TemplateField HeaderText="9">
                    <ItemTemplate><asp:Label ID="lblShift9" runat="server" Text='<%# Eval("Shift9") %>' style="display:none" /><asp:DropDownList ID="ddlShiftShortName9" runat="server" /></ItemTemplate>
                </asp:TemplateField>
                <asp:TemplateField HeaderText="10">
                    <ItemTemplate><asp:Label ID="lblShift10" runat="server" Text='<%# Eval("Shift10") %>' style="display:none" /><asp:DropDownList ID="ddlShiftShortName10" runat="server" /></ItemTemplate>
                </asp:TemplateField>
                <asp:TemplateField HeaderText="11">
                    <ItemTemplate><asp:Label ID="lblShift11" runat="server" Text='<%# Eval("Shift11") %>' style="display:none" /><asp:DropDownList ID="ddlShiftShortName11" runat="server" /></ItemTemplate>
                </asp:TemplateField>
                <asp:TemplateField HeaderText="12">
                    <ItemTemplate><asp:Label ID="lblShift12" runat="server" Text='<%# Eval("Shift12") %>' style="display:none" /><asp:DropDownList ID="ddlShiftShortName12" runat="server" /></ItemTemplate>
                </asp:TemplateField>
                <asp:TemplateField HeaderText="13">
                    <ItemTemplate><asp:Label ID="lblShift13" runat="server" Text='<%# Eval("Shift13") %>' style="display:none" /><asp:DropDownList ID="ddlShiftShortName13" runat="server" /></ItemTemplate>
                </asp:TemplateField>
                <asp:TemplateField HeaderText="14">
                    <ItemTemplate><asp:Label ID="lblShift14" runat="server" Text='<%# Eval("Shift14") %>' style="display:none" /><asp:DropDownList ID="ddlShiftShortName14" runat="server" /></ItemTemplate>
                </asp:TemplateField>
                <asp:TemplateField HeaderText="15">
                    <ItemTemplate><asp:Label ID="lblShift15" runat="server" Text='<%# Eval("Shift15") %>' style="display:none" /><asp:DropDownList ID="ddlShiftShortName15" runat="server" /></ItemTemplate>
                </asp:TemplateField>
                <asp:TemplateField HeaderText="16">
                    <ItemTemplate><asp:Label ID="lblShift16" runat="server" Text='<%# Eval("Shift16") %>' style="display:none" /><asp:DropDownList ID="ddlShiftShortName16" runat="server" /></ItemTemplate>
                </asp:TemplateField>
                <asp:TemplateField HeaderText="17">
                    <ItemTemplate><asp:Label ID="lblShift17" runat="server" Text='<%# Eval("Shift17") %>' style="display:none" /><asp:DropDownList ID="ddlShiftShortName17" runat="server" /></ItemTemplate>
                </asp:TemplateField>
                <asp:TemplateField HeaderText="18">
                    <ItemTemplate><asp:Label ID="lblShift18" runat="server" Text='<%# Eval("Shift18") %>' style="display:none" /><asp:DropDownList ID="ddlShiftShortName18" runat="server" /></ItemTemplate>
                </asp:TemplateField>
                <asp:TemplateField HeaderText="19">
                    <ItemTemplate><asp:Label ID="lblShift19" runat="server" Text='<%# Eval("Shift19") %>' style="display:none" /><asp:DropDownList ID="ddlShiftShortName19" runat="server" /></ItemTemplate>
                </asp:TemplateField>
                <asp:TemplateField HeaderText="20">
                    <ItemTemplate><asp:Label ID="lblShift20" runat="server" Text='<%# Eval("Shift20") %>' style="display:none" /><asp:DropDownList ID="ddlShiftShortName20" runat="server" /></ItemTemplate>
                </asp:TemplateField>
                <asp:TemplateField HeaderText="21">
                    <ItemTemplate><asp:Label ID="lblShift21" runat="server" Text='<%# Eval("Shift21") %>' style="display:none" /><asp:DropDownList ID="ddlShiftShortName21" runat="server" /></ItemTemplate>
                </asp:TemplateField>
                <asp:TemplateField HeaderText="22">
                    <ItemTemplate><asp:Label ID="lblShift22" runat="server" Text='<%# Eval("Shift22") %>' style="display:none" /><asp:DropDownList ID="ddlShiftShortName22" runat="server" /></ItemTemplate>
                </asp:TemplateField>
                <asp:TemplateField HeaderText="23">
                    <ItemTemplate><asp:Label ID="lblShift23" runat="server" Text='<%# Eval("Shift23") %>' style="display:none" /><asp:DropDownList ID="ddlShiftShortName23" runat="server" /></ItemTemplate>
                </asp:TemplateField>
                <asp:TemplateField HeaderText="24">
                    <ItemTemplate><asp:Label ID="lblShift24" runat="server" Text='<%# Eval("Shift24") %>' style="display:none" /><asp:DropDownList ID="ddlShiftShortName24" runat="server" /></ItemTemplate>
                </asp:TemplateField>
                <asp:TemplateField HeaderText="25">
                    <ItemTemplate><asp:Label ID="lblShift25" runat="server" Text='<%# Eval("Shift25") %>' style="display:none" /><asp:DropDownList ID="ddlShiftShortName25" runat="server" /></ItemTemplate>
                </asp:TemplateField>
                <asp:TemplateField HeaderText="26">
                    <ItemTemplate><asp:Label ID="lblShift26" runat="server" Text='<%# Eval("Shift26") %>' style="display:none" /><asp:DropDownList ID="ddlShiftShortName26" runat="server" /></ItemTemplate>
                </asp:TemplateField>
                <asp:TemplateField HeaderText="27">
                    <ItemTemplate><asp:Label ID="lblShift27" runat="server" Text='<%# Eval("Shift27") %>' style="display:none" /><asp:DropDownList ID="ddlShiftShortName27" runat="server" /></ItemTemplate>
                </asp:TemplateField>
                <asp:TemplateField HeaderText="28">
                    <ItemTemplate><asp:Label ID="lblShift28" runat="server" Text='<%# Eval("Shift28") %>' style="display:none" /><asp:DropDownList ID="ddlShiftShortName28" runat="server" /></ItemTemplate>
                </asp:TemplateField>
                <asp:TemplateField HeaderText="29">
                    <ItemTemplate><asp:Label ID="lblShift29" runat="server" Text='<%# Eval("Shift29") %>' style="display:none" /><asp:DropDownList ID="ddlShiftShortName29" runat="server" /></ItemTemplate>
                </asp:TemplateField>
                <asp:TemplateField HeaderText="30">
                    <ItemTemplate><asp:Label ID="lblShift30" runat="server" Text='<%# Eval("Shift30") %>' style="display:none" /><asp:DropDownList ID="ddlShiftShortName30" runat="server" /></ItemTemplate>
                </asp:TemplateField>
                <asp:TemplateField HeaderText="31">
                    <ItemTemplate><asp:Label ID="lblShift31" runat="server" Text='<%# Eval("Shift31") %>' style="display:none" /><asp:DropDownList ID="ddlShiftShortName31" runat="server" /></ItemTemplate>
                </asp:TemplateField>
            </Columns>
        </asp:GridView>
        <asp:LinkButton ID="btn_Save" runat="server" OnClick="btn_Save_Click" />
        <asp:LinkButton ID="btn_Cancel" runat="server" OnClick="btn_Cancel_Click" />
        <asp:GridView ID="GridView3" runat="server" AutoGenerateColumns="true" />
    </div>
    <div id="divImport" runat="server" style="display:none">
        <asp:Label ID="lblImportNote" runat="server" /> <asp:Label ID="lblImportFilePath" runat="server" /> <asp:FileUpload ID="fup_ShiftImport" runat="server" />
        <asp:CheckBox ID="ChbMonday" runat="server" /><asp:CheckBox ID="ChbTuesday" runat="server" /><asp:CheckBox ID="ChbWednesday" runat="server" /><asp:CheckBox ID="ChbThuday" runat="server" />
        <asp:CheckBox ID="ChbFriday" runat="server" /><asp:CheckBox ID="ChbSaturday" runat="server" /><asp:CheckBox ID="ChbSunday" runat="server" />
        <asp:CheckBox ID="chkSkip" runat="server" />
        <asp:LinkButton ID="btn_Upload" runat="server" OnClick="btn_btn_Upload" />
        <asp:LinkButton ID="btn_Template" runat="server" OnClick="btnTemplate_Click" />
        <asp:Label ID="lblDataView" runat="server" /> <asp:Label ID="lblUnProcess" runat="server" />
        <dx:ASPxGridView ID="grvImportDetails" runat="server">
            <Columns>
                <dx:GridViewDataTextColumn FieldName="Employee_Id" />
                <dx:GridViewDataTextColumn FieldName="Year" />
                <dx:GridViewDataTextColumn FieldName="Month" />
                <dx:GridViewDataTextColumn FieldName="Reason" />
            </Columns>
        </dx:ASPxGridView>
    </div>
    <div id="myModal" class="modal" style="display:none"><div class="modal-dialog modal-lg"><div class="modal-content"><iframe id="frmPicker" style="width:100%;height:500px;border:0"></iframe></div></div></div>
</asp:Content>

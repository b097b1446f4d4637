<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="TA_UI_Transactions_DiscrepancyList.aspx.cs" Inherits="Transactions_TA_UI_Transactions_DiscrepancyList" MasterPageFile="~/App_Master/TimeCheck.master" %>
<%@ Register Src="~/UserControls/TA_uc_OrgLevelFilter_Updated.ascx" TagName="OrgLevelFilter" TagPrefix="uc" %>
<asp:Content ID="Content1" ContentPlaceHolderID="BodyContentPH" runat="server">
    <script type="text/javascript">
        // The page's alert texts, set on each load.
        var discAlerts = [], discDateAlerts = [], discMaxLength = '';
        function SetAlertMessages() { discAlerts = arguments; }
        function SetAlertCheckDate() { discDateAlerts = arguments; }
        function MaxLengthh(text) { discMaxLength = text; }
        // Date and time fields are typed in; the pickers are not rebuilt.
        function DynamicDatePicker(format, id) { return true; }
        function DynamicDatePickerForTime(format, id) { return true; }
        // A row's tick clears the header's "all" tick; the header's tick sets every row's.
        function ChildClick(box, allId) { if (!box.checked) document.getElementById(allId).checked = false; }
        function CheckAll(all) {
            var boxes = document.querySelectorAll('input[type=checkbox][id$="deletethis"]');
            for (var i = 0; i < boxes.length; i++) if (!boxes[i].disabled) boxes[i].checked = all.checked;
        }
    </script>
    <asp:SiteMapPath ID="site" runat="server" Visible="false" />
    <h3><asp:Label ID="lblDiscrepancyReport" runat="server" /></h3>
    <asp:HiddenField ID="hiddenTime" runat="server" />
    <asp:HiddenField ID="Hidden1" runat="server" />
    <asp:HiddenField ID="Hidden2" runat="server" />
    <asp:HiddenField ID="HiddenField1" runat="server" />
    <asp:Label ID="lblLoading" runat="server" Visible="false" />
    <asp:Label ID="lblDataView" runat="server" Visible="false" />
    <asp:Label ID="lbl_IndicatesMandatoryFields" runat="server" />
    <asp:PlaceHolder ID="PlaceHolderDiscrepancy" runat="server" />
    <div id="divEmployeeDetails" runat="server">
        <asp:Label ID="lblFilter" runat="server" />
        <uc:OrgLevelFilter ID="TA_UC_Organisation" runat="server" />
        <table>
            <tr><td><asp:Label ID="lblEmployeeId" runat="server" /></td><td><asp:TextBox ID="txtEmployeeId" runat="server" /></td>
                <td><asp:Label ID="lblEmployeeName" runat="server" /></td><td><asp:TextBox ID="txtEmployeeName" runat="server" /></td></tr>
            <tr><td><asp:Label ID="lblEmpCategory" runat="server" /></td>
                <td><asp:DropDownList ID="ddlEmpCatagory" runat="server" AppendDataBoundItems="true"><asp:ListItem Value="0" Text="Select" /></asp:DropDownList></td>
                <td><asp:Label ID="lblEmpType" runat="server" /></td>
                <td><asp:DropDownList ID="ddlEmpType" runat="server" AppendDataBoundItems="true"><asp:ListItem Value="0" Text="Select" /></asp:DropDownList></td></tr>
            <tr><td><asp:Label ID="lblEmpSwipe" runat="server" /></td><td><asp:TextBox ID="txtSwipeCard" runat="server" /></td>
                <td><asp:Label ID="lblShift" runat="server" /></td><td><asp:DropDownList ID="ddlShift" runat="server" /></td></tr>
        </table>
    </div>
    <table>
        <tr><td><asp:Label ID="lblTimePeriod" runat="server" /></td>
            <td><asp:Label ID="lblFrom" runat="server" /> <asp:TextBox ID="txtFromDate" runat="server" />
                <asp:RequiredFieldValidator ID="reqFromDate" runat="server" ControlToValidate="txtFromDate" Display="None" />
                <asp:CustomValidator ID="cus_FromDate" runat="server" ControlToValidate="txtFromDate" OnServerValidate="ValidateFromDate" Display="None" /></td>
            <td><asp:Label ID="lblTo" runat="server" /> <asp:TextBox ID="txtToDate" runat="server" />
                <asp:RequiredFieldValidator ID="reqToDate" runat="server" ControlToValidate="txtToDate" Display="None" />
                <asp:CustomValidator ID="cus_ToDate" runat="server" ControlToValidate="txtToDate" OnServerValidate="ValidateToDate" Display="None" />
                <asp:CustomValidator ID="cus_ComToDate" runat="server" ControlToValidate="txtToDate" OnServerValidate="CompareDate" Display="None" /></td></tr>
    </table>
    <asp:CheckBox ID="cbDiscrepancy" runat="server" Checked="true" />
    <asp:CheckBox ID="cbAbsent" runat="server" />
    <asp:RadioButton ID="rbtn_WithoutPunchtype" runat="server" GroupName="PunchMode" Checked="true" AutoPostBack="true" OnCheckedChanged="rbtn_WithoutPunchtype_CheckedChanged" />
    <asp:RadioButton ID="rbtn_WithPunchtype" runat="server" GroupName="PunchMode" AutoPostBack="true" OnCheckedChanged="rbtn_WithPunchtype_CheckedChanged" />
    <asp:LinkButton ID="btn_View" runat="server" OnClick="btn_View_Click" />
    <asp:ValidationSummary ID="ValidationSummary1" runat="server" />
    <asp:GridView ID="grd" runat="server" AutoGenerateColumns="false" DataKeyNames="CLK_ID" AllowPaging="true" PageSize="20"
        OnRowDataBound="grd_RowDataBound" OnRowCreated="grd_OnRowCreated" OnPageIndexChanging="grd_PageIndexChanging">
        <Columns>
            <asp:TemplateField>
                <HeaderTemplate><asp:CheckBox ID="checkall" runat="server" onclick="CheckAll(this)" /></HeaderTemplate>
                <ItemTemplate><asp:CheckBox ID="deletethis" runat="server" />
                    <asp:HiddenField ID="hdnManualEntryAlreadyExists" runat="server" Value='<%# Eval("ManualEntryExists") %>' /></ItemTemplate>
            </asp:TemplateField>
            <asp:BoundField DataField="Employee_Code_Id" />
            <asp:BoundField DataField="Employee_Name" />
            <asp:TemplateField><ItemTemplate><asp:Label ID="lblClkDate" runat="server" Text='<%# Eval("ClockDate") %>' /></ItemTemplate></asp:TemplateField>
            <asp:TemplateField><ItemTemplate><asp:Label ID="lblShiftStartTime" runat="server" Text='<%# Eval("Shift_StartTime") %>' /> -
                <asp:Label ID="lblShiftEndTime" runat="server" Text='<%# Eval("Shift_EndTime") %>' /></ItemTemplate></asp:TemplateField>
            <asp:TemplateField><ItemTemplate><asp:TextBox ID="txtInDate" runat="server" ReadOnly="true" Text='<%# Eval("InDate") %>' /></ItemTemplate></asp:TemplateField>
            <asp:TemplateField><ItemTemplate><asp:TextBox ID="txtInTime" runat="server" ReadOnly="true" Text='<%# Eval("InTime") %>' /></ItemTemplate></asp:TemplateField>
            <asp:TemplateField><ItemTemplate><asp:DropDownList ID="ddlInPunchType" runat="server" Visible="false" />
                <asp:Label ID="lblInPunchtype" runat="server" Visible="false" Text='<%# Eval("InPunchType") %>' />
                <asp:Label ID="lblInReader" runat="server" Style="display:none" Text='<%# Eval("InReaderID") %>' /></ItemTemplate></asp:TemplateField>
            <asp:TemplateField><ItemTemplate><asp:TextBox ID="txtOutDate" runat="server" ReadOnly="true" Text='<%# Eval("OutDate") %>' /></ItemTemplate></asp:TemplateField>
            <asp:TemplateField><ItemTemplate><asp:TextBox ID="txtOutTime" runat="server" ReadOnly="true" Text='<%# Eval("OutTime") %>' /></ItemTemplate></asp:TemplateField>
            <asp:TemplateField><ItemTemplate><asp:DropDownList ID="ddlOutPunchType" runat="server" Visible="false" />
                <asp:Label ID="lblOutPunchtype" runat="server" Visible="false" Text='<%# Eval("OutPunchType") %>' />
                <asp:Label ID="lblOutReader" runat="server" Style="display:none" Text='<%# Eval("OutReaderID") %>' /></ItemTemplate></asp:TemplateField>
            <asp:TemplateField><ItemTemplate><asp:TextBox ID="txtReason" runat="server" ReadOnly="true" Text='<%# Eval("Reason") %>' /></ItemTemplate></asp:TemplateField>
            <asp:TemplateField><ItemTemplate><asp:Label ID="lblClkID" runat="server" Text='<%# Eval("CLK_ID") %>' /></ItemTemplate></asp:TemplateField>
            <asp:TemplateField><ItemTemplate><asp:Label ID="lblDiscrepancyType" runat="server" Text='<%# Eval("DiscrepancyType") %>' /></ItemTemplate></asp:TemplateField>
            <asp:BoundField DataField="Shift_StartTime" />
            <asp:BoundField DataField="Shift_EndTime" />
            <asp:BoundField DataField="ShiftInDateTime" />
            <asp:BoundField DataField="MaxHoursBeforeShift" />
        </Columns>
    </asp:GridView>
    <asp:LinkButton ID="btnSave" runat="server" OnClick="btnSave_Click" Visible="false" />
    <asp:LinkButton ID="btn_Cancel" runat="server" OnClick="btn_Cancel_Click" CausesValidation="false" />
</asp:Content>

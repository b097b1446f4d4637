<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="TA_UI_Transactions_ShiftReAllocation.aspx.cs" Inherits="Transactions_TA_UI_Transactions_ShiftReAllocation" MasterPageFile="~/App_Master/TimeCheck.master" %>
<%@ Register Src="~/UserControls/TA_uc_OrgLevelFilter_Updated.ascx" TagName="OrgLevelFilter" TagPrefix="uc" %>
<%@ Register Assembly="AjaxControlToolkit" Namespace="AjaxControlToolkit" TagPrefix="ajaxToolkit" %>
<asp:Content ID="Content1" ContentPlaceHolderID="BodyContentPH" runat="server">
    <script type="text/javascript">
        // The page's alert texts, set on each load.
        var reallocAlerts = [];
        function SetAlertMessages() { reallocAlerts = arguments; }
        function SetAlertCheckDate() { }
        function MaxLengthh() { }
    </script>
    <asp:SiteMapPath ID="site" runat="server" Visible="false" />
    <h3><asp:Label ID="lblShiftReAllocationReport" runat="server" /></h3>
    <asp:Panel ID="pnlProgress" runat="server" style="display:none">
        <asp:Panel ID="pnlLoading" runat="server"><asp:Label ID="lblLoading" runat="server" /></asp:Panel>
    </asp:Panel>
    <asp:HiddenField ID="hdnProgress" runat="server" />
    <ajaxToolkit:ModalPopupExtender ID="popupProgress" runat="server" TargetControlID="hdnProgress" PopupControlID="pnlProgress" />
    <asp:UpdatePanel ID="upLeave" runat="server" />
    <asp:Label ID="lblFilter" runat="server" /> <asp:Label ID="lbl_Mandatory" runat="server" /> <asp:Label ID="lbl_IndicatesMandatoryFields" runat="server" />
    <asp:HiddenField ID="HiddenField1" runat="server" /><asp:HiddenField ID="Hidden1" runat="server" /><asp:HiddenField ID="Hidden2" runat="server" /><asp:HiddenField ID="hiddenTime" runat="server" />
    <uc:OrgLevelFilter ID="TA_uc_OrgLevel_Filter1" runat="server" />
    <table>
        <tr><td><asp:Label ID="lblEmpSwipe" runat="server" /><asp:Label ID="Label1" runat="server" /></td><td><asp:TextBox ID="txtSwipeCard" runat="server" /></td>
            <td><asp:Label ID="lblEmployeeName" runat="server" /></td><td><asp:TextBox ID="txtEmployeeName" runat="server" />
                <ajaxToolkit:AutoCompleteExtender ID="acEmpName" runat="server" TargetControlID="txtEmployeeName" /></td>
            <td><asp:Label ID="lblEmployeeId" runat="server" /></td><td><asp:TextBox ID="txtEmployeeId" runat="server" />
                <ajaxToolkit:AutoCompleteExtender ID="acEmployeeId" runat="server" TargetControlID="txtEmployeeId" /></td></tr>
        <tr><td><asp:Label ID="lblEmpCategory" runat="server" /></td>
            <td><asp:DropDownList ID="ddlEmpCatagory" runat="server" AppendDataBoundItems="true"><asp:ListItem Value="0" /></asp:DropDownList></td>
            <td><asp:Label ID="lblEmpType" runat="server" /></td>
            <td><asp:DropDownList ID="ddlEmpType" runat="server" AppendDataBoundItems="true"><asp:ListItem Value="0" /></asp:DropDownList></td></tr>
    </table>
    <div id="divEmployeeDetails" runat="server">
        <asp:Label ID="lblTimePeriod" runat="server" /><asp:Label ID="Label3" runat="server" />
        <asp:Label ID="lblFrom" runat="server" /> <asp:TextBox ID="txtFromDate" runat="server" />
        <asp:Label ID="lblTo" runat="server" /> <asp:TextBox ID="txtToDate" runat="server" />
        <asp:CustomValidator ID="cus_ComToDate" runat="server" ControlToValidate="txtToDate" OnServerValidate="CompareDate" Display="Dynamic" />
        <br /><asp:Label ID="lblCurrentShift" runat="server" /><asp:Label ID="Label2" runat="server" />
        <asp:DropDownList ID="ddlCurrentShift" runat="server" />
    </div>
    <asp:PlaceHolder ID="PlaceHolderDiscrepancy" runat="server" />
    <asp:LinkButton ID="btn_View" runat="server" OnClick="btn_View_Click" />
    <div id="divGrid" runat="server" style="display:none">
        <asp:GridView ID="grdEmployeeDetails" runat="server" AutoGenerateColumns="false" AllowPaging="true" AllowSorting="true" PageSize="10"
            OnSorting="grdEmployeeDetails_Sorting" OnPageIndexChanging="grdEmployeeDetails_PageIndexChanging">
            <Columns>
                <asp:TemplateField>
                    <HeaderTemplate><asp:CheckBox ID="checkall" runat="server" AutoPostBack="true" OnCheckedChanged="grv_CheckAll_CheckedChanged" /></HeaderTemplate>
                    <ItemTemplate><asp:CheckBox ID="chkSelect" runat="server" AutoPostBack="true" OnCheckedChanged="grv_Check_CheckedChanged" Checked='<%# Convert.ToString(Eval("SelectedRecords")) == "1" %>' /></ItemTemplate>
                </asp:TemplateField>
                <asp:TemplateField>
                    <ItemTemplate><asp:Label ID="lblEmployeeAutoID" runat="server" Text='<%# Eval("EmployeeAutoID") %>' style="display:none" /></ItemTemplate>
                </asp:TemplateField>
                <asp:BoundField DataField="Employee_Code_Id" SortExpression="Employee_Code_Id" />
                <asp:BoundField DataField="EmpName" SortExpression="EmpName" />
            </Columns>
        </asp:GridView>
        <asp:Label ID="lblPreviousShift" runat="server" /> <asp:Label ID="lblPreviousShiftName" runat="server" /><asp:HiddenField ID="hdnPreviousShiftId" runat="server" />
        <asp:Label ID="lblSelectedDateRange" runat="server" /> <asp:Label ID="lblSelecteddate" runat="server" />
        <asp:HiddenField ID="hdnSelectedFromDate" runat="server" /><asp:HiddenField ID="hdnSelectedToDate" runat="server" />
        <br /><asp:Label ID="lblShiftToTransfer" runat="server" /><asp:Label ID="Label4" runat="server" />
        <asp:DropDownList ID="ddlShiftToBeChanged" runat="server" />
        <asp:LinkButton ID="btnSave" runat="server" OnClick="btnSave_Click" />
        <asp:LinkButton ID="btn_Cancel" runat="server" OnClick="btn_Cancel_Click" />
    </div>
    <asp:ValidationSummary ID="ValidationSummary2" runat="server" />
</asp:Content>

<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="TA_UI_Transactions_LeaveApplicationAdd.aspx.cs" Inherits="Transactions_TA_UI_Transactions_LeaveApplicationAdd" MasterPageFile="~/App_Master/TimeCheck.master" EnableEventValidation="false" %>
<%-- Event validation is off: the script fills the leave types in from AjaxLeaveOptions.aspx. --%>
<%@ Register Assembly="DevExpress.Web" Namespace="DevExpress.Web" TagPrefix="dx" %>
<%@ Register Assembly="AjaxControlToolkit" Namespace="AjaxControlToolkit" TagPrefix="ajaxToolkit" %>
<asp:Content ID="Content1" ContentPlaceHolderID="BodyContentPH" runat="server">
    <script type="text/javascript">
        function MaxLengthh() { }
        var SelectanEmployee; // the message the employee check shows, which OpenWindowLeaveQuota takes
        function SelectEmployee(message) { SelectanEmployee = message; }
        function Emp() { }
        var CompOffDaysNotExceed; // the text the save shows for more comp-off days than earned
        function SetAlertMessages() { CompOffDaysNotExceed = arguments[13]; }
        // Comp Off (whose balance the save does not check): no more days than the earned ones shown.
        function CompOffWithinEarned() {
            if (leaveField('ddl_Type').value != 'Comp Off' || !(parseFloat(leaveField('hdnNumberofDaysApplied').value) > parseFloat(leaveField('hdnleaveRemaining').value))) return true;
            alert(CompOffDaysNotExceed); return false;
        }
        function SetAlertMessagesAjax_Leave() { }
        function SetAlertCheckDate() { }
        function hidedivBorrow() { }
        function hidedivLeaveProcess() { }
        // The leave the employee has availed (PopUp_LeaveAvailedQuota.aspx takes his code) in the pop-up frame; the
        // text given when no employee is found (the user's own in the self-service layout, which passes his id).
        function OpenWindowLeaveQuota(message) {
            var typed = byId('<%= txt_EmployeeId.ClientID %>'), code = typed ? typed.value : byId('<%= hfEmployeeCode.ClientID %>').value;
            if (byId('<%= hdnEmployeeId.ClientID %>').value == '') { alert(message); return; }
            byId('<%= iframeLeave.ClientID %>').src = 'PopUp_LeaveAvailedQuota.aspx?EmployeeId=' + encodeURIComponent(code); $('#myModal').modal('show');
        }
        // Employee code typed (admin layout), run by the page after its postback: the name and auto id of the
        // employee of that code within the user's rights (EmployeeName.aspx answers "name,id,..."; the
        // list of AjaxEmployeeForLeaveApplication.aspx needs a level chosen, which this page has not); none else.
        function EmpName(isFrom) {
            var code = byId('<%= txt_EmployeeId.ClientID %>');
            if (!code) return;
            var p = ajaxText('EmployeeName.aspx?EmpId=' + encodeURIComponent(code.value) + '&isFrom=' + isFrom).split(','), found = p.length > 1;
            byId('<%= hdnEmployeeId.ClientID %>').value = found ? p[1] : '';
            byId('<%= txt_Name.ClientID %>').value = found ? p[0] : '';
        }
        var leaveForm = { ids: '<%= ddl_LeaveType.ClientID.Replace("ddl_LeaveType", "") %>', pages: '<%= ResolveUrl("~/Transactions/") %>' };
    </script>
    <script type="text/javascript" src="<%= ResolveUrl("~/Transactions/LeaveForm.js") %>"></script>
    <h3><asp:Label ID="lbl_HeaderLeaveApplication" runat="server" /></h3>
    <asp:SiteMapPath ID="site" runat="server" />
    <div id="previewhead" runat="server"><asp:Label ID="lblpreview" runat="server" /></div>
    <asp:Label ID="lblIndicatesMandatoryFields" runat="server" />
    <asp:Panel ID="pnlProgress" runat="server"><asp:Panel ID="pnlLoading" runat="server"><asp:Label ID="lblLoading" runat="server" /></asp:Panel></asp:Panel>
    <asp:HiddenField ID="hdnProgress" runat="server" />
    <ajaxToolkit:ModalPopupExtender ID="popupProgress" runat="server" TargetControlID="hdnProgress" PopupControlID="pnlProgress" />
    <asp:UpdatePanel ID="upLeave" runat="server"><ContentTemplate>
    <asp:Label ID="lblSelectEmployee" runat="server" />
    <iframe id="iframePopup" runat="server" style="display:none"></iframe>
    <asp:HiddenField ID="HiddenField1" runat="server" />
    <asp:HiddenField ID="Hidden2" runat="server" />
    <div id="trEmployeeDetails" runat="server">
        <asp:Label ID="lbl_EmployeeName" runat="server" /> <asp:TextBox ID="txt_EmpName" runat="server" />
        <ajaxToolkit:AutoCompleteExtender ID="acEmpName" runat="server" TargetControlID="txt_EmpName" />
        <asp:Label ID="lbl_EmployeeId" runat="server" /> <asp:TextBox ID="txtEmployeeId" runat="server" />
        <ajaxToolkit:AutoCompleteExtender ID="acEmployeeId" runat="server" TargetControlID="txtEmployeeId" />
    </div>
    <div id="trSwipeCardNo" runat="server"><asp:Label ID="lblEmpSwipe" runat="server" /> <asp:TextBox ID="txtSwipeCard" runat="server" />
        <ajaxToolkit:AutoCompleteExtender ID="acSwipeCardNo" runat="server" TargetControlID="txtSwipeCard" /></div>
    <asp:Label ID="lblTimePeriod" runat="server" />
    <asp:Label ID="lblLeaveStartDate" runat="server" /> <asp:TextBox ID="txtLeaveStartDate" runat="server" />
    <asp:Label ID="lblLeaveEndDate" runat="server" /> <asp:TextBox ID="txtLeaveEndDate" runat="server" />
    <asp:Label ID="lbl_Error" runat="server" />
    <asp:LinkButton ID="lnkbtnSearch" runat="server" OnClick="lnkbtnSearch_Click" CausesValidation="false">Search</asp:LinkButton>
    <asp:LinkButton ID="btn_Clear" runat="server" OnClick="btn_Clear_Click" CausesValidation="false">Clear</asp:LinkButton>
    <div id="preview" runat="server">
        <dx:ASPxGridView ID="grv_LeaveApplication" runat="server" KeyFieldName="LeaveApplication_Id">
            <Columns>
                <dx:GridViewDataTextColumn Caption="#" FieldName="LeaveApplication_Id" Visible="false" />
                <dx:GridViewDataTextColumn Caption="" FieldName="Leave_ApplicationDate" />
                <dx:GridViewDataTextColumn Caption="" FieldName="Employee_Code_Id" />
                <dx:GridViewDataTextColumn Caption="" FieldName="Employee_Name" />
                <dx:GridViewDataTextColumn Caption="" FieldName="LevelName" />
                <dx:GridViewDataTextColumn Caption="" FieldName="Duration" />
                <dx:GridViewDataTextColumn Caption="" FieldName="LeaveType" />
                <dx:GridViewDataTextColumn Caption="" FieldName="Status" />
                <dx:GridViewDataTextColumn Caption="" FieldName="Reason" />
            </Columns>
        </dx:ASPxGridView>
    </div>
    <asp:ObjectDataSource ID="ObjectDataSource1" runat="server" TypeName="LeaveApplicationEventData" SelectMethod="SelectLeaveApplicationList">
        <SelectParameters>
            <asp:SessionParameter Name="empAutoId" SessionField="EmpAutoId" Type="Int32" />
            <asp:Parameter Name="groupName" DefaultValue="Normal" Type="String" />
            <asp:ControlParameter Name="employeeName" ControlID="txt_EmpName" PropertyName="Text" Type="String" ConvertEmptyStringToNull="false" />
            <asp:ControlParameter Name="employeeId" ControlID="txtEmployeeId" PropertyName="Text" Type="String" ConvertEmptyStringToNull="false" />
            <asp:ControlParameter Name="swipeCardNo" ControlID="txtSwipeCard" PropertyName="Text" Type="String" ConvertEmptyStringToNull="false" />
            <asp:ControlParameter Name="fromDate" ControlID="txtLeaveStartDate" PropertyName="Text" Type="String" ConvertEmptyStringToNull="false" />
            <asp:ControlParameter Name="toDate" ControlID="txtLeaveEndDate" PropertyName="Text" Type="String" ConvertEmptyStringToNull="false" />
        </SelectParameters>
    </asp:ObjectDataSource>
    <asp:ObjectDataSource ID="ObjectDataSource2" runat="server" TypeName="LeaveApplicationEventData" SelectMethod="SelectLeaveApplicationList">
        <SelectParameters>
            <asp:SessionParameter Name="empAutoId" SessionField="EmpAutoId" Type="Int32" />
            <asp:Parameter Name="groupName" DefaultValue="SuperAdmin" Type="String" />
            <asp:ControlParameter Name="employeeName" ControlID="txt_EmpName" PropertyName="Text" Type="String" ConvertEmptyStringToNull="false" />
            <asp:ControlParameter Name="employeeId" ControlID="txtEmployeeId" PropertyName="Text" Type="String" ConvertEmptyStringToNull="false" />
            <asp:ControlParameter Name="swipeCardNo" ControlID="txtSwipeCard" PropertyName="Text" Type="String" ConvertEmptyStringToNull="false" />
            <asp:ControlParameter Name="fromDate" ControlID="txtLeaveStartDate" PropertyName="Text" Type="String" ConvertEmptyStringToNull="false" />
            <asp:ControlParameter Name="toDate" ControlID="txtLeaveEndDate" PropertyName="Text" Type="String" ConvertEmptyStringToNull="false" />
        </SelectParameters>
    </asp:ObjectDataSource>
    <div id="divclear" runat="server"></div><div id="divline" runat="server"></div>
    <asp:HiddenField ID="Hidden1" runat="server" />
    <div id="divAdmin" runat="server">
        <asp:Label ID="lblEmpId" runat="server" /> <asp:TextBox ID="txt_EmployeeId" runat="server" AutoPostBack="true" OnTextChanged="txt_EmployeeId_TextChanged" />
        <asp:LinkButton ID="btn_Search" runat="server" CausesValidation="false" OnClientClick="return false;">Find</asp:LinkButton>
        <asp:Label ID="lblempname" runat="server" /> <asp:TextBox ID="txt_Name" runat="server" />
        <asp:Label ID="lblError" runat="server" />
        <asp:LinkButton ID="btnQuota" runat="server" CausesValidation="false" OnClientClick="return false;" />
    </div>
    <div id="divEmployees" runat="server">
        <asp:Label ID="lblEmployeeId" runat="server" /> <asp:Label ID="lblEmployeeIdData" runat="server" />
        <asp:HiddenField ID="hfEmployeeCode" runat="server" />
        <asp:Label ID="lblEmployeeName" runat="server" /> <asp:Label ID="lblEmployeeNameData" runat="server" />
    </div>
    <asp:Label ID="lblApplicationYear" runat="server" />
    <asp:RadioButton ID="rbtnCurrentYear" runat="server" GroupName="AppYear" Checked="true" />
    <asp:RadioButton ID="rbtnSuccessiveYear" runat="server" GroupName="AppYear" />
    <asp:Label ID="lblLeaveApplicationDate" runat="server" /> <asp:Label ID="lblLeaveApplicationDateData" runat="server" />
    </ContentTemplate></asp:UpdatePanel>
    <asp:UpdatePanel ID="up1" runat="server"><ContentTemplate>
    <table>
        <tr><td><asp:Label ID="lblLeave" runat="server" /></td></tr>
        <tr><td><asp:Label ID="lblFromDate" runat="server" /></td><td><asp:TextBox ID="txtFromDate" runat="server" />
            <asp:CustomValidator ID="CustomValidator1" runat="server" ControlToValidate="txtFromDate" OnServerValidate="CompareCurrentdate" Display="Dynamic" /></td></tr>
        <tr><td><asp:Label ID="lblToDate" runat="server" /></td><td><asp:TextBox ID="txtToDate" runat="server" />
            <asp:CustomValidator ID="cus_ComDate" runat="server" ControlToValidate="txtToDate" OnServerValidate="CompareDate" Display="Dynamic" />
            <asp:CustomValidator ID="CustomValidator2" runat="server" ControlToValidate="txtToDate" OnServerValidate="CompareTodate" Display="Dynamic" /></td></tr>
        <tr><td><asp:Label ID="lblLeaveRestrictedHoliday" runat="server" /></td><td><asp:DropDownList ID="ddl_Type" runat="server" onchange="TypeChanged()">
            <asp:ListItem Value="0" Text="Select" /><asp:ListItem Value="Leave" Text="Leave" /><asp:ListItem Value="Restricted Holiday" Text="Restricted Holiday" />
            <asp:ListItem Value="Comp Off" Text="Comp Off" /><asp:ListItem Value="LOP" Text="LOP" /></asp:DropDownList></td></tr>
        <tr><td><asp:Label ID="lblLeaveType" runat="server" /></td><td><asp:DropDownList ID="ddl_LeaveType" runat="server" onchange="LeaveTypeChanged()">
            <asp:ListItem Value="-Select-" Text="Select" /></asp:DropDownList></td></tr>
        <tr><td><asp:Label ID="lblSession" runat="server" /></td><td><asp:DropDownList ID="ddl_SessionFrom" runat="server">
            <asp:ListItem Value="0" Text="Select" /><asp:ListItem Value="First half" Text="First half" /><asp:ListItem Value="Second half" Text="Second half" /></asp:DropDownList>
            <asp:DropDownList ID="ddl_SessionTo" runat="server">
            <asp:ListItem Value="0" Text="Select" /><asp:ListItem Value="First half" Text="First half" /><asp:ListItem Value="Second half" Text="Second half" /></asp:DropDownList></td></tr>
        <tr><td><asp:Label ID="lblReason" runat="server" /></td><td><asp:TextBox ID="txtReason" runat="server" TextMode="MultiLine" /></td></tr>
        <tr><td><asp:Label ID="lblFileUpload" runat="server" /></td><td><asp:FileUpload ID="FileUploadControl" runat="server" />
            <asp:Label ID="lblFileUploadNotification" runat="server" /><asp:HiddenField ID="hdLeaveSelectedText" runat="server" />
            <asp:Label ID="lblDocProofName" runat="server" /> <asp:Label ID="lblDocProofNameVal" runat="server" /></td></tr>
        <tr><td><asp:Label ID="lblNumberofdaysapplied" runat="server" /></td><td><asp:TextBox ID="txt_Numberofdays" runat="server" onchange="DaysChanged()" />
            <asp:Image ID="Image1" runat="server" Visible="false" /></td></tr>
    </table>
    <div id="divLeaveProcess" runat="server"><asp:Label ID="lblRemainingNumberofLeave" runat="server" /> <asp:TextBox ID="txtRemainingNoOfLeave" runat="server" /></div>
    <div id="divBorrowLeave" runat="server"><asp:CheckBox ID="chkBorrowLeave" runat="server" /></div>
    <asp:HiddenField ID="hdnisWFH" runat="server" />
    <input type="hidden" id="hdnEmployeeCodeId" runat="server" />
    <input type="hidden" id="hdnEmployeeId" runat="server" />
    <input type="hidden" id="hdnTxtLeaveTypeId" runat="server" />
    <input type="hidden" id="hdnNumberofDaysApplied" runat="server" />
    <input type="hidden" id="hdnApplicationYear" runat="server" />
    <input type="hidden" id="hdnSuccessiveYear" runat="server" />
    <input type="hidden" id="hdnFinalValue" runat="server" />
    <input type="hidden" id="hdnSuccessiveDate" runat="server" />
    <input type="hidden" id="hdnleaveRemaining" runat="server" />
    <asp:HiddenField ID="Intervening" runat="server" />
    <asp:HiddenField ID="hdnAvailedLeave" runat="server" />
    <asp:HiddenField ID="hdnAvailedLOPLeave" runat="server" />
    <asp:HiddenField ID="hdnFURequired" runat="server" />
    <asp:HiddenField ID="PolicyExistsEmployees" runat="server" />
    <asp:HiddenField ID="hdnDocName" runat="server" />
    <asp:HiddenField ID="hdf_orgLevel" runat="server" />
    </ContentTemplate></asp:UpdatePanel>
    <asp:LinkButton ID="btnAdd" runat="server" OnClick="btn_add_Click" OnClientClick="return CompOffWithinEarned();" />
    <asp:LinkButton ID="btnCancel" runat="server" OnClick="btn_cancel_Click" CausesValidation="false" />
    <div id="myModal" class="modal" style="display:none"><div class="modal-dialog modal-lg"><div class="modal-content">
        <button type="button" class="close" data-dismiss="modal">&times;</button>
        <iframe id="iframeLeave" runat="server" style="width:100%;height:500px;border:0"></iframe></div></div></div>
</asp:Content>

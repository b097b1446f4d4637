<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="TA_UI_EmailSchedule.aspx.cs" Inherits="Master_TA_UI_EmailSchedule" MasterPageFile="~/App_Master/TimeCheck.master" %>
<%@ Register Assembly="DevExpress.Web" Namespace="DevExpress.Web" TagPrefix="dx" %>
<asp:Content ID="Content1" ContentPlaceHolderID="BodyContentPH" runat="server">
    <script type="text/javascript">
        function SetAlertMessages() { }
        function MaxLengthh() { }
        function SetAuthentication() { }
        function EnableDisableToAndCC() { }
        function EnableChooseFilters() { }
        function SetFrequency() { }
        function openURL(url) { document.getElementById('frmReport').src = url; $('#myModalReport').modal('show'); }
        function OpenEmailIds(type) { var f = document.getElementById('frmEmailIds'); f.src = 'GetEmailIds.aspx?MailType=' + type; $('#myModal').modal('show'); return false; }
        // Keeps the codes of the ticked employees in hdnSelectRow for the save.
        function selectRow(box) {
            var hdn = document.getElementById('<%= hdnSelectRow.ClientID %>');
            var ids = hdn.value ? hdn.value.split(',') : [];
            var i = ids.indexOf(box.value);
            if (box.checked && i < 0) ids.push(box.value);
            if (!box.checked && i >= 0) ids.splice(i, 1);
            hdn.value = ids.join(',');
        }
    </script>
    <h3><asp:Label ID="lbl_EmailSchedule" runat="server" /></h3>
    <asp:SiteMapPath ID="site" runat="server" />
    <asp:Label ID="lbl_IndicatesMandatoryFields" runat="server" />
    <asp:HiddenField ID="hiddenTime" runat="server" />
    <asp:HiddenField ID="hdnFilters" runat="server" />
    <asp:HiddenField ID="hdnReportType" runat="server" />
    <asp:HiddenField ID="hdnCompanyId" runat="server" Value="0" />
    <asp:HiddenField ID="hdnSelectRow" runat="server" />
    <table>
        <tr><td><asp:Label ID="lblScheduleName" runat="server" />*</td><td><asp:TextBox ID="txtScheduleName" runat="server" MaxLength="100" /></td></tr>
        <tr><td><asp:Label ID="lblReportName" runat="server" />*</td><td><asp:DropDownList ID="ddlReportName" runat="server" />
            <asp:LinkButton ID="btnChooseFilters" runat="server" OnClick="btnChooseFilters_Click" />
            <asp:DropDownList ID="ddlFileType" runat="server"><asp:ListItem Value="PDF" Text="PDF" /><asp:ListItem Value="Excel" Text="Excel" /></asp:DropDownList></td></tr>
        <tr><td><asp:Label ID="lblFrequency" runat="server" /></td><td>
            <asp:RadioButton ID="rbDaily" runat="server" GroupName="Frequency" Checked="true" />
            <asp:RadioButton ID="rbWeekly" runat="server" GroupName="Frequency" />
            <asp:RadioButton ID="rbMonthly" runat="server" GroupName="Frequency" />
            <asp:Label ID="lblSample" runat="server" /> <asp:Label ID="lbldailysamplevalue" runat="server" /></td></tr>
        <tr><td><asp:Label ID="lblDayToSend" runat="server" /></td><td><asp:DropDownList ID="ddlDayToSend" runat="server"><asp:ListItem Value="1" Text="Sunday" /><asp:ListItem Value="2" Text="Monday" /><asp:ListItem Value="3" Text="Tuesday" /><asp:ListItem Value="4" Text="Wednesday" /><asp:ListItem Value="5" Text="Thursday" /><asp:ListItem Value="6" Text="Friday" /><asp:ListItem Value="7" Text="Saturday" /></asp:DropDownList>
            <asp:Label ID="lblDayFrom" runat="server" /> <asp:DropDownList ID="ddlDayFrom" runat="server" OnSelectedIndexChanged="ddlDayFrom_SelectedIndexChanged"><asp:ListItem Value="1" Text="Sunday" /><asp:ListItem Value="2" Text="Monday" /><asp:ListItem Value="3" Text="Tuesday" /><asp:ListItem Value="4" Text="Wednesday" /><asp:ListItem Value="5" Text="Thursday" /><asp:ListItem Value="6" Text="Friday" /><asp:ListItem Value="7" Text="Saturday" /></asp:DropDownList>
            <asp:Label ID="lblDayTo" runat="server" /> <asp:DropDownList ID="ddlDayTo" runat="server" OnSelectedIndexChanged="ddlDayTo_SelectedIndexChanged"><asp:ListItem Value="1" Text="Sunday" /><asp:ListItem Value="2" Text="Monday" /><asp:ListItem Value="3" Text="Tuesday" /><asp:ListItem Value="4" Text="Wednesday" /><asp:ListItem Value="5" Text="Thursday" /><asp:ListItem Value="6" Text="Friday" /><asp:ListItem Value="7" Text="Saturday" /></asp:DropDownList></td></tr>
        <tr><td><asp:Label ID="lblDateToSend" runat="server" /></td><td><asp:DropDownList ID="ddlDateToSend" runat="server"><asp:ListItem Value="1" Text="1" /><asp:ListItem Value="2" Text="2" /><asp:ListItem Value="3" Text="3" /><asp:ListItem Value="4" Text="4" /><asp:ListItem Value="5" Text="5" /><asp:ListItem Value="6" Text="6" /><asp:ListItem Value="7" Text="7" /><asp:ListItem Value="8" Text="8" /><asp:ListItem Value="9" Text="9" /><asp:ListItem Value="10" Text="10" /><asp:ListItem Value="11" Text="11" /><asp:ListItem Value="12" Text="12" /><asp:ListItem Value="13" Text="13" /><asp:ListItem Value="14" Text="14" /><asp:ListItem Value="15" Text="15" /><asp:ListItem Value="16" Text="16" /><asp:ListItem Value="17" Text="17" /><asp:ListItem Value="18" Text="18" /><asp:ListItem Value="19" Text="19" /><asp:ListItem Value="20" Text="20" /><asp:ListItem Value="21" Text="21" /><asp:ListItem Value="22" Text="22" /><asp:ListItem Value="23" Text="23" /><asp:ListItem Value="24" Text="24" /><asp:ListItem Value="25" Text="25" /><asp:ListItem Value="26" Text="26" /><asp:ListItem Value="27" Text="27" /><asp:ListItem Value="28" Text="28" /><asp:ListItem Value="29" Text="29" /><asp:ListItem Value="30" Text="30" /><asp:ListItem Value="31" Text="31" /></asp:DropDownList>
            <asp:Label ID="lblDateFrom" runat="server" /> <asp:DropDownList ID="ddlDateFrom" runat="server"><asp:ListItem Value="1" Text="1" /><asp:ListItem Value="2" Text="2" /><asp:ListItem Value="3" Text="3" /><asp:ListItem Value="4" Text="4" /><asp:ListItem Value="5" Text="5" /><asp:ListItem Value="6" Text="6" /><asp:ListItem Value="7" Text="7" /><asp:ListItem Value="8" Text="8" /><asp:ListItem Value="9" Text="9" /><asp:ListItem Value="10" Text="10" /><asp:ListItem Value="11" Text="11" /><asp:ListItem Value="12" Text="12" /><asp:ListItem Value="13" Text="13" /><asp:ListItem Value="14" Text="14" /><asp:ListItem Value="15" Text="15" /><asp:ListItem Value="16" Text="16" /><asp:ListItem Value="17" Text="17" /><asp:ListItem Value="18" Text="18" /><asp:ListItem Value="19" Text="19" /><asp:ListItem Value="20" Text="20" /><asp:ListItem Value="21" Text="21" /><asp:ListItem Value="22" Text="22" /><asp:ListItem Value="23" Text="23" /><asp:ListItem Value="24" Text="24" /><asp:ListItem Value="25" Text="25" /><asp:ListItem Value="26" Text="26" /><asp:ListItem Value="27" Text="27" /><asp:ListItem Value="28" Text="28" /><asp:ListItem Value="29" Text="29" /><asp:ListItem Value="30" Text="30" /><asp:ListItem Value="31" Text="31" /></asp:DropDownList>
            <asp:Label ID="lblDateTo" runat="server" /> <asp:DropDownList ID="ddlDateTo" runat="server"><asp:ListItem Value="1" Text="1" /><asp:ListItem Value="2" Text="2" /><asp:ListItem Value="3" Text="3" /><asp:ListItem Value="4" Text="4" /><asp:ListItem Value="5" Text="5" /><asp:ListItem Value="6" Text="6" /><asp:ListItem Value="7" Text="7" /><asp:ListItem Value="8" Text="8" /><asp:ListItem Value="9" Text="9" /><asp:ListItem Value="10" Text="10" /><asp:ListItem Value="11" Text="11" /><asp:ListItem Value="12" Text="12" /><asp:ListItem Value="13" Text="13" /><asp:ListItem Value="14" Text="14" /><asp:ListItem Value="15" Text="15" /><asp:ListItem Value="16" Text="16" /><asp:ListItem Value="17" Text="17" /><asp:ListItem Value="18" Text="18" /><asp:ListItem Value="19" Text="19" /><asp:ListItem Value="20" Text="20" /><asp:ListItem Value="21" Text="21" /><asp:ListItem Value="22" Text="22" /><asp:ListItem Value="23" Text="23" /><asp:ListItem Value="24" Text="24" /><asp:ListItem Value="25" Text="25" /><asp:ListItem Value="26" Text="26" /><asp:ListItem Value="27" Text="27" /><asp:ListItem Value="28" Text="28" /><asp:ListItem Value="29" Text="29" /><asp:ListItem Value="30" Text="30" /><asp:ListItem Value="31" Text="31" /></asp:DropDownList>
            <asp:Label ID="Label3" runat="server" /></td></tr>
        <tr><td><asp:Label ID="lblEmailSendType" runat="server" /></td><td>
            <asp:RadioButton ID="rbAttachment" runat="server" GroupName="SendType" />
            <asp:RadioButton ID="rbLink" runat="server" GroupName="SendType" Checked="true" /></td></tr>
        <tr><td><asp:Label ID="lblLoginRequired" runat="server" /></td><td id="tdLoginRequired" runat="server">
            <asp:RadioButton ID="rbYes" runat="server" GroupName="Login" />
            <asp:RadioButton ID="rbNo" runat="server" GroupName="Login" Checked="true" /></td></tr>
    </table>
    <div id="divTowhom" runat="server">
        <asp:Label ID="lblSelectEmployee" runat="server" />
        <asp:RadioButton ID="rbtnOthers" runat="server" GroupName="ToWhom" Checked="true" AutoPostBack="true" OnCheckedChanged="rbtnEmployee_CheckedChanged" Text="Others" />
        <asp:RadioButton ID="rbtnEmployee" runat="server" GroupName="ToWhom" AutoPostBack="true" OnCheckedChanged="rbtnEmployee_CheckedChanged" Text="Employee" />
        <asp:RadioButton ID="rbtnReportingTo" runat="server" GroupName="ToWhom" AutoPostBack="true" OnCheckedChanged="rbtnEmployee_CheckedChanged" Text="Reporting To" />
    </div>
    <div id="divTimeOption" runat="server" style="display:none"><asp:DropDownList ID="ddlTimeOption" runat="server"><asp:ListItem Value="0" Text="Fixed time" /><asp:ListItem Value="1" Text="After shift" /></asp:DropDownList>
        <asp:TextBox ID="txtTimeToSendEmp" runat="server" /></div>
    <div id="divAfterDays" runat="server" style="display:none"><asp:CheckBox ID="chkboxReporting" runat="server" /> <asp:TextBox ID="txtAfter" runat="server" /></div>
    <div id="divgrid" runat="server">
        <%-- shiftDataBind's call; advanced 1 keeps the Active employees, as its RowFilter does (Mono's ObjectDataSource
             can't filter the DataSet the method returns). --%>
        <asp:ObjectDataSource ID="ObjectDataSource1" runat="server" TypeName="EmployeeEventData" SelectMethod="Search_EmployeeDetailsbyName">
            <SelectParameters>
                <asp:Parameter Name="empName" Type="String" DefaultValue="" ConvertEmptyStringToNull="false" />
                <asp:Parameter Name="employeeCode" Type="String" DefaultValue="" ConvertEmptyStringToNull="false" />
                <asp:SessionParameter Name="userGroupName" SessionField="UserGroupName" Type="String" DefaultValue="" ConvertEmptyStringToNull="false" />
                <asp:SessionParameter Name="levelRights" SessionField="LevelRights" Type="String" DefaultValue="" ConvertEmptyStringToNull="false" />
                <asp:SessionParameter Name="gradeLevel" SessionField="GradeLevel" Type="String" DefaultValue="" ConvertEmptyStringToNull="false" />
                <asp:Parameter Name="swipeOpt" Type="String" DefaultValue="Select" />
                <asp:Parameter Name="swipeCard" Type="String" DefaultValue=" " ConvertEmptyStringToNull="false" />
                <asp:Parameter Name="parentLevelId" Type="Int32" DefaultValue="0" />
                <asp:SessionParameter Name="userEmployeeId" SessionField="EmpAutoID" Type="Int32" DefaultValue="0" />
                <asp:SessionParameter Name="applnMode" SessionField="ApplnMode" Type="Boolean" DefaultValue="false" />
                <asp:Parameter Name="advanced" Type="Int32" DefaultValue="1" />
                <asp:Parameter Name="categoryId" Type="Int32" DefaultValue="0" />
                <asp:Parameter Name="typeId" Type="Int32" DefaultValue="0" />
                <asp:Parameter Name="gender" Type="String" DefaultValue="Both" />
                <asp:SessionParameter Name="empAutoID" SessionField="EmpAutoID" Type="Int32" DefaultValue="0" />
                <asp:QueryStringParameter Name="scheduleId" QueryStringField="ScheduleId" Type="Int32" DefaultValue="0" />
                <asp:Parameter Name="userGroupId" Type="Int32" DefaultValue="0" />
                <asp:Parameter Name="leavePolicyId" Type="Int32" DefaultValue="0" />
                <asp:Parameter Name="reportingTo" Type="Int32" DefaultValue="0" />
                <asp:Parameter Name="leaveSancAuthority" Type="Int32" DefaultValue="0" />
                <asp:Parameter Name="emailNotUpdated" Type="Int32" DefaultValue="1" />
                <asp:Parameter Name="days" Type="Int32" DefaultValue="0" />
            </SelectParameters>
        </asp:ObjectDataSource>
        <dx:ASPxGridView ID="grv_EmailEmpDetails" runat="server" KeyFieldName="Employee_Code_Id" OnHtmlRowPrepared="grv_EmailEmpDetails_HtmlRowPrepared" OnPageIndexChanged="grv_EmailEmpDetails_PageIndexChanged">
            <Columns>
                <dx:GridViewDataColumn Caption=" ">
                    <DataItemTemplate><input type="checkbox" id="chkSelect" runat="server" value='<%# Eval("Employee_Code_Id") %>' checked='<%# Convert.ToString(Eval("emailScheduler_flag")) == "1" || ("," + hdnSelectRow.Value + ",").Contains("," + Eval("Employee_Code_Id") + ",") %>' onclick="selectRow(this)" />
                        <asp:Label ID="lblemailflag" runat="server" Text='<%# Eval("emailScheduler_flag") %>' Visible="false" /></DataItemTemplate>
                </dx:GridViewDataColumn>
                <dx:GridViewDataTextColumn FieldName="Employee_Code_Id" Caption="Employee Code" />
                <dx:GridViewDataTextColumn FieldName="Employee_FirstName" Caption="Name" />
                <dx:GridViewDataTextColumn FieldName="EmailId" Caption="E-mail" />
            </Columns>
        </dx:ASPxGridView>
    </div>
    <p><asp:Label ID="lblTimeToSend" runat="server" />* <asp:TextBox ID="txtTimeToSend" runat="server" /></p>
    <p><asp:Label ID="lblApprovalTO" runat="server" /> <asp:TextBox ID="txtToemailID" runat="server" /> <asp:LinkButton ID="btnApprovalTO" runat="server" OnClientClick="return OpenEmailIds('TO');" /></p>
    <p><asp:Label ID="lblApprovalCC" runat="server" /> <asp:TextBox ID="txtCCemailID" runat="server" /> <asp:LinkButton ID="btnApprovalCC" runat="server" OnClientClick="return OpenEmailIds('CC');" /></p>
    <div id="myModal" class="modal" style="display:none"><div class="modal-dialog modal-lg"><div class="modal-content"><iframe id="frmEmailIds" style="width:100%;height:400px;border:0"></iframe></div></div></div>
    <div id="myModalReport" class="modal" style="display:none"><div class="modal-dialog modal-lg"><div class="modal-content"><iframe id="frmReport" style="width:100%;height:500px;border:0"></iframe></div></div></div>
    <p><asp:Label ID="lblEmailTemplate" runat="server" /></p>
    <p><asp:Label ID="lblSubject" runat="server" /> <asp:TextBox ID="txtSubject" runat="server" /></p>
    <textarea id="editor" runat="server" rows="6" cols="60"></textarea>
    <asp:LinkButton ID="btnSave" runat="server" OnClick="btnSave_Click" />
    <asp:LinkButton ID="btnBack" runat="server" OnClick="btnBack_Click" />
    <asp:LinkButton ID="btn_Delete" runat="server" Visible="false" />
</asp:Content>

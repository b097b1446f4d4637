<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="TA_UI_WhatsAppSchedule.aspx.cs" Inherits="Masters_TA_UI_WhatsAppSchedule" MasterPageFile="~/App_Master/TimeCheck.master" %>
<asp:Content ID="Content1" ContentPlaceHolderID="BodyContentPH" runat="server">
    <script type="text/javascript">
        function SetAlertMessages() { }
        function MaxLengthh() { }
        function SetAuthentication() { }
        function EnableDisableToAndCC() { }
        function SetFrequency() { }
        function openURL(url) { var f = document.getElementById('<%= iframeReport.ClientID %>'); f.src = url; $('#myModalReport').modal('show'); }
    </script>
    <h3><asp:Label ID="lbl_EmailSchedule" runat="server" /></h3>
    <asp:SiteMapPath ID="site" runat="server" Visible="false" />
    <asp:Label ID="lbl_IndicatesMandatoryFields" runat="server" />
    <asp:HiddenField ID="hiddenTime" runat="server" />
    <asp:HiddenField ID="hdnFilters" runat="server" />
    <asp:HiddenField ID="hdnReportType" runat="server" />
    <asp:HiddenField ID="hdnCompanyId" runat="server" Value="0" />
    <iframe id="iframePopup" runat="server" style="display:none"></iframe>
    <asp:Label ID="lbl_ReportName" runat="server" />
    <div id="myModalReport" class="modal" style="display:none"><div class="modal-dialog modal-lg"><div class="modal-content"><iframe id="iframeReport" runat="server" style="width:100%;height:500px;border:0"></iframe></div></div></div>
    <table>
        <tr><td><asp:Label ID="lblScheduleName" runat="server" />*</td><td><asp:TextBox ID="txtScheduleName" runat="server" MaxLength="100" /></td></tr>
        <tr><td><asp:Label ID="lblReportName" runat="server" />*</td><td><asp:DropDownList ID="ddlReportName" runat="server" />
            <asp:LinkButton ID="btnChooseFilters" runat="server" OnClick="btnChooseFilters_Click" /></td></tr>
        <tr><td><asp:Label ID="lblEmailSendType" runat="server" /></td><td>
            <asp:RadioButton ID="rbAttachment" runat="server" GroupName="SendType" Checked="true" />
            <asp:RadioButton ID="rbLink" runat="server" GroupName="SendType" /></td></tr>
    </table>
    <div id="trFiletype" runat="server"><asp:Label ID="lblFileType" runat="server" /> 
            <asp:DropDownList ID="ddlFileType" runat="server"><asp:ListItem Value="PDF" Text="PDF" /><asp:ListItem Value="Excel" Text="Excel" /></asp:DropDownList> </div>
    <div id="trFrequencyType" runat="server"><asp:Label ID="lblFrequency" runat="server" /> 
            <asp:RadioButton ID="rbDaily" runat="server" GroupName="Frequency" Checked="true" />
            <asp:RadioButton ID="rbWeekly" runat="server" GroupName="Frequency" />
            <asp:RadioButton ID="rbMonthly" runat="server" GroupName="Frequency" /> </div>
    <div id="Datailysample" runat="server"><asp:Label ID="lbldailysample" runat="server" /> <asp:Label ID="lbldailysamplevalue" runat="server" /> </div>
    <div id="trWeekly" runat="server"><asp:Label ID="lblDayToSend" runat="server" /> <asp:DropDownList ID="ddlDayToSend" runat="server"><asp:ListItem Value="1" Text="Sunday" /><asp:ListItem Value="2" Text="Monday" /><asp:ListItem Value="3" Text="Tuesday" /><asp:ListItem Value="4" Text="Wednesday" /><asp:ListItem Value="5" Text="Thursday" /><asp:ListItem Value="6" Text="Friday" /><asp:ListItem Value="7" Text="Saturday" /></asp:DropDownList>
            <asp:Label ID="lblDayFrom" runat="server" /> <asp:DropDownList ID="ddlDayFrom" runat="server" AutoPostBack="true" OnSelectedIndexChanged="ddlDayFrom_SelectedIndexChanged"><asp:ListItem Value="1" Text="Sunday" /><asp:ListItem Value="2" Text="Monday" /><asp:ListItem Value="3" Text="Tuesday" /><asp:ListItem Value="4" Text="Wednesday" /><asp:ListItem Value="5" Text="Thursday" /><asp:ListItem Value="6" Text="Friday" /><asp:ListItem Value="7" Text="Saturday" /></asp:DropDownList>
            <asp:Label ID="lblDayTo" runat="server" /> <asp:DropDownList ID="ddlDayTo" runat="server" AutoPostBack="true" OnSelectedIndexChanged="ddlDayTo_SelectedIndexChanged"><asp:ListItem Value="1" Text="Sunday" /><asp:ListItem Value="2" Text="Monday" /><asp:ListItem Value="3" Text="Tuesday" /><asp:ListItem Value="4" Text="Wednesday" /><asp:ListItem Value="5" Text="Thursday" /><asp:ListItem Value="6" Text="Friday" /><asp:ListItem Value="7" Text="Saturday" /></asp:DropDownList> </div>
    <div id="WeekSample" runat="server"><asp:Label ID="lblSample" runat="server" /> <asp:Label ID="Label2" runat="server" /> </div>
    <div id="trMonthly" runat="server"><asp:Label ID="lblDateToSend" runat="server" /> <asp:DropDownList ID="ddlDateToSend" runat="server"><asp:ListItem Value="1" Text="1" /><asp:ListItem Value="2" Text="2" /><asp:ListItem Value="3" Text="3" /><asp:ListItem Value="4" Text="4" /><asp:ListItem Value="5" Text="5" /><asp:ListItem Value="6" Text="6" /><asp:ListItem Value="7" Text="7" /><asp:ListItem Value="8" Text="8" /><asp:ListItem Value="9" Text="9" /><asp:ListItem Value="10" Text="10" /><asp:ListItem Value="11" Text="11" /><asp:ListItem Value="12" Text="12" /><asp:ListItem Value="13" Text="13" /><asp:ListItem Value="14" Text="14" /><asp:ListItem Value="15" Text="15" /><asp:ListItem Value="16" Text="16" /><asp:ListItem Value="17" Text="17" /><asp:ListItem Value="18" Text="18" /><asp:ListItem Value="19" Text="19" /><asp:ListItem Value="20" Text="20" /><asp:ListItem Value="21" Text="21" /><asp:ListItem Value="22" Text="22" /><asp:ListItem Value="23" Text="23" /><asp:ListItem Value="24" Text="24" /><asp:ListItem Value="25" Text="25" /><asp:ListItem Value="26" Text="26" /><asp:ListItem Value="27" Text="27" /><asp:ListItem Value="28" Text="28" /><asp:ListItem Value="29" Text="29" /><asp:ListItem Value="30" Text="30" /><asp:ListItem Value="31" Text="31" /></asp:DropDownList>
            <asp:Label ID="lblDateFrom" runat="server" /> <asp:DropDownList ID="ddlDateFrom" runat="server"><asp:ListItem Value="1" Text="1" /><asp:ListItem Value="2" Text="2" /><asp:ListItem Value="3" Text="3" /><asp:ListItem Value="4" Text="4" /><asp:ListItem Value="5" Text="5" /><asp:ListItem Value="6" Text="6" /><asp:ListItem Value="7" Text="7" /><asp:ListItem Value="8" Text="8" /><asp:ListItem Value="9" Text="9" /><asp:ListItem Value="10" Text="10" /><asp:ListItem Value="11" Text="11" /><asp:ListItem Value="12" Text="12" /><asp:ListItem Value="13" Text="13" /><asp:ListItem Value="14" Text="14" /><asp:ListItem Value="15" Text="15" /><asp:ListItem Value="16" Text="16" /><asp:ListItem Value="17" Text="17" /><asp:ListItem Value="18" Text="18" /><asp:ListItem Value="19" Text="19" /><asp:ListItem Value="20" Text="20" /><asp:ListItem Value="21" Text="21" /><asp:ListItem Value="22" Text="22" /><asp:ListItem Value="23" Text="23" /><asp:ListItem Value="24" Text="24" /><asp:ListItem Value="25" Text="25" /><asp:ListItem Value="26" Text="26" /><asp:ListItem Value="27" Text="27" /><asp:ListItem Value="28" Text="28" /><asp:ListItem Value="29" Text="29" /><asp:ListItem Value="30" Text="30" /><asp:ListItem Value="31" Text="31" /></asp:DropDownList>
            <asp:Label ID="lblDateTo" runat="server" /> <asp:DropDownList ID="ddlDateTo" runat="server"><asp:ListItem Value="1" Text="1" /><asp:ListItem Value="2" Text="2" /><asp:ListItem Value="3" Text="3" /><asp:ListItem Value="4" Text="4" /><asp:ListItem Value="5" Text="5" /><asp:ListItem Value="6" Text="6" /><asp:ListItem Value="7" Text="7" /><asp:ListItem Value="8" Text="8" /><asp:ListItem Value="9" Text="9" /><asp:ListItem Value="10" Text="10" /><asp:ListItem Value="11" Text="11" /><asp:ListItem Value="12" Text="12" /><asp:ListItem Value="13" Text="13" /><asp:ListItem Value="14" Text="14" /><asp:ListItem Value="15" Text="15" /><asp:ListItem Value="16" Text="16" /><asp:ListItem Value="17" Text="17" /><asp:ListItem Value="18" Text="18" /><asp:ListItem Value="19" Text="19" /><asp:ListItem Value="20" Text="20" /><asp:ListItem Value="21" Text="21" /><asp:ListItem Value="22" Text="22" /><asp:ListItem Value="23" Text="23" /><asp:ListItem Value="24" Text="24" /><asp:ListItem Value="25" Text="25" /><asp:ListItem Value="26" Text="26" /><asp:ListItem Value="27" Text="27" /><asp:ListItem Value="28" Text="28" /><asp:ListItem Value="29" Text="29" /><asp:ListItem Value="30" Text="30" /><asp:ListItem Value="31" Text="31" /></asp:DropDownList> </div>
    <div id="MonthData" runat="server"><asp:Label ID="Label3" runat="server" /> <asp:Label ID="Label4" runat="server" /> </div>
    <div id="divTowhom" runat="server">
        <asp:Label ID="lblSelectEmployee" runat="server" /> <asp:Label ID="Label1" runat="server" />
        <asp:RadioButton ID="rbtnEmployee" runat="server" GroupName="ToWhom" Checked="true" AutoPostBack="true" OnCheckedChanged="rbtnEmployee_CheckedChanged" Text="Employee" />
        <asp:RadioButton ID="rbtnReportingTo" runat="server" GroupName="ToWhom" AutoPostBack="true" OnCheckedChanged="rbtnReportingTo_CheckedChanged" Text="Reporting To" />
    </div>
    <div id="divAfterDays" runat="server" style="display:none"><asp:CheckBox ID="chkboxReporting" runat="server" Text="Reminder to Reporting To after (days)" /> <asp:Label ID="lblAfter" runat="server" />
        <asp:TextBox ID="txtAfter" runat="server" /><asp:RangeValidator ID="RangeValidator1" runat="server" ControlToValidate="txtAfter" Type="Integer" MinimumValue="0" MaximumValue="365" Text="*" /></div>
    <div id="divgrid" runat="server">
        <asp:GridView ID="grv_EmpDetails" runat="server" AutoGenerateColumns="false" AllowPaging="true" PageSize="50"
            OnRowDataBound="grv_EmpDetails_RowDataBound" OnPageIndexChanging="grv_EmpDetails_PageIndexChanging">
            <Columns>
                <asp:TemplateField>
                    <HeaderTemplate><asp:CheckBox ID="checkall" runat="server" AutoPostBack="true" OnCheckedChanged="grv_CheckAll_CheckedChanged" /></HeaderTemplate>
                    <ItemTemplate><asp:CheckBox ID="deletethis" runat="server" AutoPostBack="true" OnCheckedChanged="grv_Check_CheckedChanged" /></ItemTemplate>
                </asp:TemplateField>
                <asp:TemplateField HeaderText="Employee Id"><ItemTemplate><asp:Label ID="lbl_EmpId" runat="server" Text='<%# Eval("Employee_Code_Id") %>' /></ItemTemplate></asp:TemplateField>
                <asp:BoundField DataField="Employee_Name" HeaderText="Name" />
                <asp:TemplateField HeaderText="WhatsApp number"><ItemTemplate><asp:Label ID="lblEmailId" runat="server" Text='<%# Eval("Mobile_Number") %>' /></ItemTemplate></asp:TemplateField>
                <asp:TemplateField Visible="false"><ItemTemplate><asp:Label ID="lblflag" runat="server" Text='<%# Eval("WhatsAppScheduler_flag") %>' /></ItemTemplate></asp:TemplateField>
            </Columns>
        </asp:GridView>
    </div>
    <div id="divTimeOption" runat="server" style="display:none">
        <asp:Label ID="lblTimeToSend" runat="server" />*
        <asp:DropDownList ID="ddlTimeOption" runat="server"><asp:ListItem Value="1" Text="Fixed time" /><asp:ListItem Value="2" Text="After shift" /></asp:DropDownList>
        <asp:TextBox ID="txtTimeToSendEmp" runat="server" /></div>
    <asp:LinkButton ID="btnSave" runat="server" OnClick="btnSave_Click" />
    <asp:LinkButton ID="btnBack" runat="server" OnClick="btnBack_Click" />
    <asp:LinkButton ID="btn_Delete" runat="server" Visible="false" />
</asp:Content>

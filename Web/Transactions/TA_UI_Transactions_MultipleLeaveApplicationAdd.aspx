<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="TA_UI_Transactions_MultipleLeaveApplicationAdd.aspx.cs" Inherits="Transactions_TA_UI_Transactions_MultipleLeaveApplicationAdd" MasterPageFile="~/App_Master/TimeCheck.master" EnableEventValidation="false" %>
<%@ Register Src="~/UserControls/TA_uc_OrgLevelFilter_Updated.ascx" TagName="OrgLevelFilter" TagPrefix="uc" %>
<asp:Content ID="Content1" ContentPlaceHolderID="BodyContentPH" runat="server">
    <script type="text/javascript">
        function DisabledInformTo(disabled) { var l = document.getElementById('<%= lstInformTo.ClientID %>'); if (l) l.disabled = disabled; }
        function OpenWindowLeaveQuota() {
            window.open('PopUp_EmployeeLeaveQuota.aspx?EmpId=' + document.getElementById('<%= hdnEmployeeId.ClientID %>').value +
                '&ApplicationYearsetting=' + document.getElementById('<%= hdnApplicationYear.ClientID %>').value + '&ToDate=', 'LeaveQuota', 'width=600,height=500');
            return false;
        }
    </script>
    <h3><asp:Label ID="lbl_HeaderLeaveApplication" runat="server" /></h3>
    <asp:SiteMapPath ID="site" runat="server" />
    <asp:Label ID="lblIndicatesMandatoryFields" runat="server" />
    <asp:Label ID="lblError" runat="server" ForeColor="Red" />
    <asp:PlaceHolder ID="phrLeaveApplicationAdd" runat="server">
        <uc:OrgLevelFilter ID="TA_uc_OrgLevel_Filter1" runat="server" />
    </asp:PlaceHolder>
    <div id="divAdmin" runat="server">
        <asp:Label ID="lblEmployeeNames" runat="server" />
        <asp:DropDownList ID="ddlEmployeeNames" runat="server" />
        <asp:LinkButton ID="btnSearch" runat="server" Text="Search" />
        <asp:Label ID="lblSelectEmployee" runat="server" />
    </div>
    <div id="divEmployees" runat="server">
        <asp:Label ID="lblEmployeeId" runat="server" /> <asp:Label ID="lblEmployeeIdData" runat="server" />
        <asp:Label ID="lblEmployeeName" runat="server" /> <asp:Label ID="lblEmployeeNameData" runat="server" />
        <asp:Label ID="lblLeaveAvailedMonth" runat="server" /> <asp:Label ID="lblLeaveAvailedMonthData" runat="server" />
        <asp:Label ID="lblLeaveAvailedYear" runat="server" /> <asp:Label ID="lblLeaveAvailedYearData" runat="server" />
        <asp:HiddenField ID="hdnEmployeeId1" runat="server" />
        <asp:LinkButton ID="btnLeaveacailed" runat="server" Text="Leave availed" />
    </div>
    <div id="divIntimationType" runat="server">
        <asp:Label ID="Label11" runat="server" />
        <asp:RadioButton ID="rbtnP" runat="server" GroupName="Intimation" Text="P" Checked="true" />
        <asp:RadioButton ID="rbtnUPWI" runat="server" GroupName="Intimation" Text="UP-WI" />
        <asp:RadioButton ID="rbtnUPWOI" runat="server" GroupName="Intimation" Text="UP-WOI" />
        <asp:ListBox ID="lstInformTo" runat="server" SelectionMode="Multiple" />
    </div>
    <asp:GridView ID="grdFYLeave" runat="server" />
    <asp:GridView ID="grdCMLeave" runat="server" />
    <asp:LinkButton ID="btnQuota" runat="server" Text="Quota" OnClientClick="return OpenWindowLeaveQuota();" />
    <div id="div" runat="server"></div>
    <div id="divGrid" runat="server">
        <asp:GridView ID="gvTestGrid" runat="server" AutoGenerateColumns="false" OnRowDataBound="gvTestGrid_RowDataBound" OnRowCreated="gvTestGrid_RowCreated"
            OnRowCommand="gvTestGrid_RowCommand" OnRowDeleting="gvTestGrid_RowDeleting" OnSorting="gvTestGrid_Sorting">
            <Columns>
                <asp:BoundField DataField="SlNo" HeaderText="Sl No" />
                <asp:TemplateField HeaderText="Category">
                    <ItemTemplate>
                        <asp:DropDownList ID="ddlLeaveCategory" runat="server" AutoPostBack="true" OnSelectedIndexChanged="ddlLeaveCategory_SelectedIndexChanged">
                            <asp:ListItem Value="1" Text="Leave" />
                            <asp:ListItem Value="2" Text="LOP" />
                            <asp:ListItem Value="3" Text="Comp Off" />
                        </asp:DropDownList>
                    </ItemTemplate>
                </asp:TemplateField>
                <asp:TemplateField HeaderText="Leave type"><ItemTemplate><asp:DropDownList ID="ddlLeaveTypes" runat="server" /></ItemTemplate></asp:TemplateField>
                <asp:TemplateField HeaderText="From">
                    <ItemTemplate><asp:TextBox ID="txtFromDate" runat="server" Text='<%# Eval("LeaveFrom") %>' /><div id="LeaveFromDivText" runat="server"></div></ItemTemplate>
                </asp:TemplateField>
                <asp:TemplateField HeaderText="Session"><ItemTemplate><asp:DropDownList ID="ddlSessionsFrom" runat="server" /></ItemTemplate></asp:TemplateField>
                <asp:TemplateField HeaderText="To">
                    <ItemTemplate><asp:TextBox ID="txtToDate" runat="server" Text='<%# Eval("LeaveTo") %>' /><div id="LeaveToDivText" runat="server"></div></ItemTemplate>
                </asp:TemplateField>
                <asp:TemplateField HeaderText="Session"><ItemTemplate><asp:DropDownList ID="ddlSessionsTo" runat="server" /></ItemTemplate></asp:TemplateField>
                <asp:TemplateField HeaderText="Days"><ItemTemplate><asp:Label ID="lblNoOfLeaves" runat="server" Text='<%# Eval("NoOfLeaves") %>' /></ItemTemplate></asp:TemplateField>
                <asp:TemplateField>
                    <ItemTemplate><asp:LinkButton ID="LinkButton1" runat="server" CommandName="Delete" CommandArgument='<%# Eval("SlNo") %>' Text="Remove" /></ItemTemplate>
                </asp:TemplateField>
            </Columns>
        </asp:GridView>
    </div>
    <div id="divNewRow" runat="server"><asp:LinkButton ID="btnNewRow" runat="server" Text="New row" OnClick="btnNewRow_Click" /></div>
    <div id="divReason" runat="server">
        <asp:Label ID="lblReason" runat="server" />
        <asp:TextBox ID="txtReason" runat="server" TextMode="MultiLine" />
        <asp:Label ID="lblApprovalCC" runat="server" />
        <asp:TextBox ID="txtApprovalCC" runat="server" />
        <asp:Button ID="btnApprovalCC" runat="server" Text="..." OnClientClick="document.getElementById('ctl00_BodyContentPH_iframePopup').src = 'GetEmailIds.aspx?MailType=CC'; $('#myModal').modal('show'); return false;" />
        <input type="hidden" id="hdnSuccessiveYear" runat="server" />
        <input type="hidden" id="hdnFinalValue" runat="server" />
        <input type="hidden" id="hdnSuccessiveDate" runat="server" />
        <input type="hidden" id="hdnApplicationYear" runat="server" />
    </div>
    <input type="hidden" id="hdnEmployeeId" runat="server" />
    <asp:LinkButton ID="btnAdd" runat="server" Text="Apply" OnClick="btn_add_Click" />
    <asp:LinkButton ID="btnCancel" runat="server" Text="Cancel" OnClick="btn_cancel_Click" />
    <iframe id="iframeLeave" runat="server" style="display:none"></iframe>
    <asp:Label ID="Label1" runat="server" />
    <div id="myModal" class="modal" style="display:none"><div class="modal-dialog modal-lg"><div class="modal-content"><iframe id="iframePopup" runat="server" style="width:100%;height:500px;border:0"></iframe></div></div></div>
</asp:Content>

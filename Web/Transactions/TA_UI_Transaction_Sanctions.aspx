<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="TA_UI_Transaction_Sanctions.aspx.cs" Inherits="Transactions_TA_UI_Transaction_Sanctions" MasterPageFile="~/App_Master/TimeCheck.master" %>
<%@ Register Assembly="DevExpress.Web" Namespace="DevExpress.Web" TagPrefix="dx" %>
<%@ Register Src="~/UserControls/TA_uc_OrgLevelFilter_Updated.ascx" TagName="OrgLevelFilter" TagPrefix="uc" %>
<asp:Content ID="Content1" ContentPlaceHolderID="BodyContentPH" runat="server">
    <script type="text/javascript">
        function MaxLengthh() { }
        function SetAlertMessages() { }
        function SetAlertCheckDate() { }
        function SetAlertMessages_DeleteRestore() { }
        function DynamicDatePickerForTime() { return true; }
        // The ticked rows of a list as the comma-separated ids the approve and reject buttons read.
        function SelectRow(name) {
            var ids = [], boxes = document.getElementsByName(name);
            for (var i = 0; i < boxes.length; i++) if (boxes[i].checked) ids.push(boxes[i].value);
            document.getElementById('<%= hdnSelectRow.ClientID %>').value = ids.join(',');
        }
    </script>
    <h3><asp:Label ID="lbl_Header" runat="server" /></h3>
    <asp:SiteMapPath ID="site" runat="server" />
    <asp:Label ID="lblFilter" runat="server" />
    <uc:OrgLevelFilter ID="TA_UC_Organisation" runat="server" />
    <asp:HiddenField ID="Hidden1" runat="server" />
    <asp:HiddenField ID="hdnSelectRow" runat="server" />
    <asp:Label ID="lbl_IndicatesMandatoryFields" runat="server" />
    <div>
        <asp:RadioButton ID="rbLeaveApplication" runat="server" GroupName="SanctionType" Checked="true" />
        <asp:RadioButton ID="rbPermission" runat="server" GroupName="SanctionType" />
        <asp:RadioButton ID="rbOnduty" runat="server" GroupName="SanctionType" />
        <asp:RadioButton ID="rbtnTimesheet" runat="server" GroupName="SanctionType" Text="Timesheet" />
        <asp:RadioButton ID="rbtnMyProfile" runat="server" GroupName="SanctionType" Text="My profile" />
    </div>
    <asp:Label ID="lbl_EmployeeName" runat="server" /> <asp:TextBox ID="txt_EmpName" runat="server" />
    <asp:Label ID="lbl_EmployeeId" runat="server" /> <asp:TextBox ID="txtEmployeeId" runat="server" />
    <asp:Label ID="lblEmpSwipe" runat="server" /> <asp:TextBox ID="txtSwipeCard" runat="server" />
    <asp:Label ID="lblEmpCategory" runat="server" />
    <asp:DropDownList ID="ddlEmpCatagory" runat="server" AppendDataBoundItems="true"><asp:ListItem Value="0" Text="All" /></asp:DropDownList>
    <asp:Label ID="lblEmpType" runat="server" />
    <asp:DropDownList ID="ddlEmpType" runat="server" AppendDataBoundItems="true"><asp:ListItem Value="0" Text="All" /></asp:DropDownList>
    <asp:Label ID="lbl_From" runat="server" /> <asp:TextBox ID="txtFromDate" runat="server" />
    <asp:Label ID="lbl_To" runat="server" /> <asp:TextBox ID="txtToDate" runat="server" />
    <asp:CustomValidator ID="cus_ComDate" runat="server" ControlToValidate="txtToDate" OnServerValidate="CompareDate" Display="Dynamic" />
    <asp:Label ID="lbl_Status" runat="server" />
    <asp:DropDownList ID="ddlStatus" runat="server">
        <asp:ListItem Value="All" Text="All" /><asp:ListItem Value="Approved" Text="Approved" /><asp:ListItem Value="Forwarded" Text="Forwarded" />
        <asp:ListItem Value="Pending" Text="Pending" Selected="True" /><asp:ListItem Value="Rejected" Text="Rejected" />
    </asp:DropDownList>
    <asp:LinkButton ID="btn_View" runat="server" OnClick="btn_View_Click" />

    <div id="divLeaveSanction" runat="server">
        <dx:ASPxGridView ID="gdLeaveSanctionView" runat="server" KeyFieldName="LeaveApplication_Id" OnHtmlRowCreated="gdLeaveSanctionView_HtmlRowCreated">
            <Columns>
                <dx:GridViewDataTextColumn FieldName="Employee_Code_Id" />
                <dx:GridViewDataTextColumn FieldName="Employee_Name" />
                <dx:GridViewDataTextColumn FieldName="Leave_ApplicationDate">
                    <DataItemTemplate><asp:Label ID="Label1" runat="server" Text='<%# Eval("Leave_ApplicationDate") %>' /></DataItemTemplate>
                </dx:GridViewDataTextColumn>
                <dx:GridViewDataTextColumn FieldName="Duration">
                    <DataItemTemplate><asp:Label ID="Label3" runat="server" Text='<%# Eval("Duration") %>' /></DataItemTemplate>
                </dx:GridViewDataTextColumn>
                <dx:GridViewDataTextColumn FieldName="Status">
                    <DataItemTemplate><asp:Label ID="Label2" runat="server" Text='<%# Eval("Status") %>' /></DataItemTemplate>
                </dx:GridViewDataTextColumn>
            </Columns>
        </dx:ASPxGridView>
    </div>
    <div id="divLeaveSanctionBulk" runat="server">
        <dx:ASPxGridView ID="gdLeaveSanctionViewBulk" runat="server" KeyFieldName="LeaveApplication_Id" OnHtmlRowCreated="gdLeaveSanctionViewBulk_HtmlRowCreated">
            <Columns>
                <dx:GridViewDataTextColumn Caption="">
                    <DataItemTemplate><input type="checkbox" name="chkLeave" value='<%# Eval("LeaveApplication_Id") %>' onclick="SelectRow('chkLeave')" /></DataItemTemplate>
                </dx:GridViewDataTextColumn>
                <dx:GridViewDataTextColumn FieldName="Employee_Code_Id" />
                <dx:GridViewDataTextColumn FieldName="Employee_Name" />
                <dx:GridViewDataTextColumn FieldName="Leave_ApplicationDate">
                    <DataItemTemplate><asp:Label ID="Label1" runat="server" Text='<%# Eval("Leave_ApplicationDate") %>' /></DataItemTemplate>
                </dx:GridViewDataTextColumn>
                <dx:GridViewDataTextColumn FieldName="Duration" />
                <dx:GridViewDataTextColumn FieldName="LeaveType" />
                <dx:GridViewDataTextColumn FieldName="Status">
                    <DataItemTemplate><asp:Label ID="Label2" runat="server" Text='<%# Eval("Status") %>' /></DataItemTemplate>
                </dx:GridViewDataTextColumn>
            </Columns>
        </dx:ASPxGridView>
        <asp:LinkButton ID="btnSaveLeaveSanction" runat="server" CommandName="Approved" OnClick="btnSaveLeaveSanction_Click" />
        <asp:LinkButton ID="btnReject" runat="server" CommandName="Rejected" OnClick="btnSaveLeaveSanction_Click" />
    </div>
    <div id="divPermissionSanction" runat="server">
        <dx:ASPxGridView ID="gdPermissionSanctionView" runat="server" KeyFieldName="Permission_Id" OnHtmlRowCreated="gdPermissionSanctionView_HtmlRowCreated">
            <Columns>
                <dx:GridViewDataTextColumn FieldName="Employee_Code_Id" />
                <dx:GridViewDataTextColumn FieldName="Employee_Name" />
                <dx:GridViewDataTextColumn FieldName="Permission_AppliedDate" />
                <dx:GridViewDataTextColumn FieldName="Permission_FromTime" />
                <dx:GridViewDataTextColumn FieldName="Permission_Status">
                    <DataItemTemplate><asp:Label ID="lblPermissionStatus" runat="server" Text='<%# Eval("Permission_Status") %>' /></DataItemTemplate>
                </dx:GridViewDataTextColumn>
            </Columns>
        </dx:ASPxGridView>
    </div>
    <div id="divPermissionSanctionBulk" runat="server">
        <dx:ASPxGridView ID="gdPermissionSanctionViewBulk" runat="server" KeyFieldName="Permission_Id" OnHtmlRowCreated="gdPermissionSanctionViewBulk_HtmlRowCreated">
            <Columns>
                <dx:GridViewDataTextColumn Caption="">
                    <DataItemTemplate><input type="checkbox" name="chkPermission" value='<%# Eval("Permission_Id") %>' onclick="SelectRow('chkPermission')" /></DataItemTemplate>
                </dx:GridViewDataTextColumn>
                <dx:GridViewDataTextColumn FieldName="Employee_Code_Id" />
                <dx:GridViewDataTextColumn FieldName="Employee_Name" />
                <dx:GridViewDataTextColumn FieldName="Permission_AppliedDate" />
                <dx:GridViewDataTextColumn FieldName="Permission_FromTime" />
                <dx:GridViewDataTextColumn FieldName="Permission_Status">
                    <DataItemTemplate><asp:Label ID="lblPermissionStatus" runat="server" Text='<%# Eval("Permission_Status") %>' /></DataItemTemplate>
                </dx:GridViewDataTextColumn>
            </Columns>
        </dx:ASPxGridView>
        <asp:LinkButton ID="btnSavePermission" runat="server" OnClick="btnSavePermission_Click" />
    </div>
    <div id="divOndutySanction" runat="server">
        <dx:ASPxGridView ID="gdOndutySanctionView" runat="server" KeyFieldName="Onduty_Id">
            <Columns>
                <dx:GridViewDataTextColumn FieldName="Onduty_Id" Caption="" />
                <dx:GridViewDataTextColumn FieldName="Employee_Code_Id" />
                <dx:GridViewDataTextColumn FieldName="Employee_Name" />
                <dx:GridViewDataTextColumn FieldName="Onduty_EntryDate" />
                <dx:GridViewDataTextColumn FieldName="Onduty_FromDate" />
                <dx:GridViewDataTextColumn FieldName="Onduty_FromTime" />
                <dx:GridViewDataTextColumn FieldName="Onduty_ToDate" />
                <dx:GridViewDataTextColumn FieldName="Onduty_ToTime" />
                <dx:GridViewDataTextColumn FieldName="Onduty_Reason" />
                <dx:GridViewDataTextColumn FieldName="Onduty_Status" />
            </Columns>
        </dx:ASPxGridView>
    </div>
    <div id="divOndutySanctionBulk" runat="server">
        <dx:ASPxGridView ID="gdOndutySanctionViewBulk" runat="server" KeyFieldName="Onduty_Id">
            <Columns>
                <dx:GridViewDataTextColumn Caption="">
                    <DataItemTemplate><input type="checkbox" name="chkOnduty" value='<%# Eval("Onduty_Id") %>' onclick="SelectRow('chkOnduty')" /></DataItemTemplate>
                </dx:GridViewDataTextColumn>
                <dx:GridViewDataTextColumn FieldName="Employee_Code_Id" />
                <dx:GridViewDataTextColumn FieldName="Employee_Name" />
                <dx:GridViewDataTextColumn FieldName="Onduty_EntryDate" />
                <dx:GridViewDataTextColumn FieldName="Onduty_FromDate" />
                <dx:GridViewDataTextColumn FieldName="Onduty_FromTime" />
                <dx:GridViewDataTextColumn FieldName="Onduty_ToDate" />
                <dx:GridViewDataTextColumn FieldName="Onduty_ToTime" />
                <dx:GridViewDataTextColumn FieldName="Onduty_Status" />
                <dx:GridViewDataTextColumn FieldName="Onduty_Reason" />
            </Columns>
        </dx:ASPxGridView>
        <asp:LinkButton ID="btnSaveOnduty" runat="server" OnClick="btnSaveOndutySanction_Click" />
    </div>
    <div id="divTimesheet" runat="server">
        <asp:GridView ID="grvTimesheetEntry" runat="server" AutoGenerateColumns="false" OnRowDataBound="grvTimesheetEntry_RowDataBound">
            <Columns>
                <asp:TemplateField>
                    <ItemTemplate>
                        <asp:Label ID="lblRecordID" runat="server" Text='<%# Eval("RecordID") %>' Style="display:none" />
                        <asp:Label ID="lblempAutoID" runat="server" Text='<%# Eval("Employee_Id") %>' Style="display:none" />
                        <asp:Label ID="lblShiftDate" runat="server" Text='<%# Eval("ShiftDate") %>' />
                    </ItemTemplate>
                </asp:TemplateField>
                <asp:BoundField DataField="Employee_Code_Id" />
                <asp:BoundField DataField="Employee_Name" />
                <asp:BoundField DataField="Project_Name" />
                <asp:BoundField DataField="Status" />
                <asp:BoundField DataField="TaskName" />
                <asp:TemplateField>
                    <ItemTemplate>
                        <asp:CheckBox ID="chkSelect" runat="server" />
                        <asp:Label ID="lblTaskDetailID" runat="server" Text='<%# Eval("ProjectTaskID") %>' Style="display:none" />
                        <asp:Label ID="lblSpentHours" runat="server" Text='<%# Eval("SpentHours") %>' />
                        <asp:TextBox ID="txtApproved" runat="server" Text='<%# Eval("ApprovedHours") %>' />
                    </ItemTemplate>
                </asp:TemplateField>
            </Columns>
        </asp:GridView>
        <asp:LinkButton ID="lnkbtnTimesheetApproval" runat="server" CommandName="Approved" OnClick="lnkbtnTimesheetApproval_Click" />
        <asp:LinkButton ID="lnkbtnTimesheetReject" runat="server" CommandName="Rejected" OnClick="lnkbtnTimesheetApproval_Click" />
    </div>
    <div id="divMyProfile" runat="server">
        <dx:ASPxGridView ID="gdMyProfileSanctionView" runat="server">
            <Columns>
                <dx:GridViewDataTextColumn FieldName="Employee_Code_Id">
                    <DataItemTemplate><a href='../Masters/TA_UI_Transaction_MyProfileTrans.aspx?Emp_Id=<%# Eval("Employee_Id") %>&amp;Status=<%# Eval("Status") %>'><%# Eval("Employee_Code_Id") %></a></DataItemTemplate>
                </dx:GridViewDataTextColumn>
                <dx:GridViewDataTextColumn FieldName="Employee_FirstName" />
                <dx:GridViewDataTextColumn FieldName="Status" />
            </Columns>
        </dx:ASPxGridView>
    </div>
</asp:Content>

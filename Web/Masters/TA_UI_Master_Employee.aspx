<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="TA_UI_Master_Employee.aspx.cs" Inherits="Masters_TA_UI_Master_Employee" MasterPageFile="~/App_Master/TimeCheck.master" %>
<%@ Register Assembly="DevExpress.Web" Namespace="DevExpress.Web" TagPrefix="dx" %>
<asp:Content ID="Content1" ContentPlaceHolderID="BodyContentPH" runat="server">
    <script type="text/javascript">
        // Keeps the ids of the ticked rows in hdnSelectRow for delete and restore.
        function empSelect(box) {
            var hdn = document.getElementById('<%= hdnSelectRow.ClientID %>');
            var ids = hdn.value ? hdn.value.split(',') : [];
            var i = ids.indexOf(box.value);
            if (box.checked && i < 0) ids.push(box.value);
            if (!box.checked && i >= 0) ids.splice(i, 1);
            hdn.value = ids.join(',');
        }
    </script>
    <dx:ASPxGridViewExporter ID="ASPxGridViewExporter1" runat="server" />
    <asp:HiddenField ID="hdnAdvancedplus" runat="server" />
    <asp:HiddenField ID="hdnDeletedData" runat="server" />
    <asp:HiddenField ID="hdnSelectRow" runat="server" />
    <h3><asp:Label ID="lbl_HeaderEmployeeMaster" runat="server" /></h3>
    <asp:SiteMapPath ID="site" runat="server" />
    <p><asp:Label ID="lblImportNote" runat="server" /> <asp:Label ID="lbltotEmployee" runat="server" /> <asp:Label ID="lblAddedEmpCount" runat="server" /> <asp:Label ID="lblbalanceEmpCount" runat="server" /> <asp:Label ID="lblActiveEmp" runat="server" /> <asp:Label ID="lblInActiveEmp" runat="server" /></p>
    <h4><asp:Label ID="lblFilter" runat="server" /></h4>
    <table>
        <tr><td><asp:Label ID="lbl_EmployeeName" runat="server" /></td><td><asp:TextBox ID="txt_EmpName" runat="server" /></td></tr>
        <tr><td><asp:Label ID="lbl_EmployeeId" runat="server" /></td><td><asp:TextBox ID="txtEmployeeId" runat="server" /></td></tr>
        <tr id="trSwipeCardNo" runat="server"><td><asp:Label ID="lblEmpSwipe" runat="server" /></td><td><asp:DropDownList ID="ddlSwipeOpt" runat="server"><asp:ListItem Value="0" /><asp:ListItem Value="1" /><asp:ListItem Value="2" /><asp:ListItem Value="3" /></asp:DropDownList></td>
            <td><asp:Label ID="lblEmpSwipeCard" runat="server" /></td><td><asp:TextBox ID="txtSwipeCard" runat="server" /></td></tr>
        <tr id="trOrgLevel" runat="server"><td></td></tr>
        <tr id="trFiller" runat="server"><td></td></tr>
        <tr><td><asp:Label ID="lblAdvanced" runat="server" /></td><td><asp:DropDownList ID="ddlAdvanced" runat="server"><asp:ListItem Value="0" /></asp:DropDownList></td></tr>
        <tr><td><asp:Label ID="lblEmpCategory" runat="server" /></td><td><asp:DropDownList ID="ddlEmpCatagory" runat="server" AppendDataBoundItems="true"><asp:ListItem Value="0" Text="-Select-" /></asp:DropDownList></td></tr>
        <tr><td><asp:Label ID="lblEmpType" runat="server" /></td><td><asp:DropDownList ID="ddlEmpType" runat="server" AppendDataBoundItems="true"><asp:ListItem Value="0" Text="-Select-" /></asp:DropDownList></td></tr>
        <tr><td><asp:Label ID="lblGender" runat="server" /></td><td><asp:DropDownList ID="ddlGender" runat="server"><asp:ListItem Value="Both" /><asp:ListItem Value="Male" /><asp:ListItem Value="Female" /></asp:DropDownList></td></tr>
        <tr><td><asp:Label ID="lblUserGroup" runat="server" /></td><td><asp:DropDownList ID="ddl_UserGroup" runat="server" AppendDataBoundItems="true"><asp:ListItem Value="0" Text="-Select-" /></asp:DropDownList></td></tr>
        <tr><td><asp:Label ID="lblLeavepolicy" runat="server" /></td><td><asp:DropDownList ID="ddl_LeavePolicy" runat="server" AppendDataBoundItems="true"><asp:ListItem Value="0" Text="-Select-" /></asp:DropDownList></td></tr>
        <tr><td><asp:Label ID="lbl_ReportingTo" runat="server" /></td><td><asp:DropDownList ID="ddl_ReportingTo" runat="server" AppendDataBoundItems="true"><asp:ListItem Value="0" Text="-Select-" /></asp:DropDownList></td></tr>
        <tr><td><asp:Label ID="lbl_LeaveSanctioninguthority" runat="server" /></td><td><asp:DropDownList ID="ddl_LeaveSancAuthority" runat="server" AppendDataBoundItems="true"><asp:ListItem Value="0" Text="-Select-" /></asp:DropDownList></td></tr>
        <tr><td><asp:Label ID="lbl_EmailID" runat="server" /></td><td><asp:CheckBox ID="ckb_EmailAvail" runat="server" /> <asp:CheckBox ID="ckb_EmailNotAvail" runat="server" /></td></tr>
        <tr><td><asp:CheckBox ID="chkboxRemind_PassVisa" runat="server" Text="Remind Passport / Visa Expiry (days)" /></td><td><asp:TextBox ID="txtPassVisaRemindDays" runat="server" /></td></tr>
        <tr id="trSearchButton" runat="server"><td colspan="4"><asp:Button ID="btn_Search" runat="server" OnClick="btn_Search_Click" /> <asp:Button ID="btn_Clear" runat="server" OnClick="btn_Clear_Click" /> <asp:Button ID="btn_Show" runat="server" /></td></tr>
        <tr id="trSaveButton" runat="server"><td colspan="4"><asp:Button ID="btn_Add" runat="server" OnClick="btn_Add_Click" /> <asp:Button ID="btn_Delete" runat="server" OnClick="btn_Delete_Click" />
            <div id="Search1" runat="server"><asp:Button ID="btn_PermanentDelete" runat="server" OnClick="btn_PermanentDelete_Click" /></div>
            <div id="Search2" runat="server"><asp:Button ID="btn_Restore" runat="server" OnClick="btn_Restore_Click" /></div>
            <div id="Search3" runat="server"></div>
            <asp:HyperLink ID="hlLeavebalance" runat="server" /> <asp:HyperLink ID="hlbulk" runat="server" /></td></tr>
    </table>
    <h4><asp:Label ID="lblDataView" runat="server" /></h4>
    <a id="aExportExcel" runat="server" onserverclick="btnExport_Click">Excel</a>
    <a id="aExportPdf" runat="server" onserverclick="btnExport_Click">PDF</a>
    <a id="aExportCsv" runat="server" onserverclick="btnExport_Click">CSV</a>
    <dx:ASPxGridView ID="grv_EmpDetails" runat="server" KeyFieldName="Employee_Id" AutoGenerateColumns="false" OnHtmlRowCreated="grv_EmpDetails_HtmlRowCreated">
        <Columns>
            <dx:GridViewDataColumn Caption="Select"><DataItemTemplate><input type="checkbox" id="chkSelect" runat="server" value='<%# Eval("Employee_Id") %>' onclick="empSelect(this)" /></DataItemTemplate></dx:GridViewDataColumn>
            <dx:GridViewDataTextColumn FieldName="Employee_Id" Caption="Id" />
            <dx:GridViewDataTextColumn FieldName="Employee_FirstName" Caption="Name" />
            <dx:GridViewDataTextColumn FieldName="Employee_Code_Id" Caption="Employee Id" />
            <dx:GridViewDataTextColumn FieldName="TitleName" Caption="Designation" />
            <dx:GridViewDataTextColumn FieldName="LevelName" Caption="Level" />
            <dx:GridViewDataTextColumn FieldName="Employee_Status" Caption="Status" />
            <dx:GridViewDataColumn Caption="View"><DataItemTemplate><a href='TA_UI_Master_EmployeeView.aspx?Emp_Id=<%# Eval("Employee_Id") %>'>View</a></DataItemTemplate></dx:GridViewDataColumn>
            <dx:GridViewDataColumn Caption="Edit"><DataItemTemplate><asp:LinkButton ID="EditLinkButton" runat="server" Text="Edit" CommandName='<%# Eval("Employee_Id") %>' OnClick="EditLinkButton_Click" /></DataItemTemplate></dx:GridViewDataColumn>
            <dx:GridViewDataColumn Caption="Delete"><DataItemTemplate><asp:LinkButton ID="btnDelete" runat="server" Text="Delete" CommandName='<%# Eval("Employee_Id") %>' OnClick="btn_delete_Click_1" /></DataItemTemplate></dx:GridViewDataColumn>
            <dx:GridViewDataColumn Name="Isdeleted" FieldName="IsDeleted" Caption="Deleted"><DataItemTemplate><asp:Label ID="lblIsDeleted" runat="server" Text='<%# Eval("IsDeleted") %>' /></DataItemTemplate></dx:GridViewDataColumn>
            <dx:GridViewDataColumn Caption="Reset password"><DataItemTemplate><asp:LinkButton ID="btnreset" runat="server" Text="Reset password" CommandName='<%# Eval("Employee_Code_Id") %>' OnClick="btnreset_Click" /></DataItemTemplate></dx:GridViewDataColumn>
            <dx:GridViewDataTextColumn FieldName="SwipeCardNo" Caption="Card No" />
            <dx:GridViewDataTextColumn FieldName="CategoryName" Caption="Category" />
            <dx:GridViewDataTextColumn FieldName="Father_name" Caption="Father_name" Visible="false" />
            <dx:GridViewDataTextColumn FieldName="Mother_name" Caption="Mother_name" Visible="false" />
            <dx:GridViewDataTextColumn FieldName="DateofBirth" Caption="DateofBirth" Visible="false" />
            <dx:GridViewDataTextColumn FieldName="DateofBirth_Record" Caption="DateofBirth_Record" Visible="false" />
            <dx:GridViewDataTextColumn FieldName="Blood_Group" Caption="Blood_Group" Visible="false" />
            <dx:GridViewDataTextColumn FieldName="Permanent_Address" Caption="Permanent_Address" Visible="false" />
            <dx:GridViewDataTextColumn FieldName="Phone_Number" Caption="Phone_Number" Visible="false" />
            <dx:GridViewDataTextColumn FieldName="Mobile_Number" Caption="Mobile_Number" Visible="false" />
            <dx:GridViewDataTextColumn FieldName="Gender" Caption="Gender" Visible="false" />
            <dx:GridViewDataTextColumn FieldName="Marital_status" Caption="Marital_status" Visible="false" />
            <dx:GridViewDataTextColumn FieldName="Personal_mailid" Caption="Personal_mailid" Visible="false" />
            <dx:GridViewDataTextColumn FieldName="Passport_No" Caption="Passport_No" Visible="false" />
            <dx:GridViewDataTextColumn FieldName="Passport_expirydate" Caption="Passport_expirydate" Visible="false" />
            <dx:GridViewDataTextColumn FieldName="Visa_No" Caption="Visa_No" Visible="false" />
            <dx:GridViewDataTextColumn FieldName="Visa_expirydate" Caption="Visa_expirydate" Visible="false" />
            <dx:GridViewDataTextColumn FieldName="Vehicle_No" Caption="Vehicle_No" Visible="false" />
            <dx:GridViewDataTextColumn FieldName="Anniversary_Date" Caption="Anniversary_Date" Visible="false" />
            <dx:GridViewDataTextColumn FieldName="DateOfJoining" Caption="DateOfJoining" Visible="false" />
            <dx:GridViewDataTextColumn FieldName="Reporting" Caption="Reporting" Visible="false" />
            <dx:GridViewDataTextColumn FieldName="SancAuth" Caption="SancAuth" Visible="false" />
            <dx:GridViewDataTextColumn FieldName="OT_Eligible" Caption="OT_Eligible" Visible="false" />
            <dx:GridViewDataTextColumn FieldName="CompOff_Eligible" Caption="CompOff_Eligible" Visible="false" />
            <dx:GridViewDataTextColumn FieldName="Report_Exclude" Caption="Report_Exclude" Visible="false" />
            <dx:GridViewDataTextColumn FieldName="InActiveDate" Caption="InActiveDate" Visible="false" />
            <dx:GridViewDataTextColumn FieldName="CustomField1" Caption="CustomField1" Visible="false" />
            <dx:GridViewDataTextColumn FieldName="CustomField2" Caption="CustomField2" Visible="false" />
            <dx:GridViewDataTextColumn FieldName="CustomField3" Caption="CustomField3" Visible="false" />
            <dx:GridViewDataTextColumn FieldName="CustomField4" Caption="CustomField4" Visible="false" />
            <dx:GridViewDataTextColumn FieldName="CustomField5" Caption="CustomField5" Visible="false" />
            <dx:GridViewDataTextColumn FieldName="Imported" Caption="Imported" Visible="false" />
            <dx:GridViewDataTextColumn FieldName="MobileClockInOUt" Caption="MobileClockInOUt" Visible="false" />
            <dx:GridViewDataTextColumn FieldName="DepartmentName" Caption="DepartmentName" Visible="false" />
        </Columns>
    </dx:ASPxGridView>
</asp:Content>

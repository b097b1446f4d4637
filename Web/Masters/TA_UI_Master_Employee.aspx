<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="TA_UI_Master_Employee.aspx.cs" Inherits="Masters_TA_UI_Master_Employee" MasterPageFile="~/App_Master/TimeCheck.master" %>
<%@ Register Assembly="DevExpress.Web" Namespace="DevExpress.Web" TagPrefix="dx" %>
<asp:Content ID="Content1" ContentPlaceHolderID="BodyContentPH" runat="server">
    <dx:ASPxGridViewExporter ID="ASPxGridViewExporter1" runat="server" />
    <div id="Search1" runat="server"></div>
    <div id="Search2" runat="server"></div>
    <div id="Search3" runat="server"></div>
    <asp:Button ID="btn_Add" runat="server" OnClick="btn_Add_Click" />
    <asp:Button ID="btn_Clear" runat="server" OnClick="btn_Clear_Click" />
    <asp:Button ID="btn_Delete" runat="server" OnClick="btn_Delete_Click" />
    <asp:Button ID="btn_PermanentDelete" runat="server" OnClick="btn_PermanentDelete_Click" />
    <asp:Button ID="btn_Restore" runat="server" OnClick="btn_Restore_Click" />
    <asp:Button ID="btn_Search" runat="server" OnClick="btn_Search_Click" />
    <asp:Button ID="btn_Show" runat="server" />
    <asp:CheckBox ID="chkboxRemind_PassVisa" runat="server" />
    <asp:CheckBox ID="ckb_EmailAvail" runat="server" />
    <asp:CheckBox ID="ckb_EmailNotAvail" runat="server" />
    <asp:DropDownList ID="ddlAdvanced" runat="server" />
    <asp:DropDownList ID="ddlEmpCatagory" runat="server" />
    <asp:DropDownList ID="ddlEmpType" runat="server" />
    <asp:DropDownList ID="ddlGender" runat="server" />
    <asp:DropDownList ID="ddlSwipeOpt" runat="server" />
    <asp:DropDownList ID="ddl_LeavePolicy" runat="server" />
    <asp:DropDownList ID="ddl_LeaveSancAuthority" runat="server" />
    <asp:DropDownList ID="ddl_ReportingTo" runat="server" />
    <asp:DropDownList ID="ddl_UserGroup" runat="server" />
    <dx:ASPxGridView ID="grv_EmpDetails" runat="server" />
    <asp:HiddenField ID="hdnAdvancedplus" runat="server" />
    <asp:HiddenField ID="hdnDeletedData" runat="server" />
    <asp:HiddenField ID="hdnSelectRow" runat="server" />
    <asp:HyperLink ID="hlLeavebalance" runat="server" />
    <asp:HyperLink ID="hlbulk" runat="server" />
    <asp:Label ID="lblActiveEmp" runat="server" />
    <asp:Label ID="lblAddedEmpCount" runat="server" />
    <asp:Label ID="lblAdvanced" runat="server" />
    <asp:Label ID="lblDataView" runat="server" />
    <asp:Label ID="lblEmpCategory" runat="server" />
    <asp:Label ID="lblEmpSwipe" runat="server" />
    <asp:Label ID="lblEmpSwipeCard" runat="server" />
    <asp:Label ID="lblEmpType" runat="server" />
    <asp:Label ID="lblFilter" runat="server" />
    <asp:Label ID="lblGender" runat="server" />
    <asp:Label ID="lblImportNote" runat="server" />
    <asp:Label ID="lblInActiveEmp" runat="server" />
    <asp:Label ID="lblLeavepolicy" runat="server" />
    <asp:Label ID="lblUserGroup" runat="server" />
    <asp:Label ID="lbl_EmailID" runat="server" />
    <asp:Label ID="lbl_EmployeeId" runat="server" />
    <asp:Label ID="lbl_EmployeeName" runat="server" />
    <asp:Label ID="lbl_HeaderEmployeeMaster" runat="server" />
    <asp:Label ID="lbl_LeaveSanctioninguthority" runat="server" />
    <asp:Label ID="lbl_ReportingTo" runat="server" />
    <asp:Label ID="lblbalanceEmpCount" runat="server" />
    <asp:Label ID="lbltotEmployee" runat="server" />
    <asp:SiteMapPath ID="site" runat="server" />
    <table><tr id="trFiller" runat="server"><td></td></tr></table>
    <table><tr id="trOrgLevel" runat="server"><td></td></tr></table>
    <table><tr id="trSaveButton" runat="server"><td></td></tr></table>
    <table><tr id="trSearchButton" runat="server"><td></td></tr></table>
    <table><tr id="trSwipeCardNo" runat="server"><td></td></tr></table>
    <asp:TextBox ID="txtEmployeeId" runat="server" />
    <asp:TextBox ID="txtPassVisaRemindDays" runat="server" />
    <asp:TextBox ID="txtSwipeCard" runat="server" />
    <asp:TextBox ID="txt_EmpName" runat="server" />
</asp:Content>

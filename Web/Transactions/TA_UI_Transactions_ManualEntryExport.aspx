<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="TA_UI_Transactions_ManualEntryExport.aspx.cs" Inherits="Transactions_TA_UI_Transactions_ManualEntryExport" MasterPageFile="~/App_Master/TimeCheck.master" %>
<%@ Register Assembly="DevExpress.Web" Namespace="DevExpress.Web" TagPrefix="dx" %>
<%@ Register Assembly="AjaxControlToolkit" Namespace="AjaxControlToolkit" TagPrefix="ajaxToolkit" %>
<asp:Content ID="Content1" ContentPlaceHolderID="BodyContentPH" runat="server">
    <script type="text/javascript">
        function MaxLengthh() { }
        function SetAlertCheckDate() { }
    </script>
    <h3><asp:Label ID="lbl_Header" runat="server" /></h3>
    <asp:SiteMapPath ID="site" runat="server" />
    <asp:Label ID="lblFilter" runat="server" />
    <asp:Label ID="lblMandatoryFields" runat="server" />
    <asp:HiddenField ID="Hidden1" runat="server" />
    <table>
        <tr><td><asp:Label ID="lblTimePeriod" runat="server" /></td><td>
            <asp:Label ID="lblStartDate" runat="server" /> <asp:TextBox ID="txtStartDate" runat="server" />
            <asp:Label ID="lblEndDate" runat="server" /> <asp:TextBox ID="txtEndDate" runat="server" /></td></tr>
        <tr><td><asp:Label ID="lbl_EmployeeId" runat="server" /></td><td><asp:TextBox ID="txtEmployeeId" runat="server" />
            <ajaxToolkit:AutoCompleteExtender ID="acEmployeeId" runat="server" TargetControlID="txtEmployeeId" ServiceMethod="GetEmployeeId" /></td></tr>
        <tr><td><asp:Label ID="lblStatus" runat="server" /></td><td><asp:DropDownList ID="ddlManualEntryStatus" runat="server">
            <asp:ListItem Value="All" /><asp:ListItem Value="Approved" /><asp:ListItem Value="Forwarded" /><asp:ListItem Value="Pending" /><asp:ListItem Value="Rejected" /><asp:ListItem Value="Deleted" /></asp:DropDownList></td></tr>
        <tr><td><asp:Label ID="lbl_ExportMode" runat="server" /></td><td>
            <dx:ASPxComboBox ID="ASPxCboExport" runat="server" Visible="false" />
            <asp:DropDownList ID="ddlExport" runat="server"><asp:ListItem Value="xls" Text="Excel" /><asp:ListItem Value="csv" Text="CSV" /></asp:DropDownList></td></tr>
    </table>
    <div id="trEmpName" runat="server"><asp:Label ID="lbl_EmployeeName" runat="server" /> <asp:TextBox ID="txt_EmpName" runat="server" />
        <ajaxToolkit:AutoCompleteExtender ID="acEmpName" runat="server" TargetControlID="txt_EmpName" ServiceMethod="GetEmployeeName" /></div>
    <asp:LinkButton ID="btnExport" runat="server" OnClick="btnExport_Click" />
    <asp:LinkButton ID="btn_Cancel" runat="server" OnClick="btn_Cancel_Click" />
    <dx:ASPxGridView ID="gvManualEntryExport" runat="server">
        <Columns>
            <dx:GridViewDataTextColumn Caption="S.No" FieldName="Si_No" />
            <dx:GridViewDataTextColumn Caption="Employee ID" FieldName="Employee_Code_Id" />
            <dx:GridViewDataTextColumn Caption="Employee name" FieldName="Employee_Name" />
            <dx:GridViewDataTextColumn Caption="Level" FieldName="LevelName" />
            <dx:GridViewDataTextColumn Caption="Entry date" FieldName="EntryDate" />
            <dx:GridViewDataTextColumn Caption="In date" FieldName="InDate" />
            <dx:GridViewDataTextColumn Caption="In time" FieldName="InTime" />
            <dx:GridViewDataTextColumn Caption="In punch type" FieldName="InPunchType" />
            <dx:GridViewDataTextColumn Caption="Out date" FieldName="OutDate" />
            <dx:GridViewDataTextColumn Caption="Out time" FieldName="OutTime" />
            <dx:GridViewDataTextColumn Caption="Out punch type" FieldName="OutPunchType" />
            <dx:GridViewDataTextColumn Caption="Reason" FieldName="Reason" />
            <dx:GridViewDataTextColumn Caption="Status" FieldName="Status" />
            <dx:GridViewDataTextColumn Caption="Remarks" FieldName="Remarks" />
            <dx:GridViewDataTextColumn Caption="Approved by" FieldName="ApprovedBy" />
        </Columns>
    </dx:ASPxGridView>
    <dx:ASPxGridViewExporter ID="expShiftExport" runat="server" GridViewID="gvManualEntryExport" />
</asp:Content>

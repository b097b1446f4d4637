<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="TA_UI_XGReportAttendance.aspx.cs" Inherits="Reports_TA_UI_XGReportAttendance" MasterPageFile="~/App_Master/TimeCheck.master" %>
<%@ Register Assembly="DevExpress.Web" Namespace="DevExpress.Web" TagPrefix="dx" %>
<asp:Content ID="Content1" ContentPlaceHolderID="BodyContentPH" runat="server">
    <script type="text/javascript">
        function MaxLengthh() { }
        function SetAlertMessages() { }
        function SetAlertCheckDate() { }
    </script>
    <asp:SiteMapPath ID="site" runat="server" Visible="false" />
    <asp:HiddenField ID="Hidden1" runat="server" />
    <h3><asp:Label ID="lblEmployeeDetailsReport" runat="server" /></h3>
    <asp:Label ID="lblFilter" runat="server" />
    <table>
        <tr><td><asp:Label ID="lblEmployeeId" runat="server" /></td><td><asp:TextBox ID="txtEmpId" runat="server" /></td></tr>
        <tr><td><asp:Label ID="lblEmployeeName" runat="server" /></td><td><asp:TextBox ID="txtEmployeeName" runat="server" /></td></tr>
        <tr><td><asp:Label ID="lblEmpSwipe" runat="server" /></td><td></td></tr>
        <tr><td><asp:Label ID="lblDesignation" runat="server" /></td>
            <td><asp:DropDownList ID="ddlDesignation" runat="server" AppendDataBoundItems="true"><asp:ListItem Value="0">All</asp:ListItem></asp:DropDownList></td></tr>
        <tr><td><asp:Label ID="lblGender" runat="server" /></td>
            <td><asp:DropDownList ID="ddlGender" runat="server" ><asp:ListItem Value="Both">Both</asp:ListItem><asp:ListItem Value="Male">Male</asp:ListItem><asp:ListItem Value="Female">Female</asp:ListItem></asp:DropDownList></td></tr>
        <tr><td><asp:Label ID="lblTimePeriod" runat="server" /></td><td><asp:Label ID="lblDateFilter" runat="server" />
            <asp:RadioButton ID="rbCustom" runat="server" GroupName="DateFilter" Checked="true" />
            <asp:RadioButton ID="rbThisweek" runat="server" GroupName="DateFilter" />
            <asp:RadioButton ID="rbThisMonth" runat="server" GroupName="DateFilter" />
            <asp:RadioButton ID="rbpreviousweek" runat="server" GroupName="DateFilter" />
            <asp:RadioButton ID="rbpreviousMonth" runat="server" GroupName="DateFilter" /></td></tr>
        <tr><td><asp:Label ID="lblFrom" runat="server" /></td><td><asp:TextBox ID="txtFromDate" runat="server" />
            <asp:CustomValidator ID="cvFromDate" runat="server" ControlToValidate="txtFromDate" ValidateEmptyText="true" OnServerValidate="ValidateFromDate" /></td></tr>
        <tr><td><asp:Label ID="lblTo" runat="server" /></td><td><asp:TextBox ID="txtToDate" runat="server" />
            <asp:CustomValidator ID="cvToDate" runat="server" ControlToValidate="txtToDate" ValidateEmptyText="true" OnServerValidate="ValidateToDate" />
            <asp:CustomValidator ID="cvCompareDate" runat="server" ControlToValidate="txtToDate" ValidateEmptyText="true" OnServerValidate="CompareDate" /></td></tr>
    </table>
    <asp:LinkButton ID="btn_View" runat="server" Text="btn_View" OnClick="btn_View_Click" />
    <asp:LinkButton ID="butBack" runat="server" Text="butBack" OnClick="butBack_Click" />
    <table>
        <tr><td><asp:Label ID="lblExportPrinting" runat="server" /></td><td><asp:RadioButton ID="rbtnPortrait" runat="server" GroupName="Orient" Checked="true" />
            <asp:RadioButton ID="rbtnLandscape" runat="server" GroupName="Orient" /></td></tr>
    </table>
    <asp:LinkButton ID="btnExportToResponse" runat="server" Text="btnExportToResponse" OnClick="btnExportToResponse_Click" />
    <asp:LinkButton ID="btnExportToExcel" runat="server" Text="btnExportToExcel" OnClick="btnExportToExcel_Click" />
    <asp:LinkButton ID="btnCustWindow" runat="server" Text="btnCustWindow" />
    <dx:ASPxGridView ID="attendanceASPxGridView" runat="server"><Columns><dx:GridViewDataTextColumn FieldName="Employee Id" Caption="Employee Id" /><dx:GridViewDataTextColumn FieldName="Employee Name" Caption="Employee Name" /><dx:GridViewDataTextColumn FieldName="Department" Caption="Department" /><dx:GridViewDataTextColumn FieldName="Date" Caption="Date" /><dx:GridViewDataTextColumn FieldName="Status" Caption="Status" /><dx:GridViewDataTextColumn FieldName="In Time" Caption="In Time" /><dx:GridViewDataTextColumn FieldName="Out Time" Caption="Out Time" /><dx:GridViewDataTextColumn FieldName="Work Hours" Caption="Work Hours" /><dx:GridViewDataTextColumn FieldName="Late In" Caption="Late In" /><dx:GridViewDataTextColumn FieldName="Early Out" Caption="Early Out" /><dx:GridViewDataTextColumn FieldName="OT" Caption="OT" /></Columns></dx:ASPxGridView>
    <dx:ASPxGridViewExporter ID="ASPxGridViewExporter1" runat="server" GridViewID="attendanceASPxGridView" />
</asp:Content>

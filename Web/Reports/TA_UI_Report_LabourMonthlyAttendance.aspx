<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="TA_UI_Report_LabourMonthlyAttendance.aspx.cs" Inherits="Reports_TA_UI_Report_LabourMonthlyAttendance" MasterPageFile="~/App_Master/TimeCheck.master" %>
<%@ Register Src="~/UserControls/TA_uc_OrganizationLevels.ascx" TagName="OrganizationLevels" TagPrefix="uc" %>
<asp:Content ID="Content1" ContentPlaceHolderID="BodyContentPH" runat="server">
    <script type="text/javascript">
        function MaxLengthh() { }
        function SetAlertMessages() { }
        function SetAlertCheckDate() { }
        function GethiddenValue() { }
    </script>
    <asp:SiteMapPath ID="site" runat="server" Visible="false" />
    <asp:HiddenField ID="Hidden1" runat="server" />
    <h3><asp:Label ID="lblMonthlyAttendanceReport" runat="server" /></h3>
    <asp:Label ID="lblFilter" runat="server" />
    <table>
        <tr><td colspan="2"><asp:PlaceHolder ID="PlaceHolderMonthlyAttendance" runat="server"><uc:OrganizationLevels ID="ucOrganizationLevel" runat="server" /></asp:PlaceHolder></td></tr>
        <tr><td colspan="2"><div id="divEmployeeDetails" runat="server"><table>
            <tr><td><asp:Label ID="lblEmployeeId" runat="server" /></td><td><asp:TextBox ID="txtEmployeeId" runat="server" /></td></tr>
            <tr><td><asp:Label ID="lblEmployeeName" runat="server" /></td><td><asp:TextBox ID="txtEmployeeName" runat="server" /></td></tr>
        </table></div></td></tr>
        <tr><td><asp:Label ID="lblEmpCategory" runat="server" /></td>
            <td><asp:DropDownList ID="ddlEmpCatagory" runat="server" AppendDataBoundItems="true"><asp:ListItem Value="0">Select</asp:ListItem></asp:DropDownList></td></tr>
        <tr><td><asp:Label ID="lblEmpType" runat="server" /></td>
            <td><asp:DropDownList ID="ddlEmpType" runat="server" AppendDataBoundItems="true"><asp:ListItem Value="0">Select</asp:ListItem></asp:DropDownList></td></tr>
        <tr><td><asp:Label ID="lblDesignation" runat="server" /></td>
            <td><asp:DropDownList ID="ddlDesignation" runat="server" AppendDataBoundItems="true"><asp:ListItem Value="0">All</asp:ListItem></asp:DropDownList></td></tr>
        <tr><td><asp:Label ID="lblGender" runat="server" /></td>
            <td><asp:DropDownList ID="ddlGender" runat="server"><asp:ListItem Value="Both">Both</asp:ListItem><asp:ListItem Value="Male">Male</asp:ListItem><asp:ListItem Value="Female">Female</asp:ListItem></asp:DropDownList></td></tr>
        <tr><td><asp:Label ID="lblShift" runat="server" /></td><td><asp:DropDownList ID="ddlShift" runat="server" /></td></tr>
        <tr><td><asp:Label ID="lblMinimumWorkHours" runat="server" /></td><td><asp:TextBox ID="txtMinWorkHours" runat="server" /></td></tr>
        <tr><td colspan="2"><div id="divdateTime" runat="server"><table>
            <tr><td colspan="2"><asp:Label ID="lblTimePeriod" runat="server" /></td></tr>
            <tr><td><asp:Label ID="lblFrom" runat="server" /></td><td><asp:TextBox ID="txtFromDate" runat="server" />
                <asp:RequiredFieldValidator ID="reqFromDate" runat="server" ControlToValidate="txtFromDate" EnableClientScript="false" />
                <asp:CustomValidator ID="cvFromDate" runat="server" ControlToValidate="txtFromDate" OnServerValidate="ValidateFromDate" /></td></tr>
            <tr><td><asp:Label ID="lblTo" runat="server" /></td><td><asp:TextBox ID="txtToDate" runat="server" />
                <asp:RequiredFieldValidator ID="reqToDate" runat="server" ControlToValidate="txtToDate" EnableClientScript="false" />
                <asp:CustomValidator ID="cvToDate" runat="server" ControlToValidate="txtToDate" OnServerValidate="ValidateToDate" />
                <asp:CustomValidator ID="cvCompareDate" runat="server" ControlToValidate="txtToDate" OnServerValidate="CompareDate" /></td></tr>
        </table></div></td></tr>
    </table>
    <div id="trView" runat="server"><asp:LinkButton ID="btn_View" runat="server" OnClick="btn_View_Click" /> <asp:LinkButton ID="btn_Export" runat="server" OnClick="btn_Export_Click" /> <asp:LinkButton ID="lnkbtnGrid" runat="server" OnClick="lnkbtnGrid_Click" Text="Grid" /></div>
    <div id="trSave" runat="server"></div>
    <asp:Label ID="lblmanual" runat="server" />
    <asp:LinkButton ID="lnktbnexcel" runat="server" CommandName="excel" OnClick="btnExport_Click" Text="Excel" Visible="false" />
    <asp:LinkButton ID="lnkbtnpdf" runat="server" CommandName="pdf" OnClick="btnExport_Click" Text="PDF" Visible="false" />
    <asp:LinkButton ID="lnbtnClear" runat="server" OnClick="lnbtnClear_Click" Text="Clear" Visible="false" />
    <dx:ASPxGridView ID="gvData" runat="server" Visible="false"><Columns><dx:GridViewDataTextColumn FieldName="Employee_Code_Id" Caption="Employee Code Id" /><dx:GridViewDataTextColumn FieldName="Employee_Name" Caption="Employee Name" /><dx:GridViewDataTextColumn FieldName="Department" Caption="Department" /><dx:GridViewDataTextColumn FieldName="Date" Caption="Date" /><dx:GridViewDataTextColumn FieldName="InTime" Caption="InTime" /><dx:GridViewDataTextColumn FieldName="OutTime" Caption="OutTime" /><dx:GridViewDataTextColumn FieldName="WorkedHours" Caption="WorkedHours" /><dx:GridViewDataTextColumn FieldName="Status" Caption="Status" /><dx:GridViewDataTextColumn FieldName="PresentDays" Caption="PresentDays" /><dx:GridViewDataTextColumn FieldName="TotalHours" Caption="TotalHours" /></Columns></dx:ASPxGridView>
    <dx:ASPxGridViewExporter ID="ASPxGridViewExporter1" runat="server" GridViewID="gvData" />
</asp:Content>

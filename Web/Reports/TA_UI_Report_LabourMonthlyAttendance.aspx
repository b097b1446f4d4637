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
    <h3><asp:Label ID="lblMonthlyAttendanceReport" runat="server" /></h3>
    <asp:PlaceHolder ID="PlaceHolderMonthlyAttendance" runat="server"><uc:OrganizationLevels ID="ucOrganizationLevel" runat="server" /></asp:PlaceHolder>
    <div id="divEmployeeDetails" runat="server"><asp:Label ID="lblEmployeeId" runat="server" /> <asp:Label ID="lblEmployeeName" runat="server" /> <asp:TextBox ID="txtEmployeeId" runat="server" /> <asp:TextBox ID="txtEmployeeName" runat="server" /></div>
    <asp:DropDownList ID="ddlDesignation" runat="server" AppendDataBoundItems="true"><asp:ListItem Value="0">All</asp:ListItem></asp:DropDownList>
    <asp:DropDownList ID="ddlEmpCatagory" runat="server" AppendDataBoundItems="true"><asp:ListItem Value="0">Select</asp:ListItem></asp:DropDownList>
    <asp:DropDownList ID="ddlEmpType" runat="server" AppendDataBoundItems="true"><asp:ListItem Value="0">Select</asp:ListItem></asp:DropDownList>
    <asp:DropDownList ID="ddlGender" runat="server"><asp:ListItem Value="Both">Both</asp:ListItem><asp:ListItem Value="Male">Male</asp:ListItem><asp:ListItem Value="Female">Female</asp:ListItem></asp:DropDownList>
    <asp:DropDownList ID="ddlShift" runat="server" />
    <asp:HiddenField ID="Hidden1" runat="server" />
    <asp:Label ID="lblDesignation" runat="server" />
    <asp:Label ID="lblEmpCategory" runat="server" />
    <asp:Label ID="lblEmpType" runat="server" />
    <asp:Label ID="lblFilter" runat="server" />
    <asp:Label ID="lblGender" runat="server" />
    <asp:Label ID="lblMinimumWorkHours" runat="server" />
    <asp:Label ID="lblShift" runat="server" />
    <asp:TextBox ID="txtMinWorkHours" runat="server" />
    <div id="divdateTime" runat="server">
        <asp:Label ID="lblFrom" runat="server" />
        <asp:Label ID="lblTimePeriod" runat="server" />
        <asp:Label ID="lblTo" runat="server" />
        <asp:RequiredFieldValidator ID="reqFromDate" runat="server" ControlToValidate="txtFromDate" EnableClientScript="false" />
        <asp:RequiredFieldValidator ID="reqToDate" runat="server" ControlToValidate="txtToDate" EnableClientScript="false" />
        <asp:TextBox ID="txtFromDate" runat="server" />
        <asp:TextBox ID="txtToDate" runat="server" />
        <asp:CustomValidator ID="cvFromDate" runat="server" ControlToValidate="txtFromDate" OnServerValidate="ValidateFromDate" />
        <asp:CustomValidator ID="cvToDate" runat="server" ControlToValidate="txtToDate" OnServerValidate="ValidateToDate" />
        <asp:CustomValidator ID="cvCompareDate" runat="server" ControlToValidate="txtToDate" OnServerValidate="CompareDate" />
    </div>
    <div id="trView" runat="server"><asp:LinkButton ID="btn_Export" runat="server" OnClick="btn_Export_Click" /> <asp:LinkButton ID="btn_View" runat="server" OnClick="btn_View_Click" /> <asp:LinkButton ID="lnkbtnGrid" runat="server" OnClick="lnkbtnGrid_Click" Text="Grid" /></div>
    <div id="trSave" runat="server"></div>
    <dx:ASPxGridViewExporter ID="ASPxGridViewExporter1" runat="server" GridViewID="gvData" />
    <dx:ASPxGridView ID="gvData" runat="server" Visible="false"><Columns><dx:GridViewDataTextColumn FieldName="Employee_Code_Id" Caption="Employee Code Id" /><dx:GridViewDataTextColumn FieldName="Employee_Name" Caption="Employee Name" /><dx:GridViewDataTextColumn FieldName="Department" Caption="Department" /><dx:GridViewDataTextColumn FieldName="Date" Caption="Date" /><dx:GridViewDataTextColumn FieldName="InTime" Caption="InTime" /><dx:GridViewDataTextColumn FieldName="OutTime" Caption="OutTime" /><dx:GridViewDataTextColumn FieldName="WorkedHours" Caption="WorkedHours" /><dx:GridViewDataTextColumn FieldName="Status" Caption="Status" /><dx:GridViewDataTextColumn FieldName="PresentDays" Caption="PresentDays" /><dx:GridViewDataTextColumn FieldName="TotalHours" Caption="TotalHours" /></Columns></dx:ASPxGridView>
    <asp:Label ID="lblmanual" runat="server" />
    <asp:LinkButton ID="lnbtnClear" runat="server" OnClick="lnbtnClear_Click" />
    <asp:LinkButton ID="lnkbtnpdf" runat="server" CommandName="pdf" OnClick="btnExport_Click" />
    <asp:LinkButton ID="lnktbnexcel" runat="server" CommandName="excel" OnClick="btnExport_Click" />
</asp:Content>

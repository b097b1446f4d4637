<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="TA_UI_Report_Absentes.aspx.cs" Inherits="Reports_TA_UI_Report_Absentes" MasterPageFile="~/App_Master/TimeCheck.master" %>
<%@ Register Src="~/UserControls/TA_uc_OrganizationLevels.ascx" TagName="OrganizationLevels" TagPrefix="uc" %>
<asp:Content ID="Content1" ContentPlaceHolderID="BodyContentPH" runat="server">
    <script type="text/javascript">
        function MaxLengthh() { }
        function SetAlertMessages() { }
        function SetAlertCheckDate() { }
        function GethiddenValue() { }
    </script>
    <asp:SiteMapPath ID="site" runat="server" Visible="false" />
    <div id="conHeader" runat="server"><h3><asp:Label ID="lblAbsentReport" runat="server" /></h3></div>
    <asp:UpdatePanel ID="upOrgLevel" runat="server"><ContentTemplate><asp:PlaceHolder ID="PlaceHolderAbsentees" runat="server"><uc:OrganizationLevels ID="ucOrganizationLevel" runat="server" /></asp:PlaceHolder></ContentTemplate></asp:UpdatePanel>
    <div id="divEmployeeDetails" runat="server"><asp:Label ID="lblEmployeeName" runat="server" /> <asp:TextBox ID="txtEmployeeName" runat="server" /> <asp:Label ID="lblEmployeeId" runat="server" /> <asp:TextBox ID="txtEmployeeId" runat="server" /></div>
    <asp:Label ID="lbl_OT_Comp" runat="server" />
    <asp:Label ID="lblFilter" runat="server" />
    <asp:Label ID="Label1" runat="server" />
    <asp:HiddenField ID="Hidden1" runat="server" />
    <asp:HiddenField ID="Hidden2" runat="server" />
    <asp:HiddenField ID="hdnReportFilters" runat="server" />
    <asp:HiddenField ID="hdnReportType1" runat="server" />
    <asp:HiddenField ID="hdnCompanyId1" runat="server" />
    <asp:Label ID="lblEmpCategory" runat="server" />
    <asp:DropDownList ID="ddlEmpCatagory" runat="server" AppendDataBoundItems="true"><asp:ListItem Value="0">Select</asp:ListItem></asp:DropDownList>
    <asp:Label ID="lblEmpType" runat="server" />
    <asp:DropDownList ID="ddlEmpType" runat="server" AppendDataBoundItems="true"><asp:ListItem Value="0">Select</asp:ListItem></asp:DropDownList>
    <asp:Label ID="lblDesignation" runat="server" />
    <asp:DropDownList ID="ddlDesignation" runat="server" AppendDataBoundItems="true"><asp:ListItem Value="0">All</asp:ListItem></asp:DropDownList>
    <asp:Label ID="lblGender" runat="server" />
    <asp:DropDownList ID="ddlGender" runat="server"><asp:ListItem Value="Both">Both</asp:ListItem><asp:ListItem Value="Male">Male</asp:ListItem><asp:ListItem Value="Female">Female</asp:ListItem></asp:DropDownList>
    <asp:Label ID="lblShift" runat="server" />
    <asp:DropDownList ID="ddlShift" runat="server" />
    <asp:RequiredFieldValidator ID="RequiredFieldValidator1" runat="server" ControlToValidate="ddlShift" EnableClientScript="false" />
    <asp:Label ID="lblEmpSwipe" runat="server" />
    <asp:TextBox ID="txtSwipeCard" runat="server" />
    <ajaxToolkit:AutoCompleteExtender ID="acSwipeCardNo" runat="server" TargetControlID="txtSwipeCard" ServiceMethod="GetCompletionList" />
    <asp:Label ID="lblContinuousAbsent" runat="server" />
    <asp:TextBox ID="txtContinuousAbsentDays" runat="server" />
    <asp:RadioButton ID="rbtnAnyone" runat="server" GroupName="AbsentType" />
    <asp:RadioButton ID="rbtnFH" runat="server" GroupName="AbsentType" />
    <asp:RadioButton ID="rbtnSH" runat="server" GroupName="AbsentType" />
    <asp:RadioButton ID="rbtnAll" runat="server" GroupName="AbsentType" Checked="true" />
    <asp:RadioButton ID="rbtNormalReport" runat="server" GroupName="ReportKind" Checked="true" />
    <asp:RadioButton ID="rbtGraphReport" runat="server" GroupName="ReportKind" />
    <div id="divgraph" runat="server"></div>
    <asp:HiddenField ID="HiddenField1" runat="server" />
    <asp:HiddenField ID="HiddenField2" runat="server" />
    <asp:HiddenField ID="HiddenField3" runat="server" />
    <div id="divdateTime" runat="server">
        <asp:Label ID="lblDateFilter" runat="server" />
        <asp:RadioButton ID="rbCustom" runat="server" GroupName="DateFilter" Checked="true" />
        <asp:RadioButton ID="rbpreviousweek" runat="server" GroupName="DateFilter" />
        <asp:RadioButton ID="rbThisweek" runat="server" GroupName="DateFilter" />
        <asp:RadioButton ID="rbpreviousMonth" runat="server" GroupName="DateFilter" />
        <asp:RadioButton ID="rbThisMonth" runat="server" GroupName="DateFilter" />
        <asp:Label ID="lblTimePeriod" runat="server" />
        <asp:Label ID="lblFrom" runat="server" />
        <asp:TextBox ID="txtFromDate" runat="server" />
        <asp:RequiredFieldValidator ID="reqFromDate" runat="server" ControlToValidate="txtFromDate" EnableClientScript="false" />
        <asp:CustomValidator ID="cus_FromDate" runat="server" ControlToValidate="txtFromDate" OnServerValidate="ValidateFromDate" />
        <asp:Label ID="lblTo" runat="server" />
        <asp:TextBox ID="txtToDate" runat="server" />
        <asp:RequiredFieldValidator ID="reqToDate" runat="server" ControlToValidate="txtToDate" EnableClientScript="false" />
        <asp:CustomValidator ID="cus_ToDate" runat="server" ControlToValidate="txtToDate" OnServerValidate="ValidateToDate" />
        <asp:CustomValidator ID="cus_ComToDate" runat="server" ControlToValidate="txtToDate" OnServerValidate="CompareDate" />
    </div>
    <div id="trView" runat="server"><asp:LinkButton ID="lnkbtnGrid" runat="server" OnClick="lnkbtnGrid_Click" Text="Grid" /> <asp:LinkButton ID="btn_View" runat="server" OnClick="btn_View_Click" /> <asp:LinkButton ID="btn_Export" runat="server" OnClick="btn_Export_Click" /> <asp:Button ID="IDTest1" runat="server" /> <asp:ValidationSummary ID="ValidationSummary1" runat="server" /></div>
    <div id="trSave" runat="server"><asp:LinkButton ID="btnSave" runat="server" OnClick="btnSave_Click" /> <asp:LinkButton ID="btnBack" runat="server" OnClick="btnBack_Click" /></div>
    <asp:Label ID="lblmanual" runat="server" />
    <asp:LinkButton ID="lnktbnexcel" runat="server" CommandName="excel" OnClick="btnExport_Click" Text="Excel" Visible="false" />
    <asp:LinkButton ID="lnkbtnpdf" runat="server" CommandName="pdf" OnClick="btnExport_Click" Text="PDF" Visible="false" />
    <asp:LinkButton ID="lnbtnClear" runat="server" OnClick="lnbtnClear_Click" Text="Clear" Visible="false" />
    <dx:ASPxGridView ID="gvAbsent" runat="server" Visible="false"><Columns><dx:GridViewDataTextColumn FieldName="Employee_Code_Id" Caption="Employee Code Id" /><dx:GridViewDataTextColumn FieldName="Employee_Name" Caption="Employee Name" /><dx:GridViewDataTextColumn FieldName="Name" Caption="Name" /><dx:GridViewDataTextColumn FieldName="Designation" Caption="Designation" /><dx:GridViewDataTextColumn FieldName="Date" Caption="Date" /><dx:GridViewDataTextColumn FieldName="Shift_Name" Caption="Shift Name" /><dx:GridViewDataTextColumn FieldName="Absent" Caption="Absent" /><dx:GridViewDataTextColumn FieldName="AbsentDays" Caption="AbsentDays" /></Columns></dx:ASPxGridView>
    <dx:ASPxGridViewExporter ID="ASPxGridViewExporter1" runat="server" GridViewID="gvAbsent" />
    <asp:UpdatePanel ID="UpdatePanel1" runat="server"><ContentTemplate></ContentTemplate></asp:UpdatePanel>
    <iframe id="iframePopup" runat="server"></iframe>
</asp:Content>

<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="TA_UI_Report_OverTimeMuster.aspx.cs" Inherits="Reports_TA_UI_Report_OverTimeMuster" MasterPageFile="~/App_Master/TimeCheck.master" %>
<%@ Register Assembly="DevExpress.Web" Namespace="DevExpress.Web" TagPrefix="dx" %>
<%@ Register Src="~/UserControls/TA_uc_OrganizationLevels.ascx" TagName="OrgLevels" TagPrefix="uc" %>
<asp:Content ID="Content1" ContentPlaceHolderID="BodyContentPH" runat="server">
    <script type="text/javascript">
        function MaxLengthh() { }
        function SetAlertMessages() { }
        function SetAlertCheckDate() { }
    </script>
    <asp:Label ID="lblReport" runat="server" />
    <asp:SiteMapPath ID="site" runat="server" Visible="false" />
    <div id="conHeader" runat="server"></div>
    <asp:Label ID="lblFilter" runat="server" />
    <asp:Label ID="Label1" runat="server" />
    <asp:HiddenField ID="Hidden1" runat="server" />
    <asp:HiddenField ID="hdnReportFilters" runat="server" />
    <asp:HiddenField ID="hdnReportType1" runat="server" />
    <asp:HiddenField ID="hdnCompanyId1" runat="server" />
    <asp:Label ID="lblEmployeeName" runat="server" />
    <asp:TextBox ID="txtEmployeeName" runat="server" />
    <asp:Label ID="lblEmployeeId" runat="server" />
    <asp:TextBox ID="txtEmployeeId" runat="server" />
    <asp:Label ID="lblEmpCategory" runat="server" />
    <asp:DropDownList ID="ddlEmpCatagory" runat="server" AppendDataBoundItems="true"><asp:ListItem Value="0">Select</asp:ListItem></asp:DropDownList>
    <asp:Label ID="lblEmpType" runat="server" />
    <asp:DropDownList ID="ddlEmpType" runat="server" AppendDataBoundItems="true"><asp:ListItem Value="0">Select</asp:ListItem></asp:DropDownList>
    <asp:Label ID="lblDesignation" runat="server" />
    <asp:DropDownList ID="ddlDesignation" runat="server" AppendDataBoundItems="true"><asp:ListItem Value="0">All</asp:ListItem></asp:DropDownList>
    <asp:Label ID="lblGender" runat="server" />
    <asp:DropDownList ID="ddlGender" runat="server" AppendDataBoundItems="true"><asp:ListItem Value="Both">Both</asp:ListItem><asp:ListItem Value="Male">Male</asp:ListItem><asp:ListItem Value="Female">Female</asp:ListItem></asp:DropDownList>
    <div id="divEmployeeDetails" runat="server"></div>
    <asp:Label ID="lblDateFilter" runat="server" />
    <asp:RadioButton ID="rbCustom" runat="server" GroupName="DateFilter" Checked="true" />
    <asp:RadioButton ID="rbpreviousweek" runat="server" GroupName="DateFilter" />
    <asp:RadioButton ID="rbThisweek" runat="server" GroupName="DateFilter" />
    <asp:RadioButton ID="rbpreviousMonth" runat="server" GroupName="DateFilter" />
    <asp:RadioButton ID="rbThisMonth" runat="server" GroupName="DateFilter" />
    <asp:Label ID="lblTimePeriod" runat="server" />
    <asp:Label ID="lblFrom" runat="server" />
    <asp:TextBox ID="txtFromDate" runat="server" />
    <asp:RequiredFieldValidator ID="regFromDate" runat="server" ControlToValidate="txtFromDate" EnableClientScript="false" />
    <asp:Label ID="lblTo" runat="server" />
    <asp:TextBox ID="txtToDate" runat="server" />
    <asp:RequiredFieldValidator ID="reqToDate" runat="server" ControlToValidate="txtToDate" EnableClientScript="false" />
    <div id="divdateTime" runat="server"></div>
    <uc:OrgLevels ID="ucOrganizationLevel" runat="server" />
    <asp:PlaceHolder ID="PlaceHolderDetailedAttendance" runat="server"></asp:PlaceHolder>
    <asp:UpdatePanel ID="upOrgLevel" runat="server"><ContentTemplate></ContentTemplate></asp:UpdatePanel>
    <asp:LinkButton ID="lnkbtnGrid" runat="server" OnClick="lnkbtnGrid_Click" Text="Grid" />
    <asp:LinkButton ID="lnbtnClear" runat="server" OnClick="lnbtnClear_Click" Text="Clear" />
    <div id="trView" runat="server"></div>
    <asp:LinkButton ID="lnktbnexcel" runat="server" CommandName="excel" OnClick="btnExport_Click" Text="Excel" Visible="false" />
    <asp:LinkButton ID="lnkbtnpdf" runat="server" CommandName="pdf" OnClick="btnExport_Click" Text="PDF" Visible="false" />
    <dx:ASPxGridView ID="gvData" runat="server"><Columns><dx:GridViewDataTextColumn FieldName="Employee_Code_Id" Caption="Employee Code" /><dx:GridViewDataTextColumn FieldName="EmployeeName" Caption="Employee Name" /><dx:GridViewDataTextColumn FieldName="D1" Caption="1" /><dx:GridViewDataTextColumn FieldName="D2" Caption="2" /><dx:GridViewDataTextColumn FieldName="D3" Caption="3" /><dx:GridViewDataTextColumn FieldName="D4" Caption="4" /><dx:GridViewDataTextColumn FieldName="D5" Caption="5" /><dx:GridViewDataTextColumn FieldName="D6" Caption="6" /><dx:GridViewDataTextColumn FieldName="D7" Caption="7" /><dx:GridViewDataTextColumn FieldName="D8" Caption="8" /><dx:GridViewDataTextColumn FieldName="D9" Caption="9" /><dx:GridViewDataTextColumn FieldName="D10" Caption="10" /><dx:GridViewDataTextColumn FieldName="D11" Caption="11" /><dx:GridViewDataTextColumn FieldName="D12" Caption="12" /><dx:GridViewDataTextColumn FieldName="D13" Caption="13" /><dx:GridViewDataTextColumn FieldName="D14" Caption="14" /><dx:GridViewDataTextColumn FieldName="D15" Caption="15" /><dx:GridViewDataTextColumn FieldName="D16" Caption="16" /><dx:GridViewDataTextColumn FieldName="D17" Caption="17" /><dx:GridViewDataTextColumn FieldName="D18" Caption="18" /><dx:GridViewDataTextColumn FieldName="D19" Caption="19" /><dx:GridViewDataTextColumn FieldName="D20" Caption="20" /><dx:GridViewDataTextColumn FieldName="D21" Caption="21" /><dx:GridViewDataTextColumn FieldName="D22" Caption="22" /><dx:GridViewDataTextColumn FieldName="D23" Caption="23" /><dx:GridViewDataTextColumn FieldName="D24" Caption="24" /><dx:GridViewDataTextColumn FieldName="D25" Caption="25" /><dx:GridViewDataTextColumn FieldName="D26" Caption="26" /><dx:GridViewDataTextColumn FieldName="D27" Caption="27" /><dx:GridViewDataTextColumn FieldName="D28" Caption="28" /><dx:GridViewDataTextColumn FieldName="D29" Caption="29" /><dx:GridViewDataTextColumn FieldName="D30" Caption="30" /><dx:GridViewDataTextColumn FieldName="D31" Caption="31" /><dx:GridViewDataTextColumn FieldName="Total" Caption="Total" /></Columns></dx:ASPxGridView>
    <dx:ASPxGridViewExporter ID="ASPxGridViewExporter1" runat="server" GridViewID="gvData" />
    <asp:UpdatePanel ID="UpdatePanel1" runat="server"><ContentTemplate></ContentTemplate></asp:UpdatePanel>
    <asp:LinkButton ID="lnkbtnExportExcel1" runat="server" CommandName="excel" OnClick="lnkbtnExportExcel1_Click" Text="Excel" Visible="false" />
    <asp:LinkButton ID="lnkbtnExportpdf1" runat="server" CommandName="pdf" OnClick="lnkbtnExportExcel1_Click" Text="PDF" Visible="false" />
    <dx:ASPxGridView ID="gvDataDetailed" runat="server"><Columns><dx:GridViewDataTextColumn FieldName="Employee_Code_Id" Caption="Employee Code" /><dx:GridViewDataTextColumn FieldName="EmployeeName" Caption="Employee Name" /><dx:GridViewDataTextColumn FieldName="D1" Caption="1" /><dx:GridViewDataTextColumn FieldName="D2" Caption="2" /><dx:GridViewDataTextColumn FieldName="D3" Caption="3" /><dx:GridViewDataTextColumn FieldName="D4" Caption="4" /><dx:GridViewDataTextColumn FieldName="D5" Caption="5" /><dx:GridViewDataTextColumn FieldName="D6" Caption="6" /><dx:GridViewDataTextColumn FieldName="D7" Caption="7" /><dx:GridViewDataTextColumn FieldName="D8" Caption="8" /><dx:GridViewDataTextColumn FieldName="D9" Caption="9" /><dx:GridViewDataTextColumn FieldName="D10" Caption="10" /><dx:GridViewDataTextColumn FieldName="D11" Caption="11" /><dx:GridViewDataTextColumn FieldName="D12" Caption="12" /><dx:GridViewDataTextColumn FieldName="D13" Caption="13" /><dx:GridViewDataTextColumn FieldName="D14" Caption="14" /><dx:GridViewDataTextColumn FieldName="D15" Caption="15" /><dx:GridViewDataTextColumn FieldName="D16" Caption="16" /><dx:GridViewDataTextColumn FieldName="D17" Caption="17" /><dx:GridViewDataTextColumn FieldName="D18" Caption="18" /><dx:GridViewDataTextColumn FieldName="D19" Caption="19" /><dx:GridViewDataTextColumn FieldName="D20" Caption="20" /><dx:GridViewDataTextColumn FieldName="D21" Caption="21" /><dx:GridViewDataTextColumn FieldName="D22" Caption="22" /><dx:GridViewDataTextColumn FieldName="D23" Caption="23" /><dx:GridViewDataTextColumn FieldName="D24" Caption="24" /><dx:GridViewDataTextColumn FieldName="D25" Caption="25" /><dx:GridViewDataTextColumn FieldName="D26" Caption="26" /><dx:GridViewDataTextColumn FieldName="D27" Caption="27" /><dx:GridViewDataTextColumn FieldName="D28" Caption="28" /><dx:GridViewDataTextColumn FieldName="D29" Caption="29" /><dx:GridViewDataTextColumn FieldName="D30" Caption="30" /><dx:GridViewDataTextColumn FieldName="D31" Caption="31" /><dx:GridViewDataTextColumn FieldName="Total" Caption="Total" /></Columns></dx:ASPxGridView>
    <dx:ASPxGridViewExporter ID="ASPxgve2" runat="server" GridViewID="gvDataDetailed" />
    <asp:UpdatePanel ID="UpdatePanel2" runat="server"><ContentTemplate></ContentTemplate></asp:UpdatePanel>
    <asp:CustomValidator ID="cvFromDate" runat="server" ControlToValidate="txtFromDate" OnServerValidate="ValidateFromDate" />
    <asp:CustomValidator ID="cus_ToDate" runat="server" ControlToValidate="txtToDate" OnServerValidate="ValidateToDate" />
    <asp:CustomValidator ID="cus_ComToDate" runat="server" ControlToValidate="txtToDate" OnServerValidate="CompareDate" />
</asp:Content>

<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="TA_UI_Report_EmployeeInOut.aspx.cs" Inherits="Reports_TA_UI_Report_EmployeeInOut" MasterPageFile="~/App_Master/TimeCheck.master" %>
<%@ Register Assembly="DevExpress.Web" Namespace="DevExpress.Web" TagPrefix="dx" %>
<%@ Register Src="~/UserControls/TA_uc_OrganizationLevels.ascx" TagName="OrgLevels" TagPrefix="uc" %>
<asp:Content ID="Content1" ContentPlaceHolderID="BodyContentPH" runat="server">
    <script type="text/javascript">
        function MaxLengthh() { }
        function SetAlertMessages() { }
        function SetAlertCheckDate() { }
    </script>
    <asp:SiteMapPath ID="site" runat="server" Visible="false" />
    <asp:HiddenField ID="Hidden1" runat="server" />
    <asp:HiddenField ID="hdnCompanyId1" runat="server" />
    <asp:HiddenField ID="hdnReportFilters" runat="server" />
    <div id="conHeader" runat="server"><h3><asp:Label ID="lblReport" runat="server" /></h3></div>
    <asp:Label ID="lblFilter" runat="server" />
    <table>
        <tr><td colspan="2"><asp:PlaceHolder ID="PlaceHolderDetailedAttendance" runat="server"></asp:PlaceHolder><uc:OrgLevels ID="ucOrganizationLevel" runat="server" /></td></tr>
        <tr><td colspan="2"><div id="divEmployeeDetails" runat="server"><table>
            <tr><td><asp:Label ID="lblEmployeeId" runat="server" /></td><td><asp:TextBox ID="txtEmployeeId" runat="server" /></td></tr>
            <tr><td><asp:Label ID="lblEmployeeName" runat="server" /></td><td><asp:TextBox ID="txtEmployeeName" runat="server" /></td></tr>
        </table></div></td></tr>
        <tr><td><asp:Label ID="lblEmpSwipe" runat="server" /></td><td><asp:TextBox ID="txtSwipeCard" runat="server" /></td></tr>
        <tr><td><asp:Label ID="lblEmpCategory" runat="server" /></td>
            <td><asp:DropDownList ID="ddlEmpCatagory" runat="server" AppendDataBoundItems="true"><asp:ListItem Value="0">Select</asp:ListItem></asp:DropDownList></td></tr>
        <tr><td><asp:Label ID="lblEmpType" runat="server" /></td>
            <td><asp:DropDownList ID="ddlEmpType" runat="server" AppendDataBoundItems="true"><asp:ListItem Value="0">Select</asp:ListItem></asp:DropDownList></td></tr>
        <tr><td><asp:Label ID="lblDesignation" runat="server" /></td>
            <td><asp:DropDownList ID="ddlDesignation" runat="server" AppendDataBoundItems="true"><asp:ListItem Value="0">All</asp:ListItem></asp:DropDownList></td></tr>
        <tr><td><asp:Label ID="lblGender" runat="server" /></td>
            <td><asp:DropDownList ID="ddlGender" runat="server" AppendDataBoundItems="true"><asp:ListItem Value="Both">Both</asp:ListItem><asp:ListItem Value="Male">Male</asp:ListItem><asp:ListItem Value="Female">Female</asp:ListItem></asp:DropDownList></td></tr>
        <tr><td><asp:Label ID="lblReportType" runat="server" /></td>
            <td><asp:RadioButtonList ID="rbReportType" runat="server" RepeatDirection="Horizontal" AutoPostBack="true" OnSelectedIndexChanged="rbReportType_SelectedIndexChanged"><asp:ListItem Value="0" Selected="True">0</asp:ListItem><asp:ListItem Value="1">1</asp:ListItem></asp:RadioButtonList></td></tr>
        <tr><td><asp:Label ID="lblreportby" runat="server" /></td><td><asp:DropDownList ID="ddlReportBy" runat="server" AppendDataBoundItems="true"></asp:DropDownList></td></tr>
        <tr><td colspan="2"><div id="divdateTime" runat="server"><table>
            <tr><td><asp:Label ID="lblTimePeriod" runat="server" /></td><td><asp:Label ID="lblDateFilter" runat="server" />
                <asp:RadioButton ID="rbCustom" runat="server" GroupName="DateFilter" Checked="true" />
                <asp:RadioButton ID="rbThisweek" runat="server" GroupName="DateFilter" />
                <asp:RadioButton ID="rbThisMonth" runat="server" GroupName="DateFilter" />
                <asp:RadioButton ID="rbpreviousweek" runat="server" GroupName="DateFilter" />
                <asp:RadioButton ID="rbpreviousMonth" runat="server" GroupName="DateFilter" />
                <asp:DropDownList ID="ddlMonth" runat="server"><asp:ListItem Value="1">January</asp:ListItem><asp:ListItem Value="2">February</asp:ListItem><asp:ListItem Value="3">March</asp:ListItem><asp:ListItem Value="4">April</asp:ListItem><asp:ListItem Value="5">May</asp:ListItem><asp:ListItem Value="6">June</asp:ListItem><asp:ListItem Value="7">July</asp:ListItem><asp:ListItem Value="8">August</asp:ListItem><asp:ListItem Value="9">September</asp:ListItem><asp:ListItem Value="10">October</asp:ListItem><asp:ListItem Value="11">November</asp:ListItem><asp:ListItem Value="12">December</asp:ListItem></asp:DropDownList>
                <asp:DropDownList ID="ddlYear" runat="server" AppendDataBoundItems="true"></asp:DropDownList></td></tr>
            <tr><td><asp:Label ID="lblFrom" runat="server" /></td><td><asp:TextBox ID="txtFromDate" runat="server" />
                <asp:CustomValidator ID="cvFromDate" runat="server" ControlToValidate="txtFromDate" OnServerValidate="ValidateFromDate" /></td></tr>
            <tr><td><asp:Label ID="lblTo" runat="server" /></td><td><asp:TextBox ID="txtToDate" runat="server" />
                <asp:CustomValidator ID="cvToDate" runat="server" ControlToValidate="txtToDate" OnServerValidate="ValidateToDate" />
                <asp:CustomValidator ID="cvCompareDate" runat="server" ControlToValidate="txtToDate" OnServerValidate="CompareDate" /></td></tr>
        </table></div></td></tr>
    </table>
    <div id="trView" runat="server">
        <asp:LinkButton ID="btn_View" runat="server" CommandName="View" OnClick="btn_View_Click" />
        <asp:LinkButton ID="btn_Export" runat="server" CommandName="Excel" OnClick="btn_Export_Click" />
        <asp:LinkButton ID="lnkbtnGrid" runat="server" OnClick="lnkbtnGrid_Click" Text="Grid" />
    </div>
    <div id="trSave" runat="server">
        <asp:LinkButton ID="btnSave" runat="server" OnClick="btnSave_Click" />
        <asp:LinkButton ID="btnBack" runat="server" OnClick="btnBack_Click" />
    </div>
    <asp:LinkButton ID="btnCustWindow" runat="server" Visible="false" />
    <asp:LinkButton ID="lnktbnexcel" runat="server" CommandName="excel" OnClick="btnExport_Click" Text="Excel" Visible="false" />
    <asp:LinkButton ID="lnkbtnpdf" runat="server" CommandName="pdf" OnClick="btnExport_Click" Text="PDF" Visible="false" />
    <asp:LinkButton ID="lnbtnClear" runat="server" OnClick="lnbtnClear_Click" Text="Clear" Visible="false" />
    <dx:ASPxGridView ID="gvData" runat="server"><Columns><dx:GridViewDataTextColumn FieldName="Employee_Code_Id" Caption="Employee Code" /><dx:GridViewDataTextColumn FieldName="EmployeeName" Caption="Employee Name" /><dx:GridViewDataTextColumn FieldName="D1" Caption="1" /><dx:GridViewDataTextColumn FieldName="D2" Caption="2" /><dx:GridViewDataTextColumn FieldName="D3" Caption="3" /><dx:GridViewDataTextColumn FieldName="D4" Caption="4" /><dx:GridViewDataTextColumn FieldName="D5" Caption="5" /><dx:GridViewDataTextColumn FieldName="D6" Caption="6" /><dx:GridViewDataTextColumn FieldName="D7" Caption="7" /><dx:GridViewDataTextColumn FieldName="D8" Caption="8" /><dx:GridViewDataTextColumn FieldName="D9" Caption="9" /><dx:GridViewDataTextColumn FieldName="D10" Caption="10" /><dx:GridViewDataTextColumn FieldName="D11" Caption="11" /><dx:GridViewDataTextColumn FieldName="D12" Caption="12" /><dx:GridViewDataTextColumn FieldName="D13" Caption="13" /><dx:GridViewDataTextColumn FieldName="D14" Caption="14" /><dx:GridViewDataTextColumn FieldName="D15" Caption="15" /><dx:GridViewDataTextColumn FieldName="D16" Caption="16" /><dx:GridViewDataTextColumn FieldName="D17" Caption="17" /><dx:GridViewDataTextColumn FieldName="D18" Caption="18" /><dx:GridViewDataTextColumn FieldName="D19" Caption="19" /><dx:GridViewDataTextColumn FieldName="D20" Caption="20" /><dx:GridViewDataTextColumn FieldName="D21" Caption="21" /><dx:GridViewDataTextColumn FieldName="D22" Caption="22" /><dx:GridViewDataTextColumn FieldName="D23" Caption="23" /><dx:GridViewDataTextColumn FieldName="D24" Caption="24" /><dx:GridViewDataTextColumn FieldName="D25" Caption="25" /><dx:GridViewDataTextColumn FieldName="D26" Caption="26" /><dx:GridViewDataTextColumn FieldName="D27" Caption="27" /><dx:GridViewDataTextColumn FieldName="D28" Caption="28" /><dx:GridViewDataTextColumn FieldName="D29" Caption="29" /><dx:GridViewDataTextColumn FieldName="D30" Caption="30" /><dx:GridViewDataTextColumn FieldName="D31" Caption="31" /><dx:GridViewDataTextColumn FieldName="Present" Caption="Present" /><dx:GridViewDataTextColumn FieldName="Absent" Caption="Absent" /><dx:GridViewDataTextColumn FieldName="WeeklyOff" Caption="Weekly Off" /><dx:GridViewDataTextColumn FieldName="Holiday" Caption="Holiday" /><dx:GridViewDataTextColumn FieldName="Leave" Caption="Leave" /><dx:GridViewDataTextColumn FieldName="OnDuty" Caption="On Duty" /><dx:GridViewDataTextColumn FieldName="WorkedHours" Caption="Worked Hours" /><dx:GridViewDataTextColumn FieldName="OTHours" Caption="OT Hours" /></Columns></dx:ASPxGridView>
    <dx:ASPxGridView ID="gvDataDetailed" runat="server" OnHtmlRowCreated="gvDataDetailed_HtmlRowCreated"><Columns><dx:GridViewDataTextColumn FieldName="Employee_Code_Id" Caption="Employee Code" /><dx:GridViewDataTextColumn FieldName="EmployeeName" Caption="Employee Name" /><dx:GridViewDataTextColumn FieldName="D1" Caption="1" /><dx:GridViewDataTextColumn FieldName="D2" Caption="2" /><dx:GridViewDataTextColumn FieldName="D3" Caption="3" /><dx:GridViewDataTextColumn FieldName="D4" Caption="4" /><dx:GridViewDataTextColumn FieldName="D5" Caption="5" /><dx:GridViewDataTextColumn FieldName="D6" Caption="6" /><dx:GridViewDataTextColumn FieldName="D7" Caption="7" /><dx:GridViewDataTextColumn FieldName="D8" Caption="8" /><dx:GridViewDataTextColumn FieldName="D9" Caption="9" /><dx:GridViewDataTextColumn FieldName="D10" Caption="10" /><dx:GridViewDataTextColumn FieldName="D11" Caption="11" /><dx:GridViewDataTextColumn FieldName="D12" Caption="12" /><dx:GridViewDataTextColumn FieldName="D13" Caption="13" /><dx:GridViewDataTextColumn FieldName="D14" Caption="14" /><dx:GridViewDataTextColumn FieldName="D15" Caption="15" /><dx:GridViewDataTextColumn FieldName="D16" Caption="16" /><dx:GridViewDataTextColumn FieldName="D17" Caption="17" /><dx:GridViewDataTextColumn FieldName="D18" Caption="18" /><dx:GridViewDataTextColumn FieldName="D19" Caption="19" /><dx:GridViewDataTextColumn FieldName="D20" Caption="20" /><dx:GridViewDataTextColumn FieldName="D21" Caption="21" /><dx:GridViewDataTextColumn FieldName="D22" Caption="22" /><dx:GridViewDataTextColumn FieldName="D23" Caption="23" /><dx:GridViewDataTextColumn FieldName="D24" Caption="24" /><dx:GridViewDataTextColumn FieldName="D25" Caption="25" /><dx:GridViewDataTextColumn FieldName="D26" Caption="26" /><dx:GridViewDataTextColumn FieldName="D27" Caption="27" /><dx:GridViewDataTextColumn FieldName="D28" Caption="28" /><dx:GridViewDataTextColumn FieldName="D29" Caption="29" /><dx:GridViewDataTextColumn FieldName="D30" Caption="30" /><dx:GridViewDataTextColumn FieldName="D31" Caption="31" /><dx:GridViewDataTextColumn FieldName="Row" Caption="Row" /><dx:GridViewDataTextColumn FieldName="Total" Caption="Total" /></Columns></dx:ASPxGridView>
    <dx:ASPxGridViewExporter ID="ASPxGridViewExporter1" runat="server" GridViewID="gvData" />
    <dx:ASPxGridViewExporter ID="ASPxgve2" runat="server" GridViewID="gvDataDetailed" />
</asp:Content>

<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="TA_UI_Report_PayrollGridReport.aspx.cs" Inherits="Reports_TA_UI_Report_PayrollGridReport" MasterPageFile="~/App_Master/TimeCheck.master" %>
<asp:Content ID="Content1" ContentPlaceHolderID="BodyContentPH" runat="server">
    <script type="text/javascript">
        function MaxLengthh() { }
        function SetAlertMessages() { }
        function SetAlertCheckDate() { }
    </script>
    <asp:HiddenField ID="Hidden1" runat="server" />
    <asp:PlaceHolder ID="PlaceHolderMonthlyAttendance" runat="server"></asp:PlaceHolder>
    <asp:LinkButton ID="btnBack" runat="server" OnClick="btnBack_Click" />
    <asp:LinkButton ID="btnSave" runat="server" OnClick="btnSave_Click" />
    <asp:LinkButton ID="btn_View" runat="server" CommandName="View" OnClick="btn_View_Click" />
    <asp:LinkButton ID="lnkbtnGrid" runat="server" OnClick="lnkbtnGrid_Click" />
    <asp:LinkButton ID="btn_Export" runat="server" OnClick="btn_Export_Click" />
    <div id="conHeader" runat="server"></div>
    <asp:DropDownList ID="ddlDesignation" runat="server" AppendDataBoundItems="true"><asp:ListItem Value="0">All</asp:ListItem></asp:DropDownList>
    <asp:DropDownList ID="ddlEmpCatagory" runat="server" AppendDataBoundItems="true"><asp:ListItem Value="0">Select</asp:ListItem></asp:DropDownList>
    <asp:DropDownList ID="ddlEmpType" runat="server" AppendDataBoundItems="true"><asp:ListItem Value="0">Select</asp:ListItem></asp:DropDownList>
    <asp:DropDownList ID="ddlGender" runat="server" AppendDataBoundItems="true"><asp:ListItem Value="Both">Both</asp:ListItem><asp:ListItem Value="Male">Male</asp:ListItem><asp:ListItem Value="Female">Female</asp:ListItem></asp:DropDownList>
    <div id="divEmployeeDetails" runat="server"></div>
    <div id="divdateTime" runat="server"></div>
    <asp:GridView ID="gvData" runat="server" AutoGenerateColumns="false" AllowPaging="true" PageSize="50" OnPageIndexChanging="gvData_PageIndexChanging" OnRowCommand="gvData_RowCommand"><Columns><asp:BoundField DataField="Employee_Code_Id" HeaderText="Employee Code" /><asp:BoundField DataField="EmployeeName" HeaderText="Employee Name" /><asp:BoundField DataField="Calender_Days" HeaderText="Days" /><asp:BoundField DataField="Present_Days" HeaderText="Present" /><asp:BoundField DataField="Absent_Days" HeaderText="Absent" /><asp:BoundField DataField="Leave_Days" HeaderText="Leave" /><asp:BoundField DataField="LossofPay_Days" HeaderText="LOP" /><asp:BoundField DataField="TotalOTHrs" HeaderText="OT" /><asp:BoundField DataField="CostToCompany" HeaderText="CTC" /><asp:BoundField DataField="BasicSalary" HeaderText="Basic" /><asp:BoundField DataField="Dearness_Allowance" HeaderText="DA" /><asp:BoundField DataField="HouseRent_Allowance" HeaderText="HRA" /><asp:BoundField DataField="Medical_Allowance" HeaderText="Medical" /><asp:BoundField DataField="Children_Education_Allowance" HeaderText="CEA" /><asp:BoundField DataField="EarnedAmount" HeaderText="Earned" /><asp:TemplateField HeaderText="Other Allowance"><ItemTemplate><asp:TextBox ID="txtOtherAllowance" runat="server" Text='<%# Eval("OA") %>' AutoPostBack="true" OnTextChanged="txtOtherAllowance_TextChanged" /></ItemTemplate></asp:TemplateField><asp:BoundField DataField="ProvidentFund" HeaderText="PF" /><asp:BoundField DataField="ESI" HeaderText="ESI" /><asp:TemplateField HeaderText="Loan Due"><ItemTemplate><asp:TextBox ID="txtLoanDueAmount" runat="server" Text='<%# Eval("LoanDueAmount") %>' AutoPostBack="true" OnTextChanged="txtOtherAllowance_TextChanged" /></ItemTemplate></asp:TemplateField><asp:BoundField DataField="TDSAmount" HeaderText="TDS" /><asp:BoundField DataField="Professional_Tax" HeaderText="Prof. Tax" /><asp:TemplateField HeaderText="Total Deduction"><ItemTemplate><asp:Label ID="lbl_Totaldeduction" runat="server" Text='<%# Eval("TotalDeduction") %>' /></ItemTemplate></asp:TemplateField><asp:TemplateField HeaderText="Total Addition"><ItemTemplate><asp:Label ID="lbl_TotalAddition" runat="server" Text='<%# Eval("TotalAdditions") %>' /></ItemTemplate></asp:TemplateField><asp:BoundField DataField="NetSalary" HeaderText="Net Salary" /></Columns></asp:GridView>
    <asp:HiddenField ID="hdnReportFilters" runat="server" />
    <asp:Label ID="lblDateFilter" runat="server" />
    <asp:Label ID="lblDesignation" runat="server" />
    <asp:Label ID="lblEmpCategory" runat="server" />
    <asp:Label ID="lblEmpType" runat="server" />
    <asp:Label ID="lblEmployeeId" runat="server" />
    <asp:Label ID="lblEmployeeName" runat="server" />
    <asp:Label ID="lblFilter" runat="server" />
    <asp:Label ID="lblFrom" runat="server" />
    <asp:Label ID="lblGender" runat="server" />
    <asp:Label ID="lblPayrollGridReport" runat="server" />
    <asp:Label ID="lblTimePeriod" runat="server" />
    <asp:Label ID="lblTo" runat="server" />
    <asp:RadioButton ID="rbCustom" runat="server" GroupName="DateFilter" Checked="true" />
    <asp:RadioButton ID="rbThisMonth" runat="server" GroupName="DateFilter" />
    <asp:RadioButton ID="rbpreviousMonth" runat="server" GroupName="DateFilter" />
    <asp:RequiredFieldValidator ID="reqFromDate" runat="server" ControlToValidate="txtFromDate" EnableClientScript="false" />
    <asp:RequiredFieldValidator ID="reqToDate" runat="server" ControlToValidate="txtToDate" EnableClientScript="false" />
    <asp:SiteMapPath ID="site" runat="server" Visible="false" />
    <div id="trSave" runat="server"></div>
    <div id="trView" runat="server"></div>
    <asp:TextBox ID="txtEmployeeId" runat="server" />
    <asp:TextBox ID="txtEmployeeName" runat="server" />
    <asp:TextBox ID="txtFromDate" runat="server" />
    <asp:TextBox ID="txtToDate" runat="server" />
    <asp:CustomValidator ID="cvFromDate" runat="server" ControlToValidate="txtFromDate" OnServerValidate="ValidateFromDate" />
    <asp:CustomValidator ID="cvToDate" runat="server" ControlToValidate="txtToDate" OnServerValidate="ValidateToDate" />
    <asp:CustomValidator ID="cvCompareDate" runat="server" ControlToValidate="txtToDate" OnServerValidate="CompareDate" />
</asp:Content>

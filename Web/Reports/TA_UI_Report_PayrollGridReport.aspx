<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="TA_UI_Report_PayrollGridReport.aspx.cs" Inherits="Reports_TA_UI_Report_PayrollGridReport" MasterPageFile="~/App_Master/TimeCheck.master" %>
<asp:Content ID="Content1" ContentPlaceHolderID="BodyContentPH" runat="server">
    <script type="text/javascript">
        function MaxLengthh() { }
        function SetAlertMessages() { }
        function SetAlertCheckDate() { }
    </script>
    <asp:HiddenField ID="Hidden1" runat="server" />
    <asp:HiddenField ID="hdnReportFilters" runat="server" />
    <asp:SiteMapPath ID="site" runat="server" Visible="false" />
    <div id="conHeader" runat="server"><h3><asp:Label ID="lblPayrollGridReport" runat="server" /></h3></div>
    <asp:Label ID="lblFilter" runat="server" />
    <table>
        <tr><td colspan="2"><asp:PlaceHolder ID="PlaceHolderMonthlyAttendance" runat="server"></asp:PlaceHolder></td></tr>
        <tr><td colspan="2"><div id="divEmployeeDetails" runat="server"><table>
            <tr><td><asp:Label ID="lblEmployeeId" runat="server" /></td><td><asp:TextBox ID="txtEmployeeId" runat="server" /></td></tr>
            <tr><td><asp:Label ID="lblEmployeeName" runat="server" /></td><td><asp:TextBox ID="txtEmployeeName" runat="server" /></td></tr>
        </table></div></td></tr>
        <tr><td><asp:Label ID="lblDesignation" runat="server" /></td><td><asp:DropDownList ID="ddlDesignation" runat="server" AppendDataBoundItems="true"><asp:ListItem Value="0">All</asp:ListItem></asp:DropDownList></td></tr>
        <tr><td><asp:Label ID="lblGender" runat="server" /></td><td><asp:DropDownList ID="ddlGender" runat="server" AppendDataBoundItems="true"><asp:ListItem Value="Both">Both</asp:ListItem><asp:ListItem Value="Male">Male</asp:ListItem><asp:ListItem Value="Female">Female</asp:ListItem></asp:DropDownList></td></tr>
        <tr><td><asp:Label ID="lblEmpCategory" runat="server" /></td><td><asp:DropDownList ID="ddlEmpCatagory" runat="server" AppendDataBoundItems="true"><asp:ListItem Value="0">Select</asp:ListItem></asp:DropDownList></td></tr>
        <tr><td><asp:Label ID="lblEmpType" runat="server" /></td><td><asp:DropDownList ID="ddlEmpType" runat="server" AppendDataBoundItems="true"><asp:ListItem Value="0">Select</asp:ListItem></asp:DropDownList></td></tr>
        <tr><td colspan="2"><div id="divdateTime" runat="server"><table>
            <tr><td colspan="2"><asp:Label ID="lblTimePeriod" runat="server" /></td></tr>
            <tr><td><asp:Label ID="lblDateFilter" runat="server" /></td>
                <td><asp:RadioButton ID="rbCustom" runat="server" GroupName="DateFilter" Checked="true" />
                    <asp:RadioButton ID="rbThisMonth" runat="server" GroupName="DateFilter" />
                    <asp:RadioButton ID="rbpreviousMonth" runat="server" GroupName="DateFilter" /></td></tr>
            <tr><td><asp:Label ID="lblFrom" runat="server" /></td><td><asp:TextBox ID="txtFromDate" runat="server" /> <asp:RequiredFieldValidator ID="reqFromDate" runat="server" ControlToValidate="txtFromDate" EnableClientScript="false" /> <asp:CustomValidator ID="cvFromDate" runat="server" ControlToValidate="txtFromDate" OnServerValidate="ValidateFromDate" /></td></tr>
            <tr><td><asp:Label ID="lblTo" runat="server" /></td><td><asp:TextBox ID="txtToDate" runat="server" /> <asp:RequiredFieldValidator ID="reqToDate" runat="server" ControlToValidate="txtToDate" EnableClientScript="false" /> <asp:CustomValidator ID="cvToDate" runat="server" ControlToValidate="txtToDate" OnServerValidate="ValidateToDate" /> <asp:CustomValidator ID="cvCompareDate" runat="server" ControlToValidate="txtToDate" OnServerValidate="CompareDate" /></td></tr>
        </table></div></td></tr>
        <tr><td colspan="2"><div id="trView" runat="server">
            <asp:LinkButton ID="btn_View" runat="server" CommandName="View" OnClick="btn_View_Click" />
            <asp:LinkButton ID="lnkbtnGrid" runat="server" OnClick="lnkbtnGrid_Click" Text="Grid" />
            <asp:LinkButton ID="btn_Export" runat="server" OnClick="btn_Export_Click" Text="Export to Excel" />
        </div></td></tr>
        <tr><td colspan="2"><div id="trSave" runat="server">
            <asp:LinkButton ID="btnSave" runat="server" OnClick="btnSave_Click" />
            <asp:LinkButton ID="btnBack" runat="server" OnClick="btnBack_Click" />
        </div></td></tr>
    </table>
    <asp:GridView ID="gvData" runat="server" AutoGenerateColumns="false" AllowPaging="true" PageSize="50" OnPageIndexChanging="gvData_PageIndexChanging" OnRowCommand="gvData_RowCommand"><Columns><asp:BoundField DataField="Employee_Code_Id" HeaderText="Employee Code" /><asp:BoundField DataField="EmployeeName" HeaderText="Employee Name" /><asp:BoundField DataField="Calender_Days" HeaderText="Days" /><asp:BoundField DataField="Present_Days" HeaderText="Present" /><asp:BoundField DataField="Absent_Days" HeaderText="Absent" /><asp:BoundField DataField="Leave_Days" HeaderText="Leave" /><asp:BoundField DataField="LossofPay_Days" HeaderText="LOP" /><asp:BoundField DataField="TotalOTHrs" HeaderText="OT" /><asp:BoundField DataField="CostToCompany" HeaderText="CTC" /><asp:BoundField DataField="BasicSalary" HeaderText="Basic" /><asp:BoundField DataField="Dearness_Allowance" HeaderText="DA" /><asp:BoundField DataField="HouseRent_Allowance" HeaderText="HRA" /><asp:BoundField DataField="Medical_Allowance" HeaderText="Medical" /><asp:BoundField DataField="Children_Education_Allowance" HeaderText="CEA" /><asp:BoundField DataField="EarnedAmount" HeaderText="Earned" /><asp:TemplateField HeaderText="Other Allowance"><ItemTemplate><asp:TextBox ID="txtOtherAllowance" runat="server" Text='<%# Eval("OA") %>' AutoPostBack="true" OnTextChanged="txtOtherAllowance_TextChanged" /></ItemTemplate></asp:TemplateField><asp:BoundField DataField="ProvidentFund" HeaderText="PF" /><asp:BoundField DataField="ESI" HeaderText="ESI" /><asp:TemplateField HeaderText="Loan Due"><ItemTemplate><asp:TextBox ID="txtLoanDueAmount" runat="server" Text='<%# Eval("LoanDueAmount") %>' AutoPostBack="true" OnTextChanged="txtOtherAllowance_TextChanged" /></ItemTemplate></asp:TemplateField><asp:BoundField DataField="TDSAmount" HeaderText="TDS" /><asp:BoundField DataField="Professional_Tax" HeaderText="Prof. Tax" /><asp:TemplateField HeaderText="Total Deduction"><ItemTemplate><asp:Label ID="lbl_Totaldeduction" runat="server" Text='<%# Eval("TotalDeduction") %>' /></ItemTemplate></asp:TemplateField><asp:TemplateField HeaderText="Total Addition"><ItemTemplate><asp:Label ID="lbl_TotalAddition" runat="server" Text='<%# Eval("TotalAdditions") %>' /></ItemTemplate></asp:TemplateField><asp:BoundField DataField="NetSalary" HeaderText="Net Salary" /></Columns></asp:GridView>
</asp:Content>

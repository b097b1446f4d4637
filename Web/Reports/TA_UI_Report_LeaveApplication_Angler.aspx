<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="TA_UI_Report_LeaveApplication_Angler.aspx.cs" Inherits="Reports_TA_UI_Report_LeaveApplication_Angler" MasterPageFile="~/App_Master/TimeCheck.master" %>
<asp:Content ID="Content1" ContentPlaceHolderID="BodyContentPH" runat="server">
    <script type="text/javascript">
        function MaxLengthh() { }
        function SetAlertMessages() { }
        function SetAlertCheckDate() { }
    </script>
    <asp:HiddenField ID="Hidden1" runat="server" />
    <asp:SiteMapPath ID="site" runat="server" Visible="false" />
    <h3><asp:Label ID="lblLeaveReport" runat="server" /></h3>
    <table>
        <tr><td colspan="2"><asp:PlaceHolder ID="PlaceHolderLeaveApplication" runat="server"></asp:PlaceHolder></td></tr>
        <tr><td colspan="2"><div id="divEmployeeDetails" runat="server"><table>
            <tr><td><asp:Label ID="lblEmployeeId" runat="server" /></td><td><asp:TextBox ID="txtEmployeeId" runat="server" /></td></tr>
            <tr><td><asp:Label ID="lblEmployeeName" runat="server" /></td><td><asp:TextBox ID="txtEmployeeName" runat="server" /></td></tr>
        </table></div></td></tr>
        <tr><td><asp:Label ID="lblEmpSwipe" runat="server" /></td><td><asp:TextBox ID="txtSwipeCard" runat="server" /></td></tr>
        <tr><td><asp:Label ID="lblDesignation" runat="server" /></td><td><asp:DropDownList ID="ddlDesignation" runat="server" AppendDataBoundItems="true"><asp:ListItem Value="0">All</asp:ListItem></asp:DropDownList></td></tr>
        <tr><td><asp:Label ID="lblGender" runat="server" /></td><td><asp:DropDownList ID="ddlGender" runat="server" AppendDataBoundItems="true"><asp:ListItem Value="Both">Both</asp:ListItem><asp:ListItem Value="Male">Male</asp:ListItem><asp:ListItem Value="Female">Female</asp:ListItem></asp:DropDownList></td></tr>
        <tr><td><asp:Label ID="lblEmpCategory" runat="server" /></td><td><asp:DropDownList ID="ddlEmpCatagory" runat="server" AppendDataBoundItems="true"><asp:ListItem Value="0">Select</asp:ListItem></asp:DropDownList></td></tr>
        <tr><td><asp:Label ID="lblEmpType" runat="server" /></td><td><asp:DropDownList ID="ddlEmpType" runat="server" AppendDataBoundItems="true"><asp:ListItem Value="0">Select</asp:ListItem></asp:DropDownList></td></tr>
        <tr><td><asp:Label ID="lblLeaveType" runat="server" /></td><td><asp:DropDownList ID="ddlLeaveType" runat="server" AppendDataBoundItems="true"></asp:DropDownList></td></tr>
        <tr><td></td><td><asp:RadioButton ID="rdoall" runat="server" GroupName="Planned" Checked="true" Text="All" /><asp:RadioButton ID="rdoUnplanned" runat="server" GroupName="Planned" Text="Unplanned" /></td></tr>
        <tr><td><asp:Label ID="lblStatus" runat="server" /></td>
            <td><asp:DropDownList ID="ddlLeaveStatus" runat="server" AppendDataBoundItems="true"><asp:ListItem Value="All">All</asp:ListItem><asp:ListItem Value="Approved">Approved</asp:ListItem><asp:ListItem Value="Forwarded">Forwarded</asp:ListItem><asp:ListItem Value="Pending">Pending</asp:ListItem><asp:ListItem Value="Rejected">Rejected</asp:ListItem></asp:DropDownList>
                <div id="ckStatus" runat="server">
                    <asp:CheckBox ID="cbAll" runat="server" />
                    <asp:CheckBox ID="CbApproved" runat="server" />
                    <asp:CheckBox ID="CBForwarded" runat="server" />
                    <asp:CheckBox ID="CBPending" runat="server" />
                    <asp:CheckBox ID="CBRejected" runat="server" />
                    <asp:CheckBox ID="CBResend" runat="server" />
                    <asp:CheckBox ID="CBReply" runat="server" />
                    <asp:CheckBox ID="CBCanceled" runat="server" />
                </div></td></tr>
        <tr><td><asp:Label ID="lblReportType" runat="server" /></td>
            <td><asp:RadioButton ID="rbtnDetails" runat="server" GroupName="LeaveReportType" Checked="true" />
                <asp:RadioButton ID="rbtnSummary" runat="server" GroupName="LeaveReportType" /></td></tr>
        <tr><td colspan="2"><div id="divReportType" runat="server"><asp:RadioButton ID="rbtNormalReport" runat="server" Checked="true" Text="Normal Report" /></div></td></tr>
        <tr><td colspan="2"><div id="trTime" runat="server"><table>
            <tr><td colspan="2"><asp:Label ID="lblTimePeriod" runat="server" /></td></tr>
            <tr><td><asp:Label ID="lblFrom" runat="server" /></td><td><asp:TextBox ID="txtFromDate" runat="server" />
                <asp:RequiredFieldValidator ID="reqFromDate" runat="server" ControlToValidate="txtFromDate" EnableClientScript="false" />
                <asp:CustomValidator ID="cvFromDate" runat="server" ControlToValidate="txtFromDate" OnServerValidate="ValidateFromDate" /></td></tr>
            <tr><td><asp:Label ID="lblTo" runat="server" /></td><td><asp:TextBox ID="txtToDate" runat="server" />
                <asp:RequiredFieldValidator ID="reqToDate" runat="server" ControlToValidate="txtToDate" EnableClientScript="false" />
                <asp:CustomValidator ID="cvToDate" runat="server" ControlToValidate="txtToDate" OnServerValidate="ValidateToDate" />
                <asp:CustomValidator ID="cvCompareDate" runat="server" ControlToValidate="txtToDate" OnServerValidate="CompareDate" /></td></tr>
        </table></div></td></tr>
        <tr><td colspan="2"><asp:LinkButton ID="btn_View" runat="server" CommandName="View" OnClick="btn_View_Click" /></td></tr>
    </table>
</asp:Content>

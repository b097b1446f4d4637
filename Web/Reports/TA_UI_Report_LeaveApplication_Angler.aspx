<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="TA_UI_Report_LeaveApplication_Angler.aspx.cs" Inherits="Reports_TA_UI_Report_LeaveApplication_Angler" MasterPageFile="~/App_Master/TimeCheck.master" %>
<asp:Content ID="Content1" ContentPlaceHolderID="BodyContentPH" runat="server">
    <script type="text/javascript">
        function MaxLengthh() { }
        function SetAlertMessages() { }
        function SetAlertCheckDate() { }
    </script>
    <asp:CheckBox ID="CBCanceled" runat="server" />
    <asp:CheckBox ID="CBForwarded" runat="server" />
    <asp:CheckBox ID="CBPending" runat="server" />
    <asp:CheckBox ID="CBRejected" runat="server" />
    <asp:CheckBox ID="CBReply" runat="server" />
    <asp:CheckBox ID="CBResend" runat="server" />
    <asp:CheckBox ID="CbApproved" runat="server" />
    <asp:HiddenField ID="Hidden1" runat="server" />
    <asp:PlaceHolder ID="PlaceHolderLeaveApplication" runat="server"></asp:PlaceHolder>
    <asp:LinkButton ID="btn_View" runat="server" CommandName="View" OnClick="btn_View_Click" />
    <asp:CheckBox ID="cbAll" runat="server" />
    <div id="ckStatus" runat="server"></div>
    <asp:DropDownList ID="ddlDesignation" runat="server" AppendDataBoundItems="true"><asp:ListItem Value="0">All</asp:ListItem></asp:DropDownList>
    <asp:DropDownList ID="ddlEmpCatagory" runat="server" AppendDataBoundItems="true"><asp:ListItem Value="0">Select</asp:ListItem></asp:DropDownList>
    <asp:DropDownList ID="ddlEmpType" runat="server" AppendDataBoundItems="true"><asp:ListItem Value="0">Select</asp:ListItem></asp:DropDownList>
    <asp:DropDownList ID="ddlGender" runat="server" AppendDataBoundItems="true"><asp:ListItem Value="Both">Both</asp:ListItem><asp:ListItem Value="Male">Male</asp:ListItem><asp:ListItem Value="Female">Female</asp:ListItem></asp:DropDownList>
    <asp:DropDownList ID="ddlLeaveStatus" runat="server" AppendDataBoundItems="true"><asp:ListItem Value="All">All</asp:ListItem><asp:ListItem Value="Approved">Approved</asp:ListItem><asp:ListItem Value="Forwarded">Forwarded</asp:ListItem><asp:ListItem Value="Pending">Pending</asp:ListItem><asp:ListItem Value="Rejected">Rejected</asp:ListItem></asp:DropDownList>
    <asp:DropDownList ID="ddlLeaveType" runat="server" AppendDataBoundItems="true"></asp:DropDownList>
    <div id="divEmployeeDetails" runat="server"></div>
    <div id="divReportType" runat="server"></div>
    <asp:Label ID="lblDesignation" runat="server" />
    <asp:Label ID="lblEmpCategory" runat="server" />
    <asp:Label ID="lblEmpSwipe" runat="server" />
    <asp:Label ID="lblEmpType" runat="server" />
    <asp:Label ID="lblEmployeeId" runat="server" />
    <asp:Label ID="lblEmployeeName" runat="server" />
    <asp:Label ID="lblFrom" runat="server" />
    <asp:Label ID="lblGender" runat="server" />
    <asp:Label ID="lblLeaveReport" runat="server" />
    <asp:Label ID="lblLeaveType" runat="server" />
    <asp:Label ID="lblReportType" runat="server" />
    <asp:Label ID="lblStatus" runat="server" />
    <asp:Label ID="lblTimePeriod" runat="server" />
    <asp:Label ID="lblTo" runat="server" />
    <asp:RadioButton ID="rbtNormalReport" runat="server" Checked="true" />
    <asp:RadioButton ID="rbtnDetails" runat="server" GroupName="LeaveReportType" Checked="true" />
    <asp:RadioButton ID="rbtnSummary" runat="server" GroupName="LeaveReportType" />
    <asp:RadioButton ID="rdoall" runat="server" GroupName="Planned" Checked="true" /><asp:RadioButton ID="rdoUnplanned" runat="server" GroupName="Planned" />
    <asp:RequiredFieldValidator ID="reqFromDate" runat="server" ControlToValidate="txtFromDate" EnableClientScript="false" />
    <asp:RequiredFieldValidator ID="reqToDate" runat="server" ControlToValidate="txtToDate" EnableClientScript="false" />
    <asp:SiteMapPath ID="site" runat="server" Visible="false" />
    <div id="trTime" runat="server"></div>
    <asp:TextBox ID="txtEmployeeId" runat="server" />
    <asp:TextBox ID="txtEmployeeName" runat="server" />
    <asp:TextBox ID="txtFromDate" runat="server" />
    <asp:TextBox ID="txtSwipeCard" runat="server" />
    <asp:TextBox ID="txtToDate" runat="server" />
    <asp:CustomValidator ID="cvFromDate" runat="server" ControlToValidate="txtFromDate" OnServerValidate="ValidateFromDate" />
    <asp:CustomValidator ID="cvToDate" runat="server" ControlToValidate="txtToDate" OnServerValidate="ValidateToDate" />
    <asp:CustomValidator ID="cvCompareDate" runat="server" ControlToValidate="txtToDate" OnServerValidate="CompareDate" />
</asp:Content>

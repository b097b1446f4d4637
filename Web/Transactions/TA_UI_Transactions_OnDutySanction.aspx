<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="TA_UI_Transactions_OnDutySanction.aspx.cs" Inherits="Transactions_TA_UI_Transactions_OnDutySanction" MasterPageFile="~/App_Master/TimeCheck.master" %>
<%@ Register Assembly="AjaxControlToolkit" Namespace="AjaxControlToolkit" TagPrefix="ajaxToolkit" %>
<%@ Register Src="~/UserControls/TA_uc_OrgLevelFilter_Updated.ascx" TagName="OrgLevelFilter" TagPrefix="uc" %>
<asp:Content ID="Content1" ContentPlaceHolderID="BodyContentPH" runat="server">
    <script type="text/javascript">
        function MaxLengthh() { }
        function SetAlertMessages() { }
        function SetAlertCheckDate() { }
    </script>
    <h3><asp:Label ID="lbl_Header" runat="server" /></h3>
    <asp:SiteMapPath ID="site" runat="server" />
    <asp:Label ID="lblFilter" runat="server" />
    <uc:OrgLevelFilter ID="TA_UC_Organisation" runat="server" />
    <asp:HiddenField ID="Hidden1" runat="server" />
    <input type="hidden" id="hdnManualEntryApprovalStatus" runat="server" />
    <asp:Label ID="lbl_IndicatesMandatoryFields" runat="server" />
    <asp:Label ID="lblEmpSwipe" runat="server" /> <asp:TextBox ID="txtSwipeCard" runat="server" />
    <ajaxToolkit:AutoCompleteExtender ID="acSwipeCardNo" runat="server" TargetControlID="txtSwipeCard" />
    <asp:Label ID="lblEmployeeName" runat="server" /> <asp:TextBox ID="txtEmployeeName" runat="server" />
    <ajaxToolkit:AutoCompleteExtender ID="acEmpName" runat="server" TargetControlID="txtEmployeeName" />
    <asp:Label ID="lblEmployeeId" runat="server" /> <asp:TextBox ID="txtEmployeeId" runat="server" />
    <ajaxToolkit:AutoCompleteExtender ID="acEmployeeId" runat="server" TargetControlID="txtEmployeeId" />
    <asp:Label ID="lblEmpCategory" runat="server" />
    <asp:DropDownList ID="ddlEmpCatagory" runat="server" AppendDataBoundItems="true"><asp:ListItem Value="0" Text="Select" /></asp:DropDownList>
    <asp:Label ID="lblEmpType" runat="server" />
    <asp:DropDownList ID="ddlEmpType" runat="server" AppendDataBoundItems="true"><asp:ListItem Value="0" Text="Select" /></asp:DropDownList>
    <asp:Label ID="lbl_From" runat="server" /> <asp:TextBox ID="txtFromDate" runat="server" />
    <asp:Label ID="lbl_To" runat="server" /> <asp:TextBox ID="txtToDate" runat="server" />
    <asp:CustomValidator ID="cus_ComDate" runat="server" ControlToValidate="txtToDate" OnServerValidate="CompareDate" Display="Dynamic" />
    <asp:Label ID="lbl_Status" runat="server" />
    <asp:DropDownList ID="ddlStatus" runat="server">
        <asp:ListItem Value="All" Text="All" /><asp:ListItem Value="Approved" Text="Approved" /><asp:ListItem Value="Forwarded" Text="Forwarded" />
        <asp:ListItem Value="Pending" Text="Pending" /><asp:ListItem Value="Rejected" Text="Rejected" />
    </asp:DropDownList>
    <asp:CheckBox ID="cbAll" runat="server" /> <asp:CheckBox ID="CbApproved" runat="server" /> <asp:CheckBox ID="CBForwarded" runat="server" />
    <asp:CheckBox ID="CBPending" runat="server" /> <asp:CheckBox ID="CBRejected" runat="server" /> <asp:CheckBox ID="CBResend" runat="server" Text="Resend" />
    <asp:CheckBox ID="CBReply" runat="server" Text="Reply" />
    <asp:LinkButton ID="btn_View" runat="server" OnClick="btn_View_Click" />
</asp:Content>

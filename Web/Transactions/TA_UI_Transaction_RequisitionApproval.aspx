<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="TA_UI_Transaction_RequisitionApproval.aspx.cs" Inherits="Transactions_TA_UI_Transaction_RequisitionApproval" MasterPageFile="~/App_Master/TimeCheck.master" %>
<%@ Register Src="~/UserControls/TA_uc_OrgLevelFilter_Updated.ascx" TagName="OrgLevelFilter" TagPrefix="uc" %>
<%@ Register Assembly="AjaxControlToolkit" Namespace="AjaxControlToolkit" TagPrefix="ajaxToolkit" %>
<asp:Content ID="Content1" ContentPlaceHolderID="BodyContentPH" runat="server">
    <script type="text/javascript">
        // The page's alert texts, set on each load.
        var approvalAlerts = [];
        function SetAlertMessages() { approvalAlerts = arguments; }
        function SetAlertCheckDate() { }
        function MaxLengthh() { }
    </script>
    <asp:SiteMapPath ID="site" runat="server" Visible="false" />
    <h3><asp:Label ID="lbl_Header" runat="server" /></h3>
    <asp:Label ID="lblFilter" runat="server" /> <asp:Label ID="lbl_IndicatesMandatoryFields" runat="server" />
    <uc:OrgLevelFilter ID="TA_UC_Organisation" runat="server" />
    <asp:HiddenField ID="Hidden1" runat="server" />
    <div id="divEmployeeDetails" runat="server">
        <table>
            <tr><td><asp:Label ID="lblEmpSwipe" runat="server" /></td><td><asp:TextBox ID="txtSwipeCard" runat="server" />
                    <ajaxToolkit:AutoCompleteExtender ID="acSwipeCardNo" runat="server" TargetControlID="txtSwipeCard" /></td>
                <td><asp:Label ID="lblEmployeeName" runat="server" /></td><td><asp:TextBox ID="txtEmployeeName" runat="server" />
                    <ajaxToolkit:AutoCompleteExtender ID="acEmpName" runat="server" TargetControlID="txtEmployeeName" /></td>
                <td><asp:Label ID="lblEmployeeId" runat="server" /></td><td><asp:TextBox ID="txtEmployeeId" runat="server" />
                    <ajaxToolkit:AutoCompleteExtender ID="acEmployeeId" runat="server" TargetControlID="txtEmployeeId" /></td></tr>
            <tr><td><asp:Label ID="lblEmpCategory" runat="server" /></td>
                <td><asp:DropDownList ID="ddlEmpCatagory" runat="server" AppendDataBoundItems="true"><asp:ListItem Value="0" /></asp:DropDownList></td>
                <td><asp:Label ID="lblEmpType" runat="server" /></td>
                <td><asp:DropDownList ID="ddlEmpType" runat="server" AppendDataBoundItems="true"><asp:ListItem Value="0" /></asp:DropDownList></td></tr>
            <tr><td><asp:Label ID="lbl_From" runat="server" /></td><td><asp:TextBox ID="txtFromDate" runat="server" />
                    <asp:CustomValidator ID="cus_FromDate" runat="server" ControlToValidate="txtFromDate" OnServerValidate="ValidateFromDate" Display="Dynamic" /></td>
                <td><asp:Label ID="lbl_To" runat="server" /></td><td><asp:TextBox ID="txtToDate" runat="server" />
                    <asp:CustomValidator ID="cus_ToDate" runat="server" ControlToValidate="txtToDate" OnServerValidate="ValidateToDate" Display="Dynamic" />
                    <asp:CustomValidator ID="cus_ComDate" runat="server" ControlToValidate="txtToDate" OnServerValidate="CompareDate" Display="Dynamic" /></td>
                <td><asp:Label ID="lbl_Status" runat="server" /></td>
                <td><asp:DropDownList ID="ddlStatus" runat="server">
                    <asp:ListItem Value="All" /><asp:ListItem Value="Approved" /><asp:ListItem Value="Forwarded" /><asp:ListItem Value="Pending" /><asp:ListItem Value="Rejected" />
                </asp:DropDownList></td></tr>
        </table>
    </div>
    <asp:LinkButton ID="btn_View" runat="server" OnClick="btn_View_Click" />
    <input type="hidden" id="hdnManualEntryApprovalStatus" runat="server" />
    <div style="display:none"><iframe id="iframePopup" runat="server"></iframe></div>
</asp:Content>

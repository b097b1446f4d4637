<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="TA_UI_Report_OverTimeWithAmount.aspx.cs" Inherits="Reports_TA_UI_Report_OverTimeWithAmount" MasterPageFile="~/App_Master/TimeCheck.master" %>
<asp:Content ID="Content1" ContentPlaceHolderID="BodyContentPH" runat="server">
    <script type="text/javascript">
        function MaxLengthh() { }
        function SetAlertMessages() { }
        function SetAlertCheckDate() { }
    </script>
    <asp:HiddenField ID="Hidden1" runat="server" />
    <h3><asp:Label ID="lblOverTimeReport" runat="server" /></h3>
    <table>
        <tr><td><asp:Label ID="lblShift" runat="server" /></td><td><asp:DropDownList ID="ddlShift" runat="server" AppendDataBoundItems="true" />
            <asp:RequiredFieldValidator ID="RequiredFieldValidator1" runat="server" ControlToValidate="ddlShift" EnableClientScript="false" /></td></tr>
        <asp:PlaceHolder ID="PlaceHolderOverTime" runat="server">
        <tbody id="divEmployeeDetails" runat="server">
            <tr><td><asp:Label ID="lblEmployeeId" runat="server" /></td><td><asp:TextBox ID="txtEmployeeId" runat="server" /></td>
                <td><asp:Label ID="lblEmployeeName" runat="server" /></td><td><asp:TextBox ID="txtEmployeeName" runat="server" /></td></tr>
            <tr><td><asp:Label ID="lblEmpCategory" runat="server" /></td><td><asp:DropDownList ID="ddlEmpCatagory" runat="server" AppendDataBoundItems="true"><asp:ListItem Value="0">Select</asp:ListItem></asp:DropDownList></td>
                <td><asp:Label ID="lblEmpType" runat="server" /></td><td><asp:DropDownList ID="ddlEmpType" runat="server" AppendDataBoundItems="true"><asp:ListItem Value="0">Select</asp:ListItem></asp:DropDownList></td></tr>
            <tr><td><asp:Label ID="lblDesignation" runat="server" /></td><td><asp:DropDownList ID="ddlDesignation" runat="server" AppendDataBoundItems="true"><asp:ListItem Value="0">All</asp:ListItem></asp:DropDownList></td>
                <td><asp:Label ID="lblGender" runat="server" /></td><td><asp:DropDownList ID="ddlGender" runat="server"><asp:ListItem Value="Both">Both</asp:ListItem><asp:ListItem Value="Male">Male</asp:ListItem><asp:ListItem Value="Female">Female</asp:ListItem></asp:DropDownList></td></tr>
        </tbody>
        </asp:PlaceHolder>
        <tr><td><asp:Label ID="lblEmpSwipe" runat="server" /></td><td><asp:TextBox ID="txtSwipeCard" runat="server" /></td></tr>
        <tr id="trStatus" runat="server"><td><asp:Label ID="lblStatus" runat="server" /></td><td><asp:DropDownList ID="ddlOTStatus" runat="server">
            <asp:ListItem Value="All">All</asp:ListItem><asp:ListItem Value="Approved">Approved</asp:ListItem><asp:ListItem Value="Forwarded">Forwarded</asp:ListItem>
            <asp:ListItem Value="Pending">Pending</asp:ListItem><asp:ListItem Value="Rejected">Rejected</asp:ListItem></asp:DropDownList></td></tr>
        <tr><td><asp:RadioButton ID="rbtnDetails" runat="server" GroupName="OTType" Checked="true" Text="Details" /></td>
            <td><asp:RadioButton ID="rbtnSummary" runat="server" GroupName="OTType" Text="Summary" /></td></tr>
        <tr><td colspan="4"><asp:Label ID="lblTimePeriod" runat="server" /></td></tr>
        <tr><td><asp:Label ID="lblFrom" runat="server" /></td><td><asp:TextBox ID="txtFromDate" runat="server" />
                <asp:RequiredFieldValidator ID="reqFromDate" runat="server" ControlToValidate="txtFromDate" EnableClientScript="false" />
                <asp:CustomValidator ID="cvFromDate" runat="server" ControlToValidate="txtFromDate" OnServerValidate="ValidateFromDate" /></td>
            <td><asp:Label ID="lblTo" runat="server" /></td><td><asp:TextBox ID="txtToDate" runat="server" />
                <asp:RequiredFieldValidator ID="reqToDate" runat="server" ControlToValidate="txtToDate" EnableClientScript="false" />
                <asp:CustomValidator ID="cvToDate" runat="server" ControlToValidate="txtToDate" OnServerValidate="ValidateToDate" />
                <asp:CustomValidator ID="cvCompareDate" runat="server" ControlToValidate="txtToDate" OnServerValidate="CompareDate" /></td></tr>
    </table>
    <asp:LinkButton ID="btn_View" runat="server" OnClick="btn_View_Click" />
</asp:Content>

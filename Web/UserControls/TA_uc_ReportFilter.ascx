<%@ Control Language="C#" AutoEventWireup="true" CodeBehind="TA_uc_ReportFilter.ascx.cs" Inherits="UserControls_TA_uc_ReportFilter" %>
<%-- Report filter: organisation levels (rows added to pnlLevel by the code), employee criteria and the date range. --%>
<asp:HiddenField ID="Hidden1" runat="server" />
<table class="reportFilter">
    <asp:PlaceHolder ID="pnlLevel" runat="server"></asp:PlaceHolder>
    <tr id="trEmployeenameId" runat="server">
        <td class="td"><asp:Label ID="lblEmployeeName" runat="server"></asp:Label></td>
        <td class="td"><asp:TextBox ID="txtEmployeeName" runat="server" CssClass="txtbox" MaxLength="100"></asp:TextBox></td>
        <td class="td"><asp:Label ID="lblEmployeeId" runat="server"></asp:Label></td>
        <td class="td"><asp:TextBox ID="txtEmployeeId" runat="server" CssClass="txtbox" MaxLength="50"></asp:TextBox></td>
    </tr>
    <tr id="trEmployeeCategoryType" runat="server">
        <td class="td"><asp:Label ID="lblEmpCategory" runat="server"></asp:Label></td>
        <td class="td">
            <asp:DropDownList ID="ddlEmpCatagory" runat="server" CssClass="dlist" AppendDataBoundItems="true">
                <asp:ListItem Value="0">Select</asp:ListItem>
            </asp:DropDownList>
        </td>
        <td class="td"><asp:Label ID="lblEmpType" runat="server"></asp:Label></td>
        <td class="td">
            <asp:DropDownList ID="ddlEmpType" runat="server" CssClass="dlist" AppendDataBoundItems="true">
                <asp:ListItem Value="0">Select</asp:ListItem>
            </asp:DropDownList>
        </td>
    </tr>
    <tr id="trEmployeeDesGender" runat="server">
        <td class="td"><asp:Label ID="lblDesignation" runat="server"></asp:Label></td>
        <td class="td">
            <asp:DropDownList ID="ddlDesignation" runat="server" CssClass="dlist" AppendDataBoundItems="true">
                <asp:ListItem Value="0">All</asp:ListItem>
            </asp:DropDownList>
        </td>
        <td class="td"><asp:Label ID="lblGender" runat="server"></asp:Label></td>
        <td class="td">
            <asp:DropDownList ID="ddlGender" runat="server" CssClass="dlist">
                <asp:ListItem Value="Both">Both</asp:ListItem>
                <asp:ListItem Value="Male">Male</asp:ListItem>
                <asp:ListItem Value="Female">Female</asp:ListItem>
            </asp:DropDownList>
        </td>
    </tr>
    <tr>
        <td class="td"><asp:Label ID="lblEmpSwipe" runat="server"></asp:Label></td>
        <td class="td"><asp:TextBox ID="txtSwipeCard" runat="server" CssClass="txtbox" MaxLength="50"></asp:TextBox></td>
        <td class="td"></td>
        <td class="td"></td>
    </tr>
    <tr>
        <td class="td"><asp:Label ID="lblFrom" runat="server"></asp:Label></td>
        <td class="td">
            <asp:TextBox ID="txtFromDate" runat="server" CssClass="txtbox"></asp:TextBox>
            <asp:RequiredFieldValidator ID="reqFromDate" runat="server" ControlToValidate="txtFromDate" Display="None"></asp:RequiredFieldValidator>
            <asp:CustomValidator ID="cus_FromDate" runat="server" ControlToValidate="txtFromDate" Display="None" OnServerValidate="ValidateFromDate"></asp:CustomValidator>
        </td>
        <td class="td"><asp:Label ID="lblTo" runat="server"></asp:Label></td>
        <td class="td">
            <asp:TextBox ID="txtToDate" runat="server" CssClass="txtbox"></asp:TextBox>
            <asp:RequiredFieldValidator ID="reqToDate" runat="server" ControlToValidate="txtToDate" Display="None"></asp:RequiredFieldValidator>
            <asp:CustomValidator ID="cus_ToDate" runat="server" ControlToValidate="txtToDate" Display="None" OnServerValidate="ValidateToDate"></asp:CustomValidator>
            <asp:CustomValidator ID="cus_ComToDate" runat="server" ControlToValidate="txtToDate" Display="None" OnServerValidate="CompareDate"></asp:CustomValidator>
        </td>
    </tr>
</table>

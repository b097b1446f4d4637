<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="TA_UI_Report_TotalHoursList.aspx.cs" Inherits="Reports_TA_UI_Report_TotalHoursList" MasterPageFile="~/App_Master/TimeCheck.master" %>
<asp:Content ID="Content1" ContentPlaceHolderID="BodyContentPH" runat="server">
    <asp:HiddenField ID="Hidden1" runat="server" />
    <table>
        <asp:PlaceHolder ID="PlaceHolderEmployees" runat="server">
        <tbody id="divEmployeeDetails" runat="server">
            <tr><td>Employee Id</td><td><asp:TextBox ID="txtEmpId" runat="server" /></td>
                <td>Employee Name</td><td><asp:TextBox ID="txtEmployeeName" runat="server" /></td></tr>
            <tr><td><asp:Label ID="lblEmpCategory" runat="server" /></td><td><asp:DropDownList ID="ddlEmpCatagory" runat="server" AppendDataBoundItems="true"><asp:ListItem Value="0">Select</asp:ListItem></asp:DropDownList></td>
                <td><asp:Label ID="lblEmpType" runat="server" /></td><td><asp:DropDownList ID="ddlEmpType" runat="server" AppendDataBoundItems="true"><asp:ListItem Value="0">Select</asp:ListItem></asp:DropDownList></td></tr>
            <tr><td><asp:Label ID="lblDesignation" runat="server" /></td><td><asp:DropDownList ID="ddlDesignation" runat="server" AppendDataBoundItems="true"><asp:ListItem Value="0">All</asp:ListItem></asp:DropDownList></td>
                <td><asp:Label ID="lblGender" runat="server" /></td><td><asp:DropDownList ID="ddlGender" runat="server"><asp:ListItem Value="Both">Both</asp:ListItem><asp:ListItem Value="Male">Male</asp:ListItem><asp:ListItem Value="Female">Female</asp:ListItem></asp:DropDownList></td></tr>
        </tbody>
        </asp:PlaceHolder>
        <tr><td>Minimum work hours</td><td><asp:TextBox ID="txtMinWorkHours" runat="server" /></td>
            <td><asp:RadioButton ID="rbtnTotalLate" runat="server" GroupName="Late" Checked="true" Text="Total late" /></td>
            <td><asp:RadioButton ID="rbtnBreakLate" runat="server" GroupName="Late" Text="Break late" /></td></tr>
        <tr><td><asp:RadioButton ID="rbtnSummaryReport" runat="server" GroupName="Rpt" Checked="true" Text="Summary" /></td>
            <td><asp:RadioButton ID="rbtnDetailedReport" runat="server" GroupName="Rpt" Text="Detailed" /></td></tr>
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

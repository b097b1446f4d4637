<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="TA_UI_Report_EmployeeSchedule.aspx.cs" Inherits="Reports_TA_UI_Report_EmployeeSchedule" MasterPageFile="~/App_Master/TimeCheck.master" %>
<asp:Content ID="Content1" ContentPlaceHolderID="BodyContentPH" runat="server">
    <table>
        <tr><td>Employee Name</td><td><asp:TextBox ID="txtEmployeeName" runat="server" /></td></tr>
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

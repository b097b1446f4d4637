<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="TA_UI_MasterLeaveTypeAdd.aspx.cs" Inherits="Master_TA_UI_MasterLeaveTypeAdd" MasterPageFile="~/App_Master/TimeCheck.master" %>
<asp:Content ID="Content1" ContentPlaceHolderID="BodyContentPH" runat="server">
    <asp:Label ID="lbl_Header" runat="server" />
    <asp:SiteMapPath ID="site" runat="server" />
    <asp:Label ID="lbl_Man" runat="server" />
    <table>
        <tr><td><asp:Label ID="lbl_LeaveType" runat="server" /></td>
            <td><asp:TextBox ID="txt_LeaveType" runat="server" />
            <asp:RequiredFieldValidator ID="Req_LeaveType" runat="server" ControlToValidate="txt_LeaveType" Display="None" /></td></tr>
        <tr><td><asp:Label ID="lbl_Des" runat="server" /></td>
            <td><asp:TextBox ID="txt_LeaveDesc" runat="server" />
            <asp:RequiredFieldValidator ID="RequiredFieldValidator1" runat="server" ControlToValidate="txt_LeaveDesc" Display="None" /></td></tr>
        <tr><td><asp:Label ID="lblCountFactor" runat="server" /></td>
            <td><asp:RadioButtonList ID="rbtnCountFactor" runat="server" RepeatDirection="Horizontal"><asp:ListItem Value="1">Yes</asp:ListItem><asp:ListItem Value="0" Selected="True">No</asp:ListItem></asp:RadioButtonList></td></tr>
        <tr><td><asp:Label ID="lblEmpCategory" runat="server" /></td>
            <td><asp:DropDownList ID="ddlEmpCatagory" runat="server" AppendDataBoundItems="true" OnDataBound="ddlEmpCatagory_DataBound"><asp:ListItem Value="0">All</asp:ListItem></asp:DropDownList></td></tr>
        <tr><td><asp:Label ID="lblEmpType" runat="server" /></td>
            <td><asp:DropDownList ID="ddlEmpType" runat="server" AppendDataBoundItems="true" OnDataBound="ddlEmpType_DataBound"><asp:ListItem Value="0">All</asp:ListItem></asp:DropDownList></td></tr>
        <tr><td><asp:Label ID="lblGender" runat="server" /></td>
            <td><asp:DropDownList ID="ddlGender" runat="server"><asp:ListItem Value="All">All</asp:ListItem><asp:ListItem Value="Male">Male</asp:ListItem><asp:ListItem Value="Female">Female</asp:ListItem></asp:DropDownList></td></tr>
        <tr><td><asp:Label ID="lblReligion" runat="server" /></td>
            <td><asp:DropDownList ID="ddlReligion" runat="server" AppendDataBoundItems="true" OnDataBound="ddlReligion_DataBound"><asp:ListItem Value="0">All</asp:ListItem></asp:DropDownList></td></tr>
        <tr><td></td><td><asp:CheckBox ID="chkboxProrating" runat="server" Text="Prorating" /> <asp:CheckBox ID="chkboxDocProof" runat="server" Text="Document Proof" /></td></tr>
    </table>
    <asp:ValidationSummary ID="ValidationSummary1" runat="server" ShowMessageBox="true" ShowSummary="false" />
    <asp:Button ID="btn_save" runat="server" OnClick="btn_save_Click" />
    <asp:Button ID="btn_cancel" runat="server" OnClick="btn_cancel_Click" />
</asp:Content>

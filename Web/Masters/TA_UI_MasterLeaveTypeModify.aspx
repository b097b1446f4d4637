<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="TA_UI_MasterLeaveTypeModify.aspx.cs" Inherits="Master_TA_UI_MasterLeaveTypeModify" MasterPageFile="~/App_Master/TimeCheck.master" %>
<asp:Content ID="Content1" ContentPlaceHolderID="BodyContentPH" runat="server">
    <asp:Label ID="lbl_HeaderLeaveType" runat="server" />
    <asp:SiteMapPath ID="site" runat="server" />
    <asp:Label ID="lblLoading" runat="server" />
    <asp:Panel ID="pnlLoading" runat="server" />
    <asp:Panel ID="pnlProgress" runat="server" />
    <asp:HiddenField ID="hdnProgress" runat="server" />
    <ajaxToolkit:ModalPopupExtender ID="popupProgress" runat="server" TargetControlID="hdnProgress" PopupControlID="pnlProgress" />
    <asp:Label ID="lbl_Man" runat="server" />
    <asp:Label ID="lbl_LeaveType" runat="server" />
    <asp:TextBox ID="txt_LeaveType" runat="server" />
    <asp:RequiredFieldValidator ID="Req_LeaveType" runat="server" ControlToValidate="txt_LeaveType" Display="None" />
    <asp:Label ID="lbl_Des" runat="server" />
    <asp:TextBox ID="txt_LeaveDesc" runat="server" />
    <asp:RequiredFieldValidator ID="RequiredFieldValidator1" runat="server" ControlToValidate="txt_LeaveDesc" Display="None" />
    <asp:Label ID="lblCountFactor" runat="server" />
    <asp:RadioButtonList ID="rbtnCountFactor" runat="server" RepeatDirection="Horizontal"><asp:ListItem Value="1">Yes</asp:ListItem><asp:ListItem Value="0">No</asp:ListItem></asp:RadioButtonList>
    <div id="trCountFactor" runat="server"></div>
    <asp:Label ID="lblEmpCategory" runat="server" />
    <asp:DropDownList ID="ddlEmpCatagory" runat="server" AppendDataBoundItems="true" OnDataBound="ddlEmpCatagory_DataBound"><asp:ListItem Value="0">All</asp:ListItem></asp:DropDownList>
    <asp:Label ID="lblEmpType" runat="server" />
    <asp:DropDownList ID="ddlEmpType" runat="server" AppendDataBoundItems="true" OnDataBound="ddlEmpType_DataBound"><asp:ListItem Value="0">All</asp:ListItem></asp:DropDownList>
    <asp:Label ID="lblGender" runat="server" />
    <asp:DropDownList ID="ddlGender" runat="server"><asp:ListItem Value="All">All</asp:ListItem><asp:ListItem Value="Male">Male</asp:ListItem><asp:ListItem Value="Female">Female</asp:ListItem></asp:DropDownList>
    <asp:Label ID="lblReligion" runat="server" />
    <asp:DropDownList ID="ddlReligion" runat="server" AppendDataBoundItems="true" OnDataBound="ddlReligion_DataBound"><asp:ListItem Value="0">All</asp:ListItem></asp:DropDownList>
    <asp:CheckBox ID="chkboxProrating" runat="server" />
    <asp:CheckBox ID="chkboxDocProof" runat="server" />
    <asp:ValidationSummary ID="ValidationSummary1" runat="server" ShowMessageBox="true" ShowSummary="false" />
    <asp:LinkButton ID="btn_save" runat="server" OnClick="btn_save_Click" />
    <asp:LinkButton ID="btn_cancel" runat="server" OnClick="btn_cancel_Click" />
</asp:Content>

<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="TA_UI_Master_PunchTypes_Add.aspx.cs" Inherits="ASP.Master_TA_UI_Master_PunchTypes_Add" MasterPageFile="~/App_Master/TimeCheck.master" %>
<asp:Content ID="Content1" ContentPlaceHolderID="BodyContentPH" runat="server">
    <asp:Label ID="lbl_Header" runat="server" />
    <asp:SiteMapPath ID="site" runat="server" />
    <asp:Label ID="lblLoading" runat="server" />
    <asp:Panel ID="pnlLoading" runat="server" />
    <asp:Panel ID="pnlProgress" runat="server" />
    <asp:HiddenField ID="hdnProgress" runat="server" />
    <ajaxToolkit:ModalPopupExtender ID="popupProgress" runat="server" TargetControlID="hdnProgress" PopupControlID="pnlProgress" />
    <asp:Label ID="lbl_man" runat="server" />
    <asp:Label ID="lbl_TerminalId" runat="server" />
    <asp:DropDownList ID="ddl_TerminalId" runat="server" AppendDataBoundItems="true"><asp:ListItem Value="0">-Select-</asp:ListItem></asp:DropDownList>
    <asp:RequiredFieldValidator ID="RequiredFieldValidator3" runat="server" ControlToValidate="ddl_TerminalId" InitialValue="0" Display="None" />
    <asp:Label ID="lbl_PunchTypes" runat="server" />
    <asp:DropDownList ID="ddl_PunchTypes" runat="server"><asp:ListItem Value="">-Select-</asp:ListItem><asp:ListItem Value="In">In</asp:ListItem><asp:ListItem Value="Out">Out</asp:ListItem><asp:ListItem Value="ShiftIn">ShiftIn</asp:ListItem><asp:ListItem Value="ShiftOut">ShiftOut</asp:ListItem><asp:ListItem Value="BreakIn">BreakIn</asp:ListItem><asp:ListItem Value="BreakOut">BreakOut</asp:ListItem><asp:ListItem Value="LunchIn">LunchIn</asp:ListItem><asp:ListItem Value="LunchOut">LunchOut</asp:ListItem><asp:ListItem Value="InDuty">InDuty</asp:ListItem><asp:ListItem Value="OutDuty">OutDuty</asp:ListItem><asp:ListItem Value="OfficialIn">OfficialIn</asp:ListItem><asp:ListItem Value="OfficialOut">OfficialOut</asp:ListItem></asp:DropDownList>
    <asp:RequiredFieldValidator ID="RequiredFieldValidator1" runat="server" ControlToValidate="ddl_PunchTypes" Display="None" />
    <asp:Label ID="lbl_Value" runat="server" />
    <asp:TextBox ID="txt_Value" runat="server" />
    <asp:RequiredFieldValidator ID="RequiredFieldValidator2" runat="server" ControlToValidate="txt_Value" Display="None" />
    <asp:ValidationSummary ID="Val_Leave" runat="server" ShowMessageBox="true" ShowSummary="false" />
    <asp:LinkButton ID="btn_add" runat="server" OnClick="btn_add_Click" />
    <asp:LinkButton ID="btn_Cancel" runat="server" OnClick="btn_Cancel_Click" />
    <asp:Label ID="lblImportNote" runat="server" />
    <asp:Label ID="lblnotes1" runat="server" />
    <asp:Label ID="lblnotes2" runat="server" />
    <asp:Label ID="Label1" runat="server" />
    <asp:Label ID="Label3" runat="server" />
    <asp:Label ID="Label2" runat="server" />
    <asp:Label ID="Label4" runat="server" />
    <asp:Label ID="lblnotes3" runat="server" />
    <asp:ObjectDataSource ID="ObjectDataSource1" runat="server" />
</asp:Content>

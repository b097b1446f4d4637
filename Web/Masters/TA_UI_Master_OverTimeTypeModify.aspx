<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="TA_UI_Master_OverTimeTypeModify.aspx.cs" Inherits="Masters_TA_UI_Master_OverTimeTypeModify" MasterPageFile="~/App_Master/TimeCheck.master" %>
<asp:Content ID="Content1" ContentPlaceHolderID="BodyContentPH" runat="server">
    <asp:Label ID="lbl_Header" runat="server" />
    <asp:SiteMapPath ID="site" runat="server" />
    <asp:Label ID="lbl_IndicatesMandatoryFields" runat="server" />
    <asp:Label ID="lblCompany" runat="server" />
    <asp:DropDownList ID="ddlCompany" runat="server" AppendDataBoundItems="true"><asp:ListItem Value="0">-Select-</asp:ListItem></asp:DropDownList>
    <asp:RequiredFieldValidator ID="RequiredFieldValidator2" runat="server" ControlToValidate="ddlCompany" InitialValue="0" Display="None" />
    <asp:Label ID="lbl_OtCat" runat="server" />
    <asp:DropDownList ID="ddlOt" runat="server"><asp:ListItem Value="">-Select-</asp:ListItem><asp:ListItem Value="WorkingDay">WorkingDay</asp:ListItem><asp:ListItem Value="WeeklyOff">WeeklyOff</asp:ListItem><asp:ListItem Value="Holiday">Holiday</asp:ListItem></asp:DropDownList>
    <asp:RequiredFieldValidator ID="RequiredFieldValidator1" runat="server" ControlToValidate="ddlOt" Display="None" />
    <asp:Label ID="lbl_OverTimeType" runat="server" />
    <asp:TextBox ID="txt_OverTimeType" runat="server" />
    <asp:RequiredFieldValidator ID="RequiredFieldValidator3" runat="server" ControlToValidate="txt_OverTimeType" Display="None" />
    <asp:LinkButton ID="btn_add" runat="server" OnClick="btn_add_Click" />
    <asp:LinkButton ID="btn_Cancel" runat="server" OnClick="btn_Cancel_Click" />
    <asp:ValidationSummary ID="ValidationSummary1" runat="server" ShowMessageBox="true" ShowSummary="false" />
</asp:Content>

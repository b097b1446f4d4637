<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="TA_UI_Master_EntranceAdd.aspx.cs" Inherits="Masters_TA_UI_Master_EntranceAdd" MasterPageFile="~/App_Master/TimeCheck.master" %>
<%@ Register Src="~/UserControls/TA_uc_OrganizationLevels_Mandatory.ascx" TagName="OrganizationLevels" TagPrefix="uc" %>
<asp:Content ID="Content1" ContentPlaceHolderID="BodyContentPH" runat="server">
    <asp:Label ID="lbl_EntranceMaster" runat="server" />
    <asp:SiteMapPath ID="site" runat="server" />
    <asp:Label ID="lbl_IndicatesMandatoryFields" runat="server" />
    <asp:UpdatePanel ID="upOrgLevel" runat="server"><ContentTemplate><uc:OrganizationLevels ID="TA_uc_OrganizationLevels1" runat="server" /></ContentTemplate></asp:UpdatePanel>
    <asp:Label ID="lbl_EntranceName" runat="server" />
    <asp:TextBox ID="txt_EntranceName" runat="server" />
    <asp:RequiredFieldValidator ID="RequiredFieldValidator1" runat="server" ControlToValidate="txt_EntranceName" Display="None" />
    <asp:Label ID="lbl_EntranceDescription" runat="server" />
    <asp:TextBox ID="txt_EntranceDescription" runat="server" />
    <asp:Label ID="lbl_NoOfINTerminals" runat="server" />
    <asp:DropDownList ID="ddl_NoOfINTerminals" runat="server" AutoPostBack="true"><asp:ListItem Value="0">-Select-</asp:ListItem><asp:ListItem Value="1">1</asp:ListItem><asp:ListItem Value="2">2</asp:ListItem><asp:ListItem Value="3">3</asp:ListItem><asp:ListItem Value="4">4</asp:ListItem><asp:ListItem Value="5">5</asp:ListItem><asp:ListItem Value="6">6</asp:ListItem><asp:ListItem Value="7">7</asp:ListItem><asp:ListItem Value="8">8</asp:ListItem><asp:ListItem Value="9">9</asp:ListItem><asp:ListItem Value="10">10</asp:ListItem></asp:DropDownList>
    <asp:RequiredFieldValidator ID="rfvNoOfINTerminals" runat="server" ControlToValidate="ddl_NoOfINTerminals" Display="None" InitialValue="0" />
    <asp:Table ID="Table1" runat="server" />
    <asp:Label ID="lbl_NoOfOUTTerminals" runat="server" />
    <asp:DropDownList ID="ddl_NoOfOUTTerminals" runat="server" AutoPostBack="true"><asp:ListItem Value="0">-Select-</asp:ListItem><asp:ListItem Value="1">1</asp:ListItem><asp:ListItem Value="2">2</asp:ListItem><asp:ListItem Value="3">3</asp:ListItem><asp:ListItem Value="4">4</asp:ListItem><asp:ListItem Value="5">5</asp:ListItem><asp:ListItem Value="6">6</asp:ListItem><asp:ListItem Value="7">7</asp:ListItem><asp:ListItem Value="8">8</asp:ListItem><asp:ListItem Value="9">9</asp:ListItem><asp:ListItem Value="10">10</asp:ListItem></asp:DropDownList>
    <asp:RequiredFieldValidator ID="rfvNoOfOUTTerminals" runat="server" ControlToValidate="ddl_NoOfOUTTerminals" Display="None" InitialValue="0" />
    <asp:Table ID="Table2" runat="server" />
    <asp:ValidationSummary ID="ValidationSummary1" runat="server" ShowMessageBox="true" ShowSummary="false" />
    <asp:LinkButton ID="btn_save" runat="server" OnClick="btn_save_Click" />
    <asp:LinkButton ID="btn_cancel" runat="server" OnClick="btn_cancel_Click" />
    <asp:Label ID="lblImportNote" runat="server" />
    <asp:Label ID="lblnotes1" runat="server" />
    <asp:Label ID="lblnotes2" runat="server" />
    <asp:Label ID="lblnotes3" runat="server" />
    <asp:Label ID="lblnotes4" runat="server" />
    <asp:Label ID="lblnotes5" runat="server" />
</asp:Content>

<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="Organization_AddlWeekoff_Modify.aspx.cs" Inherits="Organization_Settings_Organization_AddlWeekoff_Modify" MasterPageFile="~/App_Master/TimeCheck.master" %>
<%@ Register Src="~/UserControls/TA_uc_OrgLevel_Filter_Modify.ascx" TagName="OrgLevels" TagPrefix="uc" %>
<asp:Content ID="Content1" ContentPlaceHolderID="BodyContentPH" runat="server">
    <h3><asp:Label ID="lbl_Header" runat="server" /></h3>
    <asp:Label ID="lbl_Error" runat="server" ForeColor="Red" />
    <uc:OrgLevels ID="TA_uc_OrgLevel_Filter_Modify1" runat="server" />
    <div>
        <asp:Label ID="lbl_selectedweek" runat="server" /> *
        <asp:DropDownList ID="ddl_Day" runat="server"><asp:ListItem Value="" /><asp:ListItem Value="Sunday" /><asp:ListItem Value="Monday" /><asp:ListItem Value="Tuesday" /><asp:ListItem Value="Wednesday" /><asp:ListItem Value="Thursday" /><asp:ListItem Value="Friday" /><asp:ListItem Value="Saturday" /></asp:DropDownList>
        <asp:RequiredFieldValidator ID="RequiredFieldValidator1" runat="server" ControlToValidate="ddl_Day" Display="Dynamic" />
        <asp:Label ID="lbl_Weekof" runat="server" /> *
        <asp:DropDownList ID="ddl_Week" runat="server"><asp:ListItem Value="" /><asp:ListItem Value="First Week" /><asp:ListItem Value="Second Week" /><asp:ListItem Value="Third Week" /><asp:ListItem Value="Fourth Week" /><asp:ListItem Value="Fifth Week" /></asp:DropDownList>
        <asp:RequiredFieldValidator ID="RequiredFieldValidator2" runat="server" ControlToValidate="ddl_Week" Display="Dynamic" />
    </div>
    <asp:LinkButton ID="btn_Save" runat="server" OnClick="btn_Save_Click" />
    <asp:LinkButton ID="btn_Cancel" runat="server" OnClick="btn_Cancel_Click" CausesValidation="false" />
    <asp:Label ID="lbl_man" runat="server" />
</asp:Content>

<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="Masters/TA_UI_Master_TitleFirstAdd.aspx.cs" Inherits="Master_TA_UI_Master_TitleFirstAdd" MasterPageFile="~/App_Master/TimeCheck.master" %>
<asp:Content ID="Content1" ContentPlaceHolderID="BodyContentPH" runat="server">
    <script type="text/javascript" src="TA_MasterList.js"></script>
    <asp:SiteMapPath ID="site" runat="server" Visible="false" />
    <h3><asp:Label ID="lbl_HeaderDesignation" runat="server" /></h3>
    <p><asp:Label ID="lbl_IndicatesMandatoryFieds" runat="server" /></p>
    <div><asp:Label ID="lblCompany" runat="server" /> <asp:DropDownList ID="ddlCompany" runat="server" AppendDataBoundItems="true"><asp:ListItem Value="0">Select</asp:ListItem></asp:DropDownList></div>
    <div><asp:Label ID="lbl_DesignationName" runat="server" /> <asp:TextBox ID="txt_TitleName" runat="server" MaxLength="50" /> <asp:RequiredFieldValidator ID="ReqValTitleName" runat="server" ControlToValidate="txt_TitleName" Display="Dynamic" /></div>
    <div><asp:Label ID="lbl_DesignationDescription" runat="server" /> <asp:TextBox ID="txt_TitleDesc" runat="server" MaxLength="200" /></div>
    <div id="trStatus" runat="server"><asp:Label ID="lbl_GradeName" runat="server" /> <asp:DropDownList ID="ddl_Grade" runat="server" AppendDataBoundItems="true" OnDataBound="ddl_Grade_DataBound"><asp:ListItem Value="0">Select</asp:ListItem></asp:DropDownList> <asp:RequiredFieldValidator ID="RequiredFieldValidator3" runat="server" ControlToValidate="ddl_Grade" InitialValue="0" Display="Dynamic" /></div>
    <div><asp:Label ID="lbl_LeavePolicy" runat="server" /> <asp:DropDownList ID="ddl_Policy" runat="server" AppendDataBoundItems="true"><asp:ListItem Value="-Select-">-Select-</asp:ListItem></asp:DropDownList></div>
    <asp:ValidationSummary ID="ValSumRoute" runat="server" />
    <div><asp:LinkButton ID="btn_add" runat="server" OnClick="btn_add_Click" />
        <asp:LinkButton ID="btn_cancel" runat="server" OnClick="btn_cancel_Click" CausesValidation="false" /></div>
</asp:Content>

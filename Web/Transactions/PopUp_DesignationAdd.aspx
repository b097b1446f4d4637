<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="Transactions/PopUp_DesignationAdd.aspx.cs" Inherits="Transactions_PopUp_DesignationAdd" %>
<!DOCTYPE html>
<html id="htmlShiftAllocation" runat="server">
<head runat="server">
    <title>Designation</title>
    <link id="stylebootstrap" runat="server" rel="stylesheet" type="text/css" />
    <link id="stylefontawesome" runat="server" rel="stylesheet" type="text/css" />
    <link id="styleAdminLTE" runat="server" rel="stylesheet" type="text/css" />
    <link id="stylecustom" runat="server" rel="stylesheet" type="text/css" />
    <link id="stylefonts" runat="server" rel="stylesheet" type="text/css" />
    <link id="styleselect2" runat="server" rel="stylesheet" type="text/css" />
    <link id="styleAutocomp" runat="server" rel="stylesheet" type="text/css" />
</head>
<body>
    <form id="form1" runat="server">
        <p><asp:Label ID="lbl_IndicatesMandatoryFieds" runat="server" /></p>
    <div><asp:Label ID="lblCompany" runat="server" /> <asp:DropDownList ID="ddlCompany" runat="server" AppendDataBoundItems="true"><asp:ListItem Value="0">Select</asp:ListItem></asp:DropDownList></div>
    <div><asp:Label ID="lbl_DesignationName" runat="server" /> <asp:TextBox ID="txt_TitleName" runat="server" MaxLength="50" /> <asp:RequiredFieldValidator ID="ReqValTitleName" runat="server" ControlToValidate="txt_TitleName" Display="Dynamic" /></div>
    <div><asp:Label ID="lbl_DesignationDescription" runat="server" /> <asp:TextBox ID="txt_TitleDesc" runat="server" MaxLength="200" /></div>
    <div id="trStatus" runat="server"><asp:Label ID="lbl_GradeName" runat="server" /> <asp:DropDownList ID="ddl_Grade" runat="server" AppendDataBoundItems="true" OnDataBound="ddl_Grade_DataBound"><asp:ListItem Value="0">Select</asp:ListItem></asp:DropDownList> <asp:RequiredFieldValidator ID="RequiredFieldValidator3" runat="server" ControlToValidate="ddl_Grade" InitialValue="0" Display="Dynamic" /></div>
    <div><asp:Label ID="lbl_LeavePolicy" runat="server" /> <asp:DropDownList ID="ddl_Policy" runat="server" AppendDataBoundItems="true"><asp:ListItem Value="-Select-">-Select-</asp:ListItem></asp:DropDownList></div>
    <asp:ValidationSummary ID="ValSumRoute" runat="server" />
    <div><asp:LinkButton ID="btn_add" runat="server" OnClick="btn_add_Click" />
    </div>
    </form>
</body>
</html>

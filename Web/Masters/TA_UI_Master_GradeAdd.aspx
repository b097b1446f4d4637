<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="TA_UI_Master_GradeAdd.aspx.cs" Inherits="Masters_TA_UI_Master_GradeAdd" MasterPageFile="~/App_Master/TimeCheck.master" %>
<asp:Content ID="Content1" ContentPlaceHolderID="BodyContentPH" runat="server">
    <script type="text/javascript" src="TA_MasterList.js"></script>
    <asp:SiteMapPath ID="site" runat="server" Visible="false" />
    <h3><asp:Label ID="lbl_HeaderGrade" runat="server" /></h3>
    <p><asp:Label ID="lbl_IndicatesMandatoryFields" runat="server" /></p>
    <div><asp:Label ID="lbl_GradeName" runat="server" /> <asp:TextBox ID="txt_GradeName" runat="server" MaxLength="50" /> <asp:RequiredFieldValidator ID="RequiredFieldValidator2" runat="server" ControlToValidate="txt_GradeName" Display="Dynamic" /></div>
    <div><asp:Label ID="lbl_GradeLevel" runat="server" /> <asp:DropDownList ID="ddl_Grade" runat="server"><asp:ListItem Value="0">Select</asp:ListItem><asp:ListItem Value="1">1</asp:ListItem><asp:ListItem Value="2">2</asp:ListItem><asp:ListItem Value="3">3</asp:ListItem><asp:ListItem Value="4">4</asp:ListItem><asp:ListItem Value="5">5</asp:ListItem><asp:ListItem Value="6">6</asp:ListItem><asp:ListItem Value="7">7</asp:ListItem><asp:ListItem Value="8">8</asp:ListItem><asp:ListItem Value="9">9</asp:ListItem><asp:ListItem Value="10">10</asp:ListItem></asp:DropDownList> <asp:RequiredFieldValidator ID="RequiredFieldValidator1" runat="server" ControlToValidate="ddl_Grade" InitialValue="0" Display="Dynamic" /></div>
    <div><asp:LinkButton ID="btn_add" runat="server" OnClick="btn_add_Click" />
        <asp:LinkButton ID="btn_Cancel" runat="server" OnClick="btn_Cancel_Click" CausesValidation="false" /></div>
</asp:Content>

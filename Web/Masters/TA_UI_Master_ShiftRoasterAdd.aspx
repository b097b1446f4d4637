<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="TA_UI_Master_ShiftRoasterAdd.aspx.cs" Inherits="Masters_TA_UI_Master_ShiftRoasterAdd" MasterPageFile="~/App_Master/TimeCheck.master" %>
<asp:Content ID="Content1" ContentPlaceHolderID="BodyContentPH" runat="server">
    <h2>Shift roster</h2>
    <table>
        <tr><td>Company</td><td><asp:DropDownList ID="ddlCompany" runat="server" AppendDataBoundItems="true" AutoPostBack="true"
            DataTextField="CompanyName" DataValueField="CompanyId" OnSelectedIndexChanged="ddlCompany_SelectedIndexChanged"><asp:ListItem Value="0">-Select-</asp:ListItem></asp:DropDownList></td></tr>
        <tr><td>Roster name</td><td><asp:TextBox ID="txt_RoasterName" runat="server" MaxLength="100" /></td></tr>
        <tr><td>Number of patterns</td><td><asp:DropDownList ID="ddl_Nopatterns" runat="server"><asp:ListItem Value="0">-Select-</asp:ListItem><asp:ListItem>1</asp:ListItem><asp:ListItem>2</asp:ListItem><asp:ListItem>3</asp:ListItem><asp:ListItem>4</asp:ListItem><asp:ListItem>5</asp:ListItem><asp:ListItem>6</asp:ListItem><asp:ListItem>7</asp:ListItem><asp:ListItem>8</asp:ListItem><asp:ListItem>9</asp:ListItem><asp:ListItem>10</asp:ListItem></asp:DropDownList></td></tr>
    </table>
    <asp:Repeater ID="rptPatterns" runat="server">
        <ItemTemplate><div>Pattern <%# Container.ItemIndex + 1 %>
            <asp:DropDownList ID="ddl_Pattern" runat="server" DataTextField="Pattern_Name" DataValueField="ShiftPattern_Id" /></div></ItemTemplate>
    </asp:Repeater>
    <asp:LinkButton ID="btn_Save" runat="server" OnClick="btn_Save_Click" Text="Save" />
    <a href="TA_UI_Master_ShiftRoaster.aspx">Back</a>
</asp:Content>

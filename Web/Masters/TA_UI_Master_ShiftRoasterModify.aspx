<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="TA_UI_Master_ShiftRoasterModify.aspx.cs" Inherits="Masters_TA_UI_Master_ShiftRoasterModify" MasterPageFile="~/App_Master/TimeCheck.master" %>
<asp:Content ID="Content1" ContentPlaceHolderID="BodyContentPH" runat="server">
    <asp:SiteMapPath ID="site" runat="server" Visible="false" />
    <script type="text/javascript">
        // A pattern picked here goes to the roster kept in the session (ShiftRoasterServer.aspx),
        // which the save writes back.
        function changeShiftRoaster(no, ddlId) {
            var xhr = new XMLHttpRequest();
            xhr.open('GET', 'ShiftRoasterServer.aspx?ddlno=' + no + '&newvalue=' + encodeURIComponent(document.getElementById(ddlId).value), false);
            xhr.send();
        }
        // The overlap check of neighbouring patterns (ShiftRosterRemote.aspx) is not wired here.
        function CheckShift() { }
    </script>
    <h2><asp:Label ID="lbl_Header" runat="server" /></h2>
    <p><asp:Label ID="lbl_IndicatesMandatoryFields" runat="server" /></p>
    <table>
        <tr><td><asp:Label ID="lblCompany" runat="server" /></td><td><asp:Label ID="lblCompanyName" runat="server" /></td></tr>
        <tr><td><asp:Label ID="lbl_RoasterName" runat="server" /> *</td>
            <td><asp:TextBox ID="txt_RoasterName" runat="server" MaxLength="100" />
                <asp:RequiredFieldValidator ID="RequiredFieldValidator1" runat="server" ControlToValidate="txt_RoasterName" Display="Dynamic" /></td></tr>
        <tr><td><asp:Label ID="lbl_Nopatterns" runat="server" /> *</td>
            <td><asp:DropDownList ID="ddl_Nopatterns" runat="server" AutoPostBack="true" OnSelectedIndexChanged="ddl_Nopatterns_SelectedIndexChanged"><asp:ListItem Value="-Select-">-Select-</asp:ListItem><asp:ListItem>1</asp:ListItem><asp:ListItem>2</asp:ListItem><asp:ListItem>3</asp:ListItem><asp:ListItem>4</asp:ListItem><asp:ListItem>5</asp:ListItem><asp:ListItem>6</asp:ListItem><asp:ListItem>7</asp:ListItem><asp:ListItem>8</asp:ListItem><asp:ListItem>9</asp:ListItem><asp:ListItem>10</asp:ListItem></asp:DropDownList>
                <asp:RequiredFieldValidator ID="RequiredFieldValidator2" runat="server" ControlToValidate="ddl_Nopatterns" InitialValue="-Select-" Display="Dynamic" /></td></tr>
    </table>
    <asp:Label ID="lbl_Patterns" runat="server" />
    <asp:Panel ID="tbl_ShiftRoaster" runat="server" />
    <asp:LinkButton ID="btn_Save" runat="server" OnClick="btn_Save_Click" />
    <asp:LinkButton ID="btn_Back" runat="server" CausesValidation="false" OnClick="btn_Back_Click" />
</asp:Content>

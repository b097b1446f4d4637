<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="TA_UI_Master_EntranceModify.aspx.cs" Inherits="Masters_TA_UI_Master_EntranceModify" MasterPageFile="~/App_Master/TimeCheck.master" %>
<%@ Register Src="~/UserControls/Ta_uc_OrganizationLevels_Modify.ascx" TagName="OrganizationLevels" TagPrefix="uc" %>
<asp:Content ID="Content1" ContentPlaceHolderID="BodyContentPH" runat="server">
    <asp:Label ID="lbl_EntranceMaster" runat="server" />
    <asp:SiteMapPath ID="site" runat="server" />
    <asp:Label ID="lbl_IndicatesMandatoryFields" runat="server" />
    <uc:OrganizationLevels ID="Ta_uc_OrganizationLevels_Modify1" runat="server" />
    <table>
        <tr><td><asp:Label ID="lbl_EntranceName" runat="server" /></td>
            <td><asp:TextBox ID="txt_EntranceName" runat="server" />
            <asp:RequiredFieldValidator ID="RequiredFieldValidator1" runat="server" ControlToValidate="txt_EntranceName" Display="None" /></td></tr>
        <tr><td><asp:Label ID="lbl_EntranceDescription" runat="server" /></td><td><asp:TextBox ID="txt_EntranceDescription" runat="server" /></td></tr>
        <tr><td><asp:Label ID="lbl_NoOfINTerminals" runat="server" /></td>
            <td><asp:DropDownList ID="ddl_NoOfINTerminals" runat="server" AutoPostBack="true"><asp:ListItem Value="0">-Select-</asp:ListItem><asp:ListItem Value="1">1</asp:ListItem><asp:ListItem Value="2">2</asp:ListItem><asp:ListItem Value="3">3</asp:ListItem><asp:ListItem Value="4">4</asp:ListItem><asp:ListItem Value="5">5</asp:ListItem><asp:ListItem Value="6">6</asp:ListItem><asp:ListItem Value="7">7</asp:ListItem><asp:ListItem Value="8">8</asp:ListItem><asp:ListItem Value="9">9</asp:ListItem><asp:ListItem Value="10">10</asp:ListItem></asp:DropDownList>
            <asp:RequiredFieldValidator ID="rfvNoOfINTerminals" runat="server" ControlToValidate="ddl_NoOfINTerminals" Display="None" InitialValue="0" /></td></tr>
    </table>
    <asp:Table ID="Table1" runat="server" />
    <table>
        <tr><td><asp:Label ID="lbl_NoOfOUTTerminals" runat="server" /></td>
            <td><asp:DropDownList ID="ddl_NoOfOUTTerminals" runat="server" AutoPostBack="true"><asp:ListItem Value="0">-Select-</asp:ListItem><asp:ListItem Value="1">1</asp:ListItem><asp:ListItem Value="2">2</asp:ListItem><asp:ListItem Value="3">3</asp:ListItem><asp:ListItem Value="4">4</asp:ListItem><asp:ListItem Value="5">5</asp:ListItem><asp:ListItem Value="6">6</asp:ListItem><asp:ListItem Value="7">7</asp:ListItem><asp:ListItem Value="8">8</asp:ListItem><asp:ListItem Value="9">9</asp:ListItem><asp:ListItem Value="10">10</asp:ListItem></asp:DropDownList>
            <asp:RequiredFieldValidator ID="rfvNoOfOUTTerminals" runat="server" ControlToValidate="ddl_NoOfOUTTerminals" Display="None" InitialValue="0" /></td></tr>
    </table>
    <asp:Table ID="Table2" runat="server" />
    <asp:ValidationSummary ID="ValidationSummary1" runat="server" ShowMessageBox="true" ShowSummary="false" />
    <asp:Button ID="btn_save" runat="server" OnClick="btn_save_Click" />
    <asp:Button ID="btn_cancel" runat="server" OnClick="btn_cancel_Click" />
    <asp:Label ID="lblImportNote" runat="server" />
    <script type="text/javascript">
        // A changed terminal list tells EntranceServer.aspx its new reader, so that the lists the page
        // keeps in session follow the change.
        function changeEntrance(type, no, id) {
            var xhr = new XMLHttpRequest();
            xhr.open("GET", "EntranceServer.aspx?type=" + type + "&ddlno=" + no + "&newvalue=" + encodeURIComponent(document.getElementById(id).value), true);
            xhr.send();
        }
        function changeEntranceIN(no, id) { changeEntrance("In", no, id); }
        function changeEntranceOUT(no, id) { changeEntrance("Out", no, id); }
    </script>
</asp:Content>

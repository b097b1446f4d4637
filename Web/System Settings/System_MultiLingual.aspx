<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="System_MultiLingual.aspx.cs" Inherits="System_Settings_System_MultiLingual" MasterPageFile="~/App_Master/TimeCheck.master" %>
<asp:Content ID="Content1" ContentPlaceHolderID="BodyContentPH" runat="server">
    <script type="text/javascript">
        var alertSelectLanguage, alertSameLanguage, alertConfirmChange;
        function SetAlertMessages(select, same, confirmChange) { alertSelectLanguage = select; alertSameLanguage = same; alertConfirmChange = confirmChange; }
        // A language must be picked, and another than the current one, before the page posts.
        function MultiLingualValidation() {
            var ddl = document.getElementById('<%= ddlLanguage.ClientID %>');
            if (ddl.selectedIndex == 0) { alert(alertSelectLanguage); return false; }
            if (String(ddl.selectedIndex) == document.getElementById('<%= hdnLanguage.ClientID %>').value) { alert(alertSameLanguage); return false; }
            return confirm(alertConfirmChange);
        }
    </script>
    <asp:SiteMapPath ID="site" runat="server" Visible="false" />
    <h3><asp:Label ID="lbl_Header" runat="server" /></h3>
    <asp:Label ID="lbl_IndicatesMandatoryFields" runat="server" />
    <div><asp:Label ID="lbl_Language" runat="server" />
        <asp:DropDownList ID="ddlLanguage" runat="server"><asp:ListItem Text="Select" Value="0" /></asp:DropDownList>
        <asp:HiddenField ID="hdnLanguage" runat="server" /></div>
    <div><asp:Button ID="btn_Save" runat="server" OnClick="btn_Save_Click" /></div>
</asp:Content>

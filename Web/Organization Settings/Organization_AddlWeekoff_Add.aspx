<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="Organization_AddlWeekoff_Add.aspx.cs" Inherits="Organization_Settings_Organization_AddlWeekoff_Add" MasterPageFile="~/App_Master/TimeCheck.master" %>
<asp:Content ID="Content1" ContentPlaceHolderID="BodyContentPH" runat="server">
    <script type="text/javascript">
        // Texts of the day and week alerts, set by the page on every load.
        var weekOffAlerts = [];
        function SetAlertMessages() { weekOffAlerts = arguments; }
        function CheckDayWeek() {
            if (document.getElementById('<%= ddl_Day.ClientID %>').selectedIndex == 0) { alert(weekOffAlerts[0]); return false; }
            if (document.getElementById('<%= ddl_Week.ClientID %>').selectedIndex == 0) { alert(weekOffAlerts[1]); return false; }
            return true;
        }
    </script>
    <asp:SiteMapPath ID="site" runat="server" Visible="false" />
    <h3><asp:Label ID="lbl_Header" runat="server" /></h3>
    <div>
        <asp:Label ID="lbl_Weekof" runat="server" />
        <asp:DropDownList ID="ddl_Day" runat="server"><asp:ListItem Value="" /><asp:ListItem Value="Sunday" /><asp:ListItem Value="Monday" /><asp:ListItem Value="Tuesday" /><asp:ListItem Value="Wednesday" /><asp:ListItem Value="Thursday" /><asp:ListItem Value="Friday" /><asp:ListItem Value="Saturday" /></asp:DropDownList>
        <asp:Label ID="lbl_selectedweek" runat="server" />
        <asp:DropDownList ID="ddl_Week" runat="server"><asp:ListItem Value="" /><asp:ListItem Value="First Week" /><asp:ListItem Value="Second Week" /><asp:ListItem Value="Third Week" /><asp:ListItem Value="Fourth Week" /><asp:ListItem Value="Fifth Week" /></asp:DropDownList>
    </div>
    <asp:TreeView ID="tvAdditionalWeeklyOff" runat="server" ShowCheckBoxes="All" ShowLines="true" />
    <asp:Label ID="lblLoading" runat="server" Style="display:none" />
    <asp:LinkButton ID="btn_Save" runat="server" OnClick="btn_Save_Click" OnClientClick="return CheckDayWeek();" />
    <asp:LinkButton ID="btn_Cancel" runat="server" OnClick="btn_Cancel_Click" />
</asp:Content>

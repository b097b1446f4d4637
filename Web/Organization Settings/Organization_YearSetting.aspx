<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="Organization_YearSetting.aspx.cs" Inherits="Organization_Settings_Organization_YearSetting" MasterPageFile="~/App_Master/TimeCheck.master" %>
<asp:Content ID="Content1" ContentPlaceHolderID="BodyContentPH" runat="server">
    <script type="text/javascript">
        // Texts of the year-setting alerts, set by the page on every load.
        var yearAlerts = [];
        function SetAlertMessages() { yearAlerts = arguments; }
        // Delete and set-current need a year picked in the list.
        function YearSelected(confirmIndex) {
            var list = document.getElementById('<%= lst_Currentyear.ClientID %>');
            if (list.selectedIndex < 0) { alert(yearAlerts[7]); return false; }
            return confirm(yearAlerts[confirmIndex]);
        }
        function ShowCreateYear() { document.getElementById('createYear').style.display = ''; return false; }
    </script>
    <asp:SiteMapPath ID="site" runat="server" Visible="false" />
    <h3><asp:Label ID="lbl_header" runat="server" /></h3>
    <asp:Label ID="lbl_ActiveYear" runat="server" />
    <asp:HiddenField ID="hdnSelectedYear" runat="server" />
    <asp:HiddenField ID="hdnActiveYear" runat="server" />
    <div>
        <asp:Label ID="lbl_currentyear" runat="server" /><br />
        <asp:ListBox ID="lst_Currentyear" runat="server" Rows="6" />
    </div>
    <div>
        <asp:LinkButton ID="btn_Createyear" runat="server" OnClientClick="return ShowCreateYear();" />
        <asp:LinkButton ID="btn_SetCurrentyear" runat="server" OnClick="btn_SetCurrentyear_Click1" OnClientClick="return YearSelected(11);" />
        <asp:LinkButton ID="btn_DeleteYear" runat="server" OnClick="btn_DeleteYear_Click" OnClientClick="return YearSelected(10);" />
    </div>
    <div id="createYear">
        <asp:Label ID="lbl_startmonth" runat="server" />
        <asp:DropDownList ID="ddlStartMonth" runat="server" />
        <asp:DropDownList ID="ddlStartYear" runat="server" /><br />
        <asp:Label ID="lbl_EndMonth" runat="server" />
        <asp:DropDownList ID="ddlEndMonth" runat="server" />
        <asp:DropDownList ID="ddlEndYear" runat="server" /><br />
        <asp:CheckBox ID="chkHoliday" runat="server" />
        <asp:CheckBox ID="chkShift" runat="server" />
        <div id="pnlWeekOff" runat="server">
            <asp:Label ID="lblWeeklyOffDays" runat="server" />
            <asp:CheckBoxList ID="lstWeeklyOffDays" runat="server" />
            <asp:CheckBox ID="ChbMonday" runat="server" />
            <asp:CheckBox ID="ChbTuesday" runat="server" />
            <asp:CheckBox ID="ChbWednesday" runat="server" />
            <asp:CheckBox ID="ChbThuday" runat="server" />
            <asp:CheckBox ID="ChbFriday" runat="server" />
            <asp:CheckBox ID="ChbSaturday" runat="server" />
            <asp:CheckBox ID="ChbSunday" runat="server" />
        </div>
        <asp:LinkButton ID="btn_Add" runat="server" OnClick="btn_Add_Click" />
        <asp:LinkButton ID="btn_Cancel" runat="server" OnClick="btn_Cancel_Click" CausesValidation="false" />
    </div>
</asp:Content>

<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="TA_UI_Master_HolidayModify.aspx.cs" Inherits="Masters_TA_UI_HolidayModify" MasterPageFile="~/App_Master/TimeCheck.master" %>
<asp:Content ID="Content1" ContentPlaceHolderID="BodyContentPH" runat="server">
    <script type="text/javascript">
        // The page hands its alert texts to these on load.
        var holidayAlerts = [];
        function MaxLengthh() { }
        function SetAlertMessages() { holidayAlerts = arguments; }
        function SetAlertCheckDate() { }
        // The level tree shows while the holiday is tied to organisation entries.
        function DisplayLevel() {
            document.getElementById('<%= divTreeview.ClientID %>').style.display = document.getElementById('<%= rbYes.ClientID %>').checked ? '' : 'none';
        }
        window.addEventListener('load', DisplayLevel);
    </script>
    <asp:SiteMapPath ID="site" runat="server" Visible="false" />
    <h3><asp:Label ID="lbl_HeaderHolidays" runat="server" /></h3>
    <asp:Label ID="lbl_IndicatesMandatoryFields" runat="server" />
    <asp:HiddenField ID="Hidden1" runat="server" />
    <div>Year: <asp:Label ID="lbl_Year" runat="server" /></div>
    <fieldset>
        <div><asp:Label ID="lbl_HolidayType" runat="server" />
            <asp:DropDownList ID="ddl_Holidaytype" runat="server">
                <asp:ListItem Text="-Select-" Value="-Select-" />
                <asp:ListItem Text="Global Holiday" Value="Global Holiday" />
                <asp:ListItem Text="Restricted Holiday" Value="Restricted Holiday" />
            </asp:DropDownList></div>
        <div><asp:Label ID="lbl_From" runat="server" /> <asp:TextBox ID="txt_HFromDate" runat="server" />
            <asp:CustomValidator ID="CustomValidator1" runat="server" ControlToValidate="txt_HFromDate" OnServerValidate="CompareCurrentdate" Display="None" /></div>
        <div><asp:Label ID="lbl_To" runat="server" /> <asp:TextBox ID="txt_HToDate" runat="server" />
            <asp:CustomValidator ID="cus_ComDate" runat="server" ControlToValidate="txt_HToDate" OnServerValidate="CompareDate" Display="None" />
            <asp:CustomValidator ID="CustomValidator2" runat="server" ControlToValidate="txt_HToDate" OnServerValidate="CompareTodate" Display="None" /></div>
        <div><asp:Label ID="lbl_HolidayDescription" runat="server" /> <asp:TextBox ID="txt_HDescription" runat="server" MaxLength="250" /></div>
        <div><asp:Label ID="lblCompanyWise" runat="server" />
            <asp:RadioButton ID="rbYes" runat="server" GroupName="Scope" onclick="DisplayLevel();" />
            <asp:RadioButton ID="rbNo" runat="server" GroupName="Scope" onclick="DisplayLevel();" /></div>
        <div id="divTreeview" runat="server">
            <asp:TreeView ID="tvLevel" runat="server" ShowCheckBoxes="All" ShowLines="true" />
        </div>
    </fieldset>
    <div>
        <asp:Button ID="btn_modify" runat="server" OnClick="btn_modify_Click" />
        <asp:Button ID="btn_cancel" runat="server" OnClick="btn_cancel_Click" CausesValidation="false" />
    </div>
</asp:Content>

<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="TA_UI_Master_HolidayAdd.aspx.cs" Inherits="Masters_TA_UI_Master_HolidayAdd" MasterPageFile="~/App_Master/TimeCheck.master" %>
<asp:Content ID="Content1" ContentPlaceHolderID="BodyContentPH" runat="server">
    <script type="text/javascript">
        // The page hands its alert texts to these on load.
        var holidayAlerts = [];
        function MaxLengthh() { }
        function SetAlertMessages() { holidayAlerts = arguments; }
        function SetAlertCheckDate() { }
        function DisplayLevel() { }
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
            <asp:RadioButtonList ID="rbReportType" runat="server" RepeatDirection="Horizontal" AutoPostBack="true" OnSelectedIndexChanged="rbReportType_SelectedIndexChanged">
                <asp:ListItem Text="Yes" Value="0" Selected="True" />
                <asp:ListItem Text="No" Value="1" />
            </asp:RadioButtonList></div>
        <div id="divTreeview" runat="server">
            <asp:TreeView ID="tvLevel" runat="server" ShowCheckBoxes="All" ShowLines="true" />
        </div>
    </fieldset>
    <div>
        <asp:Button ID="btn_save" runat="server" OnClick="Button1_Click" />
        <asp:Button ID="btn_cancel" runat="server" OnClick="btn_cancel_Click" CausesValidation="false" />
    </div>
</asp:Content>

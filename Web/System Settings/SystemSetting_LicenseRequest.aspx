<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="SystemSetting_LicenseRequest.aspx.cs" Inherits="System_Settings_SystemSetting_LicenseRequest" MasterPageFile="~/App_Master/TimeCheck.master" %>
<asp:Content ID="Content1" ContentPlaceHolderID="BodyContentPH" runat="server">
    <script type="text/javascript">
        // The page hands its alert texts to these on load; the counts are checked on generating.
        var licenceAlerts = [];
        function MaxLengthh() { }
        function SetAlertMessages() { licenceAlerts = arguments; }
        function CheckCounts() {
            var users = parseInt(document.getElementById('<%= txtNoOfConcurrentUser.ClientID %>').value, 10);
            var employees = parseInt(document.getElementById('<%= txtNoOfEmployee.ClientID %>').value, 10);
            if (users > employees) { alert(licenceAlerts[0]); return false; }
            return true;
        }
    </script>
    <asp:SiteMapPath ID="site" runat="server" Visible="false" />
    <h3><asp:Label ID="lbl_Header" runat="server" /></h3>
    <asp:Label ID="lbl_IndicatesMandatoryFields" runat="server" />
    <asp:ValidationSummary ID="ValidationSummary1" runat="server" />
    <fieldset>
        <legend><asp:Label ID="lblCompanyDetail" runat="server" /></legend>
        <div><asp:Label ID="lblName" runat="server" /> <asp:TextBox ID="txtName" runat="server" MaxLength="100" />
            <asp:RequiredFieldValidator ID="rfvName" runat="server" ControlToValidate="txtName" Display="None" /></div>
        <div><asp:Label ID="lblAddress1" runat="server" /> <asp:TextBox ID="txtAddress1" runat="server" MaxLength="200" />
            <asp:RequiredFieldValidator ID="rfvAddress1" runat="server" ControlToValidate="txtAddress1" Display="None" /></div>
        <div><asp:Label ID="lblAddress2" runat="server" /> <asp:TextBox ID="txtAddress2" runat="server" MaxLength="200" /></div>
        <div><asp:Label ID="lblCity" runat="server" /> <asp:TextBox ID="txtCity" runat="server" MaxLength="50" />
            <asp:RequiredFieldValidator ID="rfvCity" runat="server" ControlToValidate="txtCity" Display="None" /></div>
        <div><asp:Label ID="lblZipCode" runat="server" /> <asp:TextBox ID="txtZipCode" runat="server" MaxLength="10" /></div>
        <div><asp:Label ID="lblState" runat="server" /> <asp:TextBox ID="txtState" runat="server" MaxLength="50" />
            <asp:RequiredFieldValidator ID="rfvState" runat="server" ControlToValidate="txtState" Display="None" /></div>
        <div><asp:Label ID="lblCountry" runat="server" />
            <asp:DropDownList ID="ddlCountry" runat="server">
                <asp:ListItem Text="-Select-" Value="0" />
                <asp:ListItem Text="India" Value="in" />
                <asp:ListItem Text="United Arab Emirates" Value="ae" />
                <asp:ListItem Text="United Kingdom" Value="gb" />
                <asp:ListItem Text="United States" Value="us" />
            </asp:DropDownList>
            <asp:RequiredFieldValidator ID="rfvCountry" runat="server" ControlToValidate="ddlCountry" InitialValue="0" Display="None" /></div>
    </fieldset>
    <fieldset>
        <legend><asp:Label ID="lblCommunicationDetail" runat="server" /></legend>
        <div><asp:Label ID="lblTelephoneNo" runat="server" /> <asp:TextBox ID="txtTelephoneNo" runat="server" MaxLength="20" />
            <asp:RequiredFieldValidator ID="rfvTelephoneno" runat="server" ControlToValidate="txtTelephoneNo" Display="None" /></div>
        <div><asp:Label ID="lblFaxNo" runat="server" /> <asp:TextBox ID="txtFaxNo" runat="server" MaxLength="20" /></div>
        <div><asp:Label ID="lblMobileNo" runat="server" /> <asp:TextBox ID="txtMobileNo" runat="server" MaxLength="20" />
            <asp:RequiredFieldValidator ID="rfvMobileNo" runat="server" ControlToValidate="txtMobileNo" Display="None" /></div>
        <div><asp:Label ID="lblEmailId" runat="server" /> <asp:TextBox ID="txtEmailId" runat="server" MaxLength="100" />
            <asp:RequiredFieldValidator ID="rfvEmailId" runat="server" ControlToValidate="txtEmailId" Display="None" />
            <asp:RegularExpressionValidator ID="revMailId" runat="server" ControlToValidate="txtEmailId" ValidationExpression="\w+([-+.']\w+)*@\w+([-.]\w+)*\.\w+([-.]\w+)*" Display="None" /></div>
        <div><asp:Label ID="txtSecEmailID" runat="server" /> <asp:TextBox ID="txtSecondEmailId" runat="server" MaxLength="100" /></div>
    </fieldset>
    <fieldset>
        <legend><asp:Label ID="lblLicenseDetail" runat="server" /></legend>
        <div><asp:Label ID="lblNoOfConcurrentUser" runat="server" /> <asp:TextBox ID="txtNoOfConcurrentUser" runat="server" MaxLength="4" />
            <asp:RequiredFieldValidator ID="rfvNoOfConcurrentUser" runat="server" ControlToValidate="txtNoOfConcurrentUser" Display="None" /></div>
        <div><asp:Label ID="lblNoOfEmployee" runat="server" /> <asp:TextBox ID="txtNoOfEmployee" runat="server" MaxLength="4" />
            <asp:RequiredFieldValidator ID="rfvNoOfEmployee" runat="server" ControlToValidate="txtNoOfEmployee" Display="None" /></div>
        <div><asp:Label ID="lblNoOfTerminal" runat="server" /> <asp:TextBox ID="txtNoOfTerminal" runat="server" MaxLength="4" />
            <asp:RequiredFieldValidator ID="rfvNoOfTerminal" runat="server" ControlToValidate="txtNoOfTerminal" Display="None" /></div>
        <div>Version type
            <asp:DropDownList ID="ddlVersiontype" runat="server">
                <asp:ListItem Text="Standard" Value="1" />
                <asp:ListItem Text="Express" Value="2" />
                <asp:ListItem Text="Enterprise" Value="3" />
            </asp:DropDownList></div>
    </fieldset>
    <div>
        <asp:LinkButton ID="btnGenerateLicenseRequest" runat="server" OnClientClick="return CheckCounts();" OnClick="btnGenerateLicenseRequest_Click" />
        <asp:LinkButton ID="btnBack" runat="server" CausesValidation="false" OnClick="btnBack_Click" />
    </div>
</asp:Content>

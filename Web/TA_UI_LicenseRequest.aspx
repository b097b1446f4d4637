<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="TA_UI_LicenseRequest.aspx.cs" Inherits="TA_UI_LicenseRequest" %>

<!DOCTYPE html>
<html>
<head id="Head1" runat="server">
    <title>Licence request</title>
</head>
<body>
    <form id="form1" runat="server">
        <asp:ScriptManager ID="scLic" runat="server" />
        <img id="IMG2" runat="server" alt="" visible="false" />
        <h1><asp:Label ID="lblTitle" runat="server" Text="Licence request" /></h1>
        <h3><asp:Label ID="lbl_Header" runat="server" Text="License Request Generation" /></h3>
        <asp:Label ID="lbl_IndicatesMandatoryFields" runat="server" Text="* Indicates mandatory fields" />
        <asp:Label ID="lblError" runat="server" />
        <asp:ValidationSummary ID="ValidationSummary1" runat="server" />
        <fieldset>
            <legend><asp:Label ID="lblCompanyDetail" runat="server" Text="Customer" /></legend>
            <div><asp:Label ID="lblName" runat="server" Text="Name" /> <asp:TextBox ID="txtName" runat="server" MaxLength="100" />
                <asp:RequiredFieldValidator ID="rfvName" runat="server" ControlToValidate="txtName" ErrorMessage="Enter the name" Display="None" /></div>
            <div><asp:Label ID="lblAddress1" runat="server" Text="Address 1" /> <asp:TextBox ID="txtAddress1" runat="server" MaxLength="200" />
                <asp:RequiredFieldValidator ID="rfvAddress1" runat="server" ControlToValidate="txtAddress1" ErrorMessage="Enter the address" Display="None" /></div>
            <div><asp:Label ID="lblAddress2" runat="server" Text="Address 2" /> <asp:TextBox ID="txtAddress2" runat="server" MaxLength="200" /></div>
            <div><asp:Label ID="lblCity" runat="server" Text="City" /> <asp:TextBox ID="txtCity" runat="server" MaxLength="50" />
                <asp:RequiredFieldValidator ID="rfvCity" runat="server" ControlToValidate="txtCity" ErrorMessage="Enter the city" Display="None" /></div>
            <div><asp:Label ID="lblZipCode" runat="server" Text="Zip code" /> <asp:TextBox ID="txtZipCode" runat="server" MaxLength="10" /></div>
            <div><asp:Label ID="lblState" runat="server" Text="State" /> <asp:TextBox ID="txtState" runat="server" MaxLength="50" />
                <asp:RequiredFieldValidator ID="rfvState" runat="server" ControlToValidate="txtState" ErrorMessage="Enter the state" Display="None" /></div>
            <div><asp:Label ID="lblCountry" runat="server" Text="Country" />
                <asp:DropDownList ID="ddlCountry" runat="server">
                    <asp:ListItem Text="-Select-" Value="0" />
                    <asp:ListItem Text="India" Value="in" />
                    <asp:ListItem Text="United Arab Emirates" Value="ae" />
                    <asp:ListItem Text="United Kingdom" Value="gb" />
                    <asp:ListItem Text="United States" Value="us" />
                </asp:DropDownList>
                <asp:RequiredFieldValidator ID="rfvCountry" runat="server" ControlToValidate="ddlCountry" InitialValue="0" ErrorMessage="Select the country" Display="None" /></div>
        </fieldset>
        <fieldset>
            <legend><asp:Label ID="lblCommunicationDetail" runat="server" Text="Communication" /></legend>
            <div><asp:Label ID="lblTelephoneNo" runat="server" Text="Telephone no" /> <asp:TextBox ID="txtTelephoneNo" runat="server" MaxLength="20" />
                <asp:RequiredFieldValidator ID="rfvTelephoneno" runat="server" ControlToValidate="txtTelephoneNo" ErrorMessage="Enter the telephone number" Display="None" /></div>
            <div><asp:Label ID="lblFaxNo" runat="server" Text="Fax no" /> <asp:TextBox ID="txtFaxNo" runat="server" MaxLength="20" /></div>
            <div><asp:Label ID="lblMobileNo" runat="server" Text="Mobile no" /> <asp:TextBox ID="txtMobileNo" runat="server" MaxLength="20" />
                <asp:RequiredFieldValidator ID="rfvMobileNo" runat="server" ControlToValidate="txtMobileNo" ErrorMessage="Enter the mobile number" Display="None" /></div>
            <div><asp:Label ID="lblEmailId" runat="server" Text="E-mail" /> <asp:TextBox ID="txtEmailId" runat="server" MaxLength="100" />
                <asp:RequiredFieldValidator ID="rfvEmailId" runat="server" ControlToValidate="txtEmailId" ErrorMessage="Enter the e-mail address" Display="None" />
                <asp:RegularExpressionValidator ID="revMailId" runat="server" ControlToValidate="txtEmailId" ValidationExpression="\w+([-+.']\w+)*@\w+([-.]\w+)*\.\w+([-.]\w+)*" ErrorMessage="Enter a valid e-mail address" Display="None" /></div>
            <div><asp:Label ID="lblSecEmailId" runat="server" Text="Secondary e-mail" /> <asp:TextBox ID="txtSecondEmailId" runat="server" MaxLength="100" />
                <asp:RegularExpressionValidator ID="RegularExpressionValidator1" runat="server" ControlToValidate="txtSecondEmailId" ValidationExpression="\w+([-+.']\w+)*@\w+([-.]\w+)*\.\w+([-.]\w+)*" ErrorMessage="Enter a valid secondary e-mail address" Display="None" /></div>
        </fieldset>
        <fieldset>
            <legend><asp:Label ID="lblLicenseDetail" runat="server" Text="License for" /></legend>
            <div><asp:Label ID="lblNoOfConcurrentUser" runat="server" Text="No of concurrent users" /> <asp:TextBox ID="txtNoOfConcurrentUser" runat="server" MaxLength="4" />
                <asp:RequiredFieldValidator ID="rfvNoOfConcurrentUser" runat="server" ControlToValidate="txtNoOfConcurrentUser" ErrorMessage="Enter the number of concurrent users" Display="None" /></div>
            <div><asp:Label ID="lblNoOfEmployee" runat="server" Text="No of employees" /> <asp:TextBox ID="txtNoOfEmployee" runat="server" MaxLength="4" />
                <asp:RequiredFieldValidator ID="rfvNoOfEmployee" runat="server" ControlToValidate="txtNoOfEmployee" ErrorMessage="Enter the number of employees" Display="None" /></div>
            <div><asp:Label ID="lblNoOfTerminal" runat="server" Text="No of terminals" /> <asp:TextBox ID="txtNoOfTerminal" runat="server" MaxLength="4" />
                <asp:RequiredFieldValidator ID="rfvNoOfTerminal" runat="server" ControlToValidate="txtNoOfTerminal" ErrorMessage="Enter the number of terminals" Display="None" /></div>
            <div><asp:Label ID="lblVersionType" runat="server" Text="Version type" />
                <asp:DropDownList ID="ddlVersionType" runat="server">
                    <asp:ListItem Text="Standard" Value="1" />
                    <asp:ListItem Text="Express" Value="2" />
                    <asp:ListItem Text="Enterprise" Value="3" />
                </asp:DropDownList></div>
        </fieldset>
        <asp:UpdatePanel ID="upLeave" runat="server">
            <ContentTemplate>
                <asp:HiddenField ID="hdnProgress" runat="server" />
                <asp:Panel ID="pnlProgress" runat="server" style="display:none">
                    <asp:Panel ID="pnlLoading" runat="server"><asp:Label ID="lblLoading" runat="server" Text="Please wait..." /></asp:Panel>
                </asp:Panel>
                <ajaxToolkit:ModalPopupExtender ID="popupProgress" runat="server" TargetControlID="hdnProgress" PopupControlID="pnlProgress" />
            </ContentTemplate>
        </asp:UpdatePanel>
        <div>
            <asp:LinkButton ID="btnGenerateLicenseRequest" runat="server" Text="Generate" OnClick="btnGenerateLicenseRequest_Click" />
            <asp:LinkButton ID="btnBack" runat="server" Text="Back" CausesValidation="false" OnClick="btnBack_Click" />
        </div>
    </form>
</body>
</html>

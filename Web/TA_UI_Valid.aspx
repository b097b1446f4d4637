<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="TA_UI_Valid.aspx.cs" Inherits="TA_UI_Valid" %>

<!DOCTYPE html>
<html>
<head runat="server">
    <title>Licence</title>
</head>
<body>
    <form id="form1" runat="server">
        <h1>The licence does not allow this sign-in</h1>
        <p><asp:Label ID="lblReason" runat="server" /></p>
        <ul>
            <li><a href="TA_UI_LicenseRequest.aspx">Request a licence</a></li>
            <li><a href="TA_UI_LicenseFileUpload.aspx">Upload a licence file</a></li>
            <li><a href="License_Activation.aspx">Activate a licence online</a></li>
        </ul>
        <p><a href="Index.aspx">Back to sign-in</a></p>
    </form>
</body>
</html>

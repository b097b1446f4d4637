<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="LicenseUpdater.aspx.cs" Inherits="LicenseUpdater" %>

<!DOCTYPE html>
<html>
<head runat="server">
    <title>Licence update</title>
</head>
<body>
    <form id="form1" runat="server">
        <h1>Update the licence</h1>
        <p>Reads the licence file placed in the LicenseFile folder of the site.</p>
        <asp:Button ID="btnLicenseUpdation" runat="server" Text="Update licence" OnClick="btnLicenseUpdation_Click" />
        <p><a href="Index.aspx">Back to sign-in</a></p>
    </form>
</body>
</html>

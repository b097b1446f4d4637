<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="ExportData_FTPConfigurationForORCL.aspx.cs" Inherits="Transactions_ExportData_FTPConfigurationForORCL" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <title>FTP configuration</title>
    <script type="text/javascript">var maxLengthAlert = ''; function MaxLengthh(text) { maxLengthAlert = text; }</script>
</head>
<body>
    <form id="form1" runat="server">
        <h3>FTP configuration</h3>
        <div>Address <asp:TextBox ID="txtAddress" runat="server" MaxLength="250" /></div>
        <div>User name <asp:TextBox ID="txtUserName" runat="server" MaxLength="100" /></div>
        <div>Password <asp:TextBox ID="txtPassword" runat="server" MaxLength="100" /></div>
        <div>Port <asp:TextBox ID="txtPort" runat="server" MaxLength="5" /></div>
        <div><asp:Button ID="btnSave" runat="server" Text="Save" OnClick="btnSave_Click" /></div>
    </form>
</body>
</html>

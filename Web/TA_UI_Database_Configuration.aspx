<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="TA_UI_Database_Configuration.aspx.cs" Inherits="TA_UI_Database_Configuration" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <title>Database configuration</title>
</head>
<body>
    <form id="form1" runat="server">
        <img id="IMG2" runat="server" alt="" />
        <h3>Database configuration</h3>
        <fieldset>
            <legend>Database server</legend>
            <div>Server name <asp:TextBox ID="txtServerName" runat="server" />
                <asp:RequiredFieldValidator ID="rfvServerName" runat="server" ControlToValidate="txtServerName" ErrorMessage="Enter the server name" /></div>
            <div>Database name <asp:TextBox ID="txtDatabaseName" runat="server" />
                <asp:RequiredFieldValidator ID="rfvDatabaseName" runat="server" ControlToValidate="txtDatabaseName" ErrorMessage="Enter the database name" /></div>
            <div>User name <asp:TextBox ID="txtDBUserName" runat="server" /></div>
            <div>Password <asp:TextBox ID="txtDBPassword" runat="server" TextMode="Password" /></div>
        </fieldset>
        <fieldset>
            <legend>Super Admin user</legend>
            <div>User name <asp:TextBox ID="txtTCUserName" runat="server" /></div>
            <div>Password <asp:TextBox ID="txtTCPassword" runat="server" TextMode="Password" /></div>
        </fieldset>
        <div>
            <asp:Button ID="btnSave" runat="server" Text="Save" OnClick="btnSave_Click" />
            <asp:Button ID="btnBack" runat="server" Text="Back" OnClick="btnBack_Click" CausesValidation="false" />
        </div>
    </form>
</body>
</html>

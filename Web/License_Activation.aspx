<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="License_Activation.aspx.cs" Inherits="License_Activation" %>

<!DOCTYPE html>
<html>
<head runat="server">
    <title>Licence activation</title>
</head>
<body>
    <form id="form1" runat="server">
        <asp:ScriptManager ID="scLic" runat="server" />
        <h1>Activate the licence online</h1>
        <table>
            <tr id="trActive" runat="server">
                <td>First activation</td>
                <td><asp:Button ID="btnActivation" runat="server" Text="Activate now" OnClick="btnActivation_Click" /></td>
            </tr>
            <tr id="trReActive" runat="server">
                <td>Reactivation</td>
                <td><asp:Button ID="btnReactivation" runat="server" Text="Reactivate now" OnClick="btnReactivation_Click" /></td>
            </tr>
        </table>
        <asp:Button ID="btnback" runat="server" Text="Back" OnClick="btnback_Click" />
    </form>
</body>
</html>

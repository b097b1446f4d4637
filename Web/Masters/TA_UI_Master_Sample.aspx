<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="TA_UI_Master_Sample.aspx.cs" Inherits="Masters_TA_UI_Master_Sample" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <title>Sample</title>
</head>
<body>
    <form id="form1" runat="server">
        <asp:SiteMapPath ID="site" runat="server" Visible="false" />
        <h3><asp:Label ID="lbl_HeaderCity" runat="server" Text="Device users" /></h3>
        <p><asp:Label ID="lbl_IndicatesMandatoryFields" runat="server" /></p>
        <div><asp:Label ID="lbl_UserName" runat="server" Text="User name" /> <asp:TextBox ID="txtUserName" runat="server" /></div>
        <div><asp:Label ID="Label1" runat="server" Text="Password" /> <asp:TextBox ID="txtPassword" runat="server" TextMode="Password" /></div>
        <div><asp:LinkButton ID="btn_GetSession" runat="server" Text="Get session" OnClick="btn_GetSession_Click" /></div>
    </form>
</body>
</html>

<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="BrandingPreview.aspx.cs" Inherits="System_Settings_BrandingPreview" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server">
    <title>Preview</title>
    <script type="text/javascript">var maxLengthAlert = ''; function MaxLengthh(text) { maxLengthAlert = text; }</script>
</head>
<body>
    <form id="form1" runat="server">
        <%-- The header as the application shows it: the customer logo (written by the master) and the user. --%>
        <div class="header">
            <img id="imgCustomerLogo" src="../Customer_Logo.jpg?rnd=<%= DateTime.Now.Ticks %>" alt="Customer logo" />
            <asp:Label ID="lblUser" runat="server" />
        </div>
    </form>
</body>
</html>

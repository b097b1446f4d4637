<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="EmployeeDocumentView_Popup.aspx.cs" Inherits="Masters_EmployeeDocumentView_Popup" %>
<html>
<body>
    <form id="form1" runat="server">
        <asp:HiddenField ID="hdnFilepath" runat="server" />
        <iframe id="iframePDf" runat="server" width="100%" height="600"></iframe>
    </form>
</body>
</html>

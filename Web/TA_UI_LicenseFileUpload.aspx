<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="TA_UI_LicenseFileUpload.aspx.cs" Inherits="TA_UI_LicenseFileUpload" %>

<!DOCTYPE html>
<html>
<head runat="server">
    <title>Licence file</title>
</head>
<body>
    <form id="form1" runat="server" enctype="multipart/form-data">
        <asp:ScriptManager ID="scLic" runat="server" />
        <img id="IMG2" runat="server" alt="" visible="false" />
        <h1>Upload the licence file</h1>
        <div>Licence file (.lic): <asp:FileUpload ID="fp_ImportFilePath" runat="server" /></div>
        <div>
            <asp:Button ID="btnUpload" runat="server" Text="Upload" OnClick="btnUpload_Click" />
            <asp:Button ID="btnBack" runat="server" Text="Back" OnClick="btnBack_Click" />
        </div>
        <h3>Online activation</h3>
        <div>
            <asp:Button ID="btnActivation" runat="server" Text="Activate now" OnClick="btnActivation_Click" />
            <asp:Button ID="btnReactivation" runat="server" Text="Reactivate now" OnClick="btnReactivation_Click" />
            <asp:Button ID="btn_Proceed" runat="server" Text="Proceed" Visible="false" OnClick="btn_Proceed_Click" />
        </div>
    </form>
</body>
</html>

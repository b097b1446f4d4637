<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="Index.aspx.cs" Inherits="Index" %>

<!DOCTYPE html>
<html>
<head runat="server">
    <title>Sign in</title>
</head>
<body>
    <form id="form1" runat="server" defaultbutton="btn_Enter">
        <asp:HiddenField ID="hdnEmpID" runat="server" />
        <asp:HiddenField ID="HdnReportName" runat="server" />
        <asp:HiddenField ID="HdnFrom" runat="server" />
        <asp:HiddenField ID="HdnTo" runat="server" />
        <asp:HiddenField ID="HdnReportNo" runat="server" />
        <asp:HiddenField ID="HdnAuthorityNo" runat="server" />

        <h1>Sign in</h1>
        <p>
            <label for="txt_UserName">User name</label>
            <asp:TextBox ID="txt_UserName" runat="server" MaxLength="50" />
        </p>
        <p>
            <label for="txt_Password">Password</label>
            <asp:TextBox ID="txt_Password" runat="server" TextMode="Password" MaxLength="50" />
        </p>
        <p>
            <asp:CheckBox ID="Chkrememberme" runat="server" Text="Remember me" />
        </p>
        <p>
            <asp:Button ID="btn_Enter" runat="server" Text="Enter" OnClick="btn_Enter_Click" />
            <asp:Button ID="btn_Proceed" runat="server" Text="Proceed" Visible="false" OnClick="btn_Proceed_Click" />
        </p>

        <h2>Forgot password</h2>
        <p>
            <label for="txt_EmployeeId">Employee ID</label>
            <asp:TextBox ID="txt_EmployeeId" runat="server" MaxLength="50" />
            <asp:Button ID="btn_GetPwd" runat="server" Text="Get password" OnClick="btn_GetPwd_Click" />
        </p>
        <p>
            <asp:Label ID="lblMessage" runat="server" style="display: none" />
        </p>
        <p>
            <asp:Button ID="btn_ForgotPassword" runat="server" Text="Forgot password" OnClick="btn_ForgotPassword_Click" />
            <asp:Button ID="btn_License" runat="server" Text="Licence" OnClick="btn_License_Click" />
        </p>
    </form>
</body>
</html>

<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="TA_UI_Master_GradeView.aspx.cs" Inherits="Masters_TA_UI_Master_GradeView" %>
<!DOCTYPE html>
<html id="htmlGradeView" runat="server">
<head id="Head1" runat="server">
    <title>Grade</title>
    <link id="stylebootstrap" runat="server" rel="stylesheet" type="text/css" />
    <link id="stylefontawesome" runat="server" rel="stylesheet" type="text/css" />
    <link id="styleAdminLTE" runat="server" rel="stylesheet" type="text/css" />
    <link id="stylecustom" runat="server" rel="stylesheet" type="text/css" />
    <link id="stylefonts" runat="server" rel="stylesheet" type="text/css" />
</head>
<body>
    <form id="form1" runat="server">
        <h3><asp:Label ID="lbl_HeaderGrade" runat="server" /></h3>
        <div><asp:Label ID="lbl_GradeName1" runat="server" /> <asp:Label ID="lbl_GradeName" runat="server" /></div>
        <div><asp:Label ID="lbl_GradeLevel1" runat="server" /> <asp:Label ID="lbl_GradeLevel" runat="server" /></div>
        <div><asp:Label ID="lbl_DeleteStatus_Main" runat="server" /> <asp:Label ID="lbl_DeleteStatus" runat="server" /></div>
        <div>
            <asp:Button ID="btn_Modify" runat="server" OnClick="btn_Modify_Click" />
            <asp:Button ID="btn_Delete" runat="server" OnClick="btn_Delete_Click" />
            <asp:Button ID="btn_Restore" runat="server" OnClick="btn_Restore_Click" />
            <asp:Button ID="btn_PermanentDelete" runat="server" OnClick="btn_PermanentDelete_Click" />
            <asp:Button ID="btn_Cancel" runat="server" OnClick="btn_Cancel_Click" />
        </div>
    </form>
</body>
</html>

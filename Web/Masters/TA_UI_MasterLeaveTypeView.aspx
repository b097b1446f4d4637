<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="TA_UI_MasterLeaveTypeView.aspx.cs" Inherits="Master_TA_UI_MasterLeaveTypeView" %>
<!DOCTYPE html>
<html id="htmlLeaveType" runat="server">
<head id="Head1" runat="server">
    <title></title>
    <link id="stylebootstrap" runat="server" rel="stylesheet" type="text/css" />
    <link id="stylefontawesome" runat="server" rel="stylesheet" type="text/css" />
    <link id="styleAdminLTE" runat="server" rel="stylesheet" type="text/css" />
    <link id="stylecustom" runat="server" rel="stylesheet" type="text/css" />
    <link id="stylefonts" runat="server" rel="stylesheet" type="text/css" />
</head>
<body>
<form id="form1" runat="server">
    <asp:Label ID="Label1" runat="server" />
    <asp:Label ID="lbl_Header" runat="server" />
    <asp:Button ID="btn_Modify" runat="server" OnClick="btn_Modify_Click" />
    <asp:Button ID="btn_Delete" runat="server" OnClick="btn_Delete_Click" />
    <asp:Button ID="btn_Restore" runat="server" OnClick="btn_Restore_Click" />
    <asp:Button ID="btn_PermanentDelete" runat="server" OnClick="btn_PermanentDelete_Click" />
    <asp:Button ID="btn_Cancel" runat="server" OnClick="btn_Cancel_Click" />
    <asp:Label ID="lbl_Leave" runat="server" />
    <asp:Label ID="lbl_LeaveType" runat="server" />
    <asp:Label ID="lbl_Des" runat="server" />
    <asp:Label ID="lbl_LeaveDescription" runat="server" />
    <asp:Label ID="lblCountFactor" runat="server" />
    <asp:Label ID="lblCountFactorData" runat="server" />
    <div id="trCountFactor" runat="server"></div>
    <asp:Label ID="lbl_Status" runat="server" />
    <asp:Label ID="lbl_RecordStatus" runat="server" />
    <asp:Label ID="lblEmpCategory" runat="server" />
    <asp:Label ID="lbl_EmpCategory" runat="server" />
    <asp:Label ID="lblEmpType" runat="server" />
    <asp:Label ID="lbl_EmpType" runat="server" />
    <asp:Label ID="lblGender" runat="server" />
    <asp:Label ID="lbl_Gender" runat="server" />
    <asp:Label ID="lblReligion" runat="server" />
    <asp:Label ID="lbl_Religion" runat="server" />
    <asp:Label ID="lblProrata" runat="server" />
    <asp:Label ID="lblProrataValue" runat="server" />
    <asp:Label ID="lblDocProof" runat="server" />
    <asp:Label ID="lblDocProofValue" runat="server" />
</form>
</body>
</html>

<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="TA_UI_Transaction_Discrepancy.aspx.cs" Inherits="Transactions_TA_UI_Transaction_Discrepancy" %>
<!DOCTYPE html>
<html id="htmlDiscrepancyPop" runat="server">
<head runat="server">
    <title>Discrepancy</title>
    <link id="stylebootstrap" runat="server" rel="stylesheet" type="text/css" />
    <link id="stylefontawesome" runat="server" rel="stylesheet" type="text/css" />
    <link id="styleAdminLTE" runat="server" rel="stylesheet" type="text/css" />
    <link id="stylecustom" runat="server" rel="stylesheet" type="text/css" />
    <link id="stylefonts" runat="server" rel="stylesheet" type="text/css" />
    <script type="text/javascript">
        // The page's alert texts, set on each load.
        var discAlerts = [], discDateAlerts = [], discDeleteAlerts = [];
        function SetAlertMessages() { discAlerts = arguments; }
        function SetAlertCheckDate() { discDateAlerts = arguments; }
        function SetAlertMessages_DeleteRestore() { discDeleteAlerts = arguments; }
    </script>
</head>
<body>
<form id="form1" runat="server">
    <h3><asp:Label ID="lblDiscrepancyReport" runat="server" /></h3>
    <asp:HiddenField ID="hiddenTime" runat="server" />
    <asp:HiddenField ID="hid1" runat="server" /><asp:HiddenField ID="hidTime1" runat="server" />
    <asp:HiddenField ID="hid2" runat="server" /><asp:HiddenField ID="hidTime2" runat="server" />
    <asp:HiddenField ID="hid3" runat="server" /><asp:HiddenField ID="hidTime3" runat="server" />
    <asp:HiddenField ID="hid4" runat="server" /><asp:HiddenField ID="hidTime4" runat="server" />
    <asp:HiddenField ID="hid5" runat="server" /><asp:HiddenField ID="hidTime5" runat="server" />
    <asp:HiddenField ID="hid6" runat="server" /><asp:HiddenField ID="hidTime6" runat="server" />
    <asp:HiddenField ID="hid7" runat="server" /><asp:HiddenField ID="hidTime7" runat="server" />
    <asp:HiddenField ID="hid8" runat="server" /><asp:HiddenField ID="hidTime8" runat="server" />
    <asp:HiddenField ID="hid9" runat="server" /><asp:HiddenField ID="hidTime9" runat="server" />
    <asp:HiddenField ID="hid10" runat="server" /><asp:HiddenField ID="hidTime10" runat="server" />
    <asp:GridView ID="grd" runat="server" AutoGenerateColumns="false" OnRowDataBound="grd_RowDataBound">
        <Columns>
            <asp:BoundField DataField="Employee_Code_Id" />
            <asp:BoundField DataField="Employee_Name" />
            <asp:BoundField DataField="ClockDate" />
            <asp:BoundField DataField="ShiftTime" />
            <asp:BoundField DataField="InDate" />
            <asp:BoundField DataField="InTime" />
            <asp:BoundField DataField="OutDate" />
            <asp:BoundField DataField="OutTime" />
            <asp:BoundField DataField="Reason" />
        </Columns>
    </asp:GridView>
    <asp:Button ID="btnSave" runat="server" OnClick="btnSave_Click" />
</form>
</body>
</html>

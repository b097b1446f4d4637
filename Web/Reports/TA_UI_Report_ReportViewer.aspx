<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="ReportViewer.aspx.cs" Inherits="Reports_ReportViewer" %>
<%@ Register Assembly="CrystalDecisions" Namespace="CrystalDecisions.Web" TagPrefix="CR" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server"><title>Report</title></head>
<body>
    <form id="form1" runat="server">
        <asp:LinkButton ID="btnFirst" runat="server" Text="First" OnClick="btnFirst_Click" />
        <asp:LinkButton ID="btnPrevious" runat="server" Text="Previous" OnClick="btnPrevious_Click" />
        <asp:LinkButton ID="btnNext" runat="server" Text="Next" OnClick="btnNext_Click" />
        <asp:LinkButton ID="btnLast" runat="server" Text="Last" OnClick="btnLast_Click" />
        <CR:CrystalReportViewer ID="rptViewer" runat="server" OnInit="rptViewer_Init" OnNavigate="rptViewer_Navigate" />
    </form>
</body>
</html>

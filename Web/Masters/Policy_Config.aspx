<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="Policy_Config.aspx.cs" Inherits="Masters_Policy_Config" MasterPageFile="~/App_Master/TimeCheck.master" %>
<asp:Content ID="Content1" ContentPlaceHolderID="BodyContentPH" runat="server">
    <script type="text/javascript">function EnableDisableControls() { }</script>
    <asp:SiteMapPath ID="site" runat="server" />
    <asp:HiddenField ID="hdnProcessDate" runat="server" />
    <table>
        <tr><td><asp:CheckBox ID="chkboxDailyRqrd" runat="server" /></td><td><asp:TextBox ID="txtDailyHrs" runat="server" /> Daily hours (HH:MM)</td></tr>
        <tr><td><asp:CheckBox ID="chkboxDayDeviation" runat="server" /></td><td><asp:TextBox ID="txtdayDeviation" runat="server" /> Day deviation</td></tr>
        <tr><td><asp:CheckBox ID="chkboxWeeklyDeviation" runat="server" /></td><td><asp:TextBox ID="txtWeeklyDeviationHrs" runat="server" /> Weekly deviation hours</td></tr>
        <tr><td><asp:CheckBox ID="chkboxQuarterlyDeviation" runat="server" /></td><td><asp:TextBox ID="txtQuarterDeviationHrs" runat="server" /> Quarterly OT hours</td></tr>
        <tr><td><asp:CheckBox ID="chkboxContinuousAbsent" runat="server" /></td><td><asp:TextBox ID="txtContinuousAbsentdays" runat="server" /> Continuous absent days</td></tr>
        <tr><td>Approved attendance folder</td><td><asp:TextBox ID="txtApprovedAttendance" runat="server" /></td></tr>
        <tr><td>Employee API 1</td><td><asp:TextBox ID="txtboxEMPServer1" runat="server" /></td></tr>
        <tr><td>Employee API 2</td><td><asp:TextBox ID="txtboxEmpServer2" runat="server" /></td></tr>
        <tr><td>Employee API 3</td><td><asp:TextBox ID="txtboxEmpServer3" runat="server" /></td></tr>
        <tr><td>Blocking/unblocking API</td><td><asp:TextBox ID="txtblockingUnblocking" runat="server" /></td></tr>
        <tr><td>Log download API</td><td><asp:TextBox ID="txtlogDownloading" runat="server" /></td></tr>
        <tr><td>User name</td><td><asp:TextBox ID="txtuserName" runat="server" /></td></tr>
        <tr><td>Password</td><td><asp:TextBox ID="txtpwd" runat="server" TextMode="Password" /></td></tr>
        <tr><td>Data process date</td><td><asp:TextBox ID="txtProcessDate" runat="server" /></td></tr>
    </table>
    <asp:LinkButton ID="btn_save" runat="server" OnClick="btn_save_Click" />
</asp:Content>

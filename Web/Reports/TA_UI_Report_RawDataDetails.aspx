<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="TA_UI_Report_RawDataDetails.aspx.cs" Inherits="Reports_TA_UI_Report_RawDataDetails" MasterPageFile="~/App_Master/TimeCheck.master" %>
<asp:Content ID="Content1" ContentPlaceHolderID="BodyContentPH" runat="server">
    <script type="text/javascript">
        function MaxLengthh() { }
        function SetAlertMessages() { }
        function SetAlertCheckDate() { }
    </script>
    <asp:HiddenField ID="Hidden1" runat="server" />
    <h3><asp:Label ID="lblLateEntryReport" runat="server" /></h3>
    <table>
        <tr><td colspan="2"><div id="divEmployeeDetails" runat="server">
            <asp:PlaceHolder ID="PlaceHolderLateEntry" runat="server"><table>
            <tr><td><asp:Label ID="lblEmployeeId" runat="server" /></td><td><asp:TextBox ID="txtEmployeeId" runat="server" /></td></tr>
            <tr><td><asp:Label ID="lblEmployeeName" runat="server" /></td><td><asp:TextBox ID="txtEmployeeName" runat="server" /></td></tr>
            </table></asp:PlaceHolder>
        </div></td></tr>
        <tr><td colspan="2"><asp:Label ID="lblTimePeriod" runat="server" /></td></tr>
        <tr><td><asp:Label ID="lblFrom" runat="server" /></td><td><asp:TextBox ID="txtFromDate" runat="server" />
            <asp:RequiredFieldValidator ID="reqFromDate" runat="server" ControlToValidate="txtFromDate" EnableClientScript="false" />
            <asp:CustomValidator ID="cvFromDate" runat="server" ControlToValidate="txtFromDate" ValidateEmptyText="true" OnServerValidate="ValidateFromDate" /></td></tr>
        <tr><td><asp:Label ID="lblTo" runat="server" /></td><td><asp:TextBox ID="txtToDate" runat="server" />
            <asp:RequiredFieldValidator ID="reqToDate" runat="server" ControlToValidate="txtToDate" EnableClientScript="false" />
            <asp:CustomValidator ID="cvToDate" runat="server" ControlToValidate="txtToDate" ValidateEmptyText="true" OnServerValidate="ValidateToDate" />
            <asp:CustomValidator ID="cvCompareDate" runat="server" ControlToValidate="txtToDate" ValidateEmptyText="true" OnServerValidate="CompareDate" /></td></tr>
    </table>
    <asp:LinkButton ID="btn_View" runat="server" Text="btn_View" OnClick="btn_View_Click" />
</asp:Content>

<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="TA_UI_Transactions_YearClosureAdd.aspx.cs" Inherits="Transactions_TA_UI_Transactions_YearClosureAdd" MasterPageFile="~/App_Master/TimeCheck.master" %>
<asp:Content ID="Content1" ContentPlaceHolderID="BodyContentPH" runat="server">
    <script type="text/javascript">
        var msgSuccessiveYear, msgCompany;
        function SetAlertMessages(a, b) { msgSuccessiveYear = a; msgCompany = b; }
        function LoadDropdown() { }
    </script>
    <asp:SiteMapPath ID="site" runat="server" Visible="false" />
    <h3><asp:Label ID="lbl_Header" runat="server" /></h3>
    <asp:Label ID="lblCompany" runat="server" />
    <asp:DropDownList ID="ddlCompany" runat="server" AutoPostBack="true" OnSelectedIndexChanged="ddlCompany_SelectedIndexChanged" /><br />
    <asp:Label ID="lbl_Year" runat="server" /> <asp:Label ID="lblYearSetting" runat="server" /><br />
    <asp:Label ID="lbl_SuccessiveYear" runat="server" />
    <asp:DropDownList ID="ddl_SuccessiveYear" runat="server" AutoPostBack="true" OnSelectedIndexChanged="ddl_SuccessiveYear_SelectedIndexChanged" /><br />
    <asp:Label ID="lbl_ClosedDate" runat="server" /> <asp:Label ID="lblClosedDate" runat="server" /><br />
    <asp:Label ID="lbl_IndicatesMandatoryFields" runat="server" />
    <asp:Label ID="lbl_Error" runat="server" ForeColor="Red" /><br />
    <asp:LinkButton ID="btn_Save" runat="server" OnClick="btn_Save_Click" />
    <asp:LinkButton ID="btn_Modify" runat="server" OnClick="btn_Modify_Click" CausesValidation="false" />
</asp:Content>

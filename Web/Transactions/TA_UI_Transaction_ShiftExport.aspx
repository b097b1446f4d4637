<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="TA_UI_Transaction_ShiftExport.aspx.cs" Inherits="Transactions_TA_UI_Transaction_ShiftExport" MasterPageFile="~/App_Master/TimeCheck.master" %>
<%@ Register Src="~/UserControls/TA_uc_OrgLevelFilter_Updated.ascx" TagName="OrgLevelFilter" TagPrefix="uc" %>
<asp:Content ID="Content1" ContentPlaceHolderID="BodyContentPH" runat="server">
    <script type="text/javascript">
        function MaxLengthh() { }
        function SetAlertCheckDate() { }
    </script>
    <asp:SiteMapPath ID="site" runat="server" Visible="false" />
    <h3><asp:Label ID="lbl_Header" runat="server" /></h3>
    <asp:Label ID="lblFilter" runat="server" /> <asp:Label ID="lblMandatoryFields" runat="server" />
    <uc:OrgLevelFilter ID="TA_uc_OrgLevel_Filter1" runat="server" />
    <asp:HiddenField ID="Hidden1" runat="server" />
    <table>
        <tr><td><asp:Label ID="lbl_EmployeeId" runat="server" /></td><td><asp:TextBox ID="txtEmployeeId" runat="server" /></td>
            <td><asp:Label ID="lbl_EmployeeName" runat="server" /></td><td><asp:TextBox ID="txt_EmpName" runat="server" /></td></tr>
        <tr><td><asp:Label ID="lblTimePeriod" runat="server" /></td>
            <td><asp:Label ID="lblStartDate" runat="server" /> <asp:TextBox ID="txtStartDate" runat="server" /></td>
            <td><asp:Label ID="lblEndDate" runat="server" /> <asp:TextBox ID="txtEndDate" runat="server" /></td></tr>
        <tr><td><asp:DropDownList ID="ddlShift" runat="server" /></td>
            <td><asp:Label ID="lblShift" runat="server" /></td>
            <td><asp:DropDownList ID="ddlExport" runat="server"><asp:ListItem Value="xls" Text="Excel" /><asp:ListItem Value="csv" Text="CSV" /></asp:DropDownList></td></tr>
    </table>
    <asp:LinkButton ID="btnExport" runat="server" OnClick="btnExport_Click" />
    <asp:LinkButton ID="btn_Cancel" runat="server" OnClick="btn_Cancel_Click" />
    <dx:ASPxGridView ID="gvShiftExport" runat="server">
        <Columns>
            <dx:GridViewDataTextColumn Caption="Employee Name" FieldName="Employee Name" />
            <dx:GridViewDataTextColumn Caption="Employee Id" FieldName="Employee Id" />
            <dx:GridViewDataTextColumn Caption="Year" FieldName="Year" />
            <dx:GridViewDataTextColumn Caption="Month" FieldName="Month" />
            <dx:GridViewDataTextColumn Caption="1" FieldName="1" />
            <dx:GridViewDataTextColumn Caption="2" FieldName="2" />
            <dx:GridViewDataTextColumn Caption="3" FieldName="3" />
            <dx:GridViewDataTextColumn Caption="4" FieldName="4" />
            <dx:GridViewDataTextColumn Caption="5" FieldName="5" />
            <dx:GridViewDataTextColumn Caption="6" FieldName="6" />
            <dx:GridViewDataTextColumn Caption="7" FieldName="7" />
            <dx:GridViewDataTextColumn Caption="8" FieldName="8" />
            <dx:GridViewDataTextColumn Caption="9" FieldName="9" />
            <dx:GridViewDataTextColumn Caption="10" FieldName="10" />
            <dx:GridViewDataTextColumn Caption="11" FieldName="11" />
            <dx:GridViewDataTextColumn Caption="12" FieldName="12" />
            <dx:GridViewDataTextColumn Caption="13" FieldName="13" />
            <dx:GridViewDataTextColumn Caption="14" FieldName="14" />
            <dx:GridViewDataTextColumn Caption="15" FieldName="15" />
            <dx:GridViewDataTextColumn Caption="16" FieldName="16" />
            <dx:GridViewDataTextColumn Caption="17" FieldName="17" />
            <dx:GridViewDataTextColumn Caption="18" FieldName="18" />
            <dx:GridViewDataTextColumn Caption="19" FieldName="19" />
            <dx:GridViewDataTextColumn Caption="20" FieldName="20" />
            <dx:GridViewDataTextColumn Caption="21" FieldName="21" />
            <dx:GridViewDataTextColumn Caption="22" FieldName="22" />
            <dx:GridViewDataTextColumn Caption="23" FieldName="23" />
            <dx:GridViewDataTextColumn Caption="24" FieldName="24" />
            <dx:GridViewDataTextColumn Caption="25" FieldName="25" />
            <dx:GridViewDataTextColumn Caption="26" FieldName="26" />
            <dx:GridViewDataTextColumn Caption="27" FieldName="27" />
            <dx:GridViewDataTextColumn Caption="28" FieldName="28" />
            <dx:GridViewDataTextColumn Caption="29" FieldName="29" />
            <dx:GridViewDataTextColumn Caption="30" FieldName="30" />
            <dx:GridViewDataTextColumn Caption="31" FieldName="31" />
            <dx:GridViewDataTextColumn Caption="Gender" FieldName="Gender" />
            <dx:GridViewDataTextColumn Caption="Company_Name" FieldName="Company_Name" />
        </Columns>
    </dx:ASPxGridView>
    <dx:ASPxGridViewExporter ID="expShiftExport" runat="server" GridViewID="gvShiftExport" />
</asp:Content>

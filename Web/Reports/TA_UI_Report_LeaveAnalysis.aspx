<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="TA_UI_Report_LeaveAnalysis.aspx.cs" Inherits="Reports_TA_UI_Report_LeaveAnalysis" MasterPageFile="~/App_Master/TimeCheck.master" %>
<%@ Register Src="~/UserControls/TA_uc_OrganizationLevels.ascx" TagName="TA_uc_OrganizationLevels" TagPrefix="uc" %>
<asp:Content ID="Content1" ContentPlaceHolderID="BodyContentPH" runat="server">
    <asp:HiddenField ID="Hidden1" runat="server" />
    <asp:SiteMapPath ID="site" runat="server" Visible="false" />
    <h3><asp:Label ID="lblLeaveAnalysisReport" runat="server" /></h3>
    <table>
        <tr><td colspan="2"><uc:TA_uc_OrganizationLevels ID="ucOrganizationLevel" runat="server" /></td></tr>
        <tr><td colspan="2"><asp:PlaceHolder ID="PlaceHolderLeaveApplication" runat="server" /></td></tr>
        <tr><td colspan="2"><div id="divEmployeeDetails" runat="server"><table>
            <tr><td><asp:Label ID="lblEmployeeId" runat="server" /></td><td><asp:TextBox ID="txtEmployeeId" runat="server" /></td></tr>
            <tr><td><asp:Label ID="lblEmployeeName" runat="server" /></td><td><asp:TextBox ID="txtEmployeeName" runat="server" /></td></tr>
        </table></div></td></tr>
        <tr><td><asp:Label ID="lblEmpCategory" runat="server" /></td><td><asp:DropDownList ID="ddlEmpCatagory" runat="server" AppendDataBoundItems="true"><asp:ListItem Value="0">Select</asp:ListItem></asp:DropDownList></td></tr>
        <tr><td><asp:Label ID="lblEmpType" runat="server" /></td><td><asp:DropDownList ID="ddlEmpType" runat="server" AppendDataBoundItems="true"><asp:ListItem Value="0">Select</asp:ListItem></asp:DropDownList></td></tr>
        <tr><td><asp:Label ID="lblIntimationType" runat="server" /></td>
            <td><asp:CheckBox ID="chkPlannedLeave" runat="server" Checked="true" />
                <asp:CheckBox ID="chkUnPlannedLeaveWI" runat="server" Checked="true" />
                <asp:CheckBox ID="chkUnPlannedLeaveWOI" runat="server" Checked="true" /></td></tr>
        <tr><td colspan="2"><asp:Label ID="lblTimePeriod" runat="server" /></td></tr>
        <tr><td><asp:Label ID="lblFrom" runat="server" /></td><td><asp:TextBox ID="txtFromDate" runat="server" />
            <asp:CustomValidator ID="cvFromDate" runat="server" EnableClientScript="false" OnServerValidate="ValidateFromDate" /></td></tr>
        <tr><td><asp:Label ID="lblTo" runat="server" /></td><td><asp:TextBox ID="txtToDate" runat="server" />
            <asp:CustomValidator ID="cvToDate" runat="server" EnableClientScript="false" OnServerValidate="ValidateToDate" />
            <asp:CustomValidator ID="cvCompareDate" runat="server" EnableClientScript="false" OnServerValidate="CompareDate" /></td></tr>
        <tr><td colspan="2"><asp:LinkButton ID="btn_View" runat="server" OnClick="btn_View_Click" /></td></tr>
    </table>
    <table>
        <tr><td><asp:DropDownList ID="ddlMonth" runat="server" OnSelectedIndexChanged="ddlMonth_SelectedIndexChanged" AutoPostBack="true"></asp:DropDownList></td>
            <td><asp:DropDownList ID="ddlYear" runat="server" OnSelectedIndexChanged="ddlYear_SelectedIndexChanged" AutoPostBack="true"></asp:DropDownList></td></tr>
        <tr><td><asp:TextBox ID="txtEntryDate" runat="server" /></td><td><asp:TextBox ID="txtRemarks" runat="server" /></td></tr>
        <tr><td colspan="2"><asp:LinkButton ID="btnSave" runat="server" OnClick="btnSave_Click" Text="Save" /></td></tr>
    </table>
    <asp:GridView ID="grdRemarks" runat="server" DataSourceID="ObjectDataSource1" AutoGenerateColumns="false" OnRowCommand="grdRemarks_RowCommand" OnRowDataBound="grdRemarks_RowDataBound">
        <Columns>
            <asp:TemplateField><ItemTemplate><asp:Label ID="lblDate" runat="server" Text='<%# Eval("EntryDate") %>' /></ItemTemplate></asp:TemplateField>
            <asp:TemplateField><ItemTemplate><asp:Label ID="lblNotes" runat="server" Text='<%# Eval("Notes") %>' /></ItemTemplate></asp:TemplateField>
            <asp:TemplateField><ItemTemplate><asp:LinkButton ID="lnkDelete" runat="server" CommandName="Del" CommandArgument='<%# Eval("RowId") %>' Text="Delete" /></ItemTemplate></asp:TemplateField>
        </Columns>
    </asp:GridView>
    <asp:ObjectDataSource ID="ObjectDataSource1" runat="server" TypeName="GetReports" SelectMethod="SelectLeaveAnalysisNotes_Angler" OnUpdated="ObjectDataSource1_Updated">
        <SelectParameters><asp:SessionParameter Name="date" SessionField="Date" Type="String" /></SelectParameters>
    </asp:ObjectDataSource>
</asp:Content>

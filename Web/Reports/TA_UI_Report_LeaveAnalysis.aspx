<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="TA_UI_Report_LeaveAnalysis.aspx.cs" Inherits="Reports_TA_UI_Report_LeaveAnalysis" MasterPageFile="~/App_Master/TimeCheck.master" %>
<%@ Register Src="~/UserControls/TA_uc_OrganizationLevels.ascx" TagName="TA_uc_OrganizationLevels" TagPrefix="uc" %>
<asp:Content ID="Content1" ContentPlaceHolderID="BodyContentPH" runat="server">
    <asp:HiddenField ID="Hidden1" runat="server" />
    <uc:TA_uc_OrganizationLevels ID="ucOrganizationLevel" runat="server" />
    <asp:PlaceHolder ID="PlaceHolderLeaveApplication" runat="server" />
    <asp:LinkButton ID="btn_View" runat="server" OnClick="btn_View_Click" />
    <asp:CheckBox ID="chkPlannedLeave" runat="server" Checked="true" />
    <asp:CheckBox ID="chkUnPlannedLeaveWI" runat="server" Checked="true" />
    <asp:CheckBox ID="chkUnPlannedLeaveWOI" runat="server" Checked="true" />
    <asp:DropDownList ID="ddlEmpCatagory" runat="server" AppendDataBoundItems="true"><asp:ListItem Value="0">Select</asp:ListItem></asp:DropDownList>
    <asp:DropDownList ID="ddlEmpType" runat="server" AppendDataBoundItems="true"><asp:ListItem Value="0">Select</asp:ListItem></asp:DropDownList>
    <asp:DropDownList ID="ddlMonth" runat="server" OnSelectedIndexChanged="ddlMonth_SelectedIndexChanged" AutoPostBack="true"></asp:DropDownList>
    <asp:DropDownList ID="ddlYear" runat="server" OnSelectedIndexChanged="ddlYear_SelectedIndexChanged" AutoPostBack="true"></asp:DropDownList>
    <div id="divEmployeeDetails" runat="server"></div>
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
    <asp:LinkButton ID="btnSave" runat="server" OnClick="btnSave_Click" />
    <asp:Label ID="lblEmpCategory" runat="server" />
    <asp:Label ID="lblEmpType" runat="server" />
    <asp:Label ID="lblEmployeeId" runat="server" />
    <asp:Label ID="lblEmployeeName" runat="server" />
    <asp:Label ID="lblFrom" runat="server" />
    <asp:Label ID="lblIntimationType" runat="server" />
    <asp:Label ID="lblLeaveAnalysisReport" runat="server" />
    <asp:Label ID="lblTimePeriod" runat="server" />
    <asp:Label ID="lblTo" runat="server" />
    <asp:SiteMapPath ID="site" runat="server" Visible="false" />
    <asp:TextBox ID="txtEmployeeId" runat="server" />
    <asp:TextBox ID="txtEmployeeName" runat="server" />
    <asp:TextBox ID="txtEntryDate" runat="server" />
    <asp:TextBox ID="txtFromDate" runat="server" />
    <asp:TextBox ID="txtRemarks" runat="server" />
    <asp:TextBox ID="txtToDate" runat="server" />
    <asp:CustomValidator ID="cvFromDate" runat="server" EnableClientScript="false" OnServerValidate="ValidateFromDate" />
    <asp:CustomValidator ID="cvToDate" runat="server" EnableClientScript="false" OnServerValidate="ValidateToDate" />
    <asp:CustomValidator ID="cvCompareDate" runat="server" EnableClientScript="false" OnServerValidate="CompareDate" />
</asp:Content>

<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="TA_UI_Report_Permission.aspx.cs" Inherits="Reports_TA_UI_Report_Permission" MasterPageFile="~/App_Master/TimeCheck.master" %>
<%@ Register Src="~/UserControls/TA_uc_OrganizationLevels.ascx" TagName="TA_uc_OrganizationLevels" TagPrefix="uc" %>
<asp:Content ID="Content1" ContentPlaceHolderID="BodyContentPH" runat="server">
    <asp:HiddenField ID="Hidden1" runat="server" />
    <asp:HiddenField ID="hdnCompanyId1" runat="server" />
    <asp:HiddenField ID="hdnReportFilters" runat="server" />
    <asp:SiteMapPath ID="site" runat="server" Visible="false" />
    <div id="conHeader" runat="server"><h3><asp:Label ID="lblPermissionReport" runat="server" /></h3></div>
    <asp:Label ID="lbl_Filters" runat="server" />
    <table>
        <tr><td colspan="2"><uc:TA_uc_OrganizationLevels ID="ucOrganizationLevel" runat="server" /></td></tr>
        <tr><td colspan="2"><div id="divEmployeeDetails" runat="server">
            <asp:PlaceHolder ID="PlaceHolderPermission" runat="server" /><table>
            <tr><td><asp:Label ID="lblEmployeeId" runat="server" /></td><td><asp:TextBox ID="txtEmployeeId" runat="server" /></td></tr>
            <tr><td><asp:Label ID="lblEmployeeName" runat="server" /></td><td><asp:TextBox ID="txtEmployeeName" runat="server" /></td></tr>
        </table></div></td></tr>
        <tr><td><asp:Label ID="lblEmpSwipe" runat="server" /></td><td><asp:TextBox ID="txtSwipeCard" runat="server" /></td></tr>
        <tr><td><asp:Label ID="lblDesignation" runat="server" /></td><td><asp:DropDownList ID="ddlDesignation" runat="server" AppendDataBoundItems="true"><asp:ListItem Value="0">All</asp:ListItem></asp:DropDownList></td></tr>
        <tr><td><asp:Label ID="lblGender" runat="server" /></td><td><asp:DropDownList ID="ddlGender" runat="server"><asp:ListItem Value="Both">Both</asp:ListItem><asp:ListItem Value="Male">Male</asp:ListItem><asp:ListItem Value="Female">Female</asp:ListItem></asp:DropDownList></td></tr>
        <tr><td><asp:Label ID="lblEmpCategory" runat="server" /></td><td><asp:DropDownList ID="ddlEmpCatagory" runat="server" AppendDataBoundItems="true"><asp:ListItem Value="0">Select</asp:ListItem></asp:DropDownList></td></tr>
        <tr><td><asp:Label ID="lblEmpType" runat="server" /></td><td><asp:DropDownList ID="ddlEmpType" runat="server" AppendDataBoundItems="true"><asp:ListItem Value="0">Select</asp:ListItem></asp:DropDownList></td></tr>
        <tr><td colspan="2"><asp:Label ID="strlblStatus" runat="server"><asp:Label ID="lblStatus" runat="server" /> <asp:DropDownList ID="ddlStatus" runat="server"><asp:ListItem Value="All">All</asp:ListItem><asp:ListItem Value="Approved">Approved</asp:ListItem><asp:ListItem Value="Forwarded">Forwarded</asp:ListItem><asp:ListItem Value="Pending">Pending</asp:ListItem><asp:ListItem Value="Rejected">Rejected</asp:ListItem></asp:DropDownList></asp:Label></td></tr>
        <tr><td colspan="2"><div id="divdateTime" runat="server"><table>
            <tr><td colspan="2"><asp:Label ID="lblTimePeriod" runat="server" /></td></tr>
            <tr><td><asp:Label ID="lblDateFilter" runat="server" /></td>
                <td><asp:RadioButton ID="rbCustom" runat="server" GroupName="DateFilter" Checked="true" />
                    <asp:RadioButton ID="rbThisMonth" runat="server" GroupName="DateFilter" />
                    <asp:RadioButton ID="rbThisweek" runat="server" GroupName="DateFilter" />
                    <asp:RadioButton ID="rbpreviousMonth" runat="server" GroupName="DateFilter" />
                    <asp:RadioButton ID="rbpreviousweek" runat="server" GroupName="DateFilter" /></td></tr>
            <tr><td><asp:Label ID="lblFrom" runat="server" /></td><td><asp:TextBox ID="txtFromDate" runat="server" /> <asp:RequiredFieldValidator ID="reqFromDate" runat="server" ControlToValidate="txtFromDate" EnableClientScript="false" /> <asp:CustomValidator ID="cvFromDate" runat="server" EnableClientScript="false" OnServerValidate="ValidateFromDate" /></td></tr>
            <tr><td><asp:Label ID="lblTo" runat="server" /></td><td><asp:TextBox ID="txtToDate" runat="server" /> <asp:RequiredFieldValidator ID="reqToDate" runat="server" ControlToValidate="txtToDate" EnableClientScript="false" /> <asp:CustomValidator ID="cvToDate" runat="server" EnableClientScript="false" OnServerValidate="ValidateToDate" /> <asp:CustomValidator ID="cvCompareDate" runat="server" EnableClientScript="false" OnServerValidate="CompareDate" /></td></tr>
        </table></div></td></tr>
        <tr><td colspan="2"><div id="trView" runat="server">
            <asp:LinkButton ID="btn_View" runat="server" OnClick="btn_View_Click" />
            <asp:LinkButton ID="btn_Export" runat="server" OnClick="btn_Export_Click" />
        </div></td></tr>
        <tr><td colspan="2"><div id="trSave" runat="server">
            <asp:LinkButton ID="btnSave" runat="server" OnClick="btnSave_Click" />
            <asp:LinkButton ID="btnBack" runat="server" OnClick="btnBack_Click" />
            <asp:LinkButton ID="IDTest1" runat="server" OnClick="IDTest1_Click" />
        </div></td></tr>
    </table>
</asp:Content>

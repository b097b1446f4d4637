<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="TA_UI_LeavePermissionDailyReport.aspx.cs" Inherits="Reports_TA_UI_LeavePermissionDailyReport" MasterPageFile="~/App_Master/TimeCheck.master" %>
<asp:Content ID="Content1" ContentPlaceHolderID="BodyContentPH" runat="server">
    <asp:HiddenField ID="Hidden1" runat="server" />
    <asp:LinkButton ID="IDTest1" runat="server" OnClick="IDTest1_Click" />
    <asp:PlaceHolder ID="PlaceHolderShift" runat="server" />
    <asp:LinkButton ID="btnBack" runat="server" OnClick="btnBack_Click" Text="Back" Visible="false" />
    <asp:LinkButton ID="btnSave" runat="server" OnClick="btnSave_Click" Text="Save" Visible="false" />
    <asp:LinkButton ID="btn_View" runat="server" OnClick="btn_View_Click" />
    <asp:DropDownList ID="ddl_LeaveSancAuthorityNew" runat="server"></asp:DropDownList>
    <asp:DropDownList ID="ddl_ReportingToNew" runat="server"></asp:DropDownList>
    <asp:HiddenField ID="hdnReportFilters" runat="server" />
    <asp:SiteMapPath ID="site" runat="server" Visible="false" />
    <asp:TextBox ID="txtFromDate" runat="server" />
    <asp:CustomValidator ID="cvFromDate" runat="server" EnableClientScript="false" OnServerValidate="ValidateFromDate" />
</asp:Content>

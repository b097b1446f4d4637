<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="Analysis_AbsenteeismDashboard.aspx.cs" Inherits="Masters_Analysis_AbsenteeismDashboard" MasterPageFile="~/App_Master/TimeCheck.master" %>
<%@ Register Src="~/UserControls/TA_uc_OrgLevelFilter_Updated_WithoutMandatory.ascx" TagName="OrgLevelFilter" TagPrefix="uc" %>
<asp:Content ID="Content1" ContentPlaceHolderID="BodyContentPH" runat="server">
    <asp:HiddenField ID="hdnDateFormat" runat="server" />
    <uc:OrgLevelFilter ID="ucOrgFilter" runat="server" />
    <table>
        <tr><td>From</td><td><asp:TextBox ID="absFromDate" runat="server" /></td>
            <td>To</td><td><asp:TextBox ID="absToDate" runat="server" /></td></tr>
    </table>
    <div id="absChart"></div>
</asp:Content>

<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="TA_UI_XGReportMovementsEntry.aspx.cs" Inherits="Reports_TA_UI_XGReportMovementsEntry" MasterPageFile="~/App_Master/TimeCheck.master" %>
<%@ Register Assembly="DevExpress.Web" Namespace="DevExpress.Web" TagPrefix="dx" %>
<asp:Content ID="Content1" ContentPlaceHolderID="BodyContentPH" runat="server">
    <asp:HiddenField ID="Hidden1" runat="server" />
    <asp:HiddenField ID="Hidden2" runat="server" />
    <asp:SiteMapPath ID="site" runat="server" Visible="false" />
    <h3><asp:Label ID="lblEmployeeDetailsReport" runat="server" /></h3>
    <asp:Label ID="lblFilter" runat="server" />
    <table>
        <tr><td><asp:Label ID="lblEmployeeId" runat="server" /></td><td><asp:TextBox ID="txtEmployeeId" runat="server" /></td></tr>
        <tr><td><asp:Label ID="lblEmployeeName" runat="server" /></td><td><asp:TextBox ID="txtEmployeeName" runat="server" /></td></tr>
        <tr><td><asp:Label ID="lblEmpSwipe" runat="server" /></td><td><asp:TextBox ID="txtSwipeCard" runat="server" /></td></tr>
        <tr><td><asp:Label ID="lblDesignation" runat="server" /></td><td><asp:DropDownList ID="ddlDesignation" runat="server" AppendDataBoundItems="true"><asp:ListItem Value="0">All</asp:ListItem></asp:DropDownList></td></tr>
        <tr><td><asp:Label ID="lblGender" runat="server" /></td><td><asp:DropDownList ID="ddlGender" runat="server"><asp:ListItem Value="Both">Both</asp:ListItem><asp:ListItem Value="Male">Male</asp:ListItem><asp:ListItem Value="Female">Female</asp:ListItem></asp:DropDownList></td></tr>
        <tr><td></td><td><asp:DropDownList ID="ddlEmpCatagory" runat="server" AppendDataBoundItems="true"><asp:ListItem Value="0">Select</asp:ListItem></asp:DropDownList></td></tr>
        <tr><td></td><td><asp:DropDownList ID="ddlEmpType" runat="server" AppendDataBoundItems="true"><asp:ListItem Value="0">Select</asp:ListItem></asp:DropDownList></td></tr>
        <tr><td></td><td><asp:DropDownList ID="ddlShift" runat="server" AppendDataBoundItems="true"></asp:DropDownList></td></tr>
        <tr><td colspan="2"><asp:Label ID="lblTimePeriod" runat="server" /></td></tr>
        <tr><td><asp:Label ID="lblDateFilter" runat="server" /></td>
            <td><asp:RadioButton ID="rbCustom" runat="server" GroupName="DateFilter" Checked="true" />
                <asp:RadioButton ID="rbThisMonth" runat="server" GroupName="DateFilter" />
                <asp:RadioButton ID="rbThisweek" runat="server" GroupName="DateFilter" />
                <asp:RadioButton ID="rbpreviousMonth" runat="server" GroupName="DateFilter" />
                <asp:RadioButton ID="rbpreviousweek" runat="server" GroupName="DateFilter" /></td></tr>
        <tr><td><asp:Label ID="lblFrom" runat="server" /></td><td><asp:TextBox ID="txtFromDate" runat="server" /> <asp:CustomValidator ID="cvFromDate" runat="server" EnableClientScript="false" OnServerValidate="ValidateFromDate" /></td></tr>
        <tr><td><asp:Label ID="lblTo" runat="server" /></td><td><asp:TextBox ID="txtToDate" runat="server" /> <asp:CustomValidator ID="cvToDate" runat="server" EnableClientScript="false" OnServerValidate="ValidateToDate" /> <asp:CustomValidator ID="cvCompareDate" runat="server" EnableClientScript="false" OnServerValidate="CompareDate" /></td></tr>
        <tr><td><asp:Label ID="lblFromTime" runat="server" /></td><td><asp:TextBox ID="txtFromTime" runat="server" /></td></tr>
        <tr><td><asp:Label ID="lblToTime" runat="server" /></td><td><asp:TextBox ID="txtToTime" runat="server" /></td></tr>
        <tr><td colspan="2"><asp:LinkButton ID="btn_View" runat="server" OnClick="btn_View_Click" /></td></tr>
        <tr><td><asp:Label ID="lblExportPrinting" runat="server" /></td><td><asp:RadioButton ID="rbtnPortrait" runat="server" GroupName="ReportView" Checked="true" /> <asp:RadioButton ID="rbtnLandscape" runat="server" GroupName="ReportView" /></td></tr>
        <tr><td colspan="2"><asp:LinkButton ID="btnCustWindow" runat="server" />
            <asp:LinkButton ID="btnExportToResponse" runat="server" OnClick="btnExportToResponse_Click" />
            <asp:LinkButton ID="btnExportToExcel" runat="server" OnClick="btnExportToExcel_Click" />
            <asp:LinkButton ID="butBack" runat="server" OnClick="butBack_Click" /></td></tr>
    </table>
    <dx:ASPxGridView ID="movementsentryASPxGridView1" runat="server" OnCustomColumnSort="movementsentryASPxGridView1_CustomColumnSort">
        <Columns>
            <dx:GridViewDataTextColumn FieldName="Employee_Code_Id" Caption="Employee Id" />
            <dx:GridViewDataTextColumn FieldName="Employee_Name" Caption="Employee Name" />
            <dx:GridViewDataTextColumn FieldName="Department" Caption="Department" />
            <dx:GridViewDataTextColumn FieldName="PunchDate" Caption="Punch Date" />
            <dx:GridViewDataTextColumn FieldName="PunchTime" Caption="Punch Time" />
            <dx:GridViewDataTextColumn FieldName="PunchType" Caption="Punch Type" />
            <dx:GridViewDataTextColumn FieldName="Terminal" Caption="Terminal" />
        </Columns>
    </dx:ASPxGridView>
    <dx:ASPxGridViewExporter ID="ASPxGridViewExporter1" runat="server" GridViewID="movementsentryASPxGridView1" />
</asp:Content>

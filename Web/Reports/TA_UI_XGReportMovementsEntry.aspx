<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="TA_UI_XGReportMovementsEntry.aspx.cs" Inherits="Reports_TA_UI_XGReportMovementsEntry" MasterPageFile="~/App_Master/TimeCheck.master" %>
<%@ Register Assembly="DevExpress.Web" Namespace="DevExpress.Web" TagPrefix="dx" %>
<asp:Content ID="Content1" ContentPlaceHolderID="BodyContentPH" runat="server">
    <dx:ASPxGridViewExporter ID="ASPxGridViewExporter1" runat="server" GridViewID="movementsentryASPxGridView1" />
    <asp:HiddenField ID="Hidden1" runat="server" />
    <asp:HiddenField ID="Hidden2" runat="server" />
    <asp:LinkButton ID="btnCustWindow" runat="server" />
    <asp:LinkButton ID="btnExportToExcel" runat="server" OnClick="btnExportToExcel_Click" />
    <asp:LinkButton ID="btnExportToResponse" runat="server" OnClick="btnExportToResponse_Click" />
    <asp:LinkButton ID="btn_View" runat="server" OnClick="btn_View_Click" />
    <asp:LinkButton ID="butBack" runat="server" OnClick="butBack_Click" />
    <asp:DropDownList ID="ddlDesignation" runat="server" AppendDataBoundItems="true"><asp:ListItem Value="0">All</asp:ListItem></asp:DropDownList>
    <asp:DropDownList ID="ddlEmpCatagory" runat="server" AppendDataBoundItems="true"><asp:ListItem Value="0">Select</asp:ListItem></asp:DropDownList>
    <asp:DropDownList ID="ddlEmpType" runat="server" AppendDataBoundItems="true"><asp:ListItem Value="0">Select</asp:ListItem></asp:DropDownList>
    <asp:DropDownList ID="ddlGender" runat="server"><asp:ListItem Value="Both">Both</asp:ListItem><asp:ListItem Value="Male">Male</asp:ListItem><asp:ListItem Value="Female">Female</asp:ListItem></asp:DropDownList>
    <asp:DropDownList ID="ddlShift" runat="server" AppendDataBoundItems="true"></asp:DropDownList>
    <asp:Label ID="lblDateFilter" runat="server" />
    <asp:Label ID="lblDesignation" runat="server" />
    <asp:Label ID="lblEmpSwipe" runat="server" />
    <asp:Label ID="lblEmployeeDetailsReport" runat="server" />
    <asp:Label ID="lblEmployeeId" runat="server" />
    <asp:Label ID="lblEmployeeName" runat="server" />
    <asp:Label ID="lblExportPrinting" runat="server" />
    <asp:Label ID="lblFilter" runat="server" />
    <asp:Label ID="lblFrom" runat="server" />
    <asp:Label ID="lblFromTime" runat="server" />
    <asp:Label ID="lblGender" runat="server" />
    <asp:Label ID="lblTimePeriod" runat="server" />
    <asp:Label ID="lblTo" runat="server" />
    <asp:Label ID="lblToTime" runat="server" />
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
    <asp:RadioButton ID="rbCustom" runat="server" GroupName="DateFilter" Checked="true" />
    <asp:RadioButton ID="rbThisMonth" runat="server" GroupName="DateFilter" />
    <asp:RadioButton ID="rbThisweek" runat="server" GroupName="DateFilter" />
    <asp:RadioButton ID="rbpreviousMonth" runat="server" GroupName="DateFilter" />
    <asp:RadioButton ID="rbpreviousweek" runat="server" GroupName="DateFilter" />
    <asp:RadioButton ID="rbtnLandscape" runat="server" GroupName="ReportView" />
    <asp:RadioButton ID="rbtnPortrait" runat="server" GroupName="ReportView" Checked="true" />
    <asp:SiteMapPath ID="site" runat="server" Visible="false" />
    <asp:TextBox ID="txtEmployeeId" runat="server" />
    <asp:TextBox ID="txtEmployeeName" runat="server" />
    <asp:TextBox ID="txtFromDate" runat="server" />
    <asp:TextBox ID="txtFromTime" runat="server" />
    <asp:TextBox ID="txtSwipeCard" runat="server" />
    <asp:TextBox ID="txtToDate" runat="server" />
    <asp:TextBox ID="txtToTime" runat="server" />
    <asp:CustomValidator ID="cvFromDate" runat="server" EnableClientScript="false" OnServerValidate="ValidateFromDate" />
    <asp:CustomValidator ID="cvToDate" runat="server" EnableClientScript="false" OnServerValidate="ValidateToDate" />
    <asp:CustomValidator ID="cvCompareDate" runat="server" EnableClientScript="false" OnServerValidate="CompareDate" />
</asp:Content>

<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="TA_UI_Report_EarlyExitGrid.aspx.cs" Inherits="Reports_TA_UI_Report_EarlyExitGrid" MasterPageFile="~/App_Master/TimeCheck.master" %>
<%@ Register Assembly="DevExpress.Web" Namespace="DevExpress.Web" TagPrefix="dx" %>
<asp:Content ID="Content1" ContentPlaceHolderID="BodyContentPH" runat="server">
    <asp:SiteMapPath ID="site" runat="server" Visible="false" />
    <h3><asp:Label ID="lblEarlyOut" runat="server" /></h3>
    <asp:LinkButton ID="btn_View" runat="server" OnClick="btn_View_Click" />
    <asp:LinkButton ID="btnExcel" runat="server" CommandName="excel" OnClick="btnExport_Click" Text="Excel" />
    <asp:LinkButton ID="btnPdf" runat="server" CommandName="pdf" OnClick="btnExport_Click" Text="PDF" />
    <dx:ASPxGridView ID="grv_Earlyout" runat="server" DataSourceID="odsEarlyOut" OnHtmlRowCreated="grv_Earlyout_HtmlRowCreated">
        <Columns>
            <dx:GridViewDataTextColumn FieldName="Employee_Code_Id" />
            <dx:GridViewDataTextColumn FieldName="Employee_Name" />
            <dx:GridViewDataTextColumn FieldName="Department" />
            <dx:GridViewDataTextColumn FieldName="TitleName" />
            <dx:GridViewDataTextColumn FieldName="Gender" />
            <dx:GridViewDataTextColumn FieldName="Date" />
            <dx:GridViewDataTextColumn FieldName="OutTime" />
            <dx:GridViewDataTextColumn FieldName="EarlyBy" />
            <dx:GridViewDataTextColumn FieldName="Reason" />
        </Columns>
    </dx:ASPxGridView>
    <dx:ASPxGridViewExporter ID="ASPxGridViewExporter1" runat="server" GridViewID="grv_Earlyout" />
    <asp:ObjectDataSource ID="odsEarlyOut" runat="server" TypeName="GetReports" SelectMethod="SelectEarlyOutReportNew">
        <SelectParameters>
            <asp:QueryStringParameter Name="dtFrom" QueryStringField="From" Type="String" ConvertEmptyStringToNull="false" DefaultValue="" />
            <asp:QueryStringParameter Name="dtTo" QueryStringField="To" Type="String" ConvertEmptyStringToNull="false" DefaultValue="" />
            <asp:QueryStringParameter Name="empId" QueryStringField="EmpID" Type="String" ConvertEmptyStringToNull="false" DefaultValue="" />
            <asp:QueryStringParameter Name="shft" QueryStringField="Shift" Type="Int32" DefaultValue="0" />
            <asp:QueryStringParameter Name="employeeName" QueryStringField="EmpName" Type="String" ConvertEmptyStringToNull="false" DefaultValue="" />
            <asp:Parameter Name="level" Type="String" ConvertEmptyStringToNull="false" DefaultValue="" />
            <asp:QueryStringParameter Name="employeeCategory" QueryStringField="employeeCategory" Type="Int32" DefaultValue="0" />
            <asp:QueryStringParameter Name="employeeType" QueryStringField="employeeType" Type="Int32" DefaultValue="0" />
            <asp:QueryStringParameter Name="userGroupName" QueryStringField="userGroupName" Type="String" ConvertEmptyStringToNull="false" DefaultValue="" />
            <asp:QueryStringParameter Name="gradeLevel" QueryStringField="gradeLevel" Type="String" ConvertEmptyStringToNull="false" DefaultValue="" />
            <asp:QueryStringParameter Name="swipeCard" QueryStringField="SwipeCard" Type="String" ConvertEmptyStringToNull="false" DefaultValue="" />
            <asp:QueryStringParameter Name="parentLevelid" QueryStringField="ParentLevelId" Type="Int32" DefaultValue="0" />
            <asp:QueryStringParameter Name="designation" QueryStringField="Designation" Type="Int32" DefaultValue="0" />
            <asp:QueryStringParameter Name="gender" QueryStringField="Gender" Type="String" ConvertEmptyStringToNull="false" DefaultValue="" />
            <asp:Parameter Name="p14" Type="Int32" DefaultValue="1" />
            <asp:QueryStringParameter Name="minExceptkHours" QueryStringField="MinExceptHours" Type="String" ConvertEmptyStringToNull="false" DefaultValue="" />
            <asp:Parameter Name="empAutoId" Type="Int32" DefaultValue="0" />
        </SelectParameters>
    </asp:ObjectDataSource>
    <asp:LinkButton ID="btnBack" runat="server" PostBackUrl="~/Reports/ReportsLandingPage.aspx" />
</asp:Content>

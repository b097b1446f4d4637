<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="TA_UI_Transactions_MonthClosureView.aspx.cs" Inherits="Transactions_TA_UI_Transactions_MonthClosureView" MasterPageFile="~/App_Master/TimeCheck.master" %>
<%@ Register Assembly="DevExpress.Web" Namespace="DevExpress.Web" TagPrefix="dx" %>
<asp:Content ID="Content1" ContentPlaceHolderID="BodyContentPH" runat="server">
    <script type="text/javascript">
        // The page's alert texts, set on each load.
        var mcvAlerts = [];
        function SetAlertMessages() { mcvAlerts = arguments; }
    </script>
    <asp:SiteMapPath ID="site" runat="server" Visible="false" />
    <h3><asp:Label ID="lbl_Header" runat="server" /></h3>
    <div style="display:none">
        <asp:Label ID="lbl_Mon_Individual_Reprocess" runat="server" /><iframe id="iframePopup" runat="server" width="800" height="500"></iframe>
    </div>
    <table>
        <tr><td><asp:Label ID="lbl_LevelName1" runat="server" /></td><td><asp:Label ID="lbl_LevelName" runat="server" /><asp:Label ID="lbl_LevelId" runat="server" style="display:none" /></td></tr>
        <tr><td><asp:Label ID="lbl_Month1" runat="server" /></td><td><asp:Label ID="lbl_Month" runat="server" /></td></tr>
        <tr><td><asp:Label ID="lbl_Year1" runat="server" /></td><td><asp:Label ID="lbl_Year" runat="server" /></td></tr>
        <tr><td><asp:Label ID="lbl_StartDate1" runat="server" /></td><td><asp:Label ID="lbl_StartDate" runat="server" /></td></tr>
        <tr><td><asp:Label ID="lbl_EndDate1" runat="server" /></td><td><asp:Label ID="lbl_EndDate" runat="server" /></td></tr>
        <tr><td><asp:Label ID="lbl_ClosedDate1" runat="server" /></td><td><asp:Label ID="lbl_ClosedDate" runat="server" /></td></tr>
    </table>
    <asp:Label ID="lblMessage" runat="server" ForeColor="Red" />
    <div>
        <asp:LinkButton ID="btn_Save" runat="server" OnClick="btn_Save_Click" />
        <asp:LinkButton ID="btn_LevelwiseReprocess" runat="server" OnClick="btn_Reprocess_Click" />
        <asp:LinkButton ID="btn_IndividualReprocess" runat="server" OnClick="btn_IndividualReprocess_Click" />
        <asp:LinkButton ID="btnPreview" runat="server" OnClick="btnPreview_Click" />
        <asp:LinkButton ID="btn_View" runat="server" OnClick="btn_View_Click" />
        <asp:LinkButton ID="btn_Delete" runat="server" OnClick="btn_Delete_Click" />
        <asp:LinkButton ID="btnExport" runat="server" CommandName="excel" OnClick="btnExport_Click" Enabled="false" Text="Excel" />
        <asp:LinkButton ID="btnExportPdf" runat="server" CommandName="pdf" OnClick="btnExport_Click" Enabled="false" Text="PDF" />
        <asp:LinkButton ID="btn_Cancel" runat="server" OnClick="btn_Cancel_Click" />
        <asp:LinkButton ID="btnCustWindow" runat="server" Visible="false" />
    </div>
    <div id="legends" runat="server" style="display:none">
        <asp:Label ID="Label2" runat="server" />
        <asp:Label ID="lbl_PresentDays" runat="server" /> <asp:Label ID="lbl_AbsentDays" runat="server" /> <asp:Label ID="lbl_LeaveDays" runat="server" />
        <asp:Label ID="lbl_WeeklyOffDays" runat="server" /> <asp:Label ID="lbl_LOPDays" runat="server" /> <asp:Label ID="lbl_Holidays" runat="server" />
        <asp:Label ID="lbl_HoursWorked" runat="server" /> <asp:Label ID="lbl_ExtraHours" runat="server" /> <asp:Label ID="lbl_LessHoursWorked" runat="server" />
        <asp:Label ID="lbl_NormalOT" runat="server" /> <asp:Label ID="lbl_WeeklyOffOT" runat="server" /> <asp:Label ID="lbl_HolidayOT" runat="server" />
        <asp:Label ID="lbl_PermissionHours" runat="server" /> <asp:Label ID="lbl_LateInHours" runat="server" /> <asp:Label ID="lbl_EarlyOutHours" runat="server" />
    </div>
    <dx:ASPxGridViewExporter ID="ASPxGridViewExporter1" runat="server" GridViewID="grv_MonthClosure" />
    <dx:ASPxGridView ID="grv_MonthClosure" runat="server" KeyFieldName="Employee_Code_Id">
        <SettingsPager PageSize="50" />
        <Columns>
            <dx:GridViewDataTextColumn FieldName="Employee_Code_Id" />
            <dx:GridViewDataTextColumn FieldName="Employee_Name" />
            <dx:GridViewDataTextColumn FieldName="PresentDays" />
            <dx:GridViewDataTextColumn FieldName="AbsentDays" />
            <dx:GridViewDataTextColumn FieldName="LeaveDays" />
            <dx:GridViewDataTextColumn FieldName="WeekOffs" />
            <dx:GridViewDataTextColumn FieldName="LOPDays" />
            <dx:GridViewDataTextColumn FieldName="Holidays" />
            <dx:GridViewDataTextColumn FieldName="HoursWorked" />
            <dx:GridViewDataTextColumn FieldName="ExtraHours" />
            <dx:GridViewDataTextColumn FieldName="LessHours" />
            <dx:GridViewDataTextColumn FieldName="NormalOT" />
            <dx:GridViewDataTextColumn FieldName="WeeklyOffOT" />
            <dx:GridViewDataTextColumn FieldName="HolidayOT" />
            <dx:GridViewDataTextColumn FieldName="PermissionHours" />
            <dx:GridViewDataTextColumn FieldName="LateInHours" />
            <dx:GridViewDataTextColumn FieldName="EarlyOutHours" />
        </Columns>
    </dx:ASPxGridView>
</asp:Content>

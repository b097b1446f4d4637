<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="TA_UI_Report_LateInGrid.aspx.cs" Inherits="Reports_TA_UI_Report_LateInGrid" MasterPageFile="~/App_Master/TimeCheck.master" %>
<%@ Register Assembly="DevExpress.Web" Namespace="DevExpress.Web" TagPrefix="dx" %>
<asp:Content ID="Content1" ContentPlaceHolderID="BodyContentPH" runat="server">
    <asp:SiteMapPath ID="site" runat="server" Visible="false" />
    <asp:HiddenField ID="hdnLink" runat="server" />
    <h3><asp:Label ID="lblLateEntry" runat="server" /></h3>
    <asp:LinkButton ID="btn_View" runat="server" OnClick="btn_View_Click" />
    <asp:LinkButton ID="lnktbnexcel" runat="server" Text="Excel" CommandName="excel" OnClick="btnExport_Click" />
    <asp:LinkButton ID="lnkbtnpdf" runat="server" Text="PDF" CommandName="pdf" OnClick="btnExport_Click" />
    <asp:LinkButton ID="btnCustWindow" runat="server" OnClientClick="return false;" />
    <asp:LinkButton ID="btnBack" runat="server" OnClientClick="history.back(); return false;" />
    <dx:ASPxGridView ID="grv_LateIn" runat="server" OnHtmlRowCreated="grv_LateIn_HtmlRowCreated"><Columns><dx:GridViewDataTextColumn FieldName="Employee_Code_Id" /><dx:GridViewDataTextColumn FieldName="Employee_Name" /><dx:GridViewDataTextColumn FieldName="Department" /><dx:GridViewDataTextColumn FieldName="TitleName" /><dx:GridViewDataTextColumn FieldName="Gender" /><dx:GridViewDataTextColumn FieldName="Date" /><dx:GridViewDataTextColumn FieldName="InTime" /><dx:GridViewDataTextColumn FieldName="LateBy" /><dx:GridViewDataTextColumn FieldName="Reason" /></Columns></dx:ASPxGridView>
    <dx:ASPxGridViewExporter ID="ASPxGridViewExporter1" runat="server" GridViewID="grv_LateIn" />
    <asp:UpdatePanel ID="UpdatePanel1" runat="server" UpdateMode="Conditional"><ContentTemplate>
        <asp:GridView ID="GrvAbsents" runat="server" AutoGenerateColumns="false"><Columns>
            <asp:TemplateField><ItemTemplate><asp:Label ID="lblEmailtriggetIDA" runat="server" Text='<%# Eval("EmailtriggetID") %>' /></ItemTemplate></asp:TemplateField>
            <asp:TemplateField><ItemTemplate><asp:Label ID="lbl_Employee_Code_Ida" runat="server" Text='<%# Eval("Employee_Code_Id") %>' /></ItemTemplate></asp:TemplateField>
            <asp:BoundField DataField="Employee_Name" />
            <asp:BoundField DataField="ShiftDate" />
            <asp:TemplateField><ItemTemplate><asp:Label ID="lblAbsentFNa" runat="server" Text='<%# Eval("AbsentFN") %>' /></ItemTemplate></asp:TemplateField>
            <asp:TemplateField><ItemTemplate><asp:Label ID="lblAbsentANa" runat="server" Text='<%# Eval("AbsentAN") %>' /></ItemTemplate></asp:TemplateField>
            <asp:BoundField DataField="Reason" />
        </Columns></asp:GridView>
        <asp:GridView ID="Grv_LateIn_Email" runat="server" AutoGenerateColumns="false" AllowPaging="true" OnPageIndexChanging="Grv_LateIn_Email_PageIndexChanging" OnRowDataBound="Grv_LateIn_Email_RowDataBound"><Columns>
            <asp:TemplateField><ItemTemplate><asp:Label ID="lblEmailtriggetID" runat="server" Text='<%# Eval("EmailtriggetID") %>' /></ItemTemplate></asp:TemplateField>
            <asp:BoundField DataField="Employee_Code_Id" />
            <asp:TemplateField><ItemTemplate><asp:Label ID="lblEmployee_Namel" runat="server" Text='<%# Eval("Employee_Name") %>' /></ItemTemplate></asp:TemplateField>
            <asp:BoundField DataField="ShiftDate" />
            <asp:TemplateField><ItemTemplate><asp:Label ID="lblLateEntryl" runat="server" Text='<%# Eval("LateEntry") %>' /></ItemTemplate></asp:TemplateField>
            <asp:TemplateField><ItemTemplate><asp:Label ID="lblLateHrsl" runat="server" Text='<%# Eval("LateHrs") %>' /></ItemTemplate></asp:TemplateField>
            <asp:BoundField DataField="Reason" />
        </Columns></asp:GridView>
        <asp:GridView ID="GrvEarlyExitEmail" runat="server" AutoGenerateColumns="false"><Columns>
            <asp:TemplateField><ItemTemplate><asp:Label ID="lblEmailtriggetIDE" runat="server" Text='<%# Eval("EmailtriggetID") %>' /></ItemTemplate></asp:TemplateField>
            <asp:BoundField DataField="Employee_Code_Id" />
            <asp:TemplateField><ItemTemplate><asp:Label ID="lblEmployee_NameE" runat="server" Text='<%# Eval("Employee_Name") %>' /></ItemTemplate></asp:TemplateField>
            <asp:BoundField DataField="ShiftDate" />
            <asp:TemplateField><ItemTemplate><asp:Label ID="lblEarlyExit" runat="server" Text='<%# Eval("EarlyExit") %>' /></ItemTemplate></asp:TemplateField>
            <asp:TemplateField><ItemTemplate><asp:Label ID="lblEarlyExitHrs" runat="server" Text='<%# Eval("EarlyExitHrs") %>' /></ItemTemplate></asp:TemplateField>
            <asp:BoundField DataField="Reason" />
        </Columns></asp:GridView>
        <asp:Label ID="lblReason1" runat="server" Text="Reason" /><asp:TextBox ID="TxtReason" runat="server" />
        <asp:Label ID="lblReason2" runat="server" Text="Reason" /><asp:TextBox ID="TxtAbsent" runat="server" />
        <asp:Label ID="lblReason3" runat="server" Text="Reason" /><asp:TextBox ID="TxtEarlyExit" runat="server" />
        <asp:LinkButton ID="Btn_Late_save" runat="server" Text="Save" OnClick="Btn_Late_save_Click1" />
        <asp:LinkButton ID="Btn_Absent_save" runat="server" Text="Save" OnClick="Btn_Absent_save_Click" />
        <asp:LinkButton ID="Btn_Early_Save" runat="server" Text="Save" OnClick="Btn_Early_Save_Click" />
    </ContentTemplate></asp:UpdatePanel>
</asp:Content>

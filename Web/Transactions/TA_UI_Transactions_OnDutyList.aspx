<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="TA_UI_Transactions_OnDutyList.aspx.cs" Inherits="Transactions_TA_UI_Transactions_OnDutyList" MasterPageFile="~/App_Master/TimeCheck.master" %>
<%@ Register Assembly="DevExpress.Web" Namespace="DevExpress.Web" TagPrefix="dx" %>
<asp:Content ID="Content1" ContentPlaceHolderID="BodyContentPH" runat="server">
    <script type="text/javascript">
        function SetAlertCheckDate() { }
    </script>
    <h3><asp:Label ID="lbl_Header" runat="server" /></h3>
    <asp:SiteMapPath ID="site" runat="server" />
    <asp:HiddenField ID="Hidden1" runat="server" />
    <asp:Label ID="lblFilter" runat="server" />
    <table>
        <tr id="trEmployeeDetails" runat="server"><td><asp:Label ID="lbl_EmployeeName" runat="server" /></td><td><asp:TextBox ID="txt_EmpName" runat="server" /></td>
            <td><asp:Label ID="lbl_EmployeeId" runat="server" /></td><td><asp:TextBox ID="txtEmployeeId" runat="server" /></td></tr>
        <tr id="trSwipeCardNo" runat="server"><td><asp:Label ID="lblEmpSwipe" runat="server" /></td><td><asp:TextBox ID="txtSwipeCard" runat="server" /></td></tr>
        <tr><td><asp:Label ID="lblTimePeriod" runat="server" /></td><td>
            <asp:Label ID="lblLeaveStartDate" runat="server" /> <asp:TextBox ID="txtStartDate" runat="server" />
            <asp:Label ID="lblLeaveEndDate" runat="server" /> <asp:TextBox ID="txtEndDate" runat="server" /></td></tr>
    </table>
    <asp:LinkButton ID="btn_Search" runat="server" OnClick="btn_Search_Click" />
    <asp:LinkButton ID="btn_Clear" runat="server" OnClick="btn_Clear_Click" />
    <asp:LinkButton ID="btn_Add" runat="server" OnClick="btn_Add_Click" />
    <asp:Label ID="lbl_Error" runat="server" />
    <asp:Label ID="lblDataView" runat="server" />
    <asp:LinkButton ID="lnktbnexcel" runat="server" CommandName="excel" OnClick="lnktbnexcel_Click" Visible="false">Excel</asp:LinkButton>
    <asp:LinkButton ID="lnkbtnpdf" runat="server" CommandName="pdf" OnClick="lnktbnexcel_Click" Visible="false">PDF</asp:LinkButton>
    <dx:ASPxGridView ID="gvOnduty" runat="server" KeyFieldName="Onduty_Id">
        <Columns>
            <dx:GridViewDataTextColumn Caption="#" FieldName="Onduty_Id" Visible="false" />
            <dx:GridViewDataTextColumn Caption="" FieldName="Onduty_EntryDate" />
            <dx:GridViewDataTextColumn Caption="" FieldName="Employee_Code_Id" />
            <dx:GridViewDataTextColumn Caption="" FieldName="Employee_Name" />
            <dx:GridViewDataTextColumn Caption="" FieldName="Onduty_FromDate" />
            <dx:GridViewDataTextColumn Caption="" FieldName="Onduty_FromTime" />
            <dx:GridViewDataTextColumn Caption="" FieldName="Onduty_ToDate" />
            <dx:GridViewDataTextColumn Caption="" FieldName="Onduty_ToTime" />
            <dx:GridViewDataTextColumn Caption="" FieldName="Onduty_Status" />
            <dx:GridViewDataTextColumn Caption="" FieldName="Onduty_Reason" />
            <dx:GridViewDataTextColumn Caption="">
                <DataItemTemplate><a href='TA_UI_Transactions_OnDutyEntryView.aspx?MID=<%# Eval("Onduty_Id") %>'>View</a></DataItemTemplate>
            </dx:GridViewDataTextColumn>
            <dx:GridViewDataTextColumn Caption="">
                <DataItemTemplate><asp:LinkButton ID="EditLinkButton" runat="server" CommandName='<%# Eval("Onduty_Id") %>' CommandArgument='<%# Eval("Onduty_Status") %>' OnClick="EditLinkButton_Click">Modify</asp:LinkButton></DataItemTemplate>
            </dx:GridViewDataTextColumn>
            <dx:GridViewDataTextColumn Caption="">
                <DataItemTemplate><asp:LinkButton ID="btnDelete" runat="server" CommandName='<%# Eval("Onduty_Id") %>' CommandArgument='<%# Eval("Onduty_Status") %>' ValidationGroup='<%# Eval("Employee_Id") %>' OnClick="btn_delete_Click_1">Delete</asp:LinkButton></DataItemTemplate>
            </dx:GridViewDataTextColumn>
        </Columns>
    </dx:ASPxGridView>
    <dx:ASPxGridViewExporter ID="ASPxGridViewExporter1" runat="server" GridViewID="gvOnduty" />
    <asp:ObjectDataSource ID="ObjectDataSource1" runat="server" TypeName="ManualEntryEventData" SelectMethod="SelectOnDutyEntries">
        <SelectParameters>
            <asp:ControlParameter Name="employeeName" ControlID="txt_EmpName" PropertyName="Text" Type="String" ConvertEmptyStringToNull="false" />
            <asp:ControlParameter Name="employeeId" ControlID="txtEmployeeId" PropertyName="Text" Type="String" ConvertEmptyStringToNull="false" />
            <asp:ControlParameter Name="swipeCardNo" ControlID="txtSwipeCard" PropertyName="Text" Type="String" ConvertEmptyStringToNull="false" />
            <asp:ControlParameter Name="fromDate" ControlID="txtStartDate" PropertyName="Text" Type="String" ConvertEmptyStringToNull="false" />
            <asp:ControlParameter Name="toDate" ControlID="txtEndDate" PropertyName="Text" Type="String" ConvertEmptyStringToNull="false" />
            <asp:SessionParameter Name="empAutoId" SessionField="EmpAutoID" Type="Int32" />
            <asp:Parameter Name="allEmployees" Type="Boolean" DefaultValue="true" />
        </SelectParameters>
    </asp:ObjectDataSource>
    <asp:ObjectDataSource ID="ObjectDataSource2" runat="server" TypeName="ManualEntryEventData" SelectMethod="SelectOnDutyEntries">
        <SelectParameters>
            <asp:ControlParameter Name="employeeName" ControlID="txt_EmpName" PropertyName="Text" Type="String" ConvertEmptyStringToNull="false" />
            <asp:ControlParameter Name="employeeId" ControlID="txtEmployeeId" PropertyName="Text" Type="String" ConvertEmptyStringToNull="false" />
            <asp:ControlParameter Name="swipeCardNo" ControlID="txtSwipeCard" PropertyName="Text" Type="String" ConvertEmptyStringToNull="false" />
            <asp:ControlParameter Name="fromDate" ControlID="txtStartDate" PropertyName="Text" Type="String" ConvertEmptyStringToNull="false" />
            <asp:ControlParameter Name="toDate" ControlID="txtEndDate" PropertyName="Text" Type="String" ConvertEmptyStringToNull="false" />
            <asp:SessionParameter Name="empAutoId" SessionField="EmpAutoID" Type="Int32" />
            <asp:Parameter Name="allEmployees" Type="Boolean" DefaultValue="false" />
        </SelectParameters>
    </asp:ObjectDataSource>
</asp:Content>

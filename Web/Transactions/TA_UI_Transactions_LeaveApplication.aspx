<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="TA_UI_Transactions_LeaveApplication.aspx.cs" Inherits="Transactions_TA_UI_Transactions_LeaveApplication" MasterPageFile="~/App_Master/TimeCheck.master" %>
<%@ Register Assembly="DevExpress.Web" Namespace="DevExpress.Web" TagPrefix="dx" %>
<asp:Content ID="Content1" ContentPlaceHolderID="BodyContentPH" runat="server">
    <script type="text/javascript">
        function MaxLengthh() { }
        function SetAlertMessages() { }
        function SetAlertCheckDate() { }
    </script>
    <h3><asp:Label ID="lbl_Header" runat="server" /></h3>
    <asp:SiteMapPath ID="site" runat="server" />
    <asp:HiddenField ID="Hidden1" runat="server" />
    <asp:HiddenField ID="Hidden2" runat="server" />
    <asp:Label ID="lblFilter" runat="server" />
    <table>
        <tr id="trEmployeeDetails" runat="server"><td><asp:Label ID="lbl_EmployeeName" runat="server" /></td><td><asp:TextBox ID="txt_EmpName" runat="server" /></td>
            <td><asp:Label ID="lbl_EmployeeId" runat="server" /></td><td><asp:TextBox ID="txtEmployeeId" runat="server" /></td></tr>
        <tr id="trSwipeCardNo" runat="server"><td><asp:Label ID="lblEmpSwipe" runat="server" /></td><td><asp:TextBox ID="txtSwipeCard" runat="server" /></td></tr>
        <tr><td><asp:Label ID="lblTimePeriod" runat="server" /></td><td>
            <asp:Label ID="lblLeaveStartDate" runat="server" /> <asp:TextBox ID="txtLeaveStartDate" runat="server" />
            <asp:Label ID="lblLeaveEndDate" runat="server" /> <asp:TextBox ID="txtLeaveEndDate" runat="server" /></td></tr>
    </table>
    <asp:Label ID="lbl_Error" runat="server" />
    <asp:LinkButton ID="btn_Search" runat="server" OnClick="btn_Search_Click" />
    <asp:LinkButton ID="btn_Clear" runat="server" OnClick="btn_Clear_Click" />
    <asp:LinkButton ID="btn_Add" runat="server" OnClick="btn_Add_Click" />
    <asp:LinkButton ID="btnImport" runat="server" OnClick="btnImport_Click" />
    <asp:Label ID="lblDataView" runat="server" />
    <asp:LinkButton ID="lnktbnexcel" runat="server" CommandName="excel" OnClick="lnktbnexcel_Click" Visible="false">Excel</asp:LinkButton>
    <asp:LinkButton ID="lnkbtnpdf" runat="server" CommandName="pdf" OnClick="lnktbnexcel_Click" Visible="false">PDF</asp:LinkButton>
    <iframe id="iframePopup" runat="server" style="display:none"></iframe>
    <dx:ASPxGridView ID="grv_LeaveApplication" runat="server" KeyFieldName="LeaveApplication_Id" OnHtmlRowCreated="grv_LeaveApplication_HtmlRowCreated">
        <Columns>
            <dx:GridViewDataTextColumn Caption="#" FieldName="LeaveApplication_Id" Visible="false" />
            <dx:GridViewDataTextColumn Caption="" FieldName="Leave_ApplicationDate" />
            <dx:GridViewDataTextColumn Caption="" FieldName="Employee_Code_Id" />
            <dx:GridViewDataTextColumn Caption="" FieldName="Employee_Name" />
            <dx:GridViewDataTextColumn Caption="" FieldName="LevelName" />
            <dx:GridViewDataTextColumn Caption="" FieldName="Duration" />
            <dx:GridViewDataTextColumn Caption="">
                <DataItemTemplate><asp:Label ID="lbl_LeaveType" runat="server" Text='<%# Eval("LeaveType") %>' /></DataItemTemplate>
            </dx:GridViewDataTextColumn>
            <dx:GridViewDataTextColumn Caption="">
                <DataItemTemplate><asp:Label ID="lbl_Status" runat="server" Text='<%# Eval("Status") %>' /></DataItemTemplate>
            </dx:GridViewDataTextColumn>
            <dx:GridViewDataTextColumn Caption="" FieldName="Reason" />
            <dx:GridViewDataTextColumn Caption="" FieldName="Remarks" />
            <dx:GridViewDataTextColumn Caption="">
                <DataItemTemplate><asp:ImageButton ID="btnDownload" runat="server" CommandArgument='<%# Eval("LeaveApplication_Id") %>' OnClick="btnDownload_Click" AlternateText="Certificate" /></DataItemTemplate>
            </dx:GridViewDataTextColumn>
            <dx:GridViewDataTextColumn Caption="">
                <DataItemTemplate><a href='TA_UI_Transactions_LeaveApplicationView.aspx?LeaveApplication_Id=<%# Eval("LeaveApplication_Id") %>'>View</a></DataItemTemplate>
            </dx:GridViewDataTextColumn>
            <dx:GridViewDataTextColumn Caption="" Visible="false">
                <DataItemTemplate><a href='TA_UI_Transactions_MultipleLeaveApplicationView.aspx?LeaveApplication_Id=<%# Eval("LeaveApplication_Id") %>'>View</a></DataItemTemplate>
            </dx:GridViewDataTextColumn>
            <dx:GridViewDataTextColumn Caption="">
                <DataItemTemplate><asp:LinkButton ID="btn_delete" runat="server" CommandName='<%# Eval("LeaveApplication_Id") %>' ValidationGroup='<%# Eval("Employee_Code_Id") %>' CommandArgument='<%# Eval("Employee_Name") %>' CausesValidation="false" OnClick="btn_delete_Click_1">Delete</asp:LinkButton></DataItemTemplate>
            </dx:GridViewDataTextColumn>
        </Columns>
    </dx:ASPxGridView>
    <dx:ASPxGridViewExporter ID="ASPxGridViewExporter1" runat="server" GridViewID="grv_LeaveApplication" />
    <asp:ObjectDataSource ID="ObjectDataSource1" runat="server" TypeName="LeaveApplicationEventData" SelectMethod="SelectLeaveApplicationList">
        <SelectParameters>
            <asp:SessionParameter Name="empAutoId" SessionField="EmpAutoId" Type="Int32" />
            <asp:Parameter Name="groupName" DefaultValue="Normal" Type="String" />
            <asp:ControlParameter Name="employeeName" ControlID="txt_EmpName" PropertyName="Text" Type="String" ConvertEmptyStringToNull="false" />
            <asp:ControlParameter Name="employeeId" ControlID="txtEmployeeId" PropertyName="Text" Type="String" ConvertEmptyStringToNull="false" />
            <asp:ControlParameter Name="swipeCardNo" ControlID="txtSwipeCard" PropertyName="Text" Type="String" ConvertEmptyStringToNull="false" />
            <asp:ControlParameter Name="fromDate" ControlID="txtLeaveStartDate" PropertyName="Text" Type="String" ConvertEmptyStringToNull="false" />
            <asp:ControlParameter Name="toDate" ControlID="txtLeaveEndDate" PropertyName="Text" Type="String" ConvertEmptyStringToNull="false" />
        </SelectParameters>
    </asp:ObjectDataSource>
    <asp:ObjectDataSource ID="ObjectDataSource2" runat="server" TypeName="LeaveApplicationEventData" SelectMethod="SelectLeaveApplicationList">
        <SelectParameters>
            <asp:SessionParameter Name="empAutoId" SessionField="EmpAutoId" Type="Int32" />
            <asp:Parameter Name="groupName" DefaultValue="SuperAdmin" Type="String" />
            <asp:ControlParameter Name="employeeName" ControlID="txt_EmpName" PropertyName="Text" Type="String" ConvertEmptyStringToNull="false" />
            <asp:ControlParameter Name="employeeId" ControlID="txtEmployeeId" PropertyName="Text" Type="String" ConvertEmptyStringToNull="false" />
            <asp:ControlParameter Name="swipeCardNo" ControlID="txtSwipeCard" PropertyName="Text" Type="String" ConvertEmptyStringToNull="false" />
            <asp:ControlParameter Name="fromDate" ControlID="txtLeaveStartDate" PropertyName="Text" Type="String" ConvertEmptyStringToNull="false" />
            <asp:ControlParameter Name="toDate" ControlID="txtLeaveEndDate" PropertyName="Text" Type="String" ConvertEmptyStringToNull="false" />
        </SelectParameters>
    </asp:ObjectDataSource>
    <asp:ObjectDataSource ID="ObjectDataSource3" runat="server" TypeName="LeaveApplicationEventData" SelectMethod="SelectLeaveApplicationList">
        <SelectParameters>
            <asp:SessionParameter Name="empAutoId" SessionField="EmpAutoId" Type="Int32" />
            <asp:Parameter Name="groupName" DefaultValue="Normal" Type="String" />
            <asp:ControlParameter Name="employeeName" ControlID="txt_EmpName" PropertyName="Text" Type="String" ConvertEmptyStringToNull="false" />
            <asp:ControlParameter Name="employeeId" ControlID="txtEmployeeId" PropertyName="Text" Type="String" ConvertEmptyStringToNull="false" />
            <asp:ControlParameter Name="swipeCardNo" ControlID="txtSwipeCard" PropertyName="Text" Type="String" ConvertEmptyStringToNull="false" />
            <asp:ControlParameter Name="fromDate" ControlID="txtLeaveStartDate" PropertyName="Text" Type="String" ConvertEmptyStringToNull="false" />
            <asp:ControlParameter Name="toDate" ControlID="txtLeaveEndDate" PropertyName="Text" Type="String" ConvertEmptyStringToNull="false" />
        </SelectParameters>
    </asp:ObjectDataSource>
    <asp:ObjectDataSource ID="ObjectDataSource4" runat="server" TypeName="LeaveApplicationEventData" SelectMethod="SelectLeaveApplicationList">
        <SelectParameters>
            <asp:SessionParameter Name="empAutoId" SessionField="EmpAutoId" Type="Int32" />
            <asp:Parameter Name="groupName" DefaultValue="SuperAdmin" Type="String" />
            <asp:ControlParameter Name="employeeName" ControlID="txt_EmpName" PropertyName="Text" Type="String" ConvertEmptyStringToNull="false" />
            <asp:ControlParameter Name="employeeId" ControlID="txtEmployeeId" PropertyName="Text" Type="String" ConvertEmptyStringToNull="false" />
            <asp:ControlParameter Name="swipeCardNo" ControlID="txtSwipeCard" PropertyName="Text" Type="String" ConvertEmptyStringToNull="false" />
            <asp:ControlParameter Name="fromDate" ControlID="txtLeaveStartDate" PropertyName="Text" Type="String" ConvertEmptyStringToNull="false" />
            <asp:ControlParameter Name="toDate" ControlID="txtLeaveEndDate" PropertyName="Text" Type="String" ConvertEmptyStringToNull="false" />
        </SelectParameters>
    </asp:ObjectDataSource>
</asp:Content>

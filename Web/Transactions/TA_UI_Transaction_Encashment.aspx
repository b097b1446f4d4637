<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="TA_UI_Transaction_Encashment.aspx.cs" Inherits="Transactions_TA_UI_Transaction_Encashment" MasterPageFile="~/App_Master/TimeCheck.master" %>
<%@ Register Assembly="DevExpress.Web" Namespace="DevExpress.Web" TagPrefix="dx" %>
<asp:Content ID="Content1" ContentPlaceHolderID="BodyContentPH" runat="server">
    <script type="text/javascript">
        function MaxLengthh() { }
        function SetAlertCheckDate() { }
    </script>
    <h3><asp:Label ID="lbl_Header" runat="server" /></h3>
    <asp:SiteMapPath ID="site" runat="server" />
    <asp:HiddenField ID="Hidden1" runat="server" />
    <asp:Label ID="lblFilter" runat="server" />
    <table>
        <tr><td><asp:Label ID="lbl_EmployeeName" runat="server" /></td><td><asp:TextBox ID="txt_EmpName" runat="server" /></td></tr>
        <tr><td><asp:Label ID="lbl_EmployeeId" runat="server" /></td><td><asp:TextBox ID="txtEmployeeId" runat="server" /></td></tr>
        <tr><td><asp:Label ID="lblEmpSwipe" runat="server" /></td><td><asp:TextBox ID="txtSwipeCard" runat="server" /></td></tr>
        <tr><td><asp:Label ID="lblTimePeriod" runat="server" /></td><td>
            <asp:Label ID="lblEncashmentStartDate" runat="server" /> <asp:TextBox ID="txtEncashmentStartDate" runat="server" />
            <asp:Label ID="lblEncashmentEndDate" runat="server" /> <asp:TextBox ID="txtEncashmentEndDate" runat="server" /></td></tr>
    </table>
    <asp:Label ID="lbl_Error" runat="server" />
    <asp:LinkButton ID="btn_Search" runat="server" OnClick="btn_Search_Click" />
    <asp:LinkButton ID="btn_Clear" runat="server" OnClick="btn_Clear_Click" />
    <asp:LinkButton ID="btn_Add" runat="server" OnClick="btn_Add_Click" />
    <dx:ASPxGridView ID="grv_EncashmentApplication" runat="server" DataSourceID="ObjectDataSource1" KeyFieldName="Encashment_Id" OnHtmlRowCreated="grv_EncashmentApplication_HtmlRowCreated">
        <Columns>
            <dx:GridViewDataTextColumn>
                <DataItemTemplate><a href='TA_UI_Transaction_EncashmentModify.aspx?EncashmentId=<%# Eval("Encashment_Id") %>&amp;EmployeeId=<%# Eval("Employee_Id") %>&amp;LeaveTypeId=<%# Eval("LeaveType_Id") %>&amp;LeaveTypeName=<%# HttpUtility.UrlEncode(Convert.ToString(Eval("LeaveType"))) %>&amp;EmployeeCodeId=<%# HttpUtility.UrlEncode(Convert.ToString(Eval("Employee_Code_Id"))) %>&amp;EmployeeName=<%# HttpUtility.UrlEncode(Convert.ToString(Eval("Employee_Name"))) %>&amp;NoOfDays=<%# Eval("NumberOfDays") %>&amp;Reason=<%# HttpUtility.UrlEncode(Convert.ToString(Eval("Reason"))) %>'>Modify</a></DataItemTemplate>
            </dx:GridViewDataTextColumn>
            <dx:GridViewDataTextColumn FieldName="Employee_Code_Id" />
            <dx:GridViewDataTextColumn FieldName="ApplicationDate" />
            <dx:GridViewDataTextColumn FieldName="Employee_Name" />
            <dx:GridViewDataTextColumn FieldName="LevelName" />
            <dx:GridViewDataTextColumn FieldName="LeaveType" />
            <dx:GridViewDataTextColumn FieldName="NumberOfDays" />
            <dx:GridViewDataTextColumn FieldName="Reason" />
        </Columns>
    </dx:ASPxGridView>
    <asp:ObjectDataSource ID="ObjectDataSource1" runat="server" TypeName="EncashmentEventData" SelectMethod="SelectEncashment">
        <SelectParameters>
            <asp:SessionParameter Name="empAutoId" SessionField="EmpAutoId" Type="Int32" />
            <asp:Parameter Name="groupName" DefaultValue="Own" Type="String" />
            <asp:ControlParameter Name="employeeName" ControlID="txt_EmpName" PropertyName="Text" Type="String" />
            <asp:ControlParameter Name="employeeId" ControlID="txtEmployeeId" PropertyName="Text" Type="String" />
            <asp:ControlParameter Name="swipeCard" ControlID="txtSwipeCard" PropertyName="Text" Type="String" />
            <asp:ControlParameter Name="fromDate" ControlID="txtEncashmentStartDate" PropertyName="Text" Type="String" />
            <asp:ControlParameter Name="toDate" ControlID="txtEncashmentEndDate" PropertyName="Text" Type="String" />
        </SelectParameters>
    </asp:ObjectDataSource>
    <asp:ObjectDataSource ID="ObjectDataSource2" runat="server" TypeName="EncashmentEventData" SelectMethod="SelectEncashment">
        <SelectParameters>
            <asp:SessionParameter Name="empAutoId" SessionField="EmpAutoId" Type="Int32" />
            <asp:Parameter Name="groupName" DefaultValue="SuperAdmin" Type="String" />
            <asp:ControlParameter Name="employeeName" ControlID="txt_EmpName" PropertyName="Text" Type="String" />
            <asp:ControlParameter Name="employeeId" ControlID="txtEmployeeId" PropertyName="Text" Type="String" />
            <asp:ControlParameter Name="swipeCard" ControlID="txtSwipeCard" PropertyName="Text" Type="String" />
            <asp:ControlParameter Name="fromDate" ControlID="txtEncashmentStartDate" PropertyName="Text" Type="String" />
            <asp:ControlParameter Name="toDate" ControlID="txtEncashmentEndDate" PropertyName="Text" Type="String" />
        </SelectParameters>
    </asp:ObjectDataSource>
</asp:Content>

<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="TA_UI_Transactions_LeavePermission.aspx.cs" Inherits="Transactions_TA_UI_Transactions_LeavePermission" MasterPageFile="~/App_Master/TimeCheck.master" %>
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
    <asp:Label ID="lblFilter" runat="server" />
    <table>
        <tr id="trEmployeeDetails" runat="server"><td><asp:Label ID="lbl_EmployeeName" runat="server" /></td><td><asp:TextBox ID="txt_EmpName" runat="server" /></td>
            <td><asp:Label ID="lbl_EmployeeId" runat="server" /></td><td><asp:TextBox ID="txtEmployeeId" runat="server" /></td></tr>
        <tr id="trSwipeCardNo" runat="server"><td><asp:Label ID="lblEmpSwipe" runat="server" /></td><td><asp:TextBox ID="txtSwipeCard" runat="server" /></td></tr>
        <tr><td><asp:Label ID="lblTimePeriod" runat="server" /></td><td>
            <asp:Label ID="lblPermissionStartDate" runat="server" /> <asp:TextBox ID="txtPermissionStartDate" runat="server" />
            <asp:Label ID="lblPermissionEndDate" runat="server" /> <asp:TextBox ID="txtPermissionEndDate" runat="server" /></td></tr>
    </table>
    <asp:LinkButton ID="btn_Search" runat="server" OnClick="btn_Search_Click" />
    <asp:LinkButton ID="btn_Clear" runat="server" OnClick="btn_Clear_Click" />
    <asp:LinkButton ID="btn_Add" runat="server" OnClick="btn_Add_Click" />
    <asp:Label ID="lbl_Error" runat="server" />
    <dx:ASPxGridView ID="grv_Permission" runat="server" KeyFieldName="Permission_Id" OnHtmlRowCreated="grv_Permission_HtmlRowCreated">
        <Columns>
            <dx:GridViewDataTextColumn Caption="#" FieldName="Permission_Id" Visible="false" />
            <dx:GridViewDataTextColumn Caption="">
                <DataItemTemplate><asp:Label ID="AppDate" runat="server" Text='<%# Eval("Permission_Date", "{0:MM/dd/yyyy}") %>' /></DataItemTemplate>
            </dx:GridViewDataTextColumn>
            <dx:GridViewDataTextColumn Caption="" FieldName="Employee_Code_Id" />
            <dx:GridViewDataTextColumn Caption="" FieldName="Employee_Name" />
            <dx:GridViewDataTextColumn Caption="" FieldName="LevelName" />
            <dx:GridViewDataTextColumn Caption="" FieldName="NoOfHours" />
            <dx:GridViewDataTextColumn Caption="">
                <DataItemTemplate><asp:Label ID="lbl_Status" runat="server" Text='<%# Eval("Status") %>' /></DataItemTemplate>
            </dx:GridViewDataTextColumn>
            <dx:GridViewDataTextColumn Caption="" FieldName="Reason" />
            <dx:GridViewDataTextColumn Caption="" FieldName="Remarks" />
            <dx:GridViewDataTextColumn Caption="From" FieldName="Permission_FromTime" />
            <dx:GridViewDataTextColumn Caption="">
                <DataItemTemplate><a href='TA_UI_Transactions_LeavePermissionView.aspx?Permission_Id=<%# Eval("Permission_Id") %>'>View</a></DataItemTemplate>
            </dx:GridViewDataTextColumn>
            <dx:GridViewDataTextColumn Caption="">
                <DataItemTemplate><a href='TA_UI_Transactions_LeavePermissionModify.aspx?Permission_Id=<%# Eval("Permission_Id") %>'>Modify</a></DataItemTemplate>
            </dx:GridViewDataTextColumn>
        </Columns>
    </dx:ASPxGridView>
    <asp:ObjectDataSource ID="ObjectDataSource1" runat="server" TypeName="PermissionEventData" SelectMethod="SelectPermissionDetails">
        <SelectParameters>
            <asp:ControlParameter Name="employeeName" ControlID="txt_EmpName" PropertyName="Text" Type="String" ConvertEmptyStringToNull="false" />
            <asp:ControlParameter Name="employeeId" ControlID="txtEmployeeId" PropertyName="Text" Type="String" ConvertEmptyStringToNull="false" />
            <asp:ControlParameter Name="swipeCardNo" ControlID="txtSwipeCard" PropertyName="Text" Type="String" ConvertEmptyStringToNull="false" />
            <asp:ControlParameter Name="fromDate" ControlID="txtPermissionStartDate" PropertyName="Text" Type="String" ConvertEmptyStringToNull="false" />
            <asp:ControlParameter Name="toDate" ControlID="txtPermissionEndDate" PropertyName="Text" Type="String" ConvertEmptyStringToNull="false" />
            <asp:SessionParameter Name="dateFormat" SessionField="MDateFormat" Type="String" ConvertEmptyStringToNull="false" />
            <asp:SessionParameter Name="empAutoId" SessionField="EmpAutoID" Type="Int32" />
            <asp:Parameter Name="allEmployees" Type="Boolean" DefaultValue="false" />
        </SelectParameters>
    </asp:ObjectDataSource>
    <asp:ObjectDataSource ID="ObjectDataSource2" runat="server" TypeName="PermissionEventData" SelectMethod="SelectPermissionDetails">
        <SelectParameters>
            <asp:ControlParameter Name="employeeName" ControlID="txt_EmpName" PropertyName="Text" Type="String" ConvertEmptyStringToNull="false" />
            <asp:ControlParameter Name="employeeId" ControlID="txtEmployeeId" PropertyName="Text" Type="String" ConvertEmptyStringToNull="false" />
            <asp:ControlParameter Name="swipeCardNo" ControlID="txtSwipeCard" PropertyName="Text" Type="String" ConvertEmptyStringToNull="false" />
            <asp:ControlParameter Name="fromDate" ControlID="txtPermissionStartDate" PropertyName="Text" Type="String" ConvertEmptyStringToNull="false" />
            <asp:ControlParameter Name="toDate" ControlID="txtPermissionEndDate" PropertyName="Text" Type="String" ConvertEmptyStringToNull="false" />
            <asp:SessionParameter Name="dateFormat" SessionField="MDateFormat" Type="String" ConvertEmptyStringToNull="false" />
            <asp:SessionParameter Name="empAutoId" SessionField="EmpAutoID" Type="Int32" />
            <asp:Parameter Name="allEmployees" Type="Boolean" DefaultValue="true" />
        </SelectParameters>
    </asp:ObjectDataSource>
</asp:Content>

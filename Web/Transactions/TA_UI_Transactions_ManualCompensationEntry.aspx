<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="TA_UI_Transactions_ManualCompensationEntry.aspx.cs" Inherits="Transactions_TA_UI_Transactions_ManualCompensationEntry" MasterPageFile="~/App_Master/TimeCheck.master" %>
<%@ Register Assembly="DevExpress.Web" Namespace="DevExpress.Web" TagPrefix="dx" %>
<%@ Register Assembly="AjaxControlToolkit" Namespace="AjaxControlToolkit" TagPrefix="ajaxToolkit" %>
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
    <iframe id="iframePopup" runat="server" style="display:none"></iframe>
    <div id="divAdmin" runat="server">
        <table>
            <tr><td><asp:Label ID="lbl_EmployeeName" runat="server" /></td><td><asp:TextBox ID="txt_EmpName" runat="server" />
                <ajaxToolkit:AutoCompleteExtender ID="acEmpName" runat="server" TargetControlID="txt_EmpName" ServiceMethod="GetEmployeeName" /></td></tr>
            <tr><td><asp:Label ID="lbl_EmployeeId" runat="server" /></td><td><asp:TextBox ID="txtEmployeeId" runat="server" />
                <ajaxToolkit:AutoCompleteExtender ID="acEmployeeId" runat="server" TargetControlID="txtEmployeeId" ServiceMethod="GetEmployeeId" /></td></tr>
            <tr><td><asp:Label ID="lblEmpSwipe" runat="server" /></td><td><asp:TextBox ID="txtSwipeCard" runat="server" /></td></tr>
        </table>
    </div>
    <table>
        <tr><td><asp:Label ID="lblTimePeriod" runat="server" /></td><td>
            <asp:Label ID="lblStartDate" runat="server" /> <asp:TextBox ID="txtStartDate" runat="server" />
            <asp:Label ID="lblEndDate" runat="server" /> <asp:TextBox ID="txtEndDate" runat="server" /></td></tr>
    </table>
    <asp:Label ID="lbl_Error" runat="server" />
    <asp:LinkButton ID="btn_Search" runat="server" OnClick="btn_Search_Click" />
    <asp:LinkButton ID="btn_Clear" runat="server" OnClick="btn_Clear_Click" />
    <asp:LinkButton ID="btn_Add" runat="server" OnClick="btn_Add_Click" />
    <asp:Button ID="btn_Cancel" runat="server" OnClientClick="history.back(); return false;" />
    <asp:HiddenField ID="hdnSelectRow" runat="server" />
    <asp:HiddenField ID="hdnGetAllid" runat="server" />
    <asp:Label ID="lblDataView" runat="server" />
    <dx:ASPxGridView ID="gvCompensationList" runat="server" KeyFieldName="Compensation_Id" OnHtmlRowCreated="gvCompensationList_HtmlRowCreated">
        <Columns>
            <dx:GridViewDataTextColumn FieldName="ApplicationDate" />
            <dx:GridViewDataTextColumn FieldName="Employee_Id" />
            <dx:GridViewDataTextColumn FieldName="Employee_Name" />
            <dx:GridViewDataTextColumn FieldName="LevelName" />
            <dx:GridViewDataTextColumn FieldName="FromDate" />
            <dx:GridViewDataTextColumn FieldName="DayWorked" />
            <dx:GridViewDataTextColumn FieldName="WorkedHours" />
            <dx:GridViewDataTextColumn FieldName="Comp_Status" />
            <dx:GridViewDataTextColumn>
                <DataItemTemplate><a href='TA_UI_Transactions_ManualCompensationEntry_View.aspx?CoffId=<%# Eval("Compensation_Id") %>'>View</a></DataItemTemplate>
            </dx:GridViewDataTextColumn>
            <dx:GridViewDataTextColumn>
                <DataItemTemplate><asp:LinkButton ID="EditLinkButton" runat="server" CommandName='<%# Eval("Compensation_Id") %>' ValidationGroup='<%# Eval("Employee_Id") %>' CommandArgument='<%# Eval("Employee_Name") %>' OnClick="EditLinkButton_Click">Modify</asp:LinkButton></DataItemTemplate>
            </dx:GridViewDataTextColumn>
            <dx:GridViewDataTextColumn>
                <DataItemTemplate><asp:LinkButton ID="btn_delete" runat="server" CommandName='<%# Eval("Compensation_Id") %>' ValidationGroup='<%# Eval("Employee_Id") %>' CommandArgument='<%# Eval("Employee_Name") %>' OnClick="btn_delete_Click_1">Delete</asp:LinkButton></DataItemTemplate>
            </dx:GridViewDataTextColumn>
            <dx:GridViewDataTextColumn Caption="Reason" FieldName="Reason" />
        </Columns>
    </dx:ASPxGridView>
    <asp:ObjectDataSource ID="ObjectDataSource1" runat="server" TypeName="LeaveApplicationEventData" SelectMethod="SelectCompensationEntry">
        <SelectParameters>
            <asp:SessionParameter Name="empAutoId" SessionField="EmpAutoId" Type="Int32" />
            <asp:SessionParameter Name="userGroupName" SessionField="UserGroupName" Type="String" />
            <asp:ControlParameter Name="employeeName" ControlID="txt_EmpName" PropertyName="Text" Type="String" />
            <asp:ControlParameter Name="employeeId" ControlID="txtEmployeeId" PropertyName="Text" Type="String" />
            <asp:ControlParameter Name="swipeCard" ControlID="txtSwipeCard" PropertyName="Text" Type="String" />
            <asp:ControlParameter Name="fromDate" ControlID="txtStartDate" PropertyName="Text" Type="String" />
            <asp:ControlParameter Name="toDate" ControlID="txtEndDate" PropertyName="Text" Type="String" />
        </SelectParameters>
    </asp:ObjectDataSource>
    <asp:ObjectDataSource ID="ObjectDataSource2" runat="server" TypeName="LeaveApplicationEventData" SelectMethod="SelectCompensationEntryByEmployee">
        <SelectParameters>
            <asp:SessionParameter Name="empAutoId" SessionField="EmpAutoId" Type="Int32" />
            <asp:ControlParameter Name="fromDate" ControlID="txtStartDate" PropertyName="Text" Type="String" />
            <asp:ControlParameter Name="toDate" ControlID="txtEndDate" PropertyName="Text" Type="String" />
        </SelectParameters>
    </asp:ObjectDataSource>
</asp:Content>

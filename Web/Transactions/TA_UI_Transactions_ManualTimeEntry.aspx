<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="TA_UI_Transactions_ManualTimeEntry.aspx.cs" Inherits="Transactions_TA_UI_Transactions_ManualTimeEntry" MasterPageFile="~/App_Master/TimeCheck.master" %>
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
        <tr id="trEmpName" runat="server"><td><asp:Label ID="lbl_EmployeeName" runat="server" /></td><td><asp:TextBox ID="txt_EmpName" runat="server" /></td></tr>
        <tr><td><asp:Label ID="lbl_EmployeeId" runat="server" /></td><td><asp:TextBox ID="txtEmployeeId" runat="server" /></td></tr>
        <tr id="trSwipeCardNo" runat="server"><td><asp:Label ID="lblEmpSwipe" runat="server" /></td><td><asp:TextBox ID="txtSwipeCard" runat="server" /></td></tr>
        <tr><td><asp:Label ID="lblType" runat="server" /></td><td><asp:DropDownList ID="ddlType" runat="server">
            <asp:ListItem Value="0" Text="All" /><asp:ListItem Value="1" Text="Manual Entry" /><asp:ListItem Value="2" Text="On Duty" /></asp:DropDownList></td></tr>
        <tr><td><asp:Label ID="lblTimePeriod" runat="server" /></td><td>
            <asp:Label ID="lblStartDate" runat="server" /> <asp:TextBox ID="txtStartDate" runat="server" />
            <asp:Label ID="lblEndDate" runat="server" /> <asp:TextBox ID="txtEndDate" runat="server" /></td></tr>
    </table>
    <asp:LinkButton ID="btn_Search" runat="server" OnClick="btn_Search_Click" />
    <asp:LinkButton ID="btn_Clear" runat="server" OnClick="btn_Clear_Click" />
    <asp:LinkButton ID="btn_Add" runat="server" OnClick="btnAdd_Click" />
    <asp:LinkButton ID="btnImport" runat="server" OnClick="btnImport_Click" />
    <asp:LinkButton ID="btn_Cancel" runat="server" OnClick="btn_Cancel_Click" />
    <asp:Label ID="lblDataView" runat="server" />
    <asp:LinkButton ID="lnktbnexcel" runat="server" CommandName="excel" OnClick="lnktbnexcel_Click" Visible="false">Excel</asp:LinkButton>
    <asp:LinkButton ID="lnkbtnpdf" runat="server" CommandName="pdf" OnClick="lnktbnexcel_Click" Visible="false">PDF</asp:LinkButton>
    <dx:ASPxGridView ID="GridView1" runat="server" DataSourceID="ObjectDataSource1" KeyFieldName="ManualTimeEntry_Id" OnHtmlRowCreated="GridView1_HtmlRowCreated">
        <Columns>
            <dx:GridViewDataTextColumn Caption="#" FieldName="ManualTimeEntry_Id" Visible="false" />
            <dx:GridViewDataTextColumn Caption="" FieldName="Employee_Code_Id" />
            <dx:GridViewDataTextColumn Caption="" FieldName="Employee_Name" />
            <dx:GridViewDataTextColumn Caption="">
                <DataItemTemplate><asp:Label ID="lbl_InPunchType" runat="server" Text='<%# Eval("ManualTimeEntry_InPunchType") %>' /></DataItemTemplate>
            </dx:GridViewDataTextColumn>
            <dx:GridViewDataTextColumn Caption="" FieldName="InDate" />
            <dx:GridViewDataTextColumn Caption="" FieldName="ManualTimeEntry_InTime" />
            <dx:GridViewDataTextColumn Caption="">
                <DataItemTemplate><asp:Label ID="lbl_OutPunchType" runat="server" Text='<%# Eval("ManualTimeEntry_OutPunchType") %>' /></DataItemTemplate>
            </dx:GridViewDataTextColumn>
            <dx:GridViewDataTextColumn Caption="" FieldName="OutDate" />
            <dx:GridViewDataTextColumn Caption="" FieldName="ManualTimeEntry_OutTime" />
            <dx:GridViewDataTextColumn Caption="">
                <DataItemTemplate><asp:Label ID="lbl_reason" runat="server" Text='<%# Eval("ManualTimeEntry_Reason") %>' /></DataItemTemplate>
            </dx:GridViewDataTextColumn>
            <dx:GridViewDataTextColumn Caption="">
                <DataItemTemplate><asp:Label ID="lbl_status" runat="server" Text='<%# Eval("ManualTimeEntry_Status") %>' /></DataItemTemplate>
            </dx:GridViewDataTextColumn>
            <dx:GridViewDataTextColumn Caption="Entry date" FieldName="Mdate" />
            <dx:GridViewDataTextColumn Caption="Source" FieldName="ManualTimeEntry_Source" />
            <dx:GridViewDataTextColumn Caption="">
                <DataItemTemplate><a href='Transaction_ManualTimeEntryView.aspx?MID=<%# Eval("ManualTimeEntry_Id") %>'>View</a></DataItemTemplate>
            </dx:GridViewDataTextColumn>
            <dx:GridViewDataTextColumn Caption="">
                <DataItemTemplate><asp:LinkButton ID="EditLinkButton" runat="server" CommandName='<%# Eval("ManualTimeEntry_Id") %>' CommandArgument='<%# Eval("ManualTimeEntry_Status") %>' OnClick="EditLinkButton_Click">Modify</asp:LinkButton></DataItemTemplate>
            </dx:GridViewDataTextColumn>
            <dx:GridViewDataTextColumn Caption="">
                <DataItemTemplate><asp:LinkButton ID="btnDelete" runat="server" CommandName='<%# Eval("ManualTimeEntry_Id") %>' CommandArgument='<%# Eval("ManualTimeEntry_Status") %>' OnClick="btn_delete_Click_1">Delete</asp:LinkButton></DataItemTemplate>
            </dx:GridViewDataTextColumn>
        </Columns>
    </dx:ASPxGridView>
    <dx:ASPxGridViewExporter ID="ASPxGridViewExporter1" runat="server" GridViewID="GridView1" />
    <asp:ObjectDataSource ID="ObjectDataSource1" runat="server" TypeName="ManualEntryEventData" SelectMethod="SelectManualTimeEntry">
        <SelectParameters>
            <asp:ControlParameter Name="employeeName" ControlID="txt_EmpName" PropertyName="Text" Type="String" ConvertEmptyStringToNull="false" />
            <asp:ControlParameter Name="employeeId" ControlID="txtEmployeeId" PropertyName="Text" Type="String" ConvertEmptyStringToNull="false" />
            <asp:ControlParameter Name="swipeCardNo" ControlID="txtSwipeCard" PropertyName="Text" Type="String" ConvertEmptyStringToNull="false" />
            <asp:ControlParameter Name="entryType" ControlID="ddlType" PropertyName="SelectedValue" Type="Int32" />
            <asp:ControlParameter Name="startDate" ControlID="txtStartDate" PropertyName="Text" Type="String" ConvertEmptyStringToNull="false" />
            <asp:ControlParameter Name="endDate" ControlID="txtEndDate" PropertyName="Text" Type="String" ConvertEmptyStringToNull="false" />
            <asp:SessionParameter Name="userGroupName" SessionField="UserGroupName" Type="String" ConvertEmptyStringToNull="false" />
            <asp:SessionParameter Name="empAutoId" SessionField="EmpAutoID" Type="Int32" />
        </SelectParameters>
    </asp:ObjectDataSource>
</asp:Content>

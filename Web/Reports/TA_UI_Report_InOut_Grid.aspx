<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="TA_UI_Report_InOut_Grid.aspx.cs" Inherits="Reports_TA_UI_Report_InOut_Grid" MasterPageFile="~/App_Master/TimeCheck.master" %>
<asp:Content ID="Content1" ContentPlaceHolderID="BodyContentPH" runat="server">
    <script type="text/javascript">
        function MaxLengthh() { }
        function SetAlertMessages() { }
        function SetAlertCheckDate() { }
    </script>
    <asp:LinkButton ID="btn_View" runat="server" Text="btn_View" OnClick="btn_View_Click" />
    <asp:LinkButton ID="btnBack" runat="server" Text="btnBack" OnClientClick="history.back(); return false;" />
    <asp:Label ID="lblEmployeeInOut" runat="server" />
    <asp:GridView ID="grvEmployeeInOut" runat="server" AutoGenerateColumns="false" AllowSorting="true" AllowPaging="true" PageSize="50"
        OnSorting="grvEmployeeInOut_Sorting" OnPageIndexChanging="grvEmployeeInOut_PageIndexChanging" OnRowDataBound="grvEmployeeInOut_RowDataBound">
        <Columns>
            <asp:BoundField DataField="Employee_Id" SortExpression="Employee_Id" />
            <asp:BoundField DataField="EmpName" SortExpression="EmpName" />
            <asp:BoundField DataField="TitleName" SortExpression="TitleName" />
            <asp:BoundField DataField="LevelName" SortExpression="LevelName" />
            <asp:TemplateField SortExpression="Date"><ItemTemplate><asp:Label ID="lblDate" runat="server" Text='<%# Eval("Date") %>' /></ItemTemplate></asp:TemplateField>
            <asp:BoundField DataField="InTime" SortExpression="InTime" />
            <asp:BoundField DataField="OutTime" SortExpression="OutTime" />
            <asp:TemplateField SortExpression="Gender"><ItemTemplate><asp:Label ID="lblGender" runat="server" Text='<%# Eval("Gender") %>' /></ItemTemplate></asp:TemplateField>
        </Columns>
    </asp:GridView>
</asp:Content>

<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="TA_UI_DetailedAttendanceSync.aspx.cs" Inherits="Reports_TA_UI_DetailedAttendanceSync" MasterPageFile="~/App_Master/TimeCheck.master" %>
<asp:Content ID="Content1" ContentPlaceHolderID="BodyContentPH" runat="server">
    <script type="text/javascript">
        function MaxLengthh() { }
        function SetAlertMessages() { }
        function SetAlertCheckDate() { }
    </script>
    <asp:SiteMapPath ID="site" runat="server" Visible="false" />
    <div id="conHeader" runat="server"><h3><asp:Label ID="lblReport" runat="server" /></h3></div>
    <asp:Label ID="lblFilter" runat="server" />
    <table>
        <tr><td><asp:Label ID="lblEmployeeName" runat="server" /></td><td><asp:TextBox ID="txtEmployeeName" runat="server" /></td>
            <td><asp:Label ID="lblEmployeeId" runat="server" /></td><td><asp:TextBox ID="txtEmployeeId" runat="server" /></td></tr>
        <tr><td><asp:Label ID="lblEmpCategory" runat="server" /></td>
            <td><asp:DropDownList ID="ddlEmpCatagory" runat="server" AppendDataBoundItems="true"><asp:ListItem Value="0">Select</asp:ListItem></asp:DropDownList></td>
            <td><asp:Label ID="lblEmpType" runat="server" /></td>
            <td><asp:DropDownList ID="ddlEmpType" runat="server" AppendDataBoundItems="true"><asp:ListItem Value="0">Select</asp:ListItem></asp:DropDownList></td></tr>
        <tr><td><asp:Label ID="lblDesignation" runat="server" /></td>
            <td><asp:DropDownList ID="ddlDesignation" runat="server" AppendDataBoundItems="true"><asp:ListItem Value="0">All</asp:ListItem></asp:DropDownList></td>
            <td><asp:Label ID="lblGender" runat="server" /></td>
            <td><asp:DropDownList ID="ddlGender" runat="server"><asp:ListItem Value="Both">Both</asp:ListItem><asp:ListItem Value="Male">Male</asp:ListItem><asp:ListItem Value="Female">Female</asp:ListItem></asp:DropDownList></td></tr>
        <tr><td>Month</td>
            <td><asp:DropDownList ID="ddlMonth" runat="server" AutoPostBack="true" OnSelectedIndexChanged="ddlMonth_SelectedIndexChanged"><asp:ListItem Value="1">January</asp:ListItem><asp:ListItem Value="2">February</asp:ListItem><asp:ListItem Value="3">March</asp:ListItem><asp:ListItem Value="4">April</asp:ListItem><asp:ListItem Value="5">May</asp:ListItem><asp:ListItem Value="6">June</asp:ListItem><asp:ListItem Value="7">July</asp:ListItem><asp:ListItem Value="8">August</asp:ListItem><asp:ListItem Value="9">September</asp:ListItem><asp:ListItem Value="10">October</asp:ListItem><asp:ListItem Value="11">November</asp:ListItem><asp:ListItem Value="12">December</asp:ListItem></asp:DropDownList></td>
            <td>Year</td><td><asp:DropDownList ID="ddlYear" runat="server" /></td></tr>
    </table>
    <asp:LinkButton ID="btn_View" runat="server" OnClick="btn_View_Click" />
    <asp:LinkButton ID="btn_Export" runat="server" Text="Sync. to Oracle" Visible="false" OnClick="btn_Export_Click" />
    <dx:ASPxGridView ID="gvData" runat="server" Visible="false">
        <Columns>
            <dx:GridViewDataTextColumn FieldName="Employee Id" Caption="Employee Id" />
            <dx:GridViewDataTextColumn FieldName="Employee Name" Caption="Employee Name" />
            <dx:GridViewDataTextColumn FieldName="Present" Caption="Present" />
            <dx:GridViewDataTextColumn FieldName="Absent" Caption="Absent" />
            <dx:GridViewDataTextColumn FieldName="WeeklyOff" Caption="WeeklyOff" />
            <dx:GridViewDataTextColumn FieldName="Holiday" Caption="Holiday" />
            <dx:GridViewDataTextColumn FieldName="Total Late Days" Caption="Total Late Days" />
            <dx:GridViewDataTextColumn FieldName="Total Early Exit Days" Caption="Total Early Exit Days" />
            <dx:GridViewDataTextColumn FieldName="Total OT Days" Caption="Total OT Days" />
            <dx:GridViewDataTextColumn FieldName="Norm OT Hrs" Caption="Norm OT Hrs" />
            <dx:GridViewDataTextColumn FieldName="WeekOff OT Hrs" Caption="WeekOff OT Hrs" />
            <dx:GridViewDataTextColumn FieldName="Holiday OT Hrs" Caption="Holiday OT Hrs" />
            <dx:GridViewDataTextColumn FieldName="Others" Caption="Others" />
            <dx:GridViewDataTextColumn FieldName="Total_HoursWorkInMins" Caption="Total_HoursWorkInMins" />
            <dx:GridViewDataTextColumn FieldName="PermissionHours" Caption="PermissionHours" />
            <dx:GridViewDataTextColumn FieldName="PermissionDays" Caption="PermissionDays" />
            <dx:GridViewDataTextColumn FieldName="LOPCount" Caption="LOPCount" />
            <dx:GridViewDataTextColumn FieldName="Total Late Hours" Caption="Total Late Hours" />
            <dx:GridViewDataTextColumn FieldName="Total Early Exit Hours" Caption="Total Early Exit Hours" />
            <dx:GridViewDataTextColumn FieldName="Total OT Hours" Caption="Total OT Hours" />
            <dx:GridViewDataTextColumn FieldName="PayDays" Caption="PayDays" />
            <dx:GridViewDataTextColumn FieldName="TotalDays" Caption="TotalDays" />
            <dx:GridViewDataTextColumn FieldName="Month" Caption="Month" />
            <dx:GridViewDataTextColumn FieldName="Field1" Caption="Field1" />
            <dx:GridViewDataTextColumn FieldName="Field2" Caption="Field2" />
            <dx:GridViewDataTextColumn FieldName="Field3" Caption="Field3" />
            <dx:GridViewDataTextColumn FieldName="Field4" Caption="Field4" />
            <dx:GridViewDataTextColumn FieldName="Field5" Caption="Field5" />
            <dx:GridViewDataTextColumn FieldName="Field6" Caption="Field6" />
            <dx:GridViewDataTextColumn FieldName="Field7" Caption="Field7" />
            <dx:GridViewDataTextColumn FieldName="Field8" Caption="Field8" />
            <dx:GridViewDataTextColumn FieldName="Field9" Caption="Field9" />
            <dx:GridViewDataTextColumn FieldName="Field10" Caption="Field10" />
        </Columns>
    </dx:ASPxGridView>
</asp:Content>

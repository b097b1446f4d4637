<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="TA_UI_Report_DeviatedWorkHours.aspx.cs" Inherits="Reports_TA_UI_Report_DeviatedWorkHours" MasterPageFile="~/App_Master/TimeCheck.master" %>
<asp:Content ID="Content1" ContentPlaceHolderID="BodyContentPH" runat="server">
    <script type="text/javascript">
        function MaxLengthh() { }
        function SetAlertMessages() { }
        function SetAlertCheckDate() { }
    </script>
    <asp:TextBox ID="txtSwipeCard" runat="server" />
    <asp:RadioButton ID="rbtnDeviation" runat="server" GroupName="Dev" Checked="true" />
    <asp:DropDownList ID="ddlEmpCatagory" runat="server" AppendDataBoundItems="true"><asp:ListItem Value="0">Select</asp:ListItem></asp:DropDownList>
    <asp:DropDownList ID="ddlEmpType" runat="server" AppendDataBoundItems="true"><asp:ListItem Value="0">Select</asp:ListItem></asp:DropDownList>
    <asp:TextBox ID="txtFromDate" runat="server" />
    <asp:TextBox ID="txtToDate" runat="server" />
    <asp:HiddenField ID="Hidden1" runat="server" />
    <asp:SiteMapPath ID="site" runat="server" Visible="false" />
    <div id="divEmployeeDetails" runat="server">
    <asp:PlaceHolder ID="PlaceHolderLateEntry" runat="server">
    <asp:Label ID="lblEmployeeName" runat="server" />
    <asp:TextBox ID="txtEmployeeName" runat="server" />
    <asp:Label ID="lblEmployeeId" runat="server" />
    <asp:TextBox ID="txtEmployeeId" runat="server" />
    </asp:PlaceHolder>
    </div>
    <asp:Label ID="lblEmpSwipe" runat="server" />
    <asp:DropDownList ID="ddlShift" runat="server" />
    <asp:LinkButton ID="btn_View" runat="server" Text="btn_View" OnClick="btn_View_Click" />
    <asp:Label ID="lblWeeklyWorkHours" runat="server" />
    <asp:Label ID="lblShift" runat="server" />
    <asp:Label ID="lblEmpCategory" runat="server" />
    <asp:Label ID="lblEmpType" runat="server" />
    <asp:Label ID="lblTimePeriod" runat="server" />
    <asp:Label ID="lblFrom" runat="server" />
    <asp:Label ID="lblTo" runat="server" />
    <asp:CustomValidator ID="cvFromDate" runat="server" ControlToValidate="txtFromDate" ValidateEmptyText="true" OnServerValidate="ValidateFromDate" />
    <asp:CustomValidator ID="cvToDate" runat="server" ControlToValidate="txtToDate" ValidateEmptyText="true" OnServerValidate="ValidateToDate" />
    <asp:CustomValidator ID="cvCompareDate" runat="server" ControlToValidate="txtToDate" ValidateEmptyText="true" OnServerValidate="CompareDate" />
</asp:Content>

<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="TA_UI_PayRoll_Report.aspx.cs" Inherits="Reports_TA_UI_PayRoll_Report" MasterPageFile="~/App_Master/TimeCheck.master" %>
<%@ Register Assembly="DevExpress.Web" Namespace="DevExpress.Web" TagPrefix="dx" %>
<asp:Content ID="Content1" ContentPlaceHolderID="BodyContentPH" runat="server">
    <script type="text/javascript">
        function MaxLengthh() { }
        function SetAlertMessages() { }
        function SetAlertCheckDate() { }
    </script>
    <asp:LinkButton ID="btn_Export" runat="server" CommandName="Excel" OnClick="btn_Export_Click" />
    <asp:LinkButton ID="btn_View" runat="server" CommandName="View" OnClick="btn_View_Click" />
    <asp:DropDownList ID="ddlDesignation" runat="server" AppendDataBoundItems="true"><asp:ListItem Value="0">All</asp:ListItem></asp:DropDownList>
    <asp:DropDownList ID="ddlEmpCatagory" runat="server" AppendDataBoundItems="true"><asp:ListItem Value="0">Select</asp:ListItem></asp:DropDownList>
    <asp:DropDownList ID="ddlEmpType" runat="server" AppendDataBoundItems="true"><asp:ListItem Value="0">Select</asp:ListItem></asp:DropDownList>
    <asp:DropDownList ID="ddlGender" runat="server" AppendDataBoundItems="true"><asp:ListItem Value="Both">Both</asp:ListItem><asp:ListItem Value="Male">Male</asp:ListItem><asp:ListItem Value="Female">Female</asp:ListItem></asp:DropDownList>
    <dx:ASPxGridView ID="gvData" runat="server"></dx:ASPxGridView>
    <dx:ASPxGridView ID="gvDataDetailed" runat="server" OnHtmlRowCreated="gvDataDetailed_HtmlRowCreated"></dx:ASPxGridView>
    <asp:Label ID="lblEmpCategory" runat="server" />
    <asp:Label ID="lblEmpType" runat="server" />
    <asp:Label ID="lblEmployeeId" runat="server" />
    <asp:Label ID="lblEmployeeName" runat="server" />
    <asp:Label ID="lblFrom" runat="server" />
    <asp:Label ID="lblPayrollData" runat="server" />
    <asp:Label ID="lblTimePeriod" runat="server" />
    <asp:Label ID="lblTo" runat="server" />
    <asp:SiteMapPath ID="site" runat="server" Visible="false" />
    <asp:TextBox ID="txtEmployeeId" runat="server" />
    <asp:TextBox ID="txtEmployeeName" runat="server" />
    <asp:TextBox ID="txtFromDate" runat="server" />
    <asp:TextBox ID="txtSwipeCard" runat="server" />
    <asp:TextBox ID="txtToDate" runat="server" />
    <asp:CustomValidator ID="cvFromDate" runat="server" ControlToValidate="txtFromDate" OnServerValidate="ValidateFromDate" />
    <asp:CustomValidator ID="cvCompareDate" runat="server" ControlToValidate="txtToDate" OnServerValidate="CompareDate" />
</asp:Content>

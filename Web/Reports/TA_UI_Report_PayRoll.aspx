<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="TA_UI_Report_PayRoll.aspx.cs" Inherits="Reports_TA_UI_Report_PayRoll" MasterPageFile="~/App_Master/TimeCheck.master" %>
<asp:Content ID="Content1" ContentPlaceHolderID="BodyContentPH" runat="server">
    <script type="text/javascript">
        function MaxLengthh() { }
        function SetAlertMessages() { }
        function SetAlertCheckDate() { }
    </script>
    <asp:DropDownList ID="ddlEmpCatagory" runat="server" AppendDataBoundItems="true"><asp:ListItem Value="0">Select</asp:ListItem></asp:DropDownList>
    <asp:DropDownList ID="ddlEmpType" runat="server" AppendDataBoundItems="true"><asp:ListItem Value="0">Select</asp:ListItem></asp:DropDownList>
    <asp:DropDownList ID="ddlDuration" runat="server" />
    <asp:Label ID="lblFilter" runat="server" />
    <asp:LinkButton ID="btn_View" runat="server" Text="btn_View" OnClick="btn_View_Click" />
    <asp:Label ID="lblPayrollReport" runat="server" />
    <asp:Label ID="lblEmpCategory" runat="server" />
    <asp:Label ID="lblEmpType" runat="server" />
    <asp:Label ID="lblDuration" runat="server" />
    <asp:Label ID="lblEmpSwipe" runat="server" />
    <asp:Label ID="lblDesignation" runat="server" />
    <asp:Label ID="lblGender" runat="server" />
    <asp:DropDownList ID="ddlGender" runat="server" ><asp:ListItem Value="Both">Both</asp:ListItem><asp:ListItem Value="Male">Male</asp:ListItem><asp:ListItem Value="Female">Female</asp:ListItem></asp:DropDownList>
    <asp:DropDownList ID="ddlDesignation" runat="server" AppendDataBoundItems="true"><asp:ListItem Value="0">All</asp:ListItem></asp:DropDownList>
    <asp:Label ID="lbl_Mandatory" runat="server" />
    <asp:TextBox ID="txtSwipeCard" runat="server" />
    <asp:SiteMapPath ID="site" runat="server" Visible="false" />
    <div id="divEmployeeDetails" runat="server">
    <asp:PlaceHolder ID="PlaceHolderPayRoll" runat="server">
    <asp:Label ID="lblEmployeeName" runat="server" />
    <asp:TextBox ID="txtEmployeeName" runat="server" />
    <asp:Label ID="lblEmployeeId" runat="server" />
    <asp:TextBox ID="txtEmployeeId" runat="server" />
    </asp:PlaceHolder>
    </div>
</asp:Content>

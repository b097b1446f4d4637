<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="TA_UI_Transaction_YearClosure_Modify.aspx.cs" Inherits="Transactions_TA_UI_Transaction_YearClosure_Modify" MasterPageFile="~/App_Master/TimeCheck.master" %>
<asp:Content ID="Content1" ContentPlaceHolderID="BodyContentPH" runat="server">
    <h3><asp:Label ID="lblYearClosureModify" runat="server" /></h3>
    <asp:PlaceHolder ID="PlaceHolderYearClosure" runat="server" />
    <div id="divEmployeeDetails" runat="server">
        <asp:DropDownList ID="ddlEmpCatagory" runat="server" AppendDataBoundItems="true"><asp:ListItem Value="0" Text="Select" /></asp:DropDownList>
        <asp:DropDownList ID="ddlEmpType" runat="server" AppendDataBoundItems="true"><asp:ListItem Value="0" Text="Select" /></asp:DropDownList>
    </div>
    <asp:LinkButton ID="btn_View" runat="server" />
</asp:Content>

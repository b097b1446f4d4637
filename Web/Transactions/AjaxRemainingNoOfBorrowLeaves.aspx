<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="AjaxRemainingNoOfBorrowLeaves.aspx.cs" Inherits="Transactions_AjaxRemainingNoOfBorrowLeaves" %>
<form id="form1" runat="server"></form>

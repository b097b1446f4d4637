<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="AjaxShiftExchangePopUp.aspx.cs" Inherits="Transactions_AjaxShiftExchangePopUp" %>
<form id="form1" runat="server"></form>

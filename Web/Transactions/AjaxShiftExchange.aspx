<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="AjaxShiftExchange.aspx.cs" Inherits="Transactions_AjaxShiftExchange" %>

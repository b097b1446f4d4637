<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="AjaxRemainingNoOfEncashmentDays.aspx.cs" Inherits="Transactions_AjaxRemainingNoOfEncashmentDays" %>

<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="AjaxRemainingNoOfHolidays.aspx.cs" Inherits="ASP.Transactions_AjaxRemainingNoOfHolidays" %>

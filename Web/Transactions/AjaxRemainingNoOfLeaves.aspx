<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="AjaxRemainingNoOfLeaves.aspx.cs" Inherits="Transactions_AjaxRemainingNoOfLeaves" %>

<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="AjaxLeaveOptions.aspx.cs" Inherits="Transactions_AjaxLeaveOptions" %>

<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="AjaxEmployeeForLeaveApplication.aspx.cs" Inherits="Transactions_AjaxEmployeeForLeaveApplication" %>

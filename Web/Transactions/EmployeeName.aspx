<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="EmployeeName.aspx.cs" Inherits="Transactions_EmployeeName" %>

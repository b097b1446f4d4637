<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="EmpName_ShiftExchange.aspx.cs" Inherits="Transactions_EmpName_ShiftExchange" %>

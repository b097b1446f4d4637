<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="EmployeeNameForCompensationEntry.aspx.cs" Inherits="Transactions_EmployeeNameForCompensationEntry" %>

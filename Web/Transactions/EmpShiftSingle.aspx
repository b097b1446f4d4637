<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="EmpShiftSingle.aspx.cs" Inherits="Transactions_EmpShiftSingle" %>

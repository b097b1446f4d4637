<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="NumberofRemainingHoursCount.aspx.cs" Inherits="Transactions_NumberofRemainingHoursCount" %>

<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="NumberofDaysCount.aspx.cs" Inherits="Transactions_NumberofDaysCount" %>

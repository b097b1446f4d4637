<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="NumberofHoursCount.aspx.cs" Inherits="Transactions_NumberofHoursCount" %>

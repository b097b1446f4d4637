<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="AjaxManualTimeEntry.aspx.cs" Inherits="Transactions_AjaxManualTimeEntry" %>

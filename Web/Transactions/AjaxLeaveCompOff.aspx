<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="AjaxLeaveCompOff.aspx.cs" Inherits="Transactions_AjaxLeaveCompOff" %>

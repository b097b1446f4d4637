<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="AjaxGetApprovalStatus.aspx.cs" Inherits="Transactions_AjaxGetApprovalStatus" %>

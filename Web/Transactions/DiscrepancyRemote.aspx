<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="DiscrepancyRemote.aspx.cs" Inherits="Transactions_DiscrepancyRemote" %>

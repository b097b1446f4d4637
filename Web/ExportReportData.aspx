<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="ExportReportData.aspx.cs" Inherits="ExportReportData" %>

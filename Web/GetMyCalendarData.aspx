<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="GetMyCalendarData.aspx.cs" Inherits="GetMyCalendarData" %>

<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="EmailSchedule_GetWeekMonthData.aspx.cs" Inherits="Masters_EmailSchedule_GetWeekMonthData" %>

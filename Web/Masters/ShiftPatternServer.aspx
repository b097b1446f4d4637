<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="ShiftPatternServer.aspx.cs" Inherits="Masters_ShiftPatternServer" %>

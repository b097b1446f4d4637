<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="ShiftPatternRemote.aspx.cs" Inherits="Masters_ShiftPatternRemote" %>

<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="ShiftRoasterServer.aspx.cs" Inherits="Masters_ShiftRoasterServer" %>

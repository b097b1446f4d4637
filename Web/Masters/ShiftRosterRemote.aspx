<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="ShiftRosterRemote.aspx.cs" Inherits="Masters_ShiftRosterRemote" %>

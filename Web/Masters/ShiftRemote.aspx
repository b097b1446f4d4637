<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="ShiftRemote.aspx.cs" Inherits="Masters_ShiftRemote" %>

<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="EntranceServer.aspx.cs" Inherits="Masters_EntranceServer" %>

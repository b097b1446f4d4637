<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="RemoteDaily.aspx.cs" Inherits="Masters_RemoteDaily" %>

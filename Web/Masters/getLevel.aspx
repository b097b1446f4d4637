<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="getLevel.aspx.cs" Inherits="Masters_getLevel" %>

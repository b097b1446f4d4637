<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="levels.aspx.cs" Inherits="Masters_levels" %>

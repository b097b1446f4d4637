<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="LevelName_Remote.aspx.cs" Inherits="Masters_LevelName_Remote" %>

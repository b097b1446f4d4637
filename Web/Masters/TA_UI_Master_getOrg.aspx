<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="TA_UI_Master_getOrg.aspx.cs" Inherits="Masters_TA_UI_Master_getOrg" %>

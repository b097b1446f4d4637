<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="AjaxPatternNameValid.aspx.cs" Inherits="Masters_AjaxPatternNameValid" %>

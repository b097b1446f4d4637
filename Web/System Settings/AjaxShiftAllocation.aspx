<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="AjaxShiftAllocation.aspx.cs" Inherits="System_Settings_AjaxShiftAllocation" %>

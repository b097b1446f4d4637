<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="GetNotification.aspx.cs" Inherits="MasterFile_GetNotification" %>

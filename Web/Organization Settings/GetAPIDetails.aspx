<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="GetAPIDetails.aspx.cs" Inherits="Organization_Settings_GetAPIDetails" %>

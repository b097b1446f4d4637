<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="GetApprovalDetails.aspx.cs" Inherits="Organization_Settings_GetApprovalDetails" %>

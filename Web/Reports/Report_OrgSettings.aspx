<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="Report_OrgSettings.aspx.cs" Inherits="Reports_Report_OrgSettings" %>
<!DOCTYPE html>
<html><head><title>Organization</title></head>
<body><form id="form1" runat="server"><asp:TreeView ID="tvLevel" runat="server" ExpandDepth="-1" /></form></body></html>

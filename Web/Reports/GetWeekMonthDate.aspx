<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="GetWeekMonthDate.aspx.cs" Inherits="Reports_GetWeekMonthDate" %>
<!DOCTYPE html>
<html><head><title></title></head><body><form id="form1" runat="server"></form></body></html>

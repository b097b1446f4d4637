<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="PopupRemedy.aspx.cs" Inherits="Reports_PopupRemedy" %>
<!DOCTYPE html>
<html><head><title></title></head><body><form id="form1" runat="server"></form></body></html>

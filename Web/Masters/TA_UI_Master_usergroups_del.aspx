<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="TA_UI_Master_usergroups_del.aspx.cs" Inherits="Masters_TA_UI_Master_usergroups_del" MasterPageFile="~/App_Master/TimeCheck.master" %>
<asp:Content ID="Content1" ContentPlaceHolderID="BodyContentPH" runat="server">
</asp:Content>

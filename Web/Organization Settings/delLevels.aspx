<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="delLevels.aspx.cs" Inherits="Organization_Settings_delLevels" MasterPageFile="~/App_Master/TimeCheck.master" %>
<asp:Content ID="Content1" ContentPlaceHolderID="BodyContentPH" runat="server">
</asp:Content>

<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="PassportVisaExpiry.aspx.cs" Inherits="MasterFile_PassportVisaExpiry" %>
<!DOCTYPE html>
<html id="htmlEmpLeavePop" runat="server">
<head runat="server">
    <title>Passport / visa expiry</title>
    <link id="stylebootstrap" runat="server" rel="stylesheet" />
    <link id="stylefontawesome" runat="server" rel="stylesheet" />
    <link id="styleAdminLTE" runat="server" rel="stylesheet" />
    <link id="stylecustom" runat="server" rel="stylesheet" />
    <link id="stylefonts" runat="server" rel="stylesheet" />
</head>
<body>
    <form id="aspnetForm" runat="server">
        <asp:GridView ID="grvPassVisa" runat="server" AutoGenerateColumns="false" OnRowDataBound="grvPassVisa_RowDataBound"
            OnSelectedIndexChanged="grvPassVisa_SelectedIndexChanged" OnDataBound="grvPassVisa_DataBound">
            <Columns>
                <asp:TemplateField HeaderText="No" Visible="true">
                    <ItemTemplate><asp:Label ID="lblExpiryNumber" runat="server" Text='<%# Eval("ExpiryNumber") %>' /></ItemTemplate>
                </asp:TemplateField>
                <asp:BoundField DataField="DocumentType" HeaderText="Document" />
                <asp:BoundField DataField="DocumentNo" HeaderText="Number" />
                <asp:BoundField DataField="ExpiryDate" HeaderText="Expiry date" />
                <asp:BoundField DataField="DaysLeft" HeaderText="Days left" />
            </Columns>
        </asp:GridView>
        <asp:Label ID="lblsnooze" runat="server" Text="Remind me in" />
        <asp:TextBox ID="txtRemindme" runat="server" />
        <asp:Label ID="Label2" runat="server" Text="days" />
        <asp:HiddenField ID="hdnrecord" runat="server" />
        <asp:LinkButton ID="btn_Add" runat="server" OnClick="btn_Add_Click" Text="Snooze" />
    </form>
</body>
</html>

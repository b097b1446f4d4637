<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="GetEmailIds.aspx.cs" Inherits="Masters_GetEmailIds" %>
<%@ Register Assembly="DevExpress.Web" Namespace="DevExpress.Web" TagPrefix="dx" %>
<!DOCTYPE html>
<html id="htmlGetEmail" runat="server">
<head runat="server">
    <title>E-mail addresses</title>
    <link id="stylebootstrap" runat="server" rel="stylesheet" />
    <link id="stylefontawesome" runat="server" rel="stylesheet" />
    <link id="styleAdminLTE" runat="server" rel="stylesheet" />
    <link id="stylecustom" runat="server" rel="stylesheet" />
    <link id="stylefonts" runat="server" rel="stylesheet" />
    <link id="styleselect2" runat="server" rel="stylesheet" />
    <link id="styleGrid" runat="server" rel="stylesheet" />
    <link id="styleAutocomp" runat="server" rel="stylesheet" />
    <script type="text/javascript">
        function GetEmailList(type) { }
        function Pick(box, code) {
            var h = document.getElementById('hdnSelectRow'), l = h.value ? h.value.split(',') : [];
            l = l.filter(function (v) { return v != code; }); if (box.checked) l.push(code); h.value = l.join(',');
        }
    </script>
</head>
<body>
    <form id="form1" runat="server">
        <asp:HiddenField ID="hdnSelectRow" runat="server" />
        <asp:LinkButton ID="butGo" runat="server" OnClick="butGo_Click" />
        <dx:ASPxGridView ID="grv_Employee" runat="server" KeyFieldName="Employee_Code_Id" OnHtmlRowPrepared="grv_Employee_HtmlRowPrepared">
            <SettingsPager PageSize="100" />
            <Columns>
                <dx:GridViewDataTextColumn FieldName="Employee_Code_Id" Visible="false" />
                <dx:GridViewDataTextColumn FieldName="Employee_Code_Id" Caption=" ">
                    <DataItemTemplate><input type="checkbox" onclick="Pick(this, '<%# Eval("Employee_Code_Id") %>');" /></DataItemTemplate>
                </dx:GridViewDataTextColumn>
                <dx:GridViewDataTextColumn FieldName="Employee_Code_Id" />
                <dx:GridViewDataTextColumn FieldName="EmployeeName" />
                <dx:GridViewDataTextColumn FieldName="Designation" />
                <dx:GridViewDataTextColumn FieldName="EmailId" />
            </Columns>
        </dx:ASPxGridView>
        <asp:LinkButton ID="btnAddCC" runat="server" OnClick="btnAddCC_Click" />
        <asp:LinkButton ID="btnClear" runat="server" OnClick="btnClear_Click" />
        <asp:TextBox ID="txtAddCC" runat="server" />
        <asp:LinkButton ID="btn_Ok" runat="server" OnClick="btn_Ok_Click" />
        <asp:LinkButton ID="btn_Back" runat="server" />
        <asp:LinkButton ID="btnPageButton" runat="server" OnClick="btnPageButton_Click" Style="display:none" />
    </form>
</body>
</html>

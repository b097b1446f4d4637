<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="SMSReceivers.aspx.cs" Inherits="Masters_SMSReceivers" %>
<!DOCTYPE html>
<html>
<head runat="server"><title>SMSReceivers</title></head>
<body>
    <form id="form1" runat="server">
        <asp:Label ID="lblUsergroup" runat="server" />
        <asp:CheckBox ID="cbAll" runat="server" onclick="var c=this.checked;var l=document.querySelectorAll('#chklstuserGroup input');for(var i=0;i<l.length;i++)l[i].checked=c;" />
        <asp:CheckBoxList ID="chklstuserGroup" runat="server" />
        <asp:LinkButton ID="btn_Ok" runat="server" OnClick="btn_Ok_Click" />
    </form>
</body>
</html>

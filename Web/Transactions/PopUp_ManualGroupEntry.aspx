<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="PopUp_ManualGroupEntry.aspx.cs" Inherits="Transactions_PopUp_ManualGroupEntry" EnableEventValidation="false" %>
<%@ Register Assembly="DevExpress.Web" Namespace="DevExpress.Web" TagPrefix="dx" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <title>Group entry</title>
    <script type="text/javascript">
        function SetAlertCheckDate() { }
        function SetAlertMessages() { }
        function MaxLen() { }
        // OK: the ticked employees' ids go to the server in hdnId.
        function GroupIds() {
            var ids = [], boxes = document.querySelectorAll("input[name='chkEmployee']:checked");
            for (var i = 0; i < boxes.length; i++) ids.push(boxes[i].value);
            document.getElementById("hdnId").value = ids.join(",");
            return true;
        }
    </script>
</head>
<body>
    <form id="form1" runat="server">
        <asp:ScriptManager ID="scPopup" runat="server" />
        <asp:HiddenField ID="Hidden1" runat="server" />
        <asp:HiddenField ID="hdnId" runat="server" ClientIDMode="Static" />
        <asp:Label ID="lblShift" runat="server" /> <asp:DropDownList ID="ddlShift" runat="server" />
        <asp:Label ID="lblDate" runat="server" /> <asp:TextBox ID="txt_Date" runat="server" />
        <asp:CustomValidator ID="cvDate" runat="server" ControlToValidate="txt_Date" OnServerValidate="CheckDate" Display="None" />
        <asp:Button ID="butGo" runat="server" OnClick="butGo_Click" />
        <dx:ASPxGridView ID="grv_Shift" runat="server" KeyFieldName="Employee_Id">
            <Columns>
                <dx:GridViewDataTextColumn Caption="">
                    <DataItemTemplate><input type="checkbox" name="chkEmployee" value='<%# Eval("Employee_Id") %>' /></DataItemTemplate>
                </dx:GridViewDataTextColumn>
                <dx:GridViewDataTextColumn FieldName="Employee_Code_Id" />
                <dx:GridViewDataTextColumn FieldName="EmployeeName" />
            </Columns>
        </dx:ASPxGridView>
        <asp:Button ID="btn_done1" runat="server" OnClientClick="return GroupIds();" OnClick="btn_done1_Click" />
    </form>
</body>
</html>

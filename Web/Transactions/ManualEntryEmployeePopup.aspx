<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="ManualEntryEmployeePopup.aspx.cs" Inherits="Transactions_ManualEntryEmployeePopup" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server"><title>Employees of the route</title></head>
<body>
    <form id="aspnetForm" runat="server">
        <asp:GridView ID="grv_Employee" runat="server" AutoGenerateColumns="false">
            <Columns>
                <asp:TemplateField><ItemTemplate><input type="checkbox" name="chkEmployee" value='<%# Eval("Employee_Code_Id") %>' /></ItemTemplate></asp:TemplateField>
                <asp:BoundField DataField="Employee_Code_Id" />
                <asp:BoundField DataField="EmployeeName" />
            </Columns>
        </asp:GridView>
        <asp:Button ID="btn_Ok" runat="server" Text="OK" OnClientClick="window.close();return false;" />
    </form>
</body>
</html>

<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="PopUp_CompensationEntry.aspx.cs" Inherits="ASP.Transactions_PopUp_CompensationEntry" EnableEventValidation="false" %>
<%@ Register Src="~/UserControls/TA_uc_OrganizationLevels.ascx" TagName="OrganizationLevels" TagPrefix="uc" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server">
    <title>Employees</title>
    <script type="text/javascript">
        function SetAlertMessages_DeleteRestore() { }
        // The chosen employee's code goes back into the opener's field named by the query string.
        function Done() {
            var r = document.querySelector("input[name='rdbID']:checked");
            if (r && opener) { var f = opener.document.getElementById(document.getElementById("hdnTxtField").value); if (f) { f.value = r.value; if (f.onchange) f.onchange(); } }
            self.close(); return false;
        }
    </script>
</head>
<body>
    <form id="aspnetForm" runat="server">
        <uc:OrganizationLevels ID="ucOrganizationLevel" runat="server" />
        <asp:PlaceHolder ID="PlaceHolderAbsentees" runat="server" />
        <asp:Label ID="lbl_Error" runat="server" ForeColor="Red" />
        <asp:Button ID="butGo" runat="server" OnClick="butGo_Click" />
        <asp:GridView ID="grv_Shift" runat="server" AutoGenerateColumns="false" AllowPaging="true" PageSize="50"
            OnRowDataBound="grv_Shift_RowDataBound" OnPageIndexChanging="grv_Shift_PageIndexChanging">
            <Columns>
                <asp:TemplateField><ItemTemplate><input type="radio" id="rdbID" runat="server" name="rdbID" value='<%# Eval("Employee_Code_Id") %>' /></ItemTemplate></asp:TemplateField>
                <asp:TemplateField><ItemTemplate><asp:Label ID="lbl_EmpId" runat="server" Text='<%# Eval("Employee_Code_Id") %>' /></ItemTemplate></asp:TemplateField>
                <asp:BoundField DataField="EmployeeName" />
            </Columns>
        </asp:GridView>
        <asp:Button ID="btn_done1" runat="server" OnClientClick="return Done();" />
        <input type="hidden" id="hdnEmployeeCodeId" runat="server" />
        <input type="hidden" id="hdnTxtField" runat="server" />
    </form>
</body>
</html>

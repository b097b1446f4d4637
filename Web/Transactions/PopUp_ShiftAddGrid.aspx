<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="PopUp_ShiftAddGrid.aspx.cs" Inherits="Transactions_PopUp_ShiftAddGrid" %>
<%@ Register Assembly="AjaxControlToolkit" Namespace="AjaxControlToolkit" TagPrefix="ajaxToolkit" %>
<!DOCTYPE html>
<html id="htmlSelectEmpPop" runat="server">
<head runat="server">
    <title>Select employee</title>
    <script type="text/javascript" src="../plugins/jquery/jquery.min.js"></script>
    <link id="stylebootstrap" runat="server" rel="stylesheet" type="text/css" />
    <link id="stylefontawesome" runat="server" rel="stylesheet" type="text/css" />
    <link id="styleAdminLTE" runat="server" rel="stylesheet" type="text/css" />
    <link id="stylecustom" runat="server" rel="stylesheet" type="text/css" />
    <link id="stylefonts" runat="server" rel="stylesheet" type="text/css" />
    <link id="styleselect2" runat="server" rel="stylesheet" type="text/css" />
    <link id="styleProgressBar" runat="server" rel="stylesheet" type="text/css" />
    <link id="styleAutocomp" runat="server" rel="stylesheet" type="text/css" />
    <script type="text/javascript">
        function SetAlertMessages_DeleteRestore() { }
        // The employee chosen: its code goes into the opener's field named by hdnTxtField.
        function Pick(radio) { document.getElementById('hdnEmployeeCodeId').value = radio.value; }
        function Done() {
            var target = document.getElementById('hdnTxtField').value, code = document.getElementById('hdnEmployeeCodeId').value;
            var host = window.opener || window.parent;
            var box = host.document.querySelector('[id$="' + target + '"]');
            if (box) box.value = code;
            if (window.opener) window.close();
            return false;
        }
    </script>
</head>
<body>
    <form id="aspnetForm" runat="server">
        <asp:ScriptManager ID="scPopup" runat="server" />
        <asp:Label ID="lblFilter" runat="server" /> <asp:Label ID="lbl_Man" runat="server" />
        <asp:HiddenField ID="hdnTxtField" runat="server" /><asp:HiddenField ID="hdnEmployeeCodeId" runat="server" />
        <table>
            <tr><td><asp:Label ID="lblEmployeeId" runat="server" /></td><td><asp:TextBox ID="txtEmployeeId" runat="server" />
                    <ajaxToolkit:AutoCompleteExtender ID="acEmployeeId" runat="server" TargetControlID="txtEmployeeId" /></td>
                <td><asp:Label ID="lblEmployeeName" runat="server" /></td><td><asp:TextBox ID="txtEmployeeName" runat="server" /></td></tr>
            <tr><td><asp:Label ID="lblEmpCategory" runat="server" /></td>
                <td><asp:DropDownList ID="ddlEmpCatagory" runat="server" AppendDataBoundItems="true"><asp:ListItem Value="0" /></asp:DropDownList></td>
                <td><asp:Label ID="lblEmpType" runat="server" /></td>
                <td><asp:DropDownList ID="ddlEmpType" runat="server" AppendDataBoundItems="true"><asp:ListItem Value="0" /></asp:DropDownList></td></tr>
        </table>
        <asp:Label ID="lbl_Error" runat="server" ForeColor="Red" />
        <asp:LinkButton ID="butGo" runat="server" OnClick="butGo_Click" />
        <div id="divShift" runat="server">
            <asp:GridView ID="grv_Shift" runat="server" AutoGenerateColumns="false" AllowPaging="true" PageSize="10"
                OnPageIndexChanging="grv_Shift_PageIndexChanging" OnRowDataBound="grv_Shift_RowDataBound">
                <Columns>
                    <asp:TemplateField>
                        <ItemTemplate><input type="radio" id="rdbID" runat="server" name="rdbEmployee" value='<%# Eval("Employee_Code_Id") %>' onclick="Pick(this)" /></ItemTemplate>
                    </asp:TemplateField>
                    <asp:TemplateField>
                        <ItemTemplate><asp:Label ID="lbl_EmpId" runat="server" Text='<%# Eval("Employee_Code_Id") %>' /></ItemTemplate>
                    </asp:TemplateField>
                    <asp:BoundField DataField="Employee Name" />
                </Columns>
            </asp:GridView>
            <asp:LinkButton ID="btn_done1" runat="server" OnClick="btn_done1_Click" />
        </div>
    </form>
</body>
</html>

<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="Resetpassword_Popup.aspx.cs" Inherits="System_Settings_Resetpassword_Popup" %>
<%@ Register Src="~/UserControls/TA_uc_OrgLevelFilter_Updated.ascx" TagName="OrgLevelFilter" TagPrefix="uc" %>
<!DOCTYPE html>
<html id="htmlResetPass" runat="server">
<head runat="server">
    <title>Employees</title>
    <link id="stylebootstrap" runat="server" rel="stylesheet" />
    <link id="stylefontawesome" runat="server" rel="stylesheet" />
    <link id="styleAdminLTE" runat="server" rel="stylesheet" />
    <link id="stylecustom" runat="server" rel="stylesheet" />
    <link id="stylefonts" runat="server" rel="stylesheet" />
    <link id="styleselect2" runat="server" rel="stylesheet" />
    <script type="text/javascript">
        function SetAlertMessages_DeleteRestore() { }
        // OK hands the employee code picked back to the box of the reset page and closes.
        function ReturnEmployee() {
            var code = document.getElementById('hdnEmployeeCodeId').value;
            var radios = document.querySelectorAll('#divShift input[type=radio]');
            for (var i = 0; i < radios.length; i++) if (radios[i].checked) code = radios[i].value;
            if (window.opener) window.opener.document.getElementById(document.getElementById('hdnTxtField').value).value = code;
            window.close();
            return false;
        }
    </script>
</head>
<body>
    <form id="aspnetForm" runat="server">
        <asp:Label ID="lblFilter" runat="server" />
        <uc:OrgLevelFilter ID="TA_uc_OrgLevel_Filter1" runat="server" />
        <asp:Label ID="lbl_Error" runat="server" />
        <asp:LinkButton ID="butGo" runat="server" OnClick="butGo_Click" />
        <div id="divShift" runat="server">
            <asp:GridView ID="grv_Shift" runat="server" AutoGenerateColumns="false" AllowPaging="true" PageSize="10"
                OnPageIndexChanging="grv_Shift_PageIndexChanging" OnRowDataBound="grv_Shift_RowDataBound">
                <Columns>
                    <asp:TemplateField><ItemTemplate><input type="radio" id="rdbID" runat="server" value='<%# Eval("Employee_Code_Id") %>' /></ItemTemplate></asp:TemplateField>
                    <asp:BoundField DataField="Employee_Code_Id" />
                    <asp:BoundField DataField="EmployeeName" />
                </Columns>
            </asp:GridView>
        </div>
        <asp:LinkButton ID="btn_done1" runat="server" OnClientClick="return ReturnEmployee();" />
        <input type="hidden" id="hdnEmployeeCodeId" runat="server" />
        <input type="hidden" id="hdnTxtField" runat="server" />
    </form>
</body>
</html>

<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="PopUp_EmployeeOTCompOffSanction.aspx.cs" Inherits="Transactions_PopUp_EmployeeOTCompOffSanction" EnableEventValidation="false" %>
<!DOCTYPE html>
<html id="htmlEmpOTcomp" runat="server">
<head runat="server">
    <title>OT / comp-off sanction</title>
    <link id="stylebootstrap" runat="server" rel="stylesheet" />
    <link id="stylefontawesome" runat="server" rel="stylesheet" />
    <link id="styleAdminLTE" runat="server" rel="stylesheet" />
    <link id="stylecustom" runat="server" rel="stylesheet" />
    <link id="styledatepicker3" runat="server" rel="stylesheet" />
    <link id="styledaterangepicker" runat="server" rel="stylesheet" />
    <link id="stylefonts" runat="server" rel="stylesheet" />
    <script type="text/javascript">
        function SetAlertMessages_DeleteRestore() { }
        function SetAlert() { }
    </script>
</head>
<body>
    <form id="aspnetForm" runat="server">
        <h3><asp:Label ID="lblheader" runat="server" /></h3>
        <div id="dvSanction" runat="server">
            <asp:GridView ID="grv_EmployeeOverTimeDetails" runat="server" AutoGenerateColumns="false" AllowPaging="true" PageSize="100" AllowSorting="true"
                OnRowDataBound="grv_EmployeeOverTimeDetails_RowDataBound" OnRowEditing="grv_EmployeeOverTimeDetails_RowEditing"
                OnRowUpdating="grv_EmployeeOverTimeDetails_RowUpdating" OnRowCancelingEdit="grv_EmployeeOverTimeDetails_RowCancelingEdit"
                OnPageIndexChanging="grv_EmployeeOverTimeDetails_PageIndexChanging" OnSorting="grv_EmployeeOverTimeDetails_Sorting">
                <EmptyDataTemplate><asp:Label ID="lblEmpty" runat="server" OnLoad="GetEmptyText" /></EmptyDataTemplate>
                <Columns>
                    <asp:TemplateField><ItemTemplate><asp:CheckBox ID="chkChecked" runat="server" Enabled='<%# Convert.ToString(Eval("OverTimeStatus")) != "Approved" %>' /></ItemTemplate></asp:TemplateField>
                    <asp:TemplateField><ItemTemplate><asp:Label ID="lblProc_RecordId" runat="server" Text='<%# Eval("Process_Rec_ID") %>' /></ItemTemplate></asp:TemplateField>
                    <asp:TemplateField SortExpression="date"><ItemTemplate><asp:Label ID="lblOTDate" runat="server" Text='<%# Eval("date") %>' /></ItemTemplate></asp:TemplateField>
                    <asp:BoundField DataField="Employee_Code_Id" SortExpression="Employee_Code_Id" ReadOnly="true" />
                    <asp:BoundField DataField="Employee_FirstName" ReadOnly="true" />
                    <asp:BoundField DataField="Level Name" ReadOnly="true" />
                    <asp:TemplateField><ItemTemplate><asp:Label ID="lblHoursOT" runat="server" Text='<%# Eval("HrsOT") %>' ToolTip='<%# Eval("OTColumn") %>' /></ItemTemplate></asp:TemplateField>
                    <asp:TemplateField>
                        <ItemTemplate><asp:Label ID="lblHoursOT1" runat="server" Text='<%# Eval("ActHrsOT") %>' /></ItemTemplate>
                        <EditItemTemplate><asp:TextBox ID="txtHoursOT" runat="server" Text='<%# Eval("ActHrsOT") %>' /></EditItemTemplate>
                    </asp:TemplateField>
                    <asp:TemplateField><ItemTemplate><asp:CheckBox ID="chkOTSelection" runat="server" Checked='<%# Convert.ToBoolean(Eval("OTChecked")) %>' /></ItemTemplate></asp:TemplateField>
                    <asp:TemplateField><ItemTemplate><asp:CheckBox ID="chkCompOffSelection" runat="server" Checked='<%# Convert.ToBoolean(Eval("CompOffChecked")) %>' Enabled='<%# Convert.ToBoolean(Eval("CompOffEligible")) %>' /></ItemTemplate></asp:TemplateField>
                    <asp:TemplateField><ItemTemplate><asp:Label ID="lblOTStatus" runat="server" Text='<%# Eval("OverTimeStatus") %>' /></ItemTemplate></asp:TemplateField>
                    <asp:CommandField ShowEditButton="true" />
                </Columns>
            </asp:GridView>
        </div>
        <asp:LinkButton ID="btn_Approved" runat="server" OnClick="btn_Approved_Click" />
        <asp:LinkButton ID="btn_Reject" runat="server" OnClick="btn_Reject_Click" />
    </form>
</body>
</html>

<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="PopUp_EmployeeOTSanction.aspx.cs" Inherits="Transactions_PopUp_EmployeeOTSanction" EnableEventValidation="false" %>
<!DOCTYPE html>
<html id="htmlOTpop" runat="server">
<head runat="server">
    <title>OT sanction</title>
    <link id="stylebootstrap" runat="server" rel="stylesheet" />
    <link id="stylefontawesome" runat="server" rel="stylesheet" />
    <link id="styleAdminLTE" runat="server" rel="stylesheet" />
    <link id="stylecustom" runat="server" rel="stylesheet" />
    <link id="styledatepicker3" runat="server" rel="stylesheet" />
    <link id="styledaterangepicker" runat="server" rel="stylesheet" />
    <script type="text/javascript">
        function SetAlertMessages_DeleteRestore() { }
        function DynamicDatePicker() { return true; }
    </script>
</head>
<body>
    <form id="aspnetForm" runat="server">
        <h3><asp:Label ID="lblheader" runat="server" /></h3>
        <div id="Div1" runat="server">
            <asp:Label ID="lblle1" runat="server" />
            <asp:GridView ID="grv_EmployeeOTSanction" runat="server" AutoGenerateColumns="false" AllowPaging="true" PageSize="100" AllowSorting="true"
                OnRowDataBound="grv_EmployeeOTSanction_RowDataBound" OnRowEditing="grv_EmployeeOTSanction_RowEditing"
                OnRowUpdating="grv_EmployeeOTSanction_RowUpdating" OnRowCancelingEdit="grv_EmployeeOTSanction_RowCancelingEdit"
                OnPageIndexChanging="grv_OTSanction_PageIndexChanging" OnSorting="grv_OTSanctionSorting">
                <EmptyDataTemplate><asp:Label ID="lblEmpty" runat="server" OnLoad="GetEmptyText" /></EmptyDataTemplate>
                <Columns>
                    <asp:TemplateField>
                        <HeaderTemplate><asp:CheckBox ID="checkall" runat="server" AutoPostBack="true" OnCheckedChanged="grv_CheckAll_CheckedChanged" /></HeaderTemplate>
                        <ItemTemplate><asp:CheckBox ID="deletethis" runat="server" AutoPostBack="true" OnCheckedChanged="grv_Check_CheckedChanged" Checked='<%# Convert.ToString(Eval("SelectedRecords")) == "1" %>' />
                            <asp:Label ID="lblProc_RecordId" runat="server" Text='<%# Eval("Process_Rec_ID") %>' Style="display:none" /></ItemTemplate>
                        <EditItemTemplate><asp:CheckBox ID="deletethis" runat="server" Enabled="false" />
                            <asp:Label ID="lblProc_RecordId" runat="server" Text='<%# Eval("Process_Rec_ID") %>' Style="display:none" /></EditItemTemplate>
                    </asp:TemplateField>
                    <asp:TemplateField><ItemTemplate><asp:Label ID="lblEmployeeCodeId" runat="server" Text='<%# Eval("Employee_Code_Id") %>' /></ItemTemplate>
                        <EditItemTemplate><asp:Label ID="lblEmployeeCodeId" runat="server" Text='<%# Eval("Employee_Code_Id") %>' /></EditItemTemplate>
                    </asp:TemplateField>
                    <asp:BoundField DataField="Employee_Code_Id" SortExpression="Employee_Code_Id" ReadOnly="true" />
                    <asp:BoundField DataField="Employee_FirstName" ReadOnly="true" />
                    <asp:BoundField DataField="Level Name" ReadOnly="true" />
                    <asp:TemplateField><ItemTemplate><asp:Label ID="lblOTDate" runat="server" Text='<%# Eval("date") %>' /></ItemTemplate>
                        <EditItemTemplate><asp:Label ID="lblOTDate" runat="server" Text='<%# Eval("date") %>' /></EditItemTemplate>
                    </asp:TemplateField>
                    <asp:TemplateField><ItemTemplate><asp:Label ID="lblHoursOT" runat="server" Text='<%# Eval("HrsOT") %>' /></ItemTemplate>
                        <EditItemTemplate><asp:Label ID="lblHoursOT" runat="server" Text='<%# Eval("HrsOT") %>' /></EditItemTemplate>
                    </asp:TemplateField>
                    <asp:TemplateField><ItemTemplate><asp:Label ID="lblHoursOT1" runat="server" Text='<%# Eval("ActHrsOT") %>' /></ItemTemplate>
                        <EditItemTemplate><asp:TextBox ID="txtHoursOT" runat="server" Text='<%# Eval("ActHrsOT") %>' /></EditItemTemplate>
                    </asp:TemplateField>
                    <asp:TemplateField><ItemTemplate><asp:Label ID="lblWeeklyoffOT" runat="server" Text='<%# Eval("OffOT") %>' /></ItemTemplate>
                        <EditItemTemplate><asp:Label ID="lblWeeklyoffOT" runat="server" Text='<%# Eval("OffOT") %>' /></EditItemTemplate>
                    </asp:TemplateField>
                    <asp:TemplateField><ItemTemplate><asp:Label ID="lblWeeklyoffOT1" runat="server" Text='<%# Eval("ActOffOT") %>' /></ItemTemplate>
                        <EditItemTemplate><asp:TextBox ID="txtWeeklyoffOT" runat="server" Text='<%# Eval("ActOffOT") %>' /></EditItemTemplate>
                    </asp:TemplateField>
                    <asp:TemplateField><ItemTemplate><asp:Label ID="lblHolidayOT" runat="server" Text='<%# Eval("HolOT") %>' /></ItemTemplate>
                        <EditItemTemplate><asp:Label ID="lblHolidayOT" runat="server" Text='<%# Eval("HolOT") %>' /></EditItemTemplate>
                    </asp:TemplateField>
                    <asp:TemplateField><ItemTemplate><asp:Label ID="lblHoliday1" runat="server" Text='<%# Eval("ActHolOT") %>' /></ItemTemplate>
                        <EditItemTemplate><asp:TextBox ID="txtHolidayOT" runat="server" Text='<%# Eval("ActHolOT") %>' /></EditItemTemplate>
                    </asp:TemplateField>
                    <asp:TemplateField><ItemTemplate><asp:Label ID="lblSPEC_NormOT1" runat="server" Text='<%# Eval("SPEC_NormOT1") %>' /></ItemTemplate>
                        <EditItemTemplate><asp:Label ID="lblSPEC_NormOT1" runat="server" Text='<%# Eval("SPEC_NormOT1") %>' /></EditItemTemplate>
                    </asp:TemplateField>
                    <asp:TemplateField><ItemTemplate><asp:Label ID="lblModified_Spec_NormOTHrs1" runat="server" Text='<%# Eval("Modified_Spec_NormOTHrs1") %>' /></ItemTemplate>
                        <EditItemTemplate><asp:TextBox ID="txtModified_Spec_NormOTHrs1" runat="server" Text='<%# Eval("Modified_Spec_NormOTHrs1") %>' /></EditItemTemplate>
                    </asp:TemplateField>
                    <asp:TemplateField><ItemTemplate><asp:Label ID="lblSPEC_NormOT2" runat="server" Text='<%# Eval("SPEC_NormOT2") %>' /></ItemTemplate>
                        <EditItemTemplate><asp:Label ID="lblSPEC_NormOT2" runat="server" Text='<%# Eval("SPEC_NormOT2") %>' /></EditItemTemplate>
                    </asp:TemplateField>
                    <asp:TemplateField><ItemTemplate><asp:Label ID="lblModified_Spec_NormOTHrs2" runat="server" Text='<%# Eval("Modified_Spec_NormOTHrs2") %>' /></ItemTemplate>
                        <EditItemTemplate><asp:TextBox ID="txtModified_Spec_NormOTHrs2" runat="server" Text='<%# Eval("Modified_Spec_NormOTHrs2") %>' /></EditItemTemplate>
                    </asp:TemplateField>
                    <asp:TemplateField><ItemTemplate><asp:Label ID="lblSPEC_OffOT1" runat="server" Text='<%# Eval("SPEC_OffOT1") %>' /></ItemTemplate>
                        <EditItemTemplate><asp:Label ID="lblSPEC_OffOT1" runat="server" Text='<%# Eval("SPEC_OffOT1") %>' /></EditItemTemplate>
                    </asp:TemplateField>
                    <asp:TemplateField><ItemTemplate><asp:Label ID="lblModified_Spec_OffOTHrs1" runat="server" Text='<%# Eval("Modified_Spec_OffOTHrs1") %>' /></ItemTemplate>
                        <EditItemTemplate><asp:TextBox ID="txtModified_Spec_OffOTHrs1" runat="server" Text='<%# Eval("Modified_Spec_OffOTHrs1") %>' /></EditItemTemplate>
                    </asp:TemplateField>
                    <asp:TemplateField><ItemTemplate><asp:Label ID="lblSPEC_OffOT2" runat="server" Text='<%# Eval("SPEC_OffOT2") %>' /></ItemTemplate>
                        <EditItemTemplate><asp:Label ID="lblSPEC_OffOT2" runat="server" Text='<%# Eval("SPEC_OffOT2") %>' /></EditItemTemplate>
                    </asp:TemplateField>
                    <asp:TemplateField><ItemTemplate><asp:Label ID="lblModified_Spec_OffOTHrs2" runat="server" Text='<%# Eval("Modified_Spec_OffOTHrs2") %>' /></ItemTemplate>
                        <EditItemTemplate><asp:TextBox ID="txtModified_Spec_OffOTHrs2" runat="server" Text='<%# Eval("Modified_Spec_OffOTHrs2") %>' /></EditItemTemplate>
                    </asp:TemplateField>
                    <asp:TemplateField><ItemTemplate><asp:Label ID="lblSPEC_HOLOT1" runat="server" Text='<%# Eval("SPEC_HOLOT1") %>' /></ItemTemplate>
                        <EditItemTemplate><asp:Label ID="lblSPEC_HOLOT1" runat="server" Text='<%# Eval("SPEC_HOLOT1") %>' /></EditItemTemplate>
                    </asp:TemplateField>
                    <asp:TemplateField><ItemTemplate><asp:Label ID="lblModified_Spec_HolOTHrs1" runat="server" Text='<%# Eval("Modified_Spec_HolOTHrs1") %>' /></ItemTemplate>
                        <EditItemTemplate><asp:TextBox ID="txtModified_Spec_HolOTHrs1" runat="server" Text='<%# Eval("Modified_Spec_HolOTHrs1") %>' /></EditItemTemplate>
                    </asp:TemplateField>
                    <asp:TemplateField><ItemTemplate><asp:Label ID="lblSPEC_HOLOT2" runat="server" Text='<%# Eval("SPEC_HOLOT2") %>' /></ItemTemplate>
                        <EditItemTemplate><asp:Label ID="lblSPEC_HOLOT2" runat="server" Text='<%# Eval("SPEC_HOLOT2") %>' /></EditItemTemplate>
                    </asp:TemplateField>
                    <asp:TemplateField><ItemTemplate><asp:Label ID="lblModified_Spec_HolOTHrs2" runat="server" Text='<%# Eval("Modified_Spec_HolOTHrs2") %>' /></ItemTemplate>
                        <EditItemTemplate><asp:TextBox ID="txtModified_Spec_HolOTHrs2" runat="server" Text='<%# Eval("Modified_Spec_HolOTHrs2") %>' /></EditItemTemplate>
                    </asp:TemplateField>
                    <asp:TemplateField><ItemTemplate><asp:Label ID="lblOTStatus" runat="server" Text='<%# Eval("OverTimeStatus") %>' /></ItemTemplate>
                        <EditItemTemplate><asp:Label ID="lblOTStatus" runat="server" Text='<%# Eval("OverTimeStatus") %>' /></EditItemTemplate>
                    </asp:TemplateField>
                    <asp:CommandField ShowEditButton="true" />
                    <asp:TemplateField><ItemTemplate><asp:Label ID="lblExpiryDate" runat="server" Text='<%# Eval("ExpiryDate") %>' /></ItemTemplate>
                        <EditItemTemplate><asp:TextBox ID="txtExpiryDate" runat="server" Text='<%# Eval("ExpiryDate") %>' /></EditItemTemplate></asp:TemplateField>
                </Columns>
            </asp:GridView>
        </div>
        <asp:LinkButton ID="btn_Approved" runat="server" OnClick="btn_Approved_Click" />
        <asp:LinkButton ID="btn_Forwarded" runat="server" OnClick="btn_Forwarded_Click" />
        <asp:LinkButton ID="btn_Pending" runat="server" OnClick="btn_Pending_Click" />
        <asp:LinkButton ID="btn_Reject" runat="server" OnClick="btn_Reject_Click" />
    </form>
</body>
</html>

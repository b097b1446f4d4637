<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="TA_UI_Transactions_YearClosureModify.aspx.cs" Inherits="Transactions_TA_UI_Transactions_YearClosureModify" MasterPageFile="~/App_Master/TimeCheck.master" %>
<%@ Register Src="~/UserControls/TA_uc_OrgLevelFilter_Updated.ascx" TagName="OrgLevelFilter" TagPrefix="uc" %>
<asp:Content ID="Content1" ContentPlaceHolderID="BodyContentPH" runat="server">
    <script type="text/javascript">
        var msgMax, msgMax365, msgInvalid, msgEmpty;
        function MaxLengthh(a) { msgMax = a; }
        function SetAlertMessages(a, b, c) { msgMax365 = a; msgInvalid = b; msgEmpty = c; }
    </script>
    <asp:SiteMapPath ID="site" runat="server" Visible="false" />
    <h3><asp:Label ID="lbl_Header" runat="server" /></h3>
    <div id="divEmployeeDetails" runat="server">
        <asp:Label ID="lblEmpSwipe" runat="server" /> <asp:TextBox ID="txtSwipeCard" runat="server" />
        <ajaxToolkit:AutoCompleteExtender ID="acSwipeCardNo" runat="server" TargetControlID="txtSwipeCard" />
        <asp:Label ID="lblEmployeeName" runat="server" /> <asp:TextBox ID="txtEmployeeName" runat="server" />
        <ajaxToolkit:AutoCompleteExtender ID="acEmpName" runat="server" TargetControlID="txtEmployeeName" />
        <asp:Label ID="lblEmployeeId" runat="server" /> <asp:TextBox ID="txtEmployeeId" runat="server" />
        <ajaxToolkit:AutoCompleteExtender ID="acEmployeeId" runat="server" TargetControlID="txtEmployeeId" />
        <asp:Label ID="lblEmpCategory" runat="server" />
        <asp:DropDownList ID="ddlEmpCatagory" runat="server" AppendDataBoundItems="true"><asp:ListItem Value="" Text="Select" /></asp:DropDownList>
        <asp:Label ID="lblEmpType" runat="server" />
        <asp:DropDownList ID="ddlEmpType" runat="server" AppendDataBoundItems="true"><asp:ListItem Value="" Text="Select" /></asp:DropDownList>
    </div>
    <asp:PlaceHolder ID="PlaceHolderYearClosure" runat="server">
        <uc:OrgLevelFilter ID="TA_uc_OrgLevel_Filter1" runat="server" />
    </asp:PlaceHolder>
    <asp:LinkButton ID="btn_View" runat="server" OnClick="btn_View_Click" />
    <asp:LinkButton ID="btn_Back" runat="server" OnClick="btn_Back_Click" CausesValidation="false" />
    <asp:LinkButton ID="btnExportExcel" runat="server" OnClick="btnExportExcel_Click" />
    <asp:ValidationSummary ID="ValidationSummary1" runat="server" />
    <asp:Label ID="lblError" runat="server" ForeColor="Red" />
    <asp:GridView ID="grv_YearClosure" runat="server" AutoGenerateColumns="false" AllowPaging="true" PageSize="20"
        OnRowEditing="grv_YearClosure_RowEditing" OnRowUpdating="grv_YearClosure_RowUpdating" OnRowCancelingEdit="grv_YearClosure_RowCancelingEdit"
        OnPageIndexChanging="grv_YearClosure_PageIndexChanging" OnRowDataBound="grv_YearClosure_RowDataBound">
        <Columns>
            <asp:CommandField ShowEditButton="true" />
            <asp:TemplateField><ItemTemplate><asp:Label ID="lblYearClosureId" runat="server" Text='<%# Eval("YearClosureId") %>' Visible="false" /><asp:Label ID="lblEmployee_code_Id" runat="server" Text='<%# Eval("Employee_code_Id") %>' /></ItemTemplate></asp:TemplateField>
            <asp:BoundField DataField="EmployeeName" ReadOnly="true" />
            <asp:BoundField DataField="LeaveType" ReadOnly="true" />
            <asp:TemplateField>
                <ItemTemplate><%# Eval("Carry_PrevYear") %></ItemTemplate>
                <EditItemTemplate><asp:TextBox ID="txt_Carry_PrevYear" runat="server" Text='<%# Eval("Carry_PrevYear") %>' /><asp:HiddenField ID="hdnCarryPrevYear" runat="server" Value='<%# Eval("Carry_PrevYear") %>' /></EditItemTemplate>
            </asp:TemplateField>
            <asp:TemplateField><ItemTemplate><asp:Label ID="lblCurrent_Quota" runat="server" Text='<%# Eval("Current_Quota") %>' /></ItemTemplate></asp:TemplateField>
            <asp:TemplateField><ItemTemplate><asp:Label ID="lblBorrow_NextYear" runat="server" Text='<%# Eval("Borrow_NextYear") %>' /></ItemTemplate></asp:TemplateField>
            <asp:TemplateField><ItemTemplate><asp:Label ID="lblLeave_Taken" runat="server" Text='<%# Eval("Leave_Taken") %>' /></ItemTemplate></asp:TemplateField>
            <asp:TemplateField><ItemTemplate><asp:Label ID="lblAvailable_Leaves" runat="server" Text='<%# Eval("Available_Leaves") %>' /></ItemTemplate></asp:TemplateField>
            <asp:TemplateField><ItemTemplate><asp:Label ID="lblEncashment" runat="server" Text='<%# Eval("Encashment") %>' /></ItemTemplate></asp:TemplateField>
        </Columns>
    </asp:GridView>
</asp:Content>

<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="TA_UI_Transactions_AttendanceEntry.aspx.cs" Inherits="Transactions_TA_UI_Transactions_AttendanceEntry" MasterPageFile="~/App_Master/TimeCheck.master" %>
<asp:Content ID="Content1" ContentPlaceHolderID="BodyContentPH" runat="server">
    <h3>Attendance Entry</h3>
    <table>
        <tr><td><asp:Label ID="lblEmpSwipeCard" runat="server" /></td><td><asp:TextBox ID="txtSwipeCard" runat="server" /></td>
            <td><asp:Label ID="lbl_EmployeeName" runat="server" /></td><td><asp:TextBox ID="txtEmployeeName" runat="server" /></td>
            <td><asp:Label ID="lblEmployeeId" runat="server" /></td><td><asp:TextBox ID="txtEmployeeId" runat="server" /></td></tr>
        <tr><td><asp:Label ID="lblEmpCategory" runat="server" /></td>
            <td><asp:DropDownList ID="ddlEmpCatagory" runat="server" AppendDataBoundItems="true"><asp:ListItem Value="0" Text="All" /></asp:DropDownList></td>
            <td><asp:Label ID="lblEmpType" runat="server" /></td>
            <td><asp:DropDownList ID="ddlEmpType" runat="server" AppendDataBoundItems="true"><asp:ListItem Value="0" Text="All" /></asp:DropDownList></td>
            <td><asp:Label ID="lblDesignation" runat="server" /></td>
            <td><asp:DropDownList ID="ddlDesignation" runat="server" AppendDataBoundItems="true"><asp:ListItem Value="0" Text="All" /></asp:DropDownList></td></tr>
        <tr><td><asp:Label ID="lblGender" runat="server" /></td>
            <td><asp:DropDownList ID="ddlGender" runat="server"><asp:ListItem Value="All" Text="All" /><asp:ListItem Value="Male" Text="Male" /><asp:ListItem Value="Female" Text="Female" /></asp:DropDownList></td>
            <td>Month</td>
            <td><asp:DropDownList ID="ddlMonth" runat="server"><asp:ListItem Value="" Text="Select" />
                <asp:ListItem Value="1" Text="January" /><asp:ListItem Value="2" Text="February" /><asp:ListItem Value="3" Text="March" /><asp:ListItem Value="4" Text="April" />
                <asp:ListItem Value="5" Text="May" /><asp:ListItem Value="6" Text="June" /><asp:ListItem Value="7" Text="July" /><asp:ListItem Value="8" Text="August" />
                <asp:ListItem Value="9" Text="September" /><asp:ListItem Value="10" Text="October" /><asp:ListItem Value="11" Text="November" /><asp:ListItem Value="12" Text="December" /></asp:DropDownList>
                <asp:RequiredFieldValidator ID="RequiredFieldValidator2" runat="server" ControlToValidate="ddlMonth" InitialValue="" EnableClientScript="false" /></td>
            <td>Year</td>
            <td><asp:DropDownList ID="ddlYear" runat="server" />
                <asp:RequiredFieldValidator ID="RequiredFieldValidator3" runat="server" ControlToValidate="ddlYear" InitialValue="Select" EnableClientScript="false" /></td></tr>
    </table>
    <asp:Button ID="btn_View" runat="server" OnClick="btn_View_Click" />
    <asp:GridView ID="grv_AttendenceEntry" runat="server" AutoGenerateColumns="false" DataKeyNames="Employee_Id" AllowPaging="true" PageSize="50" AllowSorting="true"
        OnRowDataBound="grv_AttendenceEntry_RowDataBound" OnRowEditing="grv_AttendenceEntry_RowEditing" OnRowUpdating="grv_AttendenceEntry_RowUpdating"
        OnRowCancelingEdit="grv_AttendenceEntry_RowCancelingEdit" OnPageIndexChanging="grv_AttendenceEntry_PageIndexChanging" OnSorting="grv_AttendenceEntry_Sorting">
        <Columns>
            <asp:CommandField ShowEditButton="true" />
            <asp:BoundField DataField="Employee_Code_Id" HeaderText="Employee ID" SortExpression="Employee_Code_Id" ReadOnly="true" />
            <asp:BoundField DataField="Employee_Name" HeaderText="Employee Name" SortExpression="Employee_Name" ReadOnly="true" />
            <asp:BoundField DataField="TotalDays" HeaderText="Total Days" ReadOnly="true" />
            <asp:TemplateField HeaderText="Present Days">
                <ItemTemplate><asp:Label ID="lblPresentDays" runat="server" Text='<%# Eval("PresentDays") %>' /></ItemTemplate>
                <EditItemTemplate><asp:TextBox ID="txtPresentDays" runat="server" /><asp:HiddenField ID="htnPresentday" runat="server" Value='<%# Eval("PresentDays") %>' /></EditItemTemplate>
            </asp:TemplateField>
            <asp:TemplateField HeaderText="OD"><ItemTemplate><asp:Label ID="lblEmpId" runat="server" Visible="false" Text='<%# Eval("Employee_Id") %>' /><asp:Label ID="lblOD" runat="server" Text='<%# Eval("OD") %>' /></ItemTemplate></asp:TemplateField>
            <asp:TemplateField HeaderText="EL"><ItemTemplate><asp:Label ID="lblEL" runat="server" Text='<%# Eval("EL") %>' /></ItemTemplate></asp:TemplateField>
            <asp:TemplateField HeaderText="CL"><ItemTemplate><asp:Label ID="lblCL" runat="server" Text='<%# Eval("CL") %>' /></ItemTemplate></asp:TemplateField>
            <asp:TemplateField HeaderText="SL"><ItemTemplate><asp:Label ID="lblSL" runat="server" Text='<%# Eval("SL") %>' /></ItemTemplate></asp:TemplateField>
            <asp:TemplateField HeaderText="LOP"><ItemTemplate><asp:Label ID="lblLOP" runat="server" Text='<%# Eval("LOP") %>' /></ItemTemplate></asp:TemplateField>
            <asp:TemplateField HeaderText="Other Days">
                <ItemTemplate><asp:Label ID="lblDifferentdays" runat="server" Text='<%# Eval("DifferentDays") %>' /></ItemTemplate>
                <EditItemTemplate><asp:TextBox ID="txtDifferentdays" runat="server" Text='<%# Eval("DifferentDays") %>' /></EditItemTemplate>
            </asp:TemplateField>
        </Columns>
    </asp:GridView>
</asp:Content>

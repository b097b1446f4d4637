<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="ExportData_FieldNameForORCL.aspx.cs" Inherits="System_Settings_ExportData_FieldNameForORCL" EnableEventValidation="false" %>
<%-- The export fields of a company for one option for the Oracle export (query string Option: All, OT, Attendance, Leave; DailyOrSummarizedData):
     the names they are exported under, their types and the date/time formats. Event validation is off: the
     field-type lists are filled after the grid is built. --%>
<!DOCTYPE html>
<html>
<head runat="server">
    <title>Export fields</title>
</head>
<body>
    <form id="aspnetForm" runat="server">
        <h3><asp:Label ID="lbl_Header" runat="server" /></h3>
        <table>
            <tr><td><asp:Label ID="lblCompany" runat="server" /></td>
                <td><asp:DropDownList ID="ddlCompany" runat="server" AutoPostBack="true" OnSelectedIndexChanged="ddlCompany_SelectedIndexChanged" /></td></tr>
            <tr><td><asp:Label ID="lblDateFormat" runat="server" /></td>
                <td><asp:DropDownList ID="ddlDateFormat" runat="server">
                        <asp:ListItem>MM/dd/yyyy</asp:ListItem><asp:ListItem>dd/MM/yyyy</asp:ListItem><asp:ListItem>yyyy-MM-dd</asp:ListItem><asp:ListItem>dd-MMM-yyyy</asp:ListItem>
                    </asp:DropDownList></td></tr>
            <tr><td><asp:Label ID="lblTimeFormat" runat="server" /></td>
                <td><asp:DropDownList ID="ddlTimeFormat" runat="server">
                        <asp:ListItem>HH:mm</asp:ListItem><asp:ListItem>HH:mm:ss</asp:ListItem><asp:ListItem>hh:mm tt</asp:ListItem>
                    </asp:DropDownList></td></tr>
            <tr><td><asp:Label ID="lblDateTimeFormat" runat="server" /></td>
                <td><asp:DropDownList ID="ddlDateTimeFormat" runat="server">
                        <asp:ListItem>MM/dd/yyyy HH:mm</asp:ListItem><asp:ListItem>dd/MM/yyyy HH:mm</asp:ListItem><asp:ListItem>yyyy-MM-dd HH:mm:ss</asp:ListItem>
                    </asp:DropDownList></td></tr>
            <tr><td colspan="2"><asp:Label ID="lblXMLTag" runat="server" /></td></tr>
            <tr><td><asp:Label ID="lblRootName" runat="server" /></td><td><asp:TextBox ID="txtRootName" runat="server" /></td></tr>
            <tr><td><asp:Label ID="lblFirstChildName" runat="server" /></td><td><asp:TextBox ID="txtFirstChildName" runat="server" /></td></tr>
        </table>
        <asp:GridView ID="gvFieldData" runat="server" AutoGenerateColumns="false">
            <Columns>
                <asp:TemplateField><ItemTemplate><asp:Label ID="lblFieldName" runat="server" Text='<%# Eval("FieldName") %>' /></ItemTemplate></asp:TemplateField>
                <asp:TemplateField><ItemTemplate><asp:TextBox ID="txtUserDEfinedField" runat="server" Text='<%# Eval("UserDefinedFieldName") %>' /></ItemTemplate></asp:TemplateField>
                <asp:TemplateField Visible="false"><ItemTemplate><asp:Label ID="lblFieldType" runat="server" Text='<%# Eval("FieldType") %>' /></ItemTemplate></asp:TemplateField>
                <asp:TemplateField><ItemTemplate><asp:DropDownList ID="ddlFieldType" runat="server" /></ItemTemplate></asp:TemplateField>
            </Columns>
        </asp:GridView>
        <asp:LinkButton ID="btnSave" runat="server" OnClick="btnSave_Click" />
        <asp:Button ID="btnClear" runat="server" Text="Clear" OnClick="btnClear_Click" />
        <asp:LinkButton ID="btnCancel" runat="server" />
    </form>
</body>
</html>

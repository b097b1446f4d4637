<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="TA_UI_Transaction_Transfer.aspx.cs" Inherits="Transactions_TA_UI_Transaction_Transfer" MasterPageFile="~/App_Master/TimeCheck.master" %>
<asp:Content ID="Content1" ContentPlaceHolderID="BodyContentPH" runat="server">
    <asp:SiteMapPath ID="site" runat="server" Visible="false" />
    <asp:HiddenField ID="Hidden1" runat="server" />
    <asp:HiddenField ID="Hidden2" runat="server" />
    <h3><asp:Label ID="lbl_Header" runat="server" /></h3>
    <table>
        <tr><td><asp:Label ID="lbl_EmployeeId" runat="server" /></td><td><asp:TextBox ID="txtEmployeeId" runat="server" /></td>
            <td><asp:Label ID="lbl_EmployeeName" runat="server" /></td><td><asp:TextBox ID="txt_EmpName" runat="server" /></td></tr>
        <tr><td><asp:Label ID="lblTransferStartDate" runat="server" /></td><td><asp:TextBox ID="txtTransferStartDate" runat="server" /></td>
            <td><asp:Label ID="lblTransferEndDate" runat="server" /></td><td><asp:TextBox ID="txtTransferEndDate" runat="server" /></td></tr>
    </table>
    <asp:LinkButton ID="btn_Search" runat="server" OnClick="btn_Search_Click" />
    <asp:LinkButton ID="btn_Clear" runat="server" OnClick="btn_Clear_Click" />
    <asp:LinkButton ID="btn_Add" runat="server" OnClick="btn_Add_Click" />
    <asp:LinkButton ID="lnkExcel" runat="server" CommandName="excel" Text="Excel" OnClick="lnktbnexcel_Click" />
    <asp:LinkButton ID="lnkPdf" runat="server" CommandName="pdf" Text="PDF" OnClick="lnktbnexcel_Click" />
    <asp:LinkButton ID="lnkCsv" runat="server" CommandName="csv" Text="CSV" OnClick="lnktbnexcel_Click" />
    <dx:ASPxGridView ID="grvEmpTransfer" runat="server" KeyFieldName="EmployeeTransfer_Id" OnHtmlRowCreated="grvEmpTransfer_HtmlRowCreated">
        <Columns>
            <dx:GridViewDataTextColumn FieldName="EmployeeTransfer_Id" Visible="false" />
            <dx:GridViewDataTextColumn FieldName="Employeeid" />
            <dx:GridViewDataTextColumn FieldName="Employee_Code" />
            <dx:GridViewDataTextColumn FieldName="Employee_Name" />
            <dx:GridViewDataTextColumn FieldName="OrganizationLevels" />
            <dx:GridViewDataTextColumn FieldName="Trnsfr_From" />
            <dx:GridViewDataTextColumn FieldName="NwOrganizationLevels" />
            <dx:GridViewDataTextColumn FieldName="Trnsfr_To" />
            <dx:GridViewDataTextColumn FieldName="NwDsgton" />
            <dx:GridViewDataTextColumn FieldName="Reason" />
            <dx:GridViewDataColumn Caption="Delete">
                <DataItemTemplate><asp:LinkButton ID="btnDelete" runat="server" Text="Delete" CommandName='<%# Eval("EmployeeTransfer_Id") %>' OnClick="btnDelete_Click" OnClientClick="return confirm('Delete?');" /></DataItemTemplate>
            </dx:GridViewDataColumn>
        </Columns>
    </dx:ASPxGridView>
    <dx:ASPxGridViewExporter ID="ASPxGridViewExporter1" runat="server" GridViewID="grvEmpTransfer" />
</asp:Content>

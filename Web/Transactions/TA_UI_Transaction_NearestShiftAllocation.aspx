<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="TA_UI_Transaction_NearestShiftAllocation.aspx.cs" Inherits="Transactions_TA_UI_Transaction_NearestShiftAllocation" MasterPageFile="~/App_Master/TimeCheck.master" %>
<asp:Content ID="Content1" ContentPlaceHolderID="BodyContentPH" runat="server">
    <script type="text/javascript">
        function SetAlertMessages() { }
        function SetAlertCheckDate() { }
        function MaxLengthh() { }
        // A ticked row is what the save takes; the hidden field says one is ticked.
        function RowTicked(box) {
            var boxes = document.querySelectorAll('input[type=checkbox][id$="chkSelect"]'), any = false;
            for (var i = 0; i < boxes.length; i++) any = any || boxes[i].checked;
            document.querySelector('[id$="hdnSelectRow"]').value = any ? '1' : '';
        }
    </script>
    <asp:SiteMapPath ID="site" runat="server" Visible="false" />
    <h3><asp:Label ID="lblShiftReport" runat="server" /></h3>
    <asp:Label ID="lblFilter" runat="server" />
    <asp:HiddenField ID="Hidden1" runat="server" /><asp:HiddenField ID="Hidden2" runat="server" /><asp:HiddenField ID="hdnSelectRow" runat="server" />
    <table>
        <tr><td><asp:Label ID="lblTimePeriod" runat="server" /></td>
            <td><asp:Label ID="lblFrom" runat="server" /> <asp:TextBox ID="txtFromDate" runat="server" />
                <asp:RequiredFieldValidator ID="reqFromDate" runat="server" ControlToValidate="txtFromDate" Display="Dynamic" /></td>
            <td><asp:Label ID="lblTo" runat="server" /> <asp:TextBox ID="txtToDate" runat="server" /></td></tr>
        <tr><td><asp:Label ID="lblEmployeeId" runat="server" /></td><td><asp:TextBox ID="txtEmployeeId" runat="server" /></td>
            <td><asp:Label ID="lblEmployeeName" runat="server" /></td><td><asp:TextBox ID="txtEmployeeName" runat="server" /></td></tr>
        <tr><td><asp:Label ID="lblEmpCategory" runat="server" /></td>
            <td><asp:DropDownList ID="ddlEmpCatagory" runat="server" AppendDataBoundItems="true"><asp:ListItem Value="0" /></asp:DropDownList></td>
            <td><asp:Label ID="lblEmpType" runat="server" /></td>
            <td><asp:DropDownList ID="ddlEmpType" runat="server" AppendDataBoundItems="true"><asp:ListItem Value="0" /></asp:DropDownList></td></tr>
        <tr><td><asp:Label ID="lblDesignation" runat="server" /></td>
            <td><asp:DropDownList ID="ddlDesignation" runat="server" AppendDataBoundItems="true"><asp:ListItem Value="0" /></asp:DropDownList></td>
            <td><asp:Label ID="lblGender" runat="server" /></td>
            <td><asp:DropDownList ID="ddlGender" runat="server"><asp:ListItem Value="Both" /><asp:ListItem Value="Male" /><asp:ListItem Value="Female" /></asp:DropDownList></td></tr>
        <tr><td><asp:Label ID="lblShift" runat="server" /></td><td><asp:DropDownList ID="ddlShift" runat="server" /></td></tr>
    </table>
    <asp:LinkButton ID="btn_View" runat="server" OnClick="btn_View_Click" />
    <div id="divNearestShift" runat="server" style="display:none">
        <asp:Label ID="lblASIT" runat="server" /> <asp:Label ID="lblSST" runat="server" /> <asp:Label ID="lblNMS" runat="server" />
        <dx:ASPxGridView ID="grdNearestShift" runat="server" KeyFieldName="AutoID" OnHtmlRowCreated="grdNearestShift_HtmlRowCreated">
            <Columns>
                <dx:GridViewDataTextColumn FieldName="AutoID">
                    <DataItemTemplate><input type="checkbox" id="chkSelect" runat="server" onclick="RowTicked(this)" /></DataItemTemplate>
                </dx:GridViewDataTextColumn>
                <dx:GridViewDataTextColumn FieldName="Employee_Code_Id" />
                <dx:GridViewDataTextColumn FieldName="EmployeeName" />
                <dx:GridViewDataTextColumn FieldName="ShiftDate" />
                <dx:GridViewDataTextColumn FieldName="ASIT" />
                <dx:GridViewDataTextColumn FieldName="SST" />
                <dx:GridViewDataTextColumn FieldName="NMS" />
                <dx:GridViewDataTextColumn Caption="Shifts">
                    <DataItemTemplate><asp:DropDownList ID="ddlshift" runat="server" /></DataItemTemplate>
                </dx:GridViewDataTextColumn>
                <dx:GridViewDataTextColumn FieldName="EmployeeAutoID">
                    <DataItemTemplate><asp:Label ID="lblEmployeeAutoID" runat="server" Text='<%# Eval("EmployeeAutoID") %>' /></DataItemTemplate>
                </dx:GridViewDataTextColumn>
                <dx:GridViewDataTextColumn FieldName="Format">
                    <DataItemTemplate><asp:Label ID="lblFormat" runat="server" Text='<%# Eval("Format") %>' /></DataItemTemplate>
                </dx:GridViewDataTextColumn>
            </Columns>
        </dx:ASPxGridView>
        <asp:LinkButton ID="btnSave" runat="server" OnClick="btnSave_Click" />
    </div>
</asp:Content>

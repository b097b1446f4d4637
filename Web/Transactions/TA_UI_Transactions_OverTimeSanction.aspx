<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="TA_UI_Transactions_OverTimeSanction.aspx.cs" Inherits="Transactions_TA_UI_Transactions_OverTimeSanction" MasterPageFile="~/App_Master/TimeCheck.master" %>
<%@ Register Assembly="DevExpress.Web" Namespace="DevExpress.Web" TagPrefix="dx" %>
<%@ Register Src="~/UserControls/TA_uc_OrgLevelFilter_Updated.ascx" TagName="OrgLevelFilter" TagPrefix="uc" %>
<asp:Content ID="Content1" ContentPlaceHolderID="BodyContentPH" runat="server">
    <script type="text/javascript">
        function MaxLengthh() { }
        function SetAlertMessages() { }
        function SetAlertCheckDate() { }
        function otField(id) { return document.getElementById(id) || document.querySelector("[id$='_" + id + "']"); }
        // View: the sanction pop-up of the type chosen, with the filters in its query string.
        function OpenOTSanction() {
            var type = otField("rbtnOverTime").checked ? "OverTime" : otField("rbtnCompoff").checked ? "CompOff" : "OTCompOff";
            var page = type == "OTCompOff" ? "PopUp_EmployeeOTCompOffSanction.aspx" : "PopUp_EmployeeOTSanction.aspx";
            var q = "?EmpId=" + encodeURIComponent(otField("txtEmployeeId").value) + "&EmpName=" + encodeURIComponent(otField("txtEmployeeName").value)
                + "&EmpCategory=" + otField("ddlEmpCatagory").value + "&EmpType=" + otField("ddlEmpType").value
                + "&FromDate=" + encodeURIComponent(otField("txtFromDate").value) + "&ToDate=" + encodeURIComponent(otField("txtToDate").value)
                + "&SanctionType=" + type + "&SwipeCard=" + encodeURIComponent(otField("txtSwipeCard").value) + "&Status=" + otField("ddlOTStatus").value;
            document.getElementById('frmOTSanction').src = page + q; $('#myModal').modal('show');
            return false;
        }
    </script>
    <h3><asp:Label ID="lblOverTimeSanction" runat="server" /></h3>
    <asp:SiteMapPath ID="site" runat="server" />
    <asp:HiddenField ID="Hidden1" runat="server" />
    <asp:Label ID="lblFilter" runat="server" />
    <asp:Label ID="lbl_IndicatesMandatoryFields" runat="server" />
    <uc:OrgLevelFilter ID="TA_uc_OrgLevel_Filter1" runat="server" />
    <table>
        <tr><td><asp:Label ID="lblSanctionType" runat="server" /></td><td>
            <asp:RadioButton ID="rbtnOverTime" runat="server" GroupName="SanctionType" Checked="true" />
            <asp:RadioButton ID="rbtnCompoff" runat="server" GroupName="SanctionType" />
            <asp:RadioButton ID="rbtnOTCompOff" runat="server" GroupName="SanctionType" /></td></tr>
        <tr><td><asp:Label ID="lblEmployeeName" runat="server" /></td><td><asp:TextBox ID="txtEmployeeName" runat="server" /></td></tr>
        <tr><td><asp:Label ID="lblEmployeeId" runat="server" /></td><td><asp:TextBox ID="txtEmployeeId" runat="server" /></td></tr>
        <tr><td><asp:Label ID="lblEmpSwipe" runat="server" /></td><td><asp:TextBox ID="txtSwipeCard" runat="server" /></td></tr>
        <tr><td><asp:Label ID="lblEmpCategory" runat="server" /></td><td><asp:DropDownList ID="ddlEmpCatagory" runat="server" AppendDataBoundItems="true"><asp:ListItem Value="0" /></asp:DropDownList></td></tr>
        <tr><td><asp:Label ID="lblEmpType" runat="server" /></td><td><asp:DropDownList ID="ddlEmpType" runat="server" AppendDataBoundItems="true"><asp:ListItem Value="0" /></asp:DropDownList></td></tr>
        <tr><td><asp:Label ID="lblFrom" runat="server" /></td><td><asp:TextBox ID="txtFromDate" runat="server" />
            <asp:RequiredFieldValidator ID="rfvFromDate" runat="server" ControlToValidate="txtFromDate" Display="Dynamic" />
            <asp:CustomValidator ID="cvrFromDate" runat="server" ControlToValidate="txtFromDate" OnServerValidate="ValidateFromDate" Display="Dynamic" /></td></tr>
        <tr><td><asp:Label ID="lblTo" runat="server" /></td><td><asp:TextBox ID="txtToDate" runat="server" />
            <asp:RequiredFieldValidator ID="rfvToDate" runat="server" ControlToValidate="txtToDate" Display="Dynamic" />
            <asp:CustomValidator ID="cvrToDate" runat="server" ControlToValidate="txtToDate" OnServerValidate="ValidateToDate" Display="Dynamic" />
            <asp:CustomValidator ID="cvrComToDate" runat="server" ControlToValidate="txtToDate" OnServerValidate="CompareDate" Display="Dynamic" /></td></tr>
        <tr><td><asp:Label ID="lblStatus" runat="server" /></td><td><asp:DropDownList ID="ddlOTStatus" runat="server">
            <asp:ListItem Value="All" /><asp:ListItem Value="Approved" /><asp:ListItem Value="Forwarded" /><asp:ListItem Value="Pending" Selected="True" /><asp:ListItem Value="Rejected" /></asp:DropDownList></td></tr>
    </table>
    <asp:LinkButton ID="btnView" runat="server" OnClientClick="return OpenOTSanction();" CausesValidation="false" />
    <asp:LinkButton ID="lnkbtnExport" runat="server" OnClick="lnkbtnExport_Click">Export</asp:LinkButton>
    <div id="myModal" class="modal" style="display:none"><div class="modal-dialog modal-lg"><div class="modal-content"><iframe id="frmOTSanction" style="width:100%;height:600px;border:0"></iframe></div></div></div>
    <h4><asp:Label ID="lbl_OT_Comp" runat="server" /></h4>
    <table>
        <tr id="import1" runat="server"><td>Import OT hours (.csv)</td></tr>
        <tr id="import2" runat="server"><td><asp:FileUpload ID="fup_ShiftImport" runat="server" /></td></tr>
        <tr id="import3" runat="server"><td><asp:Button ID="btn_Upload" runat="server" Text="Upload" OnClick="btn_Upload_Click" CausesValidation="false" /></td></tr>
        <tr id="import4" runat="server"><td><asp:Button ID="btnClear" runat="server" Text="Clear" OnClick="btnClear_Click" CausesValidation="false" /></td></tr>
    </table>
    <dx:ASPxGridView ID="grvImportDetails" runat="server">
        <Columns>
            <dx:GridViewDataTextColumn Caption="#" FieldName="Sl.no" />
            <dx:GridViewDataTextColumn Caption="Employee" FieldName="Employee_Code_Id" />
            <dx:GridViewDataTextColumn Caption="Date" FieldName="date" />
            <dx:GridViewDataTextColumn Caption="Error" FieldName="ErrorText" />
        </Columns>
    </dx:ASPxGridView>
</asp:Content>

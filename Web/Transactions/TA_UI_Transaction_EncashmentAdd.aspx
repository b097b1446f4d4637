<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="TA_UI_Transaction_EncashmentAdd.aspx.cs" Inherits="Transactions_TA_UI_Transaction_Enchasement" MasterPageFile="~/App_Master/TimeCheck.master" %>
<asp:Content ID="Content1" ContentPlaceHolderID="BodyContentPH" runat="server">
    <script type="text/javascript">
        function MaxLengthh() { }
        function SetAlertMessages() { }
        function encField(id) { return document.getElementById(id) || document.querySelector("[id$='_" + id + "']"); }
        // A leave type chosen: its remaining days from AjaxRemainingNoOfEncashmentDays.aspx.
        function LeaveTypeChanged() {
            var type = encField("ddl_Leavetype").value, emp = encField("hdnEmployeeId").value;
            encField("hdnLeaveTypeId").value = type;
            var x = new XMLHttpRequest();
            x.onreadystatechange = function () {
                if (x.readyState != 4 || x.status != 200) return;
                var m = /<RemainingNoOfLeaves>([^<]*)</.exec(x.responseText), days = m ? m[1] : "0";
                encField("txt_RemainingNoOfDays").value = days; encField("hdnRemainingNoOfDays").value = days;
            };
            x.open("GET", "AjaxRemainingNoOfEncashmentDays.aspx?EmpId=" + encodeURIComponent(emp) + "&leaveTypeId=" + encodeURIComponent(type), true);
            x.send();
        }
        function EmployeeChosen() { encField("hdnEmployeeId").value = encField("ddlEmployeeNames").value; }
    </script>
    <h3><asp:Label ID="lbl_Header" runat="server" /></h3>
    <asp:SiteMapPath ID="site" runat="server" />
    <asp:Label ID="lbl_IndicatesMandatoryFields" runat="server" />
    <asp:HiddenField ID="hdnEmployeeId" runat="server" />
    <asp:HiddenField ID="hdnLeaveTypeId" runat="server" />
    <asp:HiddenField ID="hdnRemainingNoOfDays" runat="server" />
    <div id="divEmployees" runat="server">
        <table>
            <tr><td><asp:Label ID="lbl_Code" runat="server" /></td><td><asp:Label ID="lbl_EmpCode" runat="server" /></td></tr>
            <tr><td><asp:Label ID="lbl_Name" runat="server" /></td><td><asp:Label ID="lbl_EmpName" runat="server" /></td></tr>
        </table>
    </div>
    <div id="divAdmin" runat="server">
        <asp:PlaceHolder ID="PlaceHolder1" runat="server" />
        <asp:Label ID="lbl_EmployeeNames" runat="server" />
        <asp:DropDownList ID="ddlEmployeeNames" runat="server" onchange="EmployeeChosen();"><asp:ListItem Value="" /></asp:DropDownList>
        <asp:LinkButton ID="btnSearch" runat="server" OnClientClick="return false;" />
        <asp:Label ID="lblLoading" runat="server" Style="display:none" />
    </div>
    <table>
        <tr><td><asp:Label ID="lbl_LeaveType" runat="server" /></td><td><asp:DropDownList ID="ddl_Leavetype" runat="server" AppendDataBoundItems="true" onchange="LeaveTypeChanged();"><asp:ListItem Value="-Select-" Text="-Select-" /></asp:DropDownList></td></tr>
        <tr><td><asp:Label ID="lbl_Nodays" runat="server" /></td><td><asp:TextBox ID="txt_RemainingNoOfDays" runat="server" ReadOnly="true" /></td></tr>
        <tr><td><asp:Label ID="lbl_Numberofdaysapp" runat="server" /></td><td><asp:TextBox ID="txt_Numberofdays" runat="server" />
            <asp:RequiredFieldValidator ID="RequiredFieldValidator1" runat="server" ControlToValidate="txt_Numberofdays" Display="Dynamic" />
            <asp:RangeValidator ID="RangeValidator1" runat="server" ControlToValidate="txt_Numberofdays" Type="Double" MinimumValue="0" MaximumValue="365" Display="Dynamic" /></td></tr>
        <tr><td><asp:Label ID="lbl_Reason" runat="server" /></td><td><asp:TextBox ID="txtReason" runat="server" TextMode="MultiLine" MaxLength="500" /></td></tr>
    </table>
    <asp:LinkButton ID="btn_Save" runat="server" OnClick="btn_Save_Click" />
    <asp:LinkButton ID="btn_Back" runat="server" OnClick="btn_Back_Click" CausesValidation="false" />
</asp:Content>

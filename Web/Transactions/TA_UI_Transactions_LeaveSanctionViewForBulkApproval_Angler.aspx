<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="TA_UI_Transactions_LeaveSanctionViewForBulkApproval_Angler.aspx.cs" Inherits="Transactions_TA_UI_Transactions_LeaveSanctionViewForBulkApproval_Angler" MasterPageFile="~/App_Master/TimeCheck.master" %>
<%@ Register Assembly="DevExpress.Web" Namespace="DevExpress.Web" TagPrefix="dx" %>
<asp:Content ID="Content1" ContentPlaceHolderID="BodyContentPH" runat="server">
    <script type="text/javascript">
        // The ticked applications as the comma-separated ids the buttons read.
        function SelectRow() {
            var ids = [], boxes = document.getElementsByName('chkLeave');
            for (var i = 0; i < boxes.length; i++) if (boxes[i].checked) ids.push(boxes[i].value);
            document.getElementById('<%= hdnSelectRow.ClientID %>').value = ids.join(',');
        }
        // After a save: the list again, without the decided applications.
        function RedirectionFunction() { location.replace(location.href); }
    </script>
    <h3><asp:Label ID="lbl_Header" runat="server" /></h3>
    <asp:SiteMapPath ID="site" runat="server" />
    <div id="divMandatory" runat="server"><asp:Label ID="lbl_IndicatesMandatoryFields" runat="server" /></div>
    <asp:HiddenField ID="hdnLeaveApplicationId" runat="server" />
    <asp:Label ID="lblSelectEmployee" runat="server" />
    <iframe id="iframePopup" runat="server" style="display:none"></iframe>
    <asp:HiddenField ID="hdnSelectRow" runat="server" />
    <asp:HiddenField ID="hdnGetAllid" runat="server" />
    <dx:ASPxGridView ID="gdLeaveSanctionView" runat="server" KeyFieldName="LeaveApplication_Id" OnHtmlRowCreated="gdLeaveSanctionView_HtmlRowCreated">
        <Columns>
            <dx:GridViewDataTextColumn Caption="">
                <DataItemTemplate><input type="checkbox" name="chkLeave" value='<%# Eval("LeaveApplication_Id") %>' onclick="SelectRow()" /></DataItemTemplate>
            </dx:GridViewDataTextColumn>
            <dx:GridViewDataTextColumn FieldName="Employee_Name" />
            <dx:GridViewDataTextColumn FieldName="Leave_ApplicationDate">
                <DataItemTemplate><asp:Label ID="Label1" runat="server" Text='<%# Eval("Leave_ApplicationDate") %>' /></DataItemTemplate>
            </dx:GridViewDataTextColumn>
            <dx:GridViewDataTextColumn FieldName="Duration" />
            <dx:GridViewDataTextColumn FieldName="LeaveType" />
            <dx:GridViewDataTextColumn FieldName="Status">
                <DataItemTemplate><asp:Label ID="Label2" runat="server" Text='<%# Eval("Status") %>' /></DataItemTemplate>
            </dx:GridViewDataTextColumn>
            <dx:GridViewDataTextColumn FieldName="Employee_Code_Id" />
        </Columns>
    </dx:ASPxGridView>
    <div id="dvRemarks" runat="server">
        <asp:Label ID="lblRemarks" runat="server" /> <asp:TextBox ID="txtRemarks" runat="server" TextMode="MultiLine" />
        <div id="tdApprovalTo" runat="server">
            <asp:Label ID="lblApprovalTO" runat="server" /> <asp:TextBox ID="txtApprovalTO" runat="server" /> <asp:Button ID="btnApprovalTO" runat="server" OnClientClick="return false;" />
        </div>
        <asp:Label ID="lblApprovalCC" runat="server" /> <asp:TextBox ID="txtApprovalCC" runat="server" /> <asp:Button ID="btnApprovalCC" runat="server" OnClientClick="return false;" />
    </div>
    <asp:LinkButton ID="btnSave" runat="server" OnClick="btnSave_Click" Visible="false" />
    <asp:LinkButton ID="btnForward" runat="server" OnClick="btnForward_Click" />
    <asp:LinkButton ID="btnApprove" runat="server" OnClick="btnApprove_Click" />
    <asp:LinkButton ID="btnBack" runat="server" OnClick="btnBack_Click" />
</asp:Content>

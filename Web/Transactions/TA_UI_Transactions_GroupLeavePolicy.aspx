<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="TA_UI_Transactions_GroupLeavePolicy.aspx.cs" Inherits="TA_UI_Transactions_GroupLeavePolicy" MasterPageFile="~/App_Master/TimeCheck.master" %>
<%@ Register Assembly="AjaxControlToolkit" Namespace="AjaxControlToolkit" TagPrefix="ajaxToolkit" %>
<asp:Content ID="Content1" ContentPlaceHolderID="BodyContentPH" runat="server">
    <script type="text/javascript">
        function SetAlertMessages() { }
        function SetAlertCheckDate() { }
        // Add opens the employee selection pop-up in the frame.
        function OpenEmployeePopup() {
            var f = document.getElementById('<%= iframePopup.ClientID %>');
            f.src = 'TA_UI_Transactions_GroupLeavePolicy_Popup.aspx'; $('#myModal').modal('show');
            return false;
        }
    </script>
    <h3><asp:Label ID="lbl_Header" runat="server" /></h3>
    <asp:SiteMapPath ID="site" runat="server" />
    <asp:Panel ID="pnlProgress" runat="server"><asp:Panel ID="pnlLoading" runat="server"><asp:Label ID="lblLoading" runat="server" /></asp:Panel></asp:Panel>
    <asp:HiddenField ID="hdnProgress" runat="server" />
    <ajaxToolkit:ModalPopupExtender ID="popupProgress" runat="server" TargetControlID="hdnProgress" PopupControlID="pnlProgress" />
    <asp:UpdatePanel ID="upLeave" runat="server"><ContentTemplate>
    <asp:Label ID="lblError" runat="server" />
    <asp:Label ID="lbl_IndicatesMandatoryFields" runat="server" />
    <asp:Label ID="lblSelectEmployee" runat="server" />
    <div id="myModal" class="modal" style="display:none"><div class="modal-dialog modal-lg"><div class="modal-content"><iframe id="iframePopup" runat="server" style="width:100%;height:500px;border:0"></iframe></div></div></div>
    <asp:Label ID="lbl_SelectedEmployees" runat="server" />
    <asp:LinkButton ID="btn_Add" runat="server" OnClientClick="return OpenEmployeePopup();" />
    <asp:GridView ID="grv_Employees" runat="server" AutoGenerateColumns="false" AllowPaging="true" PageSize="50"
        OnRowDeleting="grv_Employees_RowDeleting" OnPageIndexChanging="grv_Employees_PageIndexChanging" OnRowDataBound="grv_Employees_RowDataBound">
        <Columns>
            <asp:CommandField ShowDeleteButton="true" DeleteText="Delete" />
            <asp:TemplateField>
                <ItemTemplate><asp:Label ID="lbl_EmpAutoId" runat="server" Text='<%# Eval("EmpID") %>' Visible="false" />
                    <asp:Label ID="lbl_LoginEmployeeId" runat="server" Text='<%# Eval("LoginEmployeeId") %>' Visible="false" /></ItemTemplate>
            </asp:TemplateField>
            <asp:BoundField DataField="EmployeeId" />
            <asp:BoundField DataField="EmployeeName" />
            <asp:TemplateField><ItemTemplate><asp:Label ID="lbl_EmpDateOfJoining" runat="server" Text='<%# Eval("DateOfJoining") %>' /></ItemTemplate></asp:TemplateField>
        </Columns>
    </asp:GridView>
    <asp:Label ID="lbl_PolicyName1" runat="server" />
    <asp:DropDownList ID="ddl_LeavePolicy" runat="server"><asp:ListItem Value="0" Text="Select" /></asp:DropDownList>
    <asp:Label ID="lblLeavePolicy" runat="server" />
    <asp:Label ID="lbl_ScheduleFrom" runat="server" /> <asp:TextBox ID="txt_StartDate" runat="server" />
    <asp:Label ID="lbl_ScheduleTo" runat="server" /> <asp:TextBox ID="txt_ToDate" runat="server" />
    <div id="div_EmpLeave" runat="server"></div>
    <asp:HiddenField ID="Hidden1" runat="server" />
    <asp:HiddenField ID="PolicyExistsEmployees" runat="server" />
    <asp:HiddenField ID="hdf_controlID" runat="server" />
    <asp:HiddenField ID="hdf_PolicyName" runat="server" />
    <asp:HiddenField ID="hdf_Policy" runat="server" />
    <asp:HiddenField ID="hdf_PolicyID" runat="server" />
    <asp:HiddenField ID="hdf_PolVal" runat="server" />
    <asp:HiddenField ID="hdfIsLeavePolicyType" runat="server" />
    <asp:LinkButton ID="btn_Save" runat="server" OnClick="btn_Save_Click" />
    <asp:LinkButton ID="btn_Cancel" runat="server" OnClick="btn_Cancel_Click" />
    </ContentTemplate></asp:UpdatePanel>
</asp:Content>

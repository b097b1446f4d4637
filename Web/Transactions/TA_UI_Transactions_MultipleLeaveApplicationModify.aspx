<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="TA_UI_Transactions_MultipleLeaveApplicationModify.aspx.cs" Inherits="Transactions_TA_UI_Transactions_MultipleLeaveApplicationModify" MasterPageFile="~/App_Master/TimeCheck.master" EnableEventValidation="false" %>
<asp:Content ID="Content1" ContentPlaceHolderID="BodyContentPH" runat="server">
    <script type="text/javascript">
        function DisabledInformTo(disabled) { var l = document.getElementById('<%= lstInformTo.ClientID %>'); if (l) l.disabled = disabled; }
    </script>
    <h3><asp:Label ID="lbl_HeaderLeaveApplication" runat="server" /></h3>
    <asp:SiteMapPath ID="site" runat="server" />
    <asp:Label ID="lblIndicatesMandatoryFields" runat="server" />
    <asp:Label ID="lblEmployeeId" runat="server" /> <asp:Label ID="lblEmployeeIdData" runat="server" />
    <asp:Label ID="lblEmployeeName" runat="server" /> <asp:Label ID="lblEmployeeNameData" runat="server" />
    <div id="divIntimationType" runat="server">
        <asp:RadioButton ID="rbtnP" runat="server" GroupName="Intimation" Text="P" Checked="true" />
        <asp:RadioButton ID="rbtnUPWI" runat="server" GroupName="Intimation" Text="UP-WI" />
        <asp:RadioButton ID="rbtnUPWOI" runat="server" GroupName="Intimation" Text="UP-WOI" />
        <asp:ListBox ID="lstInformTo" runat="server" SelectionMode="Multiple" />
    </div>
    <asp:GridView ID="grdFYLeave" runat="server" />
    <asp:GridView ID="grdCMLeave" runat="server" />
    <div>
        <asp:GridView ID="gvTestGrid" runat="server" AutoGenerateColumns="false" OnRowDataBound="gvTestGrid_RowDataBound" OnRowCreated="gvTestGrid_RowCreated"
            OnRowCommand="gvTestGrid_RowCommand" OnRowDeleting="gvTestGrid_RowDeleting" OnSorting="gvTestGrid_Sorting">
            <Columns>
                <asp:BoundField DataField="SlNo" HeaderText="Sl No" />
                <asp:TemplateField HeaderText="Category">
                    <ItemTemplate>
                        <asp:DropDownList ID="ddlLeaveCategory" runat="server" AutoPostBack="true" OnSelectedIndexChanged="ddlLeaveCategory_SelectedIndexChanged">
                            <asp:ListItem Value="1" Text="Leave" />
                            <asp:ListItem Value="2" Text="LOP" />
                            <asp:ListItem Value="3" Text="Comp Off" />
                        </asp:DropDownList>
                    </ItemTemplate>
                </asp:TemplateField>
                <asp:TemplateField HeaderText="Leave type"><ItemTemplate><asp:DropDownList ID="ddlLeaveTypes" runat="server" /></ItemTemplate></asp:TemplateField>
                <asp:TemplateField HeaderText="From">
                    <ItemTemplate><asp:TextBox ID="txtFromDate" runat="server" Text='<%# Eval("LeaveFrom") %>' /><div id="LeaveFromDivText" runat="server"></div></ItemTemplate>
                </asp:TemplateField>
                <asp:TemplateField HeaderText="Session"><ItemTemplate><asp:DropDownList ID="ddlSessionsFrom" runat="server"><asp:ListItem Value="1" Text="First Half" /><asp:ListItem Value="2" Text="Second Half" /></asp:DropDownList></ItemTemplate></asp:TemplateField>
                <asp:TemplateField HeaderText="To">
                    <ItemTemplate><asp:TextBox ID="txtToDate" runat="server" Text='<%# Eval("LeaveTo") %>' /><div id="LeaveToDivText" runat="server"></div></ItemTemplate>
                </asp:TemplateField>
                <asp:TemplateField HeaderText="Session"><ItemTemplate><asp:DropDownList ID="ddlSessionsTo" runat="server"><asp:ListItem Value="1" Text="First Half" /><asp:ListItem Value="2" Text="Second Half" /></asp:DropDownList></ItemTemplate></asp:TemplateField>
                <asp:TemplateField HeaderText="Days"><ItemTemplate><asp:Label ID="lblNoOfLeaves" runat="server" /></ItemTemplate></asp:TemplateField>
                <asp:TemplateField>
                    <ItemTemplate><asp:LinkButton ID="LinkButton1" runat="server" CommandName="Delete" CommandArgument='<%# Eval("SlNo") %>' Text="Remove" /></ItemTemplate>
                </asp:TemplateField>
            </Columns>
        </asp:GridView>
    </div>
    <asp:LinkButton ID="btnNewRow" runat="server" Text="New row" OnClick="btnNewRow_Click" />
    <div>
        <asp:Label ID="lblPreviousReason" runat="server" />
        <asp:Label ID="lblReason" runat="server" />
        <asp:TextBox ID="txtReason" runat="server" TextMode="MultiLine" />
        <asp:TextBox ID="txtApprovalCC" runat="server" />
    </div>
    <input type="hidden" id="hdnEmployeeId" runat="server" />
    <asp:LinkButton ID="btnAdd" runat="server" Text="Apply" OnClick="btnAdd_Click" />
    <asp:LinkButton ID="btnCancel" runat="server" Text="Cancel" OnClick="btnCancel_Click" />
    <div id="divLeaveConversation" runat="server"></div>
</asp:Content>

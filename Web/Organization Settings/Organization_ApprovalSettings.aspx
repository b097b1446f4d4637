<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="Organization_ApprovalSettings.aspx.cs" Inherits="Organization_Settings_Organization_ApprovalSettings" MasterPageFile="~/App_Master/TimeCheck.master" %>
<asp:Content ID="Content1" ContentPlaceHolderID="BodyContentPH" runat="server">
    <asp:SiteMapPath ID="site" runat="server" />
    <h2><asp:Label ID="lbl_Header" runat="server" /></h2>
    <asp:Label ID="lblError" runat="server" ForeColor="Red" />
    <asp:ValidationSummary ID="ValidationSummary1" runat="server" />
    <div><asp:Label ID="lblCompany" runat="server" />
        <asp:DropDownList ID="ddlCompany" runat="server" AppendDataBoundItems="true" AutoPostBack="true" OnSelectedIndexChanged="ddlCompany_SelectedIndexChanged">
            <asp:ListItem Value="0">-Select-</asp:ListItem>
        </asp:DropDownList></div>
    <div id="trPattern" runat="server"><asp:Label ID="lbl_Pattern" runat="server" Text="Pattern" />
        <asp:RadioButton ID="rbtnYesPattern" runat="server" GroupName="Pattern" Text="Yes" />
        <asp:RadioButton ID="rbtnNoPattern" runat="server" GroupName="Pattern" Text="No" Checked="true" /></div>
    <div id="trRoster" runat="server"><asp:Label ID="lbl_Roster" runat="server" Text="Roster" />
        <asp:RadioButton ID="rbtnYesRoster" runat="server" GroupName="Roster" Text="Yes" />
        <asp:RadioButton ID="rbtnNoRoster" runat="server" GroupName="Roster" Text="No" Checked="true" /></div>
    <div id="trManualEntry" runat="server"><asp:Label ID="lbl_ManualEntry" runat="server" Text="ManualEntry" />
        <asp:RadioButton ID="rbtnYesManualEntry" runat="server" GroupName="ManualEntry" Text="Yes" />
        <asp:RadioButton ID="rbtnNoManualEntry" runat="server" GroupName="ManualEntry" Text="No" Checked="true" /></div>
    <div id="trApproval" runat="server"><asp:Label ID="lblApproval" runat="server" Text="Approval" />
        <asp:RadioButton ID="rbtnYesApproval" runat="server" GroupName="Approval" Text="Yes" />
        <asp:RadioButton ID="rbtnNoApproval" runat="server" GroupName="Approval" Text="No" Checked="true" /></div>
    <div id="trLeaveSanction" runat="server"><asp:Label ID="lbl_LeaveSanction" runat="server" Text="LeaveSanction" />
        <asp:RadioButton ID="rbtnYesLeaveSanction" runat="server" GroupName="LeaveSanction" Text="Yes" />
        <asp:RadioButton ID="rbtnNoLeaveSanction" runat="server" GroupName="LeaveSanction" Text="No" Checked="true" /></div>
    <div id="trOnDutyEntry" runat="server"><asp:Label ID="lbl_OnDutyEntry" runat="server" Text="OnDutyEntry" />
        <asp:RadioButton ID="rbtnYesOnDutyEntry" runat="server" GroupName="OnDutyEntry" Text="Yes" />
        <asp:RadioButton ID="rbtnNoOnDutyEntry" runat="server" GroupName="OnDutyEntry" Text="No" Checked="true" /></div>
    <div id="trPermissionSanction" runat="server"><asp:Label ID="lbl_PermissionSanction" runat="server" Text="PermissionSanction" />
        <asp:RadioButton ID="rbtnYesPermissionSanction" runat="server" GroupName="PermissionSanction" Text="Yes" />
        <asp:RadioButton ID="rbtnNoPermissionSanction" runat="server" GroupName="PermissionSanction" Text="No" Checked="true" /></div>
    <div id="trOTApproval" runat="server"><asp:Label ID="lbl_OTApproval" runat="server" Text="OTApproval" />
        <asp:RadioButton ID="rbtnYesOTApproval" runat="server" GroupName="OTApproval" Text="Yes" />
        <asp:RadioButton ID="rbtnNoOTApproval" runat="server" GroupName="OTApproval" Text="No" Checked="true" /></div>
    <div id="trShiftApproval" runat="server"><asp:Label ID="Label1" runat="server" Text="ShiftApproval" />
        <asp:RadioButton ID="rbtnYesShiftApproval" runat="server" GroupName="ShiftApproval" Text="Yes" />
        <asp:RadioButton ID="rbtnNoShiftApproval" runat="server" GroupName="ShiftApproval" Text="No" Checked="true" /></div>
    <asp:LinkButton ID="btn_Add" runat="server" OnClick="btn_Add_Click" />
</asp:Content>

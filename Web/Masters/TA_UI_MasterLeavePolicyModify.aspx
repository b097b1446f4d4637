<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="TA_UI_MasterLeavePolicyModify.aspx.cs" Inherits="Master_TA_UI_MasterLeavePolicyModify" MasterPageFile="~/App_Master/TimeCheck.master" EnableEventValidation="false" %>
<%-- Event validation is off: Mono rejects the postback of an unchecked RadioButton (rbt_DayWise) as an unregistered event. --%>
<asp:Content ID="Content1" ContentPlaceHolderID="BodyContentPH" runat="server">
    <asp:Label ID="lbl_HeaderLeavePolicy" runat="server" />
    <asp:SiteMapPath ID="site" runat="server" />
    <asp:Label ID="lbl_IndicatesMandatoryFields" runat="server" />
    <table>
        <tr><td><asp:Label ID="lblCompany" runat="server" /></td><td><asp:Label ID="lblSelectedCompany" runat="server" /></td></tr>
        <tr><td><asp:Label ID="lbl_PolicyName" runat="server" /></td><td><asp:TextBox ID="txt_PolicyName" runat="server" /></td></tr>
        <tr><td><asp:Label ID="lblEmpCategory" runat="server" /></td><td><asp:Label ID="lblSelectedCategory" runat="server" /></td></tr>
        <tr><td><asp:Label ID="lblEmpType" runat="server" /></td><td><asp:Label ID="lblSelectedType" runat="server" /></td></tr>
        <tr><td><asp:Label ID="lblGender" runat="server" /></td><td><asp:Label ID="lblSelectedGender" runat="server" /></td></tr>
        <tr><td><asp:Label ID="lblReligion" runat="server" /></td><td><asp:Label ID="lblSelectedReligion" runat="server" /></td></tr>
    </table>
    <asp:LinkButton ID="btn_View" runat="server" OnClick="btn_View_Click" />
    <asp:Label ID="lbl_LeaveConfi" runat="server" />
    <div id="PH_DynmCtrlDiv" runat="server"><asp:Panel ID="PH_DynmCtrl" runat="server" /></div>
    <asp:CheckBox ID="chkPermission" runat="server" />
    <asp:Label ID="lbl_MaxPermissionHoursPerMonth" runat="server" />
    <asp:TextBox ID="txt_MaxHrsMonth" runat="server" />
    <ajaxToolkit:MaskedEditExtender ID="MaxHrsPerMonth" runat="server" TargetControlID="txt_MaxHrsMonth" Mask="99:99" MaskType="Time" />
    <asp:Label ID="lbl_MaxNoOfInstancesPerMonth" runat="server" />
    <asp:TextBox ID="txt_MaxInstances" runat="server" />
    <asp:HiddenField ID="txt_MaxHrsInstanceHdn" runat="server" />
    <asp:Label ID="lblminHrs_Instance" runat="server" />
    <asp:TextBox ID="txtMinHrs_Instance" runat="server" />
    <asp:Label ID="lbl_MaxPermissionHoursPerInstance" runat="server" />
    <asp:TextBox ID="txt_MaxHrsInstance" runat="server" />
    <asp:CheckBox ID="chkBeforeLeave" runat="server" />
    <asp:CheckBox ID="chkAfterLeave" runat="server" />
    <asp:CheckBox ID="chkOverTimeType" runat="server" />
    <asp:RadioButton ID="rbt_HourWise" runat="server" GroupName="OtType" Checked="true" />
    <asp:RadioButton ID="rbt_DayWise" runat="server" GroupName="OtType" />
    <asp:Label ID="lblValidsDays" runat="server" />
    <asp:TextBox ID="txtValidsDays" runat="server" />
    <asp:Label ID="lblHalfDayComoff" runat="server" />
    <asp:TextBox ID="txtHalfDayComoff" runat="server" />
    <asp:Label ID="lblFullDayComoff" runat="server" />
    <asp:TextBox ID="txtFullDayComoff" runat="server" />
    <asp:Label ID="lblLoading" runat="server" />
    <asp:Panel ID="pnlLoading" runat="server" />
    <asp:Panel ID="pnlProgress" runat="server" />
    <asp:HiddenField ID="hdnProgress" runat="server" />
    <ajaxToolkit:ModalPopupExtender ID="popupProgress" runat="server" TargetControlID="hdnProgress" PopupControlID="pnlProgress" />
    <asp:UpdatePanel ID="upLeave" runat="server"><ContentTemplate></ContentTemplate></asp:UpdatePanel>
    <asp:LinkButton ID="btn_save" runat="server" OnClick="btn_save_Click" />
    <asp:LinkButton ID="btn_cancel" runat="server" OnClick="btn_cancel_Click" />
    <asp:HiddenField ID="hdfValidation" runat="server" />
    <asp:HiddenField ID="hdnLeaveCount" runat="server" />
    <asp:HiddenField ID="hdfOTHourType" runat="server" />
    <asp:HiddenField ID="hdfOTDayType" runat="server" />
    <asp:HiddenField ID="hdfFilter" runat="server" />
</asp:Content>

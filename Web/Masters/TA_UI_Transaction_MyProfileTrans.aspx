<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="TA_UI_Transaction_MyProfileTrans.aspx.cs" Inherits="Masters_TA_UI_Transaction_MyProfileTrans" MasterPageFile="~/App_Master/TimeCheck.master" %>
<asp:Content ID="Content1" ContentPlaceHolderID="BodyContentPH" runat="server">
    <h3><asp:Label ID="lbl_HeaderMyProfileView" runat="server" /></h3>
    <asp:HiddenField ID="Hidden1" runat="server" />
    <asp:HiddenField ID="hdnMyProfileID" runat="server" />
    <table>
        <tr><td><asp:Label ID="lbl_SwipecardNo" runat="server" /></td><td><asp:TextBox ID="txt_SwipeCardNo" runat="server" ReadOnly="true" /></td></tr>
        <tr><td><asp:Label ID="lbl_EmployeeID" runat="server" /></td><td><asp:TextBox ID="txt_EmpID" runat="server" ReadOnly="true" /></td></tr>
        <tr><td><asp:Label ID="lbl_EmployeeFirstName" runat="server" /></td><td><asp:TextBox ID="txt_EmpFirstName" runat="server" ReadOnly="true" /></td></tr>
        <tr><td><asp:Label ID="lbl_MiddleName" runat="server" /></td><td><asp:TextBox ID="txt_MiddleName" runat="server" ReadOnly="true" /></td></tr>
        <tr><td><asp:Label ID="lbl_LastName" runat="server" /></td><td><asp:TextBox ID="txt_LastName" runat="server" ReadOnly="true" /></td></tr>
        <tr><td><asp:Label ID="lbl_DateofBirthAsPerRec" runat="server" /></td><td><asp:TextBox ID="txt_dobrecord" runat="server" ReadOnly="true" /></td></tr>
        <tr><td><asp:Label ID="lbl_BloodGroup" runat="server" /></td><td><asp:TextBox ID="txt_BloodGroup" runat="server" ReadOnly="true" /></td></tr>
        <tr><td><asp:Label ID="lbl_ContactAddress" runat="server" /></td><td><asp:TextBox ID="txt_ContactAddress" runat="server" ReadOnly="true" /></td></tr>
        <tr><td><asp:Label ID="lbl_PermanentAddress" runat="server" /></td><td><asp:TextBox ID="txt_PermanentAddress" runat="server" ReadOnly="true" /></td></tr>
        <tr><td><asp:Label ID="lbl_PhoneNumber" runat="server" /></td><td><asp:TextBox ID="txt_PhoneNo" runat="server" ReadOnly="true" /></td></tr>
        <tr><td><asp:Label ID="lbl_MobileNumber" runat="server" /></td><td><asp:TextBox ID="txt_MobileNo" runat="server" ReadOnly="true" /></td></tr>
        <tr><td><asp:Label ID="lbl_Maritalstatus" runat="server" /></td><td><asp:RadioButton ID="rbtn_Single" runat="server" GroupName="Marital" Enabled="false" /><asp:RadioButton ID="rbtn_Married" runat="server" GroupName="Marital" Enabled="false" /></td></tr>
        <tr><td>Proof</td><td><asp:LinkButton ID="btnDowload_Proof" runat="server" OnClick="btnDowload_Proof_Click">Download</asp:LinkButton></td></tr>
        <tr><td>Status</td><td>
            <asp:RadioButton ID="rbApproved" runat="server" GroupName="Sanction" Text="Approved" AutoPostBack="true" OnCheckedChanged="rbApproved_OnCheckedChanged" />
            <asp:RadioButton ID="rbRejected" runat="server" GroupName="Sanction" Text="Rejected" AutoPostBack="true" OnCheckedChanged="rbRejected_OnCheckedChanged" /></td></tr>
        <tr><td><asp:Label ID="lbl_Remark" runat="server" /></td><td><asp:TextBox ID="txt_Remark" runat="server" TextMode="MultiLine" MaxLength="500" /></td></tr>
    </table>
    <asp:LinkButton ID="btn_Myprofile_Save" runat="server" OnClick="btn_Myprofile_Save_Click" />
    <asp:LinkButton ID="btn_Cancel" runat="server" OnClick="btn_Cancel_Click" />
</asp:Content>

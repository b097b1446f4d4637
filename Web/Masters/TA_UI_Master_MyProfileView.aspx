<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="TA_UI_Master_MyProfileView.aspx.cs" Inherits="TA_UI_Master_MyProfileView" MasterPageFile="~/App_Master/TimeCheck.master" %>
<%@ Register Assembly="DevExpress.Web" Namespace="DevExpress.Web" TagPrefix="dx" %>
<asp:Content ID="Content1" ContentPlaceHolderID="BodyContentPH" runat="server">
    <asp:Label ID="lbl_HeaderMyProfileView" runat="server" />
    <asp:HiddenField ID="Hidden1" runat="server" />
    <asp:HiddenField ID="hdnMyProfileID" runat="server" />
    <table>
        <tr><td><asp:Label ID="lbl_SwipecardNo" runat="server" /></td><td><asp:TextBox ID="txt_SwipeCardNo" runat="server" /></td></tr>
        <tr><td><asp:Label ID="lbl_EmployeeFirstName" runat="server" /></td><td><asp:TextBox ID="txt_EmpFirstName" runat="server" /></td></tr>
        <tr><td><asp:Label ID="lbl_MiddleName" runat="server" /></td><td><asp:TextBox ID="txt_MiddleName" runat="server" /></td></tr>
        <tr><td><asp:Label ID="lbl_LastName" runat="server" /></td><td><asp:TextBox ID="txt_LastName" runat="server" /></td></tr>
        <tr><td><asp:Label ID="lbl_FathersName" runat="server" /></td><td><asp:TextBox ID="txt_FatherName" runat="server" /></td></tr>
        <tr><td><asp:Label ID="lbl_MothersName" runat="server" /></td><td><asp:TextBox ID="txt_MotherName" runat="server" /></td></tr>
        <tr><td><asp:Label ID="lbl_DateofBirth" runat="server" /></td><td><asp:TextBox ID="txt_dob" runat="server" /></td></tr>
        <tr><td><asp:Label ID="lbl_DateofBirthAsPerRec" runat="server" /></td><td><asp:TextBox ID="txt_dobrecord" runat="server" /></td></tr>
        <tr><td><asp:Label ID="lbl_BloodGroup" runat="server" /></td><td><asp:TextBox ID="txt_BloodGroup" runat="server" /></td></tr>
        <tr><td><asp:Label ID="lbl_EmailID" runat="server" /></td><td><asp:TextBox ID="txt_EmailID" runat="server" /></td></tr>
        <tr><td><asp:Label ID="lbl_PersonalMailID" runat="server" /></td><td><asp:TextBox ID="txt_PerEmailId" runat="server" /></td></tr>
        <tr><td><asp:Label ID="lbl_ContactAddress" runat="server" /></td><td><asp:TextBox ID="txt_ContactAddress" runat="server" /></td></tr>
        <tr><td><asp:Label ID="lbl_PermanentAddress" runat="server" /></td><td><asp:TextBox ID="txt_PermanentAddress" runat="server" /></td></tr>
        <tr><td><asp:Label ID="lbl_PhoneNumber" runat="server" /></td><td><asp:TextBox ID="txt_PhoneNo" runat="server" /></td></tr>
        <tr><td><asp:Label ID="lbl_MobileNumber" runat="server" /></td><td><asp:TextBox ID="txt_MobileNo" runat="server" /></td></tr>
        <tr><td><asp:Label ID="lbl_Maritalstatus" runat="server" /></td><td><asp:RadioButton ID="rbtn_Single" runat="server" GroupName="Marital" Checked="true" /> <asp:RadioButton ID="rbtn_Married" runat="server" GroupName="Marital" /></td></tr>
        <tr><td><asp:Label ID="lbl_Nationality" runat="server" /></td><td><asp:TextBox ID="txt_Nationality" runat="server" /></td></tr>
        <tr><td><asp:Label ID="lbl_Religion" runat="server" /></td><td><asp:DropDownList ID="ddlReligion" runat="server" AppendDataBoundItems="true"><asp:ListItem Value="0" Text="-Select-" /></asp:DropDownList></td></tr>
        <tr><td><asp:Label ID="lbl_Country" runat="server" /></td><td><asp:DropDownList ID="ddl_Country" runat="server" AppendDataBoundItems="true" AutoPostBack="true" OnSelectedIndexChanged="ddl_Country_SelectedIndexChanged"><asp:ListItem Value="0" Text="-Select-" /></asp:DropDownList></td></tr>
        <tr><td><asp:Label ID="lbl_State" runat="server" /></td><td><asp:DropDownList ID="ddl_State" runat="server" AppendDataBoundItems="true"><asp:ListItem Value="0" Text="-Select-" /></asp:DropDownList></td></tr>
        <tr><td><asp:Label ID="lbl_City" runat="server" /></td><td><asp:DropDownList ID="ddl_City" runat="server" AppendDataBoundItems="true"><asp:ListItem Value="0" Text="-Select-" /></asp:DropDownList></td></tr>
        <tr><td><asp:Label ID="lbl_District" runat="server" /></td><td><asp:TextBox ID="txt_District" runat="server" /></td></tr>
        <tr><td></td><td><asp:FileUpload ID="fu_proofDoc" runat="server" /></td></tr>
    </table>
    <asp:Button ID="btn_Myprofile_Save" runat="server" OnClick="btn_Myprofile_Save_Click" />
    <asp:Button ID="btn_Cancel" runat="server" OnClick="btn_Cancel_Click" />
</asp:Content>

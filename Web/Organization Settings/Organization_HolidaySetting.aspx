<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="Organization_HolidaySetting.aspx.cs" Inherits="Organization_Settings_Organization_HolidaySetting" MasterPageFile="~/App_Master/TimeCheck.master" %>
<asp:Content ID="Content1" ContentPlaceHolderID="BodyContentPH" runat="server">
    <asp:SiteMapPath ID="site" runat="server" Visible="false" />
    <h3><asp:Label ID="lbl_Header" runat="server" /></h3>
    <asp:Label ID="lbl_ActiveYear" runat="server" />
    <asp:HiddenField ID="hdnYearSettingId" runat="server" />
    <asp:Label ID="lblError" runat="server" ForeColor="Red" />
    <table>
        <tr>
            <td><asp:Label ID="lbl_maxGolbalHoliday" runat="server" /> *</td>
            <td><asp:TextBox ID="txt_GolbalHoliday" runat="server" MaxLength="3" />
                <asp:Label ID="lblPerYear" runat="server" />
                <asp:RequiredFieldValidator ID="RequiredFieldValidator1" runat="server" ControlToValidate="txt_GolbalHoliday" Display="Dynamic" />
                <asp:RangeValidator ID="rngValidateGlobalHoliday" runat="server" ControlToValidate="txt_GolbalHoliday" Type="Integer" MinimumValue="0" MaximumValue="365" Display="Dynamic" /></td>
        </tr>
        <tr>
            <td><asp:Label ID="lbl_MaxRestrictedHoliday1" runat="server" /> *</td>
            <td><asp:TextBox ID="txt_YearlyHoliday" runat="server" MaxLength="3" />
                <asp:Label ID="lblPerYear2" runat="server" />
                <asp:RequiredFieldValidator ID="RequiredFieldValidator2" runat="server" ControlToValidate="txt_YearlyHoliday" Display="Dynamic" />
                <asp:RangeValidator ID="rngValidateRestrictedHoliday" runat="server" ControlToValidate="txt_YearlyHoliday" Type="Integer" MinimumValue="0" MaximumValue="365" Display="Dynamic" /></td>
        </tr>
        <tr>
            <td><asp:Label ID="lbl_definedGlobalholiday" runat="server" /></td>
            <td><asp:Label ID="lbl_GlobalHoliday" runat="server" /></td>
        </tr>
        <tr>
            <td><asp:Label ID="lbl_definedRestrictedHoliday" runat="server" /></td>
            <td><asp:Label ID="lbl_Yearly" runat="server" /></td>
        </tr>
    </table>
    <asp:LinkButton ID="btn_Add" runat="server" OnClick="btn_Add_Click" />
    <asp:Label ID="lbl_IndicatesMandatoryFields" runat="server" />
</asp:Content>

<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="TA_UI_Master_EmployeeCategoryAdd.aspx.cs" Inherits="Masters_TA_UI_Master_EmployeeCategoryAdd" MasterPageFile="~/App_Master/TimeCheck.master" %>
<asp:Content ID="Content1" ContentPlaceHolderID="BodyContentPH" runat="server">
    <script type="text/javascript" src="TA_MasterList.js"></script>
    <asp:SiteMapPath ID="site" runat="server" Visible="false" />
    <h3><asp:Label ID="lbl_Header" runat="server" /></h3>
    <p><asp:Label ID="lbl_IndicatesMandatoryFields" runat="server" /></p>
    <div><asp:Label ID="lbl_Category" runat="server" /> <asp:TextBox ID="txtCategory" runat="server" MaxLength="50" /> <asp:RequiredFieldValidator ID="RequiredFieldValidator3" runat="server" ControlToValidate="txtCategory" Display="Dynamic" /></div>
    <div><asp:Label ID="lbl_MonToSatWorkHrs" runat="server" /> <asp:TextBox ID="txt_MonToSatWorkHrs" runat="server" MaxLength="50" /> <asp:RequiredFieldValidator ID="RequiredFieldValidator1" runat="server" ControlToValidate="txt_MonToSatWorkHrs" Display="Dynamic" /></div>
    <div><asp:Label ID="lbl_WeekdayWorkHrs" runat="server" /> <asp:TextBox ID="txt_WeekdayWorkHrs" runat="server" MaxLength="50" /> <asp:RequiredFieldValidator ID="RequiredFieldValidator4" runat="server" ControlToValidate="txt_WeekdayWorkHrs" Display="Dynamic" /></div>
    <div><asp:Label ID="lblFlexibleTimings" runat="server" />
        <asp:RadioButton ID="rbtnFlexibleYes" runat="server" GroupName="Flexible" />
        <asp:RadioButton ID="rbtnFlexibleNo" runat="server" GroupName="Flexible" Checked="true" /></div>
    <div><asp:LinkButton ID="btn_save" runat="server" OnClick="btn_save_Click" />
        <asp:LinkButton ID="btn_Cancel" runat="server" OnClick="btn_Cancel_Click" CausesValidation="false" /></div>
</asp:Content>

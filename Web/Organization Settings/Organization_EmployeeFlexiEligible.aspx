<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="Organization_EmployeeFlexiEligible.aspx.cs" Inherits="Organization_Settings_Organization_EmployeeFlexiEligible" MasterPageFile="~/App_Master/TimeCheck.master" %>
<%@ Register Src="~/UserControls/TA_uc_OrganizationLevels_Mandatory.ascx" TagName="OrganizationLevels" TagPrefix="uc" %>
<asp:Content ID="Content1" ContentPlaceHolderID="BodyContentPH" runat="server">
    <asp:SiteMapPath ID="site" runat="server" />
    <h2><asp:Label ID="lblEmployeeDetailsReport" runat="server" /></h2>
    <asp:HiddenField ID="Hidden1" runat="server" />
    <asp:UpdatePanel ID="upOrgLevel" runat="server"><ContentTemplate><uc:OrganizationLevels ID="TA_uc_OrganizationLevels1" runat="server" /></ContentTemplate></asp:UpdatePanel>
    <asp:Label ID="lblFilter" runat="server" />
    <table>
        <tr><td><asp:Label ID="lblEmployeeName" runat="server" /></td><td><asp:TextBox ID="txtEmployeeName" runat="server" /></td></tr>
        <tr><td><asp:Label ID="lblEmployeeId" runat="server" /></td><td><asp:TextBox ID="txtEmployeeId" runat="server" /></td></tr>
        <tr><td><asp:Label ID="lblEmpCategory" runat="server" /></td>
            <td><asp:DropDownList ID="ddlEmpCatagory" runat="server" AppendDataBoundItems="true"><asp:ListItem Value="0">-Select-</asp:ListItem></asp:DropDownList></td></tr>
        <tr><td><asp:Label ID="lblEmpType" runat="server" /></td>
            <td><asp:DropDownList ID="ddlEmpType" runat="server" AppendDataBoundItems="true"><asp:ListItem Value="0">-Select-</asp:ListItem></asp:DropDownList></td></tr>
        <tr><td><asp:Label ID="lblTimePeriod" runat="server" /></td>
            <td><asp:Label ID="lblFrom" runat="server" /> <asp:TextBox ID="txtFromDate" runat="server" />
                <asp:CustomValidator ID="cus_FromDate" runat="server" ControlToValidate="txtFromDate" OnServerValidate="ValidateFromDate" Display="None" />
                <asp:Label ID="lblTo" runat="server" /> <asp:TextBox ID="txtToDate" runat="server" />
                <asp:CustomValidator ID="cus_ToDate" runat="server" ControlToValidate="txtToDate" OnServerValidate="ValidateToDate" Display="None" />
                <asp:CustomValidator ID="cus_ComToDate" runat="server" ControlToValidate="txtToDate" OnServerValidate="CompareDate" Display="None" /></td></tr>
        <tr><td><asp:Label ID="lbl_FlexibleHours" runat="server" /></td>
            <td><asp:Label ID="lblSelect" runat="server" />
                <asp:RadioButton ID="rdby2n" runat="server" GroupName="Flexi" />
                <asp:RadioButton ID="rdbn2y" runat="server" GroupName="Flexi" />
                <asp:RadioButton ID="rdbAll" runat="server" GroupName="Flexi" Checked="true" /></td></tr>
    </table>
    <asp:LinkButton ID="btn_View" runat="server" OnClick="btn_View_Click" CausesValidation="false" />
    <asp:Button ID="btnPageButton" runat="server" OnClick="btnPageButton_Click" style="display:none" CausesValidation="false" />
    <div id="myModal" class="modal" style="display:none"><div class="modal-dialog modal-lg"><div class="modal-content"><iframe id="ctl00_BodyContentPH_iframePopup" src="about:blank" style="width:100%;height:500px;border:0"></iframe></div></div></div>
    <script type="text/javascript">
        function SetAlertMessages() { }
        function SetAlertCheckDate() { }
        function Loaddropdown() { }
    </script>
</asp:Content>

<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="TA_UI_MasterTransportationRouteAdd.aspx.cs" Inherits="Master_TA_UI_MasterTransportationRouteAdd" MasterPageFile="~/App_Master/TimeCheck.master" %>
<%@ Register Src="~/UserControls/TA_uc_OrgLevel_Filter.ascx" TagPrefix="uc" TagName="OrgLevelFilter" %>
<asp:Content ID="Content1" ContentPlaceHolderID="BodyContentPH" runat="server">
    <script type="text/javascript">function MaxLengthh() { }</script>
    <asp:SiteMapPath ID="site" runat="server" Visible="false" />
    <h2><asp:Label ID="lbl_HeaderTransportationRoute" runat="server" /></h2>
    <p><asp:Label ID="lbl_IndicatesMandatoryFields" runat="server" /></p>
    <uc:OrgLevelFilter ID="ucLevels" runat="server" />
    <table>
        <tr><td><asp:Label ID="lbl_VehicleNo" runat="server" /> *</td>
            <td><asp:DropDownList ID="ddl_VehicleNo" runat="server" AppendDataBoundItems="true"><asp:ListItem Value="">Select</asp:ListItem></asp:DropDownList>
                <asp:RequiredFieldValidator ID="RequiredFieldValidator1" runat="server" ControlToValidate="ddl_VehicleNo" Display="Dynamic" Text="*" /></td></tr>
        <tr><td><asp:Label ID="lbl_RouteName" runat="server" /> *</td>
            <td><asp:TextBox ID="txtRouteName" runat="server" MaxLength="100" />
                <asp:RequiredFieldValidator ID="RequiredFieldValidator3" runat="server" ControlToValidate="txtRouteName" Display="Dynamic" Text="*" /></td></tr>
        <tr><td><asp:Label ID="lbl_RouteDescription" runat="server" /></td>
            <td><asp:TextBox ID="txtRouteDesc" runat="server" TextMode="MultiLine" /></td></tr>
    </table>
    <asp:LinkButton ID="btn_save" runat="server" OnClick="btn_save_Click" />
    <asp:LinkButton ID="btn_Cancel" runat="server" CausesValidation="false" OnClick="btn_Cancel_Click" />
</asp:Content>

<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="TA_UI_MasterTransportationVehicleModify.aspx.cs" Inherits="Master_TA_UI_MasterTransportationVehicleModify" MasterPageFile="~/App_Master/TimeCheck.master" %>
<asp:Content ID="Content1" ContentPlaceHolderID="BodyContentPH" runat="server">
    <script type="text/javascript">function MaxLengthh() { }</script>
    <asp:SiteMapPath ID="site" runat="server" Visible="false" />
    <h2><asp:Label ID="lbl_TransportationVehicle" runat="server" /></h2>
    <p><asp:Label ID="lbl_IndicatesMandatoryFields" runat="server" /></p>
    <table>
        <tr><td><asp:Label ID="lbl_VehicleNo" runat="server" /> *</td>
            <td><asp:TextBox ID="txtVehicleNo" runat="server" MaxLength="50" />
                <asp:RequiredFieldValidator ID="ReqVehNo" runat="server" ControlToValidate="txtVehicleNo" Display="Dynamic" Text="*" /></td></tr>
        <tr><td><asp:Label ID="lbl_VehicleDescription" runat="server" /></td>
            <td><asp:TextBox ID="txtVehicleDesc" runat="server" TextMode="MultiLine" /></td></tr>
    </table>
    <asp:LinkButton ID="btn_save" runat="server" OnClick="btn_save_Click" />
    <asp:LinkButton ID="btn_Cancel" runat="server" CausesValidation="false" OnClick="btn_Cancel_Click" />
</asp:Content>

<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="Excel_Export.aspx.cs" Inherits="Reports_Excel_Export" %>
<!DOCTYPE html>
<html><head runat="server"><title>Excel Export</title></head><body><form id="form1" runat="server">
    <asp:Label ID="ACTHOLOT" runat="server" Visible="false" />
    <asp:Label ID="ACTHRSOT" runat="server" Visible="false" />
    <asp:Label ID="ACTOFFOT" runat="server" Visible="false" />
    <asp:Label ID="HOLOT" runat="server" Visible="false" Text="Holiday OT" />
    <asp:Label ID="HRSOT" runat="server" Visible="false" Text="Hours OT" />
    <asp:Label ID="IsSubTot_Rqurd" runat="server" Visible="false" />
    <asp:Label ID="Modified_Spec_HolOTHrs1" runat="server" Visible="false" />
    <asp:Label ID="Modified_Spec_HolOTHrs2" runat="server" Visible="false" />
    <asp:Label ID="Modified_Spec_NormOTHrs1" runat="server" Visible="false" />
    <asp:Label ID="Modified_Spec_NormOTHrs2" runat="server" Visible="false" />
    <asp:Label ID="Modified_Spec_OffOTHrs1" runat="server" Visible="false" />
    <asp:Label ID="Modified_Spec_OffOTHrs2" runat="server" Visible="false" />
    <asp:Label ID="OFFOT" runat="server" Visible="false" Text="Weekly Off OT" />
    <asp:Label ID="SPEC_HOLOT1" runat="server" Visible="false" />
    <asp:Label ID="SPEC_HOLOT2" runat="server" Visible="false" />
    <asp:Label ID="SPEC_NormOT1" runat="server" Visible="false" />
    <asp:Label ID="SPEC_NormOT2" runat="server" Visible="false" />
    <asp:Label ID="SPEC_OffOT1" runat="server" Visible="false" />
    <asp:Label ID="SPEC_OffOT2" runat="server" Visible="false" />
    <asp:Label ID="lblSH" runat="server" Visible="false" />
    <asp:Label ID="lblSHmodified" runat="server" Visible="false" />
    <asp:Label ID="lblfood" runat="server" Visible="false" />
    <asp:Label ID="lblfoodModified" runat="server" Visible="false" />
    <asp:Label ID="lblmeal" runat="server" Visible="false" />
    <asp:Label ID="lblmealModified" runat="server" Visible="false" />
    <asp:Label ID="lblshift" runat="server" Visible="false" />
    <asp:Label ID="lblshiftModified" runat="server" Visible="false" />
</form></body></html>

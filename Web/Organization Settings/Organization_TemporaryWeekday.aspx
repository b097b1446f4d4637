<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="Organization_TemporaryWeekday.aspx.cs" Inherits="Organization_Settings_Organization_TemporaryWeekday" MasterPageFile="~/App_Master/TimeCheck.master" %>
<asp:Content ID="Content1" ContentPlaceHolderID="BodyContentPH" runat="server">
    <script type="text/javascript">
        function MaxLengthh() { }
        function SetAlertMessages() { }
        function SetAlertCheckDate() { }
    </script>
    <asp:SiteMapPath ID="site" runat="server" Visible="false" />
    <h3><asp:Label ID="lbl_Header" runat="server" /></h3>
    <asp:Label ID="lblMandatory" runat="server" />
    <asp:HiddenField ID="Hidden1" runat="server" />
    <asp:HiddenField ID="Hidden2" runat="server" />
    <asp:HiddenField ID="hdfLoadShift" runat="server" />
    <table>
        <tr><td><asp:Label ID="lbl_TempWeekFromDate" runat="server" /></td><td><asp:TextBox ID="txtWeekFromDate" runat="server" /></td></tr>
        <tr><td><asp:Label ID="lbl_TempWeekToDate" runat="server" /></td><td><asp:TextBox ID="txtWeekToDate" runat="server" />
            <asp:CustomValidator ID="cus_ComDate" runat="server" OnServerValidate="CompareDate" Display="None" /></td></tr>
        <tr><td><asp:Label ID="lbl_ClosingTime" runat="server" /></td><td><asp:TextBox ID="txt_closingtime" runat="server" /></td></tr>
        <tr><td><asp:Label ID="lbl_Reason" runat="server" /></td><td><asp:TextBox ID="txt_Reason" runat="server" TextMode="MultiLine" /></td></tr>
    </table>
    <asp:TreeView ID="tvLevel" runat="server" ShowCheckBoxes="All" ShowLines="true" />
    <asp:LinkButton ID="btnLoadShift" runat="server" OnClick="btnLoadShift_Click" />
    <asp:Label ID="lblLoading" runat="server" Style="display:none" />
    <table>
        <tr id="trShiftLoad" runat="server" style="display:none"><td><asp:Label ID="lblShift" runat="server" /></td>
            <td><asp:CheckBox ID="cbAll" runat="server" /><asp:CheckBoxList ID="cklstShift" runat="server" /></td></tr>
    </table>
    <asp:LinkButton ID="btn_Save" runat="server" OnClick="btn_Save_Click" />
    <asp:LinkButton ID="btn_Cancel" runat="server" OnClick="btn_Cancel_Click" CausesValidation="false" />
</asp:Content>

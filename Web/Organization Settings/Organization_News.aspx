<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="Organization_News.aspx.cs" Inherits="Organization_Settings_Organization_News" MasterPageFile="~/App_Master/TimeCheck.master" %>
<asp:Content ID="Content1" ContentPlaceHolderID="BodyContentPH" runat="server">
    <asp:SiteMapPath ID="site" runat="server" />
    <h2><asp:Label ID="lbl_Header" runat="server" /></h2>
    <asp:HiddenField ID="Hidden1" runat="server" />
    <asp:Label ID="lblError" runat="server" ForeColor="Red" />
    <asp:ValidationSummary ID="ValidationSummary1" runat="server" />
    <table>
        <tr><td><asp:Label ID="lbl_NewsBanner" runat="server" /></td>
            <td><asp:RadioButton ID="rbtnNews" runat="server" GroupName="NewsBanner" Checked="true" onclick="ShowMe('1')" />
                <asp:RadioButton ID="rbtnBanner" runat="server" GroupName="NewsBanner" onclick="ShowMe('2')" /></td></tr>
        <tr><td><asp:Label ID="lbl_Position" runat="server" /></td>
            <td><asp:RadioButton ID="rbleftNews" runat="server" GroupName="Position" Checked="true" />
                <asp:RadioButton ID="rbRightNews" runat="server" GroupName="Position" /></td></tr>
        <tr><td><asp:Label ID="lbl_Date" runat="server" /></td>
            <td><asp:TextBox ID="txtDate" runat="server" />
                <asp:CustomValidator ID="CustomValidator1" runat="server" ControlToValidate="txtDate" OnServerValidate="CompareCurrentdate" Display="None" /></td></tr>
        <tr><td><asp:Label ID="lblToDate" runat="server" /></td>
            <td><asp:TextBox ID="txtToDate" runat="server" />
                <asp:CustomValidator ID="cus_ComDate" runat="server" ControlToValidate="txtToDate" OnServerValidate="CompareDate" Display="None" />
                <asp:CustomValidator ID="CustomValidator2" runat="server" ControlToValidate="txtToDate" OnServerValidate="CompareTodate" Display="None" /></td></tr>
        <tr><td><asp:Label ID="lbl_Active" runat="server" /></td><td><asp:CheckBox ID="cbActive" runat="server" Checked="true" /></td></tr>
    </table>
    <div id="divNews">
        <asp:Label ID="lblDivNews" runat="server" />
        <table>
            <tr><td><asp:Label ID="lbl_Title" runat="server" /></td><td><asp:TextBox ID="txtTitle" runat="server" MaxLength="200" /></td></tr>
            <tr><td><asp:Label ID="lbl_Des" runat="server" /></td><td><asp:TextBox ID="txtDescription" runat="server" TextMode="MultiLine" /></td></tr>
        </table>
    </div>
    <div id="divBanner" style="display:none">
        <asp:Label ID="lblDivBanner" runat="server" />
        <asp:Label ID="lblImage" runat="server" /> <asp:FileUpload ID="fp_Banner" runat="server" />
    </div>
    <asp:LinkButton ID="btn_save" runat="server" OnClick="btn_save_Click" />
    <asp:LinkButton ID="btn_Cancel" runat="server" OnClick="btn_Cancel_Click" CausesValidation="false" />
    <script type="text/javascript">
        // News (1) or banner (2): shows the part of the form that belongs to it.
        function ShowMe(id) {
            document.getElementById("divNews").style.display = id == "2" ? "none" : "";
            document.getElementById("divBanner").style.display = id == "2" ? "" : "none";
        }
        function SetAlertMessages() { }
        function SetAlertCheckDate() { }
        function MaxLengthh() { }
    </script>
</asp:Content>

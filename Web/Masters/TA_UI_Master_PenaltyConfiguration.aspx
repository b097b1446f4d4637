<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="TA_UI_Master_PenaltyConfiguration.aspx.cs" Inherits="ASP.Masters_TA_UI_Master_PenaltyConfiguration" MasterPageFile="~/App_Master/TimeCheck.master" %>
<asp:Content ID="Content1" ContentPlaceHolderID="BodyContentPH" runat="server">
    <script type="text/javascript">
        // Fills the form with the saved penalties of the chosen company (PenaltyPercentage.aspx
        // answers "$"-separated values: two late rows of 18 values, then the early-exit row of 6).
        function LoadPenalty(companyId) {
            var ids = ["txtfirstLateStart", "txtfirstLateEnd", "txtsecondLateStart", "txtsecondLateEnd", "txtThirdLateStart", "txtThirdLateEnd", "TxtLateInValue11", "TxtLateInValue12", "TxtLateInValue13", "TxtLateInValue14", "TxtLateInValue21", "TxtLateInValue22", "TxtLateInValue23", "TxtLateInValue24", "TxtLateInValue31", "TxtLateInValue32", "TxtLateInValue33", "TxtLateInValue34", "txtnonfirstLateStart", "txtnonfirstLateEnd", "txtnonsecondLateStart", "txtnonsecondLateEnd", "txtnonthirdLateStart", "txtnonthirdLateEnd", "TxtnonLateInValue11", "TxtnonLateInValue12", "TxtnonLateInValue13", "TxtnonLateInValue14", "TxtnonLateInValue21", "TxtnonLateInValue22", "TxtnonLateInValue23", "TxtnonLateInValue24", "TxtnonLateInValue31", "TxtnonLateInValue32", "TxtnonLateInValue33", "TxtnonLateInValue34", "TxtearlyStart", "TxtearlyEnd", "Txtearly11", "Txtearly12", "Txtearly13", "Txtearly14"];
            var x = new XMLHttpRequest();
            x.open('GET', 'PenaltyPercentage.aspx?CompanyID=' + companyId, true);
            x.onload = function () {
                var v = x.responseText == 'Fail' ? [] : x.responseText.split('$');
                for (var i = 0; i < ids.length; i++) document.getElementById('ctl00_BodyContentPH_' + ids[i]).value = v[i] || '';
            };
            x.send();
        }
    </script>
    <asp:Label ID="lbl_Header" runat="server" /><br />
    <asp:SiteMapPath ID="site" runat="server" />
    <asp:HiddenField ID="hdfCompanyId" runat="server" />
    <table><tr><td><asp:Label ID="lblCompany" runat="server" /></td><td><asp:DropDownList ID="ddlCompany" runat="server" onchange="LoadPenalty(this.value);" /></td></tr></table>
    <asp:Label ID="lblLateConfig" runat="server" /><br />
    <table>
        <tr><td><asp:Label ID="lblStartTime" runat="server" /></td><td><asp:Label ID="lblEndTime" runat="server" /></td><td><asp:Label ID="lblfirstlate" runat="server" /></td><td><asp:Label ID="lblsecondlate" runat="server" /></td><td><asp:Label ID="lblThirdlate" runat="server" /></td><td><asp:Label ID="lblFourthlate" runat="server" /></td></tr>
        <tr><td><asp:TextBox ID="txtfirstLateStart" runat="server" /></td><td><asp:TextBox ID="txtfirstLateEnd" runat="server" /></td><td><asp:TextBox ID="TxtLateInValue11" runat="server" /></td><td><asp:TextBox ID="TxtLateInValue12" runat="server" /></td><td><asp:TextBox ID="TxtLateInValue13" runat="server" /></td><td><asp:TextBox ID="TxtLateInValue14" runat="server" /></td></tr>
        <tr><td><asp:TextBox ID="txtsecondLateStart" runat="server" /></td><td><asp:TextBox ID="txtsecondLateEnd" runat="server" /></td><td><asp:TextBox ID="TxtLateInValue21" runat="server" /></td><td><asp:TextBox ID="TxtLateInValue22" runat="server" /></td><td><asp:TextBox ID="TxtLateInValue23" runat="server" /></td><td><asp:TextBox ID="TxtLateInValue24" runat="server" /></td></tr>
        <tr><td><asp:TextBox ID="txtThirdLateStart" runat="server" /></td><td><asp:TextBox ID="txtThirdLateEnd" runat="server" /></td><td><asp:TextBox ID="TxtLateInValue31" runat="server" /></td><td><asp:TextBox ID="TxtLateInValue32" runat="server" /></td><td><asp:TextBox ID="TxtLateInValue33" runat="server" /></td><td><asp:TextBox ID="TxtLateInValue34" runat="server" /></td></tr>
    </table>
    <asp:Label ID="lblHeader2" runat="server" /><br />
    <table>
        <tr><td><asp:Label ID="lblNonStartTime" runat="server" /></td><td><asp:Label ID="lblNonEndTime" runat="server" /></td><td><asp:Label ID="lblfirstNonlate" runat="server" /></td><td><asp:Label ID="lblSecondNonlate" runat="server" /></td><td><asp:Label ID="lblThirdNonlate" runat="server" /></td><td><asp:Label ID="lblfourthNonlate" runat="server" /></td></tr>
        <tr><td><asp:TextBox ID="txtnonfirstLateStart" runat="server" /></td><td><asp:TextBox ID="txtnonfirstLateEnd" runat="server" /></td><td><asp:TextBox ID="TxtnonLateInValue11" runat="server" /></td><td><asp:TextBox ID="TxtnonLateInValue12" runat="server" /></td><td><asp:TextBox ID="TxtnonLateInValue13" runat="server" /></td><td><asp:TextBox ID="TxtnonLateInValue14" runat="server" /></td></tr>
        <tr><td><asp:TextBox ID="txtnonsecondLateStart" runat="server" /></td><td><asp:TextBox ID="txtnonsecondLateEnd" runat="server" /></td><td><asp:TextBox ID="TxtnonLateInValue21" runat="server" /></td><td><asp:TextBox ID="TxtnonLateInValue22" runat="server" /></td><td><asp:TextBox ID="TxtnonLateInValue23" runat="server" /></td><td><asp:TextBox ID="TxtnonLateInValue24" runat="server" /></td></tr>
        <tr><td><asp:TextBox ID="txtnonthirdLateStart" runat="server" /></td><td><asp:TextBox ID="txtnonthirdLateEnd" runat="server" /></td><td><asp:TextBox ID="TxtnonLateInValue31" runat="server" /></td><td><asp:TextBox ID="TxtnonLateInValue32" runat="server" /></td><td><asp:TextBox ID="TxtnonLateInValue33" runat="server" /></td><td><asp:TextBox ID="TxtnonLateInValue34" runat="server" /></td></tr>
    </table>
    <asp:Label ID="lblHeader3" runat="server" /><br />
    <table>
        <tr><td><asp:Label ID="lblStartEarlyExit" runat="server" /></td><td><asp:Label ID="lblEndEarlyExit" runat="server" /></td><td><asp:Label ID="lblFirstEarly" runat="server" /></td><td><asp:Label ID="lblSecondEarly" runat="server" /></td><td><asp:Label ID="lblThirdEarly" runat="server" /></td><td><asp:Label ID="lblFourthEarly" runat="server" /></td></tr>
        <tr><td><asp:TextBox ID="TxtearlyStart" runat="server" /></td><td><asp:TextBox ID="TxtearlyEnd" runat="server" /></td><td><asp:TextBox ID="Txtearly11" runat="server" /></td><td><asp:TextBox ID="Txtearly12" runat="server" /></td><td><asp:TextBox ID="Txtearly13" runat="server" /></td><td><asp:TextBox ID="Txtearly14" runat="server" /></td></tr>
    </table>
    <asp:LinkButton ID="btn_Save" runat="server" OnClick="btn_Save_Click" />
</asp:Content>

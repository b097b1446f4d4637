<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="TA_UI_Master_CityModify.aspx.cs" Inherits="Masters_TA_UI_Master_CityModify" EnableEventValidation="false" MasterPageFile="~/App_Master/TimeCheck.master" %>
<asp:Content ID="Content1" ContentPlaceHolderID="BodyContentPH" runat="server">
    <script type="text/javascript" src="TA_MasterList.js"></script>
    <asp:SiteMapPath ID="site" runat="server" Visible="false" />
    <script type="text/javascript">
        // Fills the state list from Lookup_Remote.aspx (type 1: the states of a country, as XML) and
        // keeps the chosen state in hdf_state, which the page saves.
        function CountryChanged(ddl) {
            var states = document.querySelector('select[id$="ddl_State"]'), first = states.options[0];
            states.length = 0; states.appendChild(first); StateChanged(states);
            if (ddl.value == '0') return;
            var x = new XMLHttpRequest();
            x.open('GET', 'Lookup_Remote.aspx?type=1&ID=' + ddl.value, false); x.send();
            var rows = x.responseXML ? x.responseXML.getElementsByTagName('Table') : [];
            for (var i = 0; i < rows.length; i++) {
                var o = document.createElement('option');
                o.value = rows[i].getElementsByTagName('ID')[0].textContent;
                o.text = rows[i].getElementsByTagName('Title')[0].textContent;
                states.appendChild(o);
            }
        }
        function StateChanged(ddl) { document.querySelector('input[id$="hdf_state"]').value = ddl.value; }
    </script>
    <asp:HiddenField ID="hdf_state" runat="server" Value="0" />
    <h3><asp:Label ID="lbl_HeaderCity" runat="server" /></h3>
    <p><asp:Label ID="lbl_IndicatesMandatoryFields" runat="server" /></p>
    <div><asp:Label ID="lbl_CountryName" runat="server" /> <asp:DropDownList ID="ddl_Country" runat="server" AppendDataBoundItems="true" onchange="CountryChanged(this);"><asp:ListItem Value="0">Select</asp:ListItem></asp:DropDownList> <asp:RequiredFieldValidator ID="RequiredFieldValidator1" runat="server" ControlToValidate="ddl_Country" InitialValue="0" Display="Dynamic" /></div>
    <div><asp:Label ID="lbl_StateName" runat="server" /> <asp:DropDownList ID="ddl_State" runat="server" AppendDataBoundItems="true" onchange="StateChanged(this);"><asp:ListItem Value="0">Select</asp:ListItem></asp:DropDownList> <asp:RequiredFieldValidator ID="RequiredFieldValidator2" runat="server" ControlToValidate="ddl_State" InitialValue="0" Display="Dynamic" /></div>
    <div><asp:Label ID="lbl_CityName" runat="server" /> <asp:TextBox ID="txt_CityName" runat="server" MaxLength="50" /> <asp:RequiredFieldValidator ID="RequiredFieldValidator3" runat="server" ControlToValidate="txt_CityName" Display="Dynamic" /></div>
    <div><asp:LinkButton ID="btn_add" runat="server" OnClick="btn_add_Click" />
        <asp:LinkButton ID="btn_Cancel" runat="server" OnClick="btn_Cancel_Click" CausesValidation="false" /></div>
</asp:Content>

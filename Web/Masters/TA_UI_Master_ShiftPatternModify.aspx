<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="TA_UI_Master_ShiftPatternModify.aspx.cs" Inherits="Masters_TA_UI_Master_ShiftPatternModify" MasterPageFile="~/App_Master/TimeCheck.master" %>
<asp:Content ID="Content1" ContentPlaceHolderID="BodyContentPH" runat="server">
    <asp:SiteMapPath ID="site" runat="server" Visible="false" />
    <script type="text/javascript">
        // A day's shift picked here goes to the pattern kept in the session (ShiftPatternServer.aspx),
        // which the save writes back.
        function changeShiftPattern(day, ddlId) {
            var ddl = document.getElementById(ddlId);
            var value = ddl.value == '-Select-' ? '0' : ddl.value;
            var xhr = new XMLHttpRequest();
            xhr.open('GET', 'ShiftPatternServer.aspx?ddlno=' + day + '&newvalue=' + encodeURIComponent(value), false);
            xhr.send();
        }
        // The overlap check of neighbouring days (ShiftPatternRemote.aspx) is not wired here.
        function CheckShift() { }
    </script>
    <h2><asp:Label ID="lbl_HeaderShiftPattern" runat="server" /></h2>
    <p><asp:Label ID="lbl_IndicatesMandatoryFields" runat="server" /></p>
    <asp:HiddenField ID="hdf_ShiftPatternId" runat="server" />
    <table>
        <tr><td><asp:Label ID="lblCompany" runat="server" /></td><td><asp:Label ID="lblCompanyName" runat="server" /></td></tr>
        <tr><td><asp:Label ID="lbl_PatternName" runat="server" /></td><td><asp:Label ID="lblPattern_Name" runat="server" />
            <asp:RequiredFieldValidator ID="RequiredFieldValidator1" runat="server" ControlToValidate="ddl_NoDays" InitialValue="-1" Display="Dynamic" Enabled="false" /></td></tr>
        <tr><td><asp:Label ID="lbl_NumberOfDays" runat="server" /></td>
            <td><asp:Label ID="lblNoDays" runat="server" />
                <asp:DropDownList ID="ddl_NoDays" runat="server" AutoPostBack="true" OnSelectedIndexChanged="ddl_NoDays_SelectedIndexChanged"><asp:ListItem Value="0">-Select-</asp:ListItem><asp:ListItem>1</asp:ListItem><asp:ListItem>2</asp:ListItem><asp:ListItem>3</asp:ListItem><asp:ListItem>4</asp:ListItem><asp:ListItem>5</asp:ListItem><asp:ListItem>6</asp:ListItem><asp:ListItem>7</asp:ListItem><asp:ListItem>8</asp:ListItem><asp:ListItem>9</asp:ListItem><asp:ListItem>10</asp:ListItem><asp:ListItem>11</asp:ListItem><asp:ListItem>12</asp:ListItem><asp:ListItem>13</asp:ListItem><asp:ListItem>14</asp:ListItem><asp:ListItem>15</asp:ListItem><asp:ListItem>16</asp:ListItem><asp:ListItem>17</asp:ListItem><asp:ListItem>18</asp:ListItem><asp:ListItem>19</asp:ListItem><asp:ListItem>20</asp:ListItem><asp:ListItem>21</asp:ListItem><asp:ListItem>22</asp:ListItem><asp:ListItem>23</asp:ListItem><asp:ListItem>24</asp:ListItem><asp:ListItem>25</asp:ListItem><asp:ListItem>26</asp:ListItem><asp:ListItem>27</asp:ListItem><asp:ListItem>28</asp:ListItem><asp:ListItem>29</asp:ListItem><asp:ListItem>30</asp:ListItem><asp:ListItem>31</asp:ListItem></asp:DropDownList>
                <asp:RequiredFieldValidator ID="RequiredFieldValidator2" runat="server" ControlToValidate="ddl_NoDays" InitialValue="0" Display="Dynamic" />
                <asp:LinkButton ID="butSelect" runat="server" OnClick="butSelect_Click" CausesValidation="false" /></td></tr>
    </table>
    <asp:Panel ID="Table1" runat="server" />
    <asp:LinkButton ID="btn_Modify" runat="server" OnClick="btn_Modify_Click" />
    <asp:LinkButton ID="btn_Cancel" runat="server" CausesValidation="false" OnClick="btn_Cancel_Click" />
</asp:Content>

<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="TA_UI_Transactions_SwipesHandlingList.aspx.cs" Inherits="Transactions_TA_UI_Transactions_SwipesHandlingList" MasterPageFile="~/App_Master/TimeCheck.master" %>
<%@ Register Src="~/UserControls/TA_uc_OrgLevel_Filter.ascx" TagPrefix="uc" TagName="OrgLevelFilter" %>
<asp:Content ID="Content1" ContentPlaceHolderID="BodyContentPH" runat="server">
    <script type="text/javascript">
        function MaxLengthh() { }
        function SetAlertMessages() { }
        function SetAlertCheckDate() { }
        // Opens the swipes of the chosen filters (the company is the organisation level picked above).
        function ViewSwipes() {
            function v(id) { var c = document.getElementById(id); return c ? encodeURIComponent(c.value) : ''; }
            var url = 'TA_UI_Transactions_SwipesHandling.aspx?EmpId=' + v('<%= txtEmployeeId.ClientID %>') + '&EmpName=' + v('<%= txtEmployeeName.ClientID %>')
                + '&EmpCategory=' + v('<%= ddlEmpCatagory.ClientID %>') + '&EmpType=' + v('<%= ddlEmpType.ClientID %>')
                + '&FromDate=' + v('<%= txtFromDate.ClientID %>') + '&ToDate=' + v('<%= txtToDate.ClientID %>')
                + '&SwipesType=' + v('<%= ddlSwipesType.ClientID %>') + '&VoidUnVoid=' + v('<%= ddlVoidUnVoid.ClientID %>')
                + '&SwipeCard=' + v('<%= txtSwipeCard.ClientID %>');
            document.getElementById('frmSwipes').src = url; $('#myModal').modal('show');
            return false;
        }
    </script>
    <h3><asp:Label ID="lblDiscrepancyReport" runat="server" /></h3>
    <asp:SiteMapPath ID="site" runat="server" />
    <asp:Label ID="lbl_IndicatesMandatoryFields" runat="server" />
    <asp:HiddenField ID="Hidden1" runat="server" />
    <asp:HiddenField ID="hiddenTime" runat="server" />
    <asp:Label ID="lblFilter" runat="server" />
    <asp:PlaceHolder ID="PlaceHolderDiscrepancy" runat="server"><uc:OrgLevelFilter ID="ucOrgLevelFilter" runat="server" /></asp:PlaceHolder>
    <div id="divEmployeeDetails" runat="server">
        <table>
            <tr><td><asp:Label ID="lblEmployeeName" runat="server" /></td><td><asp:TextBox ID="txtEmployeeName" runat="server" /></td></tr>
            <tr><td><asp:Label ID="lblEmployeeId" runat="server" /></td><td><asp:TextBox ID="txtEmployeeId" runat="server" /></td></tr>
            <tr><td><asp:Label ID="lblEmpSwipe" runat="server" /></td><td><asp:TextBox ID="txtSwipeCard" runat="server" /></td></tr>
            <tr><td><asp:Label ID="lblEmpCategory" runat="server" /></td><td><asp:DropDownList ID="ddlEmpCatagory" runat="server" AppendDataBoundItems="true"><asp:ListItem Value="0" Text="Select" /></asp:DropDownList></td></tr>
            <tr><td><asp:Label ID="lblEmpType" runat="server" /></td><td><asp:DropDownList ID="ddlEmpType" runat="server" AppendDataBoundItems="true"><asp:ListItem Value="0" Text="Select" /></asp:DropDownList></td></tr>
        </table>
    </div>
    <table>
        <tr><td><asp:Label ID="lblTimePeriod" runat="server" /></td><td>
            <asp:Label ID="lblFrom" runat="server" />* <asp:TextBox ID="txtFromDate" runat="server" />
            <asp:RequiredFieldValidator ID="reqFromDate" runat="server" ControlToValidate="txtFromDate" Display="Dynamic" />
            <asp:CustomValidator ID="cus_FromDate" runat="server" ControlToValidate="txtFromDate" OnServerValidate="ValidateFromDate" Display="Dynamic" />
            <asp:Label ID="lblTo" runat="server" />* <asp:TextBox ID="txtToDate" runat="server" />
            <asp:RequiredFieldValidator ID="reqToDate" runat="server" ControlToValidate="txtToDate" Display="Dynamic" />
            <asp:CustomValidator ID="cus_ToDate" runat="server" ControlToValidate="txtToDate" OnServerValidate="ValidateToDate" Display="Dynamic" />
            <asp:CustomValidator ID="cus_ComToDate" runat="server" ControlToValidate="txtToDate" OnServerValidate="CompareDate" Display="Dynamic" /></td></tr>
        <tr><td><asp:Label ID="lblSwipesType" runat="server" /></td><td><asp:DropDownList ID="ddlSwipesType" runat="server">
            <asp:ListItem Value="All" /><asp:ListItem Value="Mapped" /><asp:ListItem Value="UnMapped" /></asp:DropDownList></td></tr>
        <tr><td><asp:Label ID="lblVoidUnVoid" runat="server" /></td><td><asp:DropDownList ID="ddlVoidUnVoid" runat="server">
            <asp:ListItem Value="All" /><asp:ListItem Value="Void" /><asp:ListItem Value="UnVoid" /></asp:DropDownList></td></tr>
    </table>
    <asp:LinkButton ID="btn_View" runat="server" OnClientClick="return ViewSwipes();" />
    <asp:Label ID="lblDataView" runat="server" />
    <div id="myModal" class="modal" style="display:none"><div class="modal-dialog modal-lg"><div class="modal-content"><iframe id="frmSwipes" style="width:100%;height:500px;border:0"></iframe></div></div></div>
</asp:Content>

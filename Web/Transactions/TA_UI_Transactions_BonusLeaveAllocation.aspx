<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="TA_UI_Transactions_BonusLeaveAllocation.aspx.cs" Inherits="Transactions_TA_UI_Transactions_BonusLeaveAllocation" MasterPageFile="~/App_Master/TimeCheck.master" %>
<%@ Register Src="~/UserControls/TA_uc_OrgLevelFilter_Updated.ascx" TagName="OrgLevelFilter" TagPrefix="uc" %>
<asp:Content ID="Content1" ContentPlaceHolderID="BodyContentPH" runat="server">
    <script type="text/javascript">
        function MaxLengthh() { }
        function SetAlertMessages() { }
    </script>
    <h3><asp:Label ID="lblBonusLeave" runat="server" /></h3>
    <asp:SiteMapPath ID="site" runat="server" />
    <asp:Label ID="lblFilter" runat="server" />
    <asp:Label ID="lbl_IndicatesMandatoryFields" runat="server" />
    <uc:OrgLevelFilter ID="TA_uc_OrgLevel_Filter1" runat="server" />
    <table>
        <tr><td><asp:Label ID="lblEmployeeName" runat="server" /></td><td><asp:TextBox ID="txtEmployeeName" runat="server" /></td></tr>
        <tr><td><asp:Label ID="lblEmployeeId" runat="server" /></td><td><asp:TextBox ID="txtEmployeeId" runat="server" /></td></tr>
        <tr><td><asp:Label ID="lblEmpSwipe" runat="server" /></td><td><asp:TextBox ID="txtSwipeCard" runat="server" /></td></tr>
        <tr><td><asp:Label ID="lblEmpCategory" runat="server" /></td><td><asp:DropDownList ID="ddlEmpCatagory" runat="server" AppendDataBoundItems="true"><asp:ListItem Value="0" /></asp:DropDownList></td></tr>
        <tr><td><asp:Label ID="lblEmpType" runat="server" /></td><td><asp:DropDownList ID="ddlEmpType" runat="server" AppendDataBoundItems="true"><asp:ListItem Value="0" /></asp:DropDownList></td></tr>
    </table>
    <asp:LinkButton ID="btn_View" runat="server" OnClick="btn_View_Click" />
    <asp:Label ID="lblLoading" runat="server" Style="display:none" />
    <div id="divEmployeeGrid" runat="server">
        <asp:GridView ID="gvEmpBonusLeave" runat="server" AutoGenerateColumns="false" AllowPaging="true" PageSize="50" AllowSorting="true"
            OnPageIndexChanging="gvEmpBonusLeave_PageIndexChanging" OnPageIndexChanged="gvEmpBonusLeave_PageIndexChanged" OnSorting="gvEmpBonusLeave_Sorting">
            <Columns>
                <asp:TemplateField HeaderText="#"><ItemTemplate><%# Container.DataItemIndex + 1 %></ItemTemplate></asp:TemplateField>
                <asp:TemplateField SortExpression="EmployeeId"><ItemTemplate><asp:Label ID="email_EmployeeId" runat="server" Text='<%# Eval("EmployeeId") %>' /></ItemTemplate></asp:TemplateField>
                <asp:BoundField DataField="EmployeeName" SortExpression="EmployeeName" />
                <asp:BoundField DataField="DepartmentName" SortExpression="DepartmentName" />
                <asp:TemplateField><ItemTemplate><asp:TextBox ID="txt_BonusLeaveQuota" runat="server" Text='<%# Eval("BonusLeaveQuota") %>' /></ItemTemplate></asp:TemplateField>
                <asp:TemplateField><ItemTemplate><asp:Label ID="lbl_BonusLeaveTaken" runat="server" Text='<%# Eval("BonusLeaveTaken") %>' /></ItemTemplate></asp:TemplateField>
                <asp:BoundField DataField="BonusLeaveAvailable" />
            </Columns>
        </asp:GridView>
    </div>
    <asp:LinkButton ID="btn_Save" runat="server" OnClick="btn_Save_Click" />
</asp:Content>

<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="TA_UI_Master_SyncEmployee_Device.aspx.cs" Inherits="Masters_TA_UI_Master_SyncEmployee_Device" MasterPageFile="~/App_Master/TimeCheck.master" %>
<%@ Register Assembly="DevExpress.Web" Namespace="DevExpress.Web" TagPrefix="dx" %>
<asp:Content ID="Content1" ContentPlaceHolderID="BodyContentPH" runat="server">
    <script type="text/javascript">function RestoreAlert() { }</script>
    <h3><asp:Label ID="lbl_TerminalMaster" runat="server" /></h3>
    <asp:SiteMapPath ID="site" runat="server" />
    <asp:HiddenField ID="Hidden1" runat="server" />
    <asp:HiddenField ID="Hidden2" runat="server" />
    <asp:HiddenField ID="hdnSelectRow" runat="server" />
    <asp:HiddenField ID="hdnGetAllid" runat="server" />
    <asp:Label ID="lbl_man" runat="server" />
    <asp:Label ID="lbl_TerminalId" runat="server" />
    <asp:DropDownList ID="ddl_TerminalId" runat="server" />
    <asp:LinkButton ID="btnsync" runat="server" OnClick="btnsync_Click" />
    <dx:ASPxGridView ID="gv_CMITechEmployee" runat="server" KeyFieldName="EmployeeId" OnHtmlRowCreated="gv_CMITechEmployee_HtmlRowCreated">
        <SettingsPager PageSize="1000" />
        <Columns>
            <dx:GridViewDataTextColumn FieldName="EmployeeId" Name="Key" Visible="false" />
            <dx:GridViewDataTextColumn Name="No" Caption="#" />
            <dx:GridViewDataTextColumn FieldName="EmployeeId" Name="EmployeeId">
                <DataItemTemplate>
                    <input type="checkbox" id="chkSelect" runat="server" onclick="document.getElementById('ctl00_BodyContentPH_hdnSelectRow').value='1';" />
                    <asp:Label ID="lblEmployeeId" runat="server" Text='<%# Eval("EmployeeId") %>' />
                </DataItemTemplate>
            </dx:GridViewDataTextColumn>
            <dx:GridViewDataTextColumn FieldName="EmployeeName" Name="EmployeeName">
                <DataItemTemplate><asp:Label ID="lblEmployeeName" runat="server" Text='<%# Eval("EmployeeName") %>' /></DataItemTemplate>
            </dx:GridViewDataTextColumn>
            <dx:GridViewDataTextColumn Name="DOJ">
                <DataItemTemplate><asp:Label ID="TxtDOJ" runat="server" /></DataItemTemplate>
            </dx:GridViewDataTextColumn>
            <dx:GridViewDataTextColumn Name="Designation">
                <DataItemTemplate><asp:DropDownList ID="ddlDesignation" runat="server" /></DataItemTemplate>
            </dx:GridViewDataTextColumn>
            <dx:GridViewDataTextColumn Name="Company">
                <DataItemTemplate><asp:DropDownList ID="ddlCompany" runat="server" /></DataItemTemplate>
            </dx:GridViewDataTextColumn>
        </Columns>
    </dx:ASPxGridView>
    <asp:LinkButton ID="btn_add" runat="server" OnClick="btn_add_Click" />
    <dx:ASPxGridView ID="gv_CMITechExistEmployee" runat="server" KeyFieldName="EmployeeId" OnHtmlRowCreated="gv_CMITechExistEmployee_HtmlRowCreated">
        <SettingsPager PageSize="1000" />
        <Columns>
            <dx:GridViewDataTextColumn FieldName="EmployeeId" />
            <dx:GridViewDataTextColumn FieldName="EmployeeName" />
        </Columns>
    </dx:ASPxGridView>
    <asp:LinkButton ID="btn_Update" runat="server" OnClick="btn_Update_Click" />
    <asp:GridView ID="gv_CMITecholdEmployee" runat="server" AutoGenerateColumns="false" AllowPaging="true" OnPageIndexChanging="gv_CMITecholdEmployee_PageIndexChanging">
        <Columns>
            <asp:BoundField DataField="EmployeeId" />
            <asp:BoundField DataField="EmployeeName" />
            <asp:BoundField DataField="DOJ" />
            <asp:BoundField DataField="Designation" />
            <asp:BoundField DataField="CompanyName" />
        </Columns>
    </asp:GridView>
    <asp:GridView ID="gv_CMITechNewEmployee" runat="server" AutoGenerateColumns="false" AllowPaging="true" OnPageIndexChanging="gv_CMITechNewEmployee_PageIndexChanging" />
</asp:Content>

<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="Organization_CCMailGroup.aspx.cs" Inherits="Organization_Settings_Organization_CCMailGroup" MasterPageFile="~/App_Master/TimeCheck.master" %>
<asp:Content ID="Content1" ContentPlaceHolderID="BodyContentPH" runat="server">
    <asp:SiteMapPath ID="site" runat="server" />
    <h2>CC Mail Groups</h2>
    <asp:DropDownList ID="ddlSearchOption" runat="server">
        <asp:ListItem Value="0">All</asp:ListItem>
        <asp:ListItem Value="1">Company</asp:ListItem>
        <asp:ListItem Value="2">Designation</asp:ListItem>
    </asp:DropDownList>
    <asp:TextBox ID="txtSearch" runat="server" />
    <asp:Button ID="btn_Search" runat="server" Text="Search" OnClick="btn_Search_Click" />
    <asp:Button ID="btn_Clear" runat="server" Text="Clear" OnClick="btn_Clear_Click" />
    <asp:GridView ID="gvCcGroup" runat="server" AutoGenerateColumns="false" DataSourceID="odsCcGroup" EmptyDataText="No CC groups">
        <Columns>
            <asp:TemplateField>
                <ItemTemplate><asp:CheckBox ID="chkSelect" runat="server" /><asp:Label ID="lblCCGroupId" runat="server" Text='<%# Eval("CCGroupId") %>' Visible="false" /></ItemTemplate>
            </asp:TemplateField>
            <asp:TemplateField HeaderText="Company">
                <ItemTemplate><a href='Organization_CCMailGroupModify.aspx?CCGroupId=<%# Eval("CCGroupId") %>'><%# Eval("CompanyName") %></a></ItemTemplate>
            </asp:TemplateField>
            <asp:BoundField HeaderText="Designation" DataField="DesignationName" />
            <asp:BoundField HeaderText="Planned" DataField="Planned" />
            <asp:BoundField HeaderText="Unplanned" DataField="UnPlanned" />
            <asp:BoundField HeaderText="Others" DataField="Others" />
            <asp:BoundField HeaderText="OD approval" DataField="ODApproval" />
        </Columns>
    </asp:GridView>
    <asp:ObjectDataSource ID="odsCcGroup" runat="server" TypeName="CCGroupEventData_Angler" SelectMethod="GetCCGroupList">
        <SelectParameters>
            <asp:ControlParameter Name="searchOption" ControlID="ddlSearchOption" PropertyName="SelectedValue" Type="String" />
            <asp:ControlParameter Name="searchText" ControlID="txtSearch" PropertyName="Text" Type="String" ConvertEmptyStringToNull="false" />
            <asp:SessionParameter Name="userGroupName" SessionField="UserGroupName" Type="String" />
            <asp:SessionParameter Name="levelRights" SessionField="LevelRights" Type="String" ConvertEmptyStringToNull="false" />
        </SelectParameters>
    </asp:ObjectDataSource>
    <asp:Button ID="btn_Add" runat="server" Text="Add" OnClick="btn_Add_Click" />
    <asp:Button ID="btn_Delete" runat="server" Text="Delete" OnClick="btn_Delete_Click" />
    <asp:Button ID="btn_Back" runat="server" Text="Back" OnClick="btn_Back_Click" />
</asp:Content>

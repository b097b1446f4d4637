<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="TA_UI_Master_groupView.aspx.cs" Inherits="Masters_TA_UI_Master_groupView" MasterPageFile="~/App_Master/TimeCheck.master" %>
<asp:Content ID="Content1" ContentPlaceHolderID="BodyContentPH" runat="server">
    <asp:SiteMapPath ID="site" runat="server" Visible="false" />
    <h2><asp:Label ID="lbl_HeaderUserGroups" runat="server" /></h2>
    <asp:LinkButton ID="btn_add" runat="server" OnClick="btn_add_Click" />
    <fieldset><legend><asp:Label ID="lblFilter" runat="server" /></legend>
        <asp:Label ID="lbl_GroupName" runat="server" /> <asp:TextBox ID="txt_GroupName" runat="server" />
        <asp:LinkButton ID="btn_Search" runat="server" OnClick="btn_Search_Click" />
        <asp:LinkButton ID="btn_Clear" runat="server" OnClick="btn_Clear_Click" />
    </fieldset>
    <asp:ObjectDataSource ID="ObjectDataSource1" runat="server" TypeName="userRightsEventData" SelectMethod="SelectUserGroups">
        <SelectParameters>
            <asp:ControlParameter Name="groupName" ControlID="txt_GroupName" PropertyName="Text" Type="String" ConvertEmptyStringToNull="false" />
        </SelectParameters>
    </asp:ObjectDataSource>
    <dx:ASPxGridView ID="grdViewUserGroup" runat="server" KeyFieldName="groupId" OnHtmlRowCreated="grdViewUserGroup_HtmlRowCreated">
        <Columns>
            <dx:GridViewDataTextColumn FieldName="groupName">
                <DataItemTemplate>
                    <a href='TA_UI_Master_groupEdit.aspx?gid=<%# Eval("groupId") %>&amp;IndUsers=<%# Eval("IndividualUsers") %>&amp;hasSpecialRights=<%# Eval("hasSpecialRights") %>&amp;ReportsBasedOn=<%# Eval("ReportsBasedOn") %>&amp;AllowLeaveApprovalPastEntry=<%# Eval("AllowLeaveApprovalPastEntry") %>'><asp:Label ID="lblHId" runat="server" Text='<%# Eval("groupName") %>' /></a>
                </DataItemTemplate>
            </dx:GridViewDataTextColumn>
            <dx:GridViewDataColumn>
                <DataItemTemplate>
                    <a href='TA_UI_Master_LevelRights.aspx?gid=<%# Eval("groupId") %>'><asp:Label ID="lblEditLevel" runat="server" /></a>
                    <asp:Label ID="lblslash" runat="server" Text="/" />
                    <a href='TA_UI_Master_DashboardRights.aspx?gId=<%# Eval("groupId") %>'><asp:Label ID="lblDashboard" runat="server" /></a>
                    <asp:Label ID="lblSep" runat="server" />
                    <a runat="server" href='<%# "TA_UI_Master_usergroups_del.aspx?gid=" + Eval("groupId") %>' onclick="return confirm('Delete?');"><asp:Label ID="lblDele" runat="server" Text="Delete" /></a>
                </DataItemTemplate>
            </dx:GridViewDataColumn>
        </Columns>
    </dx:ASPxGridView>
</asp:Content>

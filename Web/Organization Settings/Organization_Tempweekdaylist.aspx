<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="Organization_Tempweekdaylist.aspx.cs" Inherits="Organization_Settings_Organization_Tempweekdaylist" MasterPageFile="~/App_Master/TimeCheck.master" %>
<%@ Register Src="~/UserControls/TA_uc_OrganizationLevels.ascx" TagName="OrgLevels" TagPrefix="uc" %>
<asp:Content ID="Content1" ContentPlaceHolderID="BodyContentPH" runat="server">
    <script type="text/javascript">
        // Texts of the restore, delete and date alerts, set by the page on every load.
        var tempWeekdayAlerts = [], dateAlerts = [];
        function RestoreAlert() { tempWeekdayAlerts = arguments; }
        function SetAlertCheckDate() { dateAlerts = arguments; }
        function Loaddropdown() { }
        // Puts the ids of the ticked rows into hdnSelectRow before a delete or restore.
        function SelectedRows() {
            var ids = [], boxes = document.querySelectorAll('input.chkSelect');
            for (var i = 0; i < boxes.length; i++) if (boxes[i].checked && !boxes[i].disabled) ids.push(boxes[i].value);
            document.getElementById('<%= hdnSelectRow.ClientID %>').value = ids.join(',');
            if (ids.length == 0) { alert(tempWeekdayAlerts[3]); return false; }
            return confirm(tempWeekdayAlerts[1]);
        }
    </script>
    <asp:SiteMapPath ID="site" runat="server" Visible="false" />
    <h3><asp:Label ID="lbl_Header" runat="server" /></h3>
    <asp:HiddenField ID="hdnSelectRow" runat="server" />
    <asp:HiddenField ID="hdnDeletedData" runat="server" />
    <asp:HiddenField ID="Hidden1" runat="server" />
    <div>
        <asp:Label ID="lblFilter" runat="server" />
        <uc:OrgLevels ID="ucOrganizationLevel" runat="server" />
        <asp:Label ID="lblStartDate" runat="server" /> <asp:TextBox ID="txtStartDate" runat="server" />
        <asp:Label ID="lblEndDate" runat="server" /> <asp:TextBox ID="txtEndDate" runat="server" />
        <asp:LinkButton ID="btn_Search" runat="server" OnClick="btn_Search_Click" />
        <asp:LinkButton ID="btn_Clear" runat="server" OnClick="btn_Clear_Click" />
    </div>
    <div>
        <asp:LinkButton ID="btn_add" runat="server" OnClick="btn_add_Click" />
        <asp:LinkButton ID="btn_Delete" runat="server" OnClick="btn_Delete_Click" OnClientClick="return SelectedRows();" />
        <asp:LinkButton ID="btn_PermanentDelete" runat="server" OnClick="btn_PermanentDelete_Click" OnClientClick="return SelectedRows();" />
        <asp:LinkButton ID="btn_Restore" runat="server" OnClick="btn_Restore_Click" OnClientClick="return SelectedRows();" />
    </div>
    <asp:ObjectDataSource ID="ObjectDataSource1" runat="server" TypeName="TempWeekdayEvendata" SelectMethod="SelectTempweekday">
        <SelectParameters>
            <asp:SessionParameter Name="userGroupName" SessionField="UserGroupName" Type="String" />
            <asp:SessionParameter Name="parentLevelId" SessionField="parentLevelId" Type="Int16" DefaultValue="0" />
            <asp:SessionParameter Name="startDate" SessionField="strStartDate" Type="String" DefaultValue="" ConvertEmptyStringToNull="false" />
            <asp:SessionParameter Name="endDate" SessionField="strEndDate" Type="String" DefaultValue="" ConvertEmptyStringToNull="false" />
        </SelectParameters>
    </asp:ObjectDataSource>
    <dx:ASPxGridView ID="grv_TempWeekDay" runat="server" DataSourceID="ObjectDataSource1" KeyFieldName="tempWeekday_Id" OnHtmlRowCreated="grv_TempWeekDay_HtmlRowCreated">
        <Columns>
            <dx:GridViewDataTextColumn FieldName="tempWeekday_Id" Caption="Id" />
            <dx:GridViewDataTextColumn Caption="" FieldName="tempWeekday_Id">
                <DataItemTemplate><input type="checkbox" id="chkSelect" runat="server" class="chkSelect" value='<%# Eval("tempWeekday_Id") %>' /></DataItemTemplate>
            </dx:GridViewDataTextColumn>
            <dx:GridViewDataTextColumn FieldName="TemporaryFromDate">
                <DataItemTemplate><asp:Label ID="lblTemporaryFromDate" runat="server" Text='<%# Eval("TemporaryFromDate") %>' /></DataItemTemplate>
            </dx:GridViewDataTextColumn>
            <dx:GridViewDataTextColumn FieldName="TemporaryToDate" />
            <dx:GridViewDataTextColumn FieldName="ClosingTime">
                <DataItemTemplate><asp:Label ID="lblclosingtime" runat="server" Text='<%# Eval("ClosingTime") %>' /></DataItemTemplate>
            </dx:GridViewDataTextColumn>
            <dx:GridViewDataTextColumn FieldName="Reason" />
            <dx:GridViewDataTextColumn FieldName="IsDeleted">
                <DataItemTemplate><asp:Label ID="lblIsDeleted" runat="server" Text='<%# Eval("IsDeleted") %>' /></DataItemTemplate>
            </dx:GridViewDataTextColumn>
        </Columns>
    </dx:ASPxGridView>
</asp:Content>

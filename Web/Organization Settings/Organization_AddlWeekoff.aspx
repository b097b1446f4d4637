<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="Organization_AddlWeekoff.aspx.cs" Inherits="Organization_Settings_Organization_AddlWeekoff" MasterPageFile="~/App_Master/TimeCheck.master" %>
<asp:Content ID="Content1" ContentPlaceHolderID="BodyContentPH" runat="server">
    <script type="text/javascript">
        // Texts of the restore and delete alerts, set by the page on every load.
        var weekOffAlerts = [];
        function RestoreAlert() { weekOffAlerts = arguments; }
        // Puts the ids of the ticked rows into hdnSelectRow before a delete or restore.
        function SelectedRows() {
            var ids = [], boxes = document.querySelectorAll('input.chkSelect');
            for (var i = 0; i < boxes.length; i++) if (boxes[i].checked) ids.push(boxes[i].value);
            document.getElementById('<%= hdnSelectRow.ClientID %>').value = ids.join(',');
            if (ids.length == 0) { alert(weekOffAlerts[3]); return false; }
            return confirm(weekOffAlerts[1]);
        }
    </script>
    <asp:SiteMapPath ID="site" runat="server" Visible="false" />
    <h3><asp:Label ID="lbl_Header" runat="server" /></h3>
    <asp:HiddenField ID="hdnSelectRow" runat="server" />
    <asp:HiddenField ID="hdnDeletedData" runat="server" />
    <div>
        <asp:Label ID="lblFilter" runat="server" />
        <asp:Label ID="lbl_Weekof" runat="server" />
        <asp:DropDownList ID="ddl_Day" runat="server"><asp:ListItem Value="All" /><asp:ListItem Value="Sunday" /><asp:ListItem Value="Monday" /><asp:ListItem Value="Tuesday" /><asp:ListItem Value="Wednesday" /><asp:ListItem Value="Thursday" /><asp:ListItem Value="Friday" /><asp:ListItem Value="Saturday" /></asp:DropDownList>
        <asp:Label ID="lbl_selectedweek" runat="server" />
        <asp:DropDownList ID="ddl_Week" runat="server"><asp:ListItem Value="All" /><asp:ListItem Value="First Week" /><asp:ListItem Value="Second Week" /><asp:ListItem Value="Third Week" /><asp:ListItem Value="Fourth Week" /><asp:ListItem Value="Fifth Week" /></asp:DropDownList>
        <asp:LinkButton ID="btn_Search" runat="server" OnClick="btn_Search_Click" />
        <asp:LinkButton ID="btn_Clear" runat="server" OnClick="btn_Clear_Click" />
    </div>
    <div>
        <asp:LinkButton ID="btn_add" runat="server" OnClick="btn_add_Click" />
        <asp:LinkButton ID="btn_Delete" runat="server" OnClick="btn_Delete_Click" OnClientClick="return SelectedRows();" />
        <asp:LinkButton ID="btn_PermanentDelete" runat="server" OnClick="btn_PermanentDelete_Click" OnClientClick="return SelectedRows();" />
        <asp:LinkButton ID="btn_Restore" runat="server" OnClick="btn_Restore_Click" OnClientClick="return SelectedRows();" />
    </div>
    <asp:ObjectDataSource ID="ObjectDataSource1" runat="server" TypeName="AddlWeekOffEventData" SelectMethod="Select_AddlWeekoffdetails">
        <SelectParameters>
            <asp:SessionParameter Name="userGroupName" SessionField="UserGroupName" Type="String" />
            <asp:SessionParameter Name="parentLevelId" SessionField="parentLevelId" Type="Int32" DefaultValue="0" />
            <asp:ControlParameter Name="day" ControlID="ddl_Day" PropertyName="SelectedValue" Type="String" />
            <asp:ControlParameter Name="week" ControlID="ddl_Week" PropertyName="SelectedValue" Type="String" />
        </SelectParameters>
    </asp:ObjectDataSource>
    <dx:ASPxGridView ID="grv_Addl_Weekoff" runat="server" KeyFieldName="Addl_WeeklyOff_Id" OnHtmlRowCreated="grv_Addl_Weekoff_HtmlRowCreated">
        <Columns>
            <dx:GridViewDataTextColumn Caption="" FieldName="Addl_WeeklyOff_Id">
                <DataItemTemplate><input type="checkbox" class="chkSelect" value='<%# Eval("Addl_WeeklyOff_Id") %>' /></DataItemTemplate>
            </dx:GridViewDataTextColumn>
            <dx:GridViewDataTextColumn FieldName="LevelName" />
            <dx:GridViewDataTextColumn FieldName="DayWeek">
                <DataItemTemplate><asp:Label ID="lblRegionname" runat="server" Text='<%# Eval("DayWeek") %>' /></DataItemTemplate>
            </dx:GridViewDataTextColumn>
            <dx:GridViewDataTextColumn FieldName="IsDeleted">
                <DataItemTemplate><asp:Label ID="lblIsDeleted" runat="server" Text='<%# Eval("IsDeleted") %>' /></DataItemTemplate>
            </dx:GridViewDataTextColumn>
            <dx:GridViewDataTextColumn Caption="View">
                <DataItemTemplate><a href='Organization_AddlWeekoffView.aspx?AddlWeekoff_Id=<%# Eval("Addl_WeeklyOff_Id") %>'>View</a></DataItemTemplate>
            </dx:GridViewDataTextColumn>
        </Columns>
    </dx:ASPxGridView>
</asp:Content>

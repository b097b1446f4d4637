<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="TA_UI_Master_ShiftDetails.aspx.cs" Inherits="Masters_TA_UI_MasterShiftDetails" MasterPageFile="~/App_Master/TimeCheck.master" %>
<asp:Content ID="Content1" ContentPlaceHolderID="BodyContentPH" runat="server">
    <script type="text/javascript">
        // Texts of the restore and delete alerts, set by the page on first load.
        var shiftListAlerts = [];
        function RestoreAlert() { shiftListAlerts = arguments; }
        // Puts the ids of the ticked rows into hdnSelectRow before a delete or restore.
        function SelectedRows() {
            var ids = [], boxes = document.querySelectorAll('input.chkSelect');
            for (var i = 0; i < boxes.length; i++) if (boxes[i].checked && !boxes[i].disabled) ids.push(boxes[i].value);
            document.getElementById('<%= hdnSelectRow.ClientID %>').value = ids.join(',');
            if (ids.length == 0) { alert(shiftListAlerts[3] || 'Select data'); return false; }
            return confirm('Are you sure?');
        }
    </script>
    <asp:SiteMapPath ID="site" runat="server" Visible="false" />
    <h3><asp:Label ID="lbl_HeaderShift" runat="server" /></h3>
    <asp:HiddenField ID="hdnSelectRow" runat="server" />
    <asp:HiddenField ID="hdnDeletedData" runat="server" />
    <asp:ObjectDataSource ID="odsCompany" runat="server" TypeName="ShiftEvenData" SelectMethod="SelectCompany">
        <SelectParameters>
            <asp:SessionParameter Name="userGroupName" SessionField="UserGroupName" Type="String" />
            <asp:SessionParameter Name="levelRights" SessionField="LevelRights" Type="String" />
            <asp:Parameter Name="companyId" DefaultValue="0" Type="Int32" />
        </SelectParameters>
    </asp:ObjectDataSource>
    <div>
        <asp:DropDownList ID="ddlCompany" runat="server" AutoPostBack="true" DataSourceID="odsCompany" DataTextField="CompanyName" DataValueField="CompanyId" AppendDataBoundItems="true" OnSelectedIndexChanged="ddlCompany_SelectedIndexChanged">
            <asp:ListItem Text="-Select-" Value="-1" />
        </asp:DropDownList>
        <asp:DropDownList ID="ddlShift" runat="server" AutoPostBack="true" OnSelectedIndexChanged="ddlShift_SelectedIndexChanged">
            <asp:ListItem Text="-Select-" Value="0" />
        </asp:DropDownList>
        <asp:TextBox ID="txtSearchShort" runat="server" />
        <asp:Button ID="btnSearch" runat="server" Text="Search" OnClick="btnSearch_Click" />
        <asp:Button ID="btn_Clear" runat="server" Text="Clear" OnClick="btn_Clear_Click" />
    </div>
    <div>
        <asp:LinkButton ID="btn_Add" runat="server" OnClick="btn_Add_Click" />
        <asp:LinkButton ID="btn_Delete" runat="server" OnClick="btn_Delete_Click" OnClientClick="return SelectedRows();" />
        <asp:LinkButton ID="btn_PermanentDelete" runat="server" OnClick="btn_PermanentDelete_Click" OnClientClick="return SelectedRows();" />
        <asp:LinkButton ID="btn_Restore" runat="server" OnClick="btn_Restore_Click" OnClientClick="return SelectedRows();" />
        <asp:LinkButton ID="btnExcel" runat="server" Text="Excel" CommandName="excel" OnClick="btnExport_Click" />
        <asp:LinkButton ID="btnPdf" runat="server" Text="PDF" CommandName="pdf" OnClick="btnExport_Click" />
        <asp:LinkButton ID="btnCsv" runat="server" Text="CSV" CommandName="csv" OnClick="btnExport_Click" />
        <asp:Label ID="lblDataView" runat="server" />
    </div>
    <asp:ObjectDataSource ID="ObjectDataSource1" runat="server" TypeName="ShiftEvenData" SelectMethod="SearchShift">
        <SelectParameters>
            <asp:Parameter Name="ShiftId" DefaultValue="0" Type="Int32" />
            <asp:Parameter Name="CompId" DefaultValue="0" Type="Int32" />
        </SelectParameters>
    </asp:ObjectDataSource>
        <dx:ASPxGridView ID="GridView1" runat="server" DataSourceID="ObjectDataSource1" KeyFieldName="Shift_Id" OnHtmlRowCreated="GridView1_HtmlRowCreated">
            <SettingsText EmptyDataRow="" />
            <Columns>
            <dx:GridViewDataTextColumn Caption="" FieldName="Shift_Id">
                <DataItemTemplate><input type="checkbox" id="chkSelect" runat="server" class="chkSelect" value='<%# Eval("Shift_Id") %>' /></DataItemTemplate>
            </dx:GridViewDataTextColumn>
            <dx:GridViewDataTextColumn FieldName="CompanyName" Caption="Company" />
            <dx:GridViewDataTextColumn FieldName="Shift_Name" Caption="Shift Name">
                <DataItemTemplate><asp:Label ID="lbl_ShiftName" runat="server" Text='<%# Eval("Shift_Name") %>' /></DataItemTemplate>
            </dx:GridViewDataTextColumn>
            <dx:GridViewDataTextColumn FieldName="shiftstart" Caption="Shift Time" />
            <dx:GridViewDataTextColumn FieldName="Shift_ShortName" Caption="Short Name">
                <DataItemTemplate><asp:Label ID="lblShortName" runat="server" Text='<%# Eval("Shift_ShortName") %>' /></DataItemTemplate>
            </dx:GridViewDataTextColumn>
            <dx:GridViewDataTextColumn FieldName="ShiftType" Caption="Shift Type" />
            <dx:GridViewDataTextColumn FieldName="Shift24Hrs" Caption="24 Hrs Shift" />
            <dx:GridViewDataTextColumn Caption="View">
                <DataItemTemplate><asp:HyperLink ID="lnkView" runat="server" Text="View" NavigateUrl='<%# "TA_UI_Master_ShiftView.aspx?ShiftId=" + Eval("Shift_Id") %>' /></DataItemTemplate>
            </dx:GridViewDataTextColumn>
            <dx:GridViewDataTextColumn Caption="Edit">
                <DataItemTemplate><asp:LinkButton ID="btnEdit" runat="server" Text="Edit" CommandName='<%# Eval("Shift_Id") %>' OnClick="EditLinkButton_Click" /></DataItemTemplate>
            </dx:GridViewDataTextColumn>
            <dx:GridViewDataTextColumn Caption="Delete">
                <DataItemTemplate><asp:LinkButton ID="btnDelete" runat="server" Text="Delete" CommandName='<%# Eval("Shift_Id") %>' OnClick="btn_delete_Click_1" OnClientClick="return confirm('Are you sure to delete?');" /></DataItemTemplate>
            </dx:GridViewDataTextColumn>
            <dx:GridViewDataTextColumn FieldName="Shift_GraceInTime" Caption="Shift_GraceInTime" />
            <dx:GridViewDataTextColumn FieldName="Shift_GraceOutTime" Caption="Shift_GraceOutTime" />
            <dx:GridViewDataTextColumn FieldName="Shift_MinTimeOT" Caption="Shift_MinTimeOT" />
            <dx:GridViewDataTextColumn FieldName="Shift_MaxTimeOT" Caption="Shift_MaxTimeOT" />
            <dx:GridViewDataTextColumn FieldName="Shift_WorkingDay_OverTime" Caption="Shift_WorkingDay_OverTime" />
            <dx:GridViewDataTextColumn FieldName="Shift_FirstHalf_StartTime" Caption="Shift_FirstHalf_StartTime" />
            <dx:GridViewDataTextColumn FieldName="Shift_FirstHalf_EndTime" Caption="Shift_FirstHalf_EndTime" />
            <dx:GridViewDataTextColumn FieldName="Shift_SecondHalf_StartTime" Caption="Shift_SecondHalf_StartTime" />
            <dx:GridViewDataTextColumn FieldName="Shift_SecondHalf_EndTime" Caption="Shift_SecondHalf_EndTime" />
            <dx:GridViewDataTextColumn FieldName="Shift_BreakStartTime1" Caption="Shift_BreakStartTime1" />
            <dx:GridViewDataTextColumn FieldName="Shift_BreakEndTime1" Caption="Shift_BreakEndTime1" />
            <dx:GridViewDataTextColumn FieldName="Shift_BreakStartTime2" Caption="Shift_BreakStartTime2" />
            <dx:GridViewDataTextColumn FieldName="Shift_BreakEndTime2" Caption="Shift_BreakEndTime2" />
            <dx:GridViewDataTextColumn FieldName="Shift_BreakStartTime3" Caption="Shift_BreakStartTime3" />
            <dx:GridViewDataTextColumn FieldName="Shift_BreakEndTime3" Caption="Shift_BreakEndTime3" />
            <dx:GridViewDataTextColumn FieldName="DefaultShift" Caption="DefaultShift" />
            <dx:GridViewDataTextColumn FieldName="CreatedDate" Caption="CreatedDate" />
            <dx:GridViewDataTextColumn FieldName="ModifiedDate" Caption="ModifiedDate" />
            <dx:GridViewDataTextColumn FieldName="IsDeleted" Caption="Deleted">
                <DataItemTemplate><asp:Label ID="lblIsDeleted" runat="server" Text='<%# Eval("IsDeleted") %>' /></DataItemTemplate>
            </dx:GridViewDataTextColumn>
            </Columns>
        </dx:ASPxGridView>
    <dx:ASPxGridViewExporter ID="ASPxGridViewExporter1" runat="server" GridViewID="GridView1" />
    <%-- Search results: the shifts of the chosen company (and shift), and those whose short name
         holds the search text. Each stays empty until its criteria are given. --%>
    <asp:ObjectDataSource ID="ObjectDataSource2" runat="server" TypeName="ShiftEvenData" SelectMethod="SearchShift">
        <SelectParameters>
            <asp:ControlParameter Name="ShiftId" ControlID="ddlShift" PropertyName="SelectedValue" DefaultValue="0" Type="Int32" />
            <asp:ControlParameter Name="CompId" ControlID="ddlCompany" PropertyName="SelectedValue" DefaultValue="-1" Type="Int32" />
        </SelectParameters>
    </asp:ObjectDataSource>
        <dx:ASPxGridView ID="GridView2" runat="server" DataSourceID="ObjectDataSource2" KeyFieldName="Shift_Id">
            <SettingsText EmptyDataRow="" />
            <Columns>
            <dx:GridViewDataTextColumn FieldName="CompanyName" Caption="Company" />
            <dx:GridViewDataTextColumn FieldName="Shift_Name" Caption="Shift Name">
                <DataItemTemplate><asp:Label ID="lbl_ShiftName" runat="server" Text='<%# Eval("Shift_Name") %>' /></DataItemTemplate>
            </dx:GridViewDataTextColumn>
            <dx:GridViewDataTextColumn FieldName="shiftstart" Caption="Shift Time" />
            <dx:GridViewDataTextColumn FieldName="Shift_ShortName" Caption="Short Name">
                <DataItemTemplate><asp:Label ID="lblShortName" runat="server" Text='<%# Eval("Shift_ShortName") %>' /></DataItemTemplate>
            </dx:GridViewDataTextColumn>
            <dx:GridViewDataTextColumn FieldName="ShiftType" Caption="Shift Type" />
            <dx:GridViewDataTextColumn FieldName="Shift24Hrs" Caption="24 Hrs Shift" />
            <dx:GridViewDataTextColumn Caption="View">
                <DataItemTemplate><asp:HyperLink ID="lnkView" runat="server" Text="View" NavigateUrl='<%# "TA_UI_Master_ShiftView.aspx?ShiftId=" + Eval("Shift_Id") %>' /></DataItemTemplate>
            </dx:GridViewDataTextColumn>
            <dx:GridViewDataTextColumn Caption="Edit">
                <DataItemTemplate><asp:LinkButton ID="btnEdit" runat="server" Text="Edit" CommandName='<%# Eval("Shift_Id") %>' OnClick="EditLinkButton_Click" /></DataItemTemplate>
            </dx:GridViewDataTextColumn>
            </Columns>
        </dx:ASPxGridView>
    <asp:ObjectDataSource ID="ObjectDataSource3" runat="server" TypeName="ShiftEvenData" SelectMethod="SearchShiftByShortName">
        <SelectParameters>
            <asp:ControlParameter Name="ShiftShortname" ControlID="txtSearchShort" PropertyName="Text" Type="String" />
            <asp:ControlParameter Name="CompId" ControlID="ddlCompany" PropertyName="SelectedValue" DefaultValue="0" Type="Int32" />
        </SelectParameters>
    </asp:ObjectDataSource>
        <dx:ASPxGridView ID="GridView3" runat="server" DataSourceID="ObjectDataSource3" KeyFieldName="Shift_Id">
            <SettingsText EmptyDataRow="" />
            <Columns>
            <dx:GridViewDataTextColumn FieldName="CompanyName" Caption="Company" />
            <dx:GridViewDataTextColumn FieldName="Shift_Name" Caption="Shift Name">
                <DataItemTemplate><asp:Label ID="lbl_ShiftName" runat="server" Text='<%# Eval("Shift_Name") %>' /></DataItemTemplate>
            </dx:GridViewDataTextColumn>
            <dx:GridViewDataTextColumn FieldName="shiftstart" Caption="Shift Time" />
            <dx:GridViewDataTextColumn FieldName="Shift_ShortName" Caption="Short Name">
                <DataItemTemplate><asp:Label ID="lblShortName" runat="server" Text='<%# Eval("Shift_ShortName") %>' /></DataItemTemplate>
            </dx:GridViewDataTextColumn>
            <dx:GridViewDataTextColumn FieldName="ShiftType" Caption="Shift Type" />
            <dx:GridViewDataTextColumn FieldName="Shift24Hrs" Caption="24 Hrs Shift" />
            <dx:GridViewDataTextColumn Caption="View">
                <DataItemTemplate><asp:HyperLink ID="lnkView" runat="server" Text="View" NavigateUrl='<%# "TA_UI_Master_ShiftView.aspx?ShiftId=" + Eval("Shift_Id") %>' /></DataItemTemplate>
            </dx:GridViewDataTextColumn>
            <dx:GridViewDataTextColumn Caption="Edit">
                <DataItemTemplate><asp:LinkButton ID="btnEdit" runat="server" Text="Edit" CommandName='<%# Eval("Shift_Id") %>' OnClick="EditLinkButton_Click" /></DataItemTemplate>
            </dx:GridViewDataTextColumn>
            </Columns>
        </dx:ASPxGridView>
</asp:Content>

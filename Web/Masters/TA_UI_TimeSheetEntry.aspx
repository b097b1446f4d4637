<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="TA_UI_TimeSheetEntry.aspx.cs" Inherits="Masters_TA_UI_TimeSheetEntry" MasterPageFile="~/App_Master/TimeCheck.master" %>
<asp:Content ID="Content1" ContentPlaceHolderID="BodyContentPH" runat="server">
    <script type="text/javascript">
        function DynamicDatePickerForTime() { return true; }
    </script>
    <asp:SiteMapPath ID="site" runat="server" />
    <asp:HiddenField ID="hiddenTime" runat="server" />
    <asp:HiddenField ID="hdnShiftDateFormat" runat="server" />
    <asp:Label ID="lblShiftDate" runat="server" Text="Date" /> <asp:TextBox ID="txtShiftDate" runat="server" />
    <asp:GridView ID="gvTaskEntry" runat="server" AutoGenerateColumns="false" ShowFooter="true"
        OnRowCommand="gvTaskEntry_RowCommand" OnRowDeleting="gvTaskEntry_RowDeleting" OnRowUpdating="gvTaskEntry_RowUpdating"
        OnRowDataBound="gvTaskEntry_RowDataBound" OnRowCancelingEdit="gvTaskEntry_RowCancelingEdit" OnRowEditing="gvTaskEntry_RowEditing">
        <Columns>
            <asp:TemplateField HeaderText="Project">
                <ItemTemplate><asp:Label ID="lblProjectTaskID" runat="server" Text='<%# Eval("ProjectTaskID") %>' Visible="false" /><asp:Label ID="lblProjectName" runat="server" Text='<%# Eval("Project_Name") %>' /></ItemTemplate>
                <EditItemTemplate><asp:DropDownList ID="ddlProjectNameEdit" runat="server" /></EditItemTemplate>
                <FooterTemplate><asp:DropDownList ID="ddlProjectNameAdd" runat="server" AutoPostBack="true" OnSelectedIndexChanged="ddlProjectNameAdd_SelectedIndexChanged" /></FooterTemplate>
            </asp:TemplateField>
            <asp:TemplateField HeaderText="Task">
                <ItemTemplate><asp:Label ID="lblTaskName" runat="server" Text='<%# Eval("TaskName") %>' /></ItemTemplate>
                <EditItemTemplate><asp:Label ID="lblTaskID" runat="server" Text='<%# Eval("TaskID") %>' Visible="false" /><asp:DropDownList ID="ddlTaskListEdit" runat="server" /></EditItemTemplate>
                <FooterTemplate><asp:DropDownList ID="ddlTaskListAdd" runat="server" AutoPostBack="true" OnSelectedIndexChanged="ddlTaskListAdd_SelectedIndexChanged" /></FooterTemplate>
            </asp:TemplateField>
            <asp:TemplateField HeaderText="Task Hours">
                <ItemTemplate><asp:Label ID="lbldefinedHours" runat="server" Text='<%# Eval("TaskHours") %>' /></ItemTemplate>
                <EditItemTemplate><asp:Label ID="lbldefinedHoursEdit" runat="server" Text='<%# Eval("TaskHours") %>' /></EditItemTemplate>
                <FooterTemplate><asp:Label ID="lbldefinedHoursAdd" runat="server" /></FooterTemplate>
            </asp:TemplateField>
            <asp:TemplateField HeaderText="Description">
                <ItemTemplate><asp:Label ID="lblTaskDesc" runat="server" Text='<%# Eval("TaskDescription") %>' /></ItemTemplate>
                <EditItemTemplate><asp:TextBox ID="txtedit_TaskDesc" runat="server" Text='<%# Eval("TaskDescription") %>' /></EditItemTemplate>
                <FooterTemplate><asp:TextBox ID="txtadd_TaskDesc" runat="server" /></FooterTemplate>
            </asp:TemplateField>
            <asp:TemplateField HeaderText="Spent Hours">
                <ItemTemplate><asp:Label ID="lblSpentHours" runat="server" Text='<%# Eval("SpentHours") %>' /></ItemTemplate>
                <EditItemTemplate><asp:TextBox ID="txtEditSpentHours" runat="server" Text='<%# Eval("SpentHours") %>' /></EditItemTemplate>
                <FooterTemplate><asp:TextBox ID="txtaddSpentHours" runat="server" /></FooterTemplate>
            </asp:TemplateField>
            <asp:TemplateField>
                <ItemTemplate>
                    <asp:LinkButton ID="imgbtnEdit" runat="server" CommandName="Edit" Text="Edit" />
                    <asp:LinkButton ID="imgbtnDelete" runat="server" CommandName="Delete" Text="Delete" />
                </ItemTemplate>
                <EditItemTemplate>
                    <asp:LinkButton ID="imgbtnUpdate" runat="server" CommandName="Update" Text="Update" />
                    <asp:LinkButton ID="imgbtnCancel" runat="server" CommandName="Cancel" Text="Cancel" />
                </EditItemTemplate>
                <FooterTemplate><asp:LinkButton ID="lbtnAdd" runat="server" CommandName="ADD" Text="Add" /></FooterTemplate>
            </asp:TemplateField>
        </Columns>
    </asp:GridView>
    <asp:LinkButton ID="btn_add" runat="server" Text="Submit" OnClick="btn_add_Click" />
    <asp:LinkButton ID="btnReset" runat="server" Text="Reset" OnClick="btnReset_Click" />
</asp:Content>

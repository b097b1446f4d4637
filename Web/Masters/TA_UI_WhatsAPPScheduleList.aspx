<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="TA_UI_WhatsAPPScheduleList.aspx.cs" Inherits="Masters_TA_UI_WhatsAPPScheduleList" MasterPageFile="~/App_Master/TimeCheck.master" %>
<%@ Register Assembly="DevExpress.Web" Namespace="DevExpress.Web" TagPrefix="dx" %>
<asp:Content ID="Content1" ContentPlaceHolderID="BodyContentPH" runat="server">
    <script type="text/javascript">
        function MaxLengthh() { }
        function SelectRow(c) {
            var h = document.getElementById('<%= hdnSelectRow.ClientID %>');
            var ids = h.value ? h.value.split(',') : [];
            ids = ids.filter(function (v) { return v != c.value; });
            if (c.checked) ids.push(c.value);
            h.value = ids.join(',');
        }
    </script>
    <h3><asp:Label ID="lbl_HeaderTemplate" runat="server" /></h3>
    <asp:SiteMapPath ID="site" runat="server" />
    <asp:HiddenField ID="hdnSelectRow" runat="server" />
    <asp:HiddenField ID="hdnGetAllid" runat="server" />
    <asp:HiddenField ID="hdnDisabledData" runat="server" />
    <asp:HiddenField ID="hdnEnabledData" runat="server" />
    <dx:ASPxGridView ID="gvEmailSchedule" runat="server" DataSourceID="ObjectDataSource1" KeyFieldName="WhatsAppScheduleID"
        OnHtmlRowPrepared="gvEmailSchedule_HtmlRowPrepared" OnHtmlDataCellPrepared="gvEmailSchedule_HtmlDataCellPrepared">
        <Columns>
            <dx:GridViewDataTextColumn FieldName="WhatsAppScheduleID" Caption=" ">
                <DataItemTemplate><input type="checkbox" value='<%# Eval("WhatsAppScheduleID") %>' onclick="SelectRow(this)" /></DataItemTemplate>
            </dx:GridViewDataTextColumn>
            <dx:GridViewDataTextColumn FieldName="ScheduleName" />
            <dx:GridViewDataTextColumn FieldName="ReportName" />
            <dx:GridViewDataTextColumn FieldName="Frequency" />
            <dx:GridViewDataTextColumn FieldName="CreatedBy" />
            <dx:GridViewDataTextColumn FieldName="Status">
                <DataItemTemplate><asp:Label ID="lblStatus" runat="server" Text='<%# Eval("Status") %>' /></DataItemTemplate>
            </dx:GridViewDataTextColumn>
            <dx:GridViewDataTextColumn FieldName="WhatsAppScheduleID" Caption="Preview">
                <DataItemTemplate><asp:LinkButton ID="lbPreview" runat="server" Text="Preview" OnClick="lbPreview_Click" /></DataItemTemplate>
            </dx:GridViewDataTextColumn>
        </Columns>
    </dx:ASPxGridView>
    <asp:ObjectDataSource ID="ObjectDataSource1" runat="server" TypeName="EmailConfiguration" SelectMethod="SelectWhatsAppScheduleDetails" />
    <asp:LinkButton ID="btn_add" runat="server" OnClick="btn_add_Click" />
    <asp:LinkButton ID="btnEnable" runat="server" OnClick="btnEnable_Click" />
    <asp:LinkButton ID="btnDisable" runat="server" OnClick="btnDisable_Click" />
    <asp:LinkButton ID="btn_Delete" runat="server" OnClick="btn_Delete_Click" OnClientClick="return confirm('Delete?');" />
    <asp:Button ID="btnBack" runat="server" OnClick="btnBack_Click" />
</asp:Content>

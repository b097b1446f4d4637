<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="TA_UI_Master_Terminal.aspx.cs" Inherits="Masters_TA_UI_Master_Terminal" MasterPageFile="~/App_Master/TimeCheck.master" %>
<%@ Register Assembly="DevExpress.Web" Namespace="DevExpress.Web" TagPrefix="dx" %>
<asp:Content ID="Content1" ContentPlaceHolderID="BodyContentPH" runat="server">
    <script type="text/javascript">
        function ShowPopup() { document.getElementById('divDevicePopup').style.display = 'block'; }
        function RestoreAlert() { }
        function ViewTerminal(id) {
            var f = document.getElementById('<%= iframePopup.ClientID %>');
            f.src = 'TA_UI_Master_TerminalView.aspx?Terminal_Id=' + id; f.style.display = 'block';
        }
    </script>
    <h3><asp:Label ID="lbl_TerminalMaster" runat="server" /></h3>
    <asp:SiteMapPath ID="site" runat="server" />
    <asp:Label ID="lblDataView" runat="server" />
    <iframe id="iframePopup" runat="server" style="display:none;width:100%;height:400px"></iframe>
    <div id="divDevicePopup" style="display:none">
        <asp:Label ID="lblDeviceList" runat="server" />
        <div id="divNoOfTer" runat="server"><asp:Label ID="lblNoOfTerminal" runat="server" /></div>
        <asp:GridView ID="gvDeviceList" runat="server" AutoGenerateColumns="false" AllowPaging="true" PageSize="10" OnPageIndexChanging="gvDeviceList_PageIndexChanging">
            <Columns>
                <asp:TemplateField>
                    <ItemTemplate>
                        <asp:CheckBox ID="chkSelected" runat="server" />
                        <asp:Label ID="lblReaderId" runat="server" Text='<%# Eval("nReaderIdn") %>' />
                    </ItemTemplate>
                </asp:TemplateField>
                <asp:TemplateField><ItemTemplate><asp:Label ID="lblName" runat="server" Text='<%# Eval("sName") %>' /></ItemTemplate></asp:TemplateField>
                <asp:TemplateField><ItemTemplate><asp:Label ID="lblDataType" runat="server" Text='<%# Eval("DataType") %>' /></ItemTemplate></asp:TemplateField>
            </Columns>
        </asp:GridView>
        <asp:LinkButton ID="btnSave" runat="server" Text="Save" OnClick="GetSelectedRecords" />
    </div>
    <asp:HiddenField ID="hdnSelectRow" runat="server" />
    <asp:HiddenField ID="hdnGetAllid" runat="server" />
    <asp:HiddenField ID="hdnDeletedData" runat="server" />
    <asp:ObjectDataSource ID="ObjectDataSource1" runat="server" />
    <dx:ASPxGridView ID="gv_Terminal" runat="server" KeyFieldName="Terminal_Id" OnHtmlRowCreated="gv_Terminal_HtmlRowCreated">
        <Columns>
            <dx:GridViewDataTextColumn FieldName="Terminal_Id" Visible="false" />
            <dx:GridViewDataTextColumn FieldName="Terminal_Id" Caption=" ">
                <DataItemTemplate><input type="checkbox" id="chkSelect" runat="server" value='<%# Eval("Terminal_Id") %>' onclick="var h=document.getElementById('ctl00_BodyContentPH_hdnSelectRow');h.value=this.checked?(h.value?h.value+',':'')+this.value:h.value.split(',').filter(function(v){return v!=this.value;},this).join(',');" /></DataItemTemplate>
            </dx:GridViewDataTextColumn>
            <dx:GridViewDataTextColumn FieldName="Terminal_ReaderID" />
            <dx:GridViewDataTextColumn FieldName="Terminal_Name" />
            <dx:GridViewDataTextColumn FieldName="Terminal_Description" />
            <dx:GridViewDataTextColumn FieldName="Raw_Data_Format" />
            <dx:GridViewDataTextColumn FieldName="Terminal_Id" Caption="View">
                <DataItemTemplate><a href="javascript:ViewTerminal(<%# Eval("Terminal_Id") %>)">View</a></DataItemTemplate>
            </dx:GridViewDataTextColumn>
            <dx:GridViewDataTextColumn FieldName="Terminal_Id" Caption="Edit">
                <DataItemTemplate><asp:LinkButton ID="btnEdit" runat="server" Text="Edit" CommandName='<%# Eval("Terminal_Id") %>' OnClick="EditLinkButton_Click" /></DataItemTemplate>
            </dx:GridViewDataTextColumn>
            <dx:GridViewDataTextColumn FieldName="IsDeleted" Caption="Delete">
                <DataItemTemplate>
                    <asp:Label ID="lblIsDeleted" runat="server" Text='<%# Eval("IsDeleted") %>' />
                    <asp:LinkButton ID="btnDelete" runat="server" Text="Delete" CommandName='<%# Eval("Terminal_Id") %>' OnClick="btn_delete_Click_1" OnClientClick="return confirm('Delete?');" />
                </DataItemTemplate>
            </dx:GridViewDataTextColumn>
        </Columns>
    </dx:ASPxGridView>
    <asp:Button ID="btnPopup" runat="server" Style="display:none" />
    <asp:LinkButton ID="btn_add" runat="server" OnClick="btn_add_Click" />
    <asp:LinkButton ID="btnsync" runat="server" Enabled="false" OnClick="btnsync_Click" />
    <asp:Button ID="btn_Delete" runat="server" OnClick="btn_Delete_Click" />
    <asp:Button ID="btn_Restore" runat="server" OnClick="btn_Restore_Click" />
    <asp:LinkButton ID="btn_PermanentDelete" runat="server" OnClick="btn_PermanentDelete_Click" />
    <asp:LinkButton ID="btn_Cancel" runat="server" OnClick="btn_Cancel_Click" />
</asp:Content>

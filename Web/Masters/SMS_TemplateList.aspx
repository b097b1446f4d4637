<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="SMS_TemplateList.aspx.cs" Inherits="Masters_SMS_TemplateList" MasterPageFile="~/App_Master/TimeCheck.master" %>
<%@ Register Assembly="DevExpress.Web" Namespace="DevExpress.Web" TagPrefix="dx" %>
<asp:Content ID="Content1" ContentPlaceHolderID="BodyContentPH" runat="server">
    <h3><asp:Label ID="lbl_Header" runat="server" /></h3>
    <asp:SiteMapPath ID="site" runat="server" />
    <asp:HiddenField ID="hdnSelectRow" runat="server" />
    <asp:HiddenField ID="hdnGetAllid" runat="server" />
    <asp:HiddenField ID="hdnDisabledData" runat="server" />
    <asp:HiddenField ID="hdnEnabledData" runat="server" />
    <dx:ASPxGridView ID="grdSmstemplate" runat="server" KeyFieldName="TemplateId" OnHtmlDataCellPrepared="grdSmstemplate_HtmlDataCellPrepared" OnHtmlRowPrepared="grdSmstemplate_HtmlRowPrepared">
        <SettingsPager PageSize="50" />
        <Columns>
            <dx:GridViewDataTextColumn FieldName="TemplateId" Visible="false" />
            <dx:GridViewDataTextColumn FieldName="TemplateId" Caption=" ">
                <DataItemTemplate><input type="checkbox" value='<%# Eval("TemplateId") %>' onclick="var h=document.getElementById('ctl00_BodyContentPH_hdnSelectRow');h.value=this.checked?(h.value?h.value+',':'')+this.value:h.value.split(',').filter(function(v){return v!=this.value;},this).join(',');" /></DataItemTemplate>
            </dx:GridViewDataTextColumn>
            <dx:GridViewDataTextColumn FieldName="TemplateName" />
            <dx:GridViewDataTextColumn FieldName="Message" />
            <dx:GridViewDataTextColumn FieldName="Status">
                <DataItemTemplate><asp:Label ID="lblStatus" runat="server" Text='<%# Eval("Status") %>' /></DataItemTemplate>
            </dx:GridViewDataTextColumn>
            <dx:GridViewDataTextColumn FieldName="LastModified" />
            <dx:GridViewDataTextColumn FieldName="TemplateId" Caption="Edit">
                <DataItemTemplate><asp:LinkButton ID="btnEdit" runat="server" Text="Edit" CommandName='<%# Eval("TemplateId") %>' OnClick="EditLinkButton_Click" /></DataItemTemplate>
            </dx:GridViewDataTextColumn>
        </Columns>
    </dx:ASPxGridView>
    <asp:LinkButton ID="btn_Enable" runat="server" OnClick="btn_Enable_Click" />
    <asp:LinkButton ID="btn_Disable" runat="server" OnClick="btn_Disable_Click" />
</asp:Content>

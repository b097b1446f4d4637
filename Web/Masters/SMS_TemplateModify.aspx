<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="SMS_TemplateModify.aspx.cs" Inherits="Masters_SMS_TemplateModify" MasterPageFile="~/App_Master/TimeCheck.master" %>
<asp:Content ID="Content1" ContentPlaceHolderID="BodyContentPH" runat="server">
    <script type="text/javascript">
        function SetAlertMessages() { }
        function navi(url) { var f = document.getElementById('frmReceivers'); f.src = url; $('#divReceivers').modal('show'); return false; }
        function openURL(url) { window.open(url); }
    </script>
    <h3><asp:Label ID="lbl_Header" runat="server" /></h3>
    <asp:SiteMapPath ID="site" runat="server" />
    <asp:HiddenField ID="hdnFilters" runat="server" />
    <asp:HiddenField ID="hdnReportType" runat="server" />
    <p><asp:Label ID="lblTemplatename" runat="server" /> <asp:TextBox ID="txtTemplateName" runat="server" ReadOnly="true" />
       <asp:LinkButton ID="lnkbtnChooseFilter" runat="server" OnClick="btnChooseFilters_Click" /></p>
    <p><asp:Label ID="lblReceivers" runat="server" /> <asp:TextBox ID="txtReceivers" runat="server" />
       <asp:LinkButton ID="btn_AddReceivers" runat="server" /></p>
    <div id="divReceivers" class="modal" style="display:none"><div class="modal-dialog modal-lg"><div class="modal-content"><asp:Label ID="lblreceivershdr" runat="server" /><iframe id="frmReceivers" style="width:100%;height:300px;border:0"></iframe></div></div></div>
    <div id="lateEntry" runat="server" style="display:none"><asp:Label ID="lbllateNotifcation" runat="server" /> <asp:Label ID="lbllateNotification1" runat="server" /> <asp:TextBox ID="txtlateNotification" runat="server" /></div>
    <div id="Continuous_lateEntry" runat="server" style="display:none"><asp:Label ID="lblContinuousLateEntry" runat="server" /> <asp:TextBox ID="txtContinuousLateEntry" runat="server" /> <asp:Label ID="lblContinuousLateEntry1" runat="server" /></div>
    <div id="LessHours" runat="server" style="display:none"><asp:Label ID="lbllessHoursLimit" runat="server" /> <asp:TextBox ID="txtlessHoursLimit" runat="server" /></div>
    <div id="ContinuousAbsent" runat="server" style="display:none"><asp:Label ID="lblContinuousabsent" runat="server" /> <asp:TextBox ID="txtContinuousabsent" runat="server" /> <asp:Label ID="lblDays" runat="server" /></div>
    <div id="EmployeeNotification" runat="server" style="display:none"><asp:Label ID="lblEmployeeNotification" runat="server" />
        <asp:RadioButtonList ID="rbtnEmployeeNotification" runat="server" RepeatDirection="Horizontal"><asp:ListItem Value="1" Text="Yes" /><asp:ListItem Value="0" Text="No" Selected="True" /></asp:RadioButtonList></div>
    <p><asp:Label ID="lblTags" runat="server" /> <asp:DropDownList ID="ddlTags" runat="server" onchange="if(this.value!='0'){var t=document.getElementById('ctl00_BodyContentPH_txtTags');t.value=t.value?t.value+','+this.value:this.value;var m=document.getElementById('ctl00_BodyContentPH_txtMessage');m.value+=' '+this.value;}" />
       <asp:TextBox ID="txtTags" runat="server" /></p>
    <p><asp:Label ID="lblMessage" runat="server" /> <asp:TextBox ID="txtMessage" runat="server" TextMode="MultiLine" /></p>
    <asp:LinkButton ID="smsbtn_save" runat="server" OnClick="btn_save_Click" />
    <asp:LinkButton ID="smsbtnBack" runat="server" OnClick="btnBack_Click" />
</asp:Content>

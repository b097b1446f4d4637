<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="Help.aspx.cs" Inherits="Help_Help" MasterPageFile="~/App_Master/TimeCheck.master" %>
<asp:Content ID="Content1" ContentPlaceHolderID="BodyContentPH" runat="server">
    <script type="text/javascript">
        // Opens the answer of a topic; with data-parent, the other answers close.
        document.addEventListener('click', function (e) {
            var a = e.target.closest ? e.target.closest('a[data-toggle="collapse"]') : null;
            if (!a) return;
            e.preventDefault();
            var body = document.getElementById(a.getAttribute('href').substring(1));
            var open = body.className.indexOf(' in') < 0;
            var panels = document.querySelectorAll(a.getAttribute('data-parent') + ' .panel-collapse');
            for (var i = 0; i < panels.length; i++) panels[i].className = 'panel-collapse collapse';
            if (open) body.className = 'panel-collapse collapse in';
        });
    </script>
    <style type="text/css">.collapse { display: none; } .collapse.in { display: block; }</style>
    <asp:Label ID="lbl_Header" runat="server" Text="Help" />
    <asp:SiteMapPath ID="site" runat="server" />
    <div id="accordion" runat="server" class="panel-group"></div>
</asp:Content>

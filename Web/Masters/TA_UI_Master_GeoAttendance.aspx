<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="TA_UI_Master_GeoAttendance.aspx.cs" Inherits="Masters_TA_UI_Master_GeoAttendance" MasterPageFile="~/App_Master/TimeCheck.master" %>
<asp:Content ID="Content1" ContentPlaceHolderID="BodyContentPH" runat="server">
    <script type="text/javascript">
        // No map is loaded here (Google Maps comes from the googleMapKey address). The browser's
        // position goes into the latitude/longitude fields, and a punch is valid when that point lies
        // inside the allocated geofence (the polygon of hdnSelectedLat/hdnSelectedLong).
        function byEnd(id) { return document.querySelector('[id$="' + id + '"]'); }
        function ScrollUp() { }
        function loadMapControl() {
            if (!navigator.geolocation) return;
            navigator.geolocation.getCurrentPosition(function (p) {
                byEnd('hdnLatitude').value = p.coords.latitude;
                byEnd('hdnLongitude').value = p.coords.longitude;
                FencingPolygon();
            });
        }
        function FencingPolygon() {
            var lat = byEnd('hdnSelectedLat').value.split(','), lng = byEnd('hdnSelectedLong').value.split(',');
            var y = parseFloat(byEnd('hdnLatitude').value), x = parseFloat(byEnd('hdnLongitude').value), pts = [], inside = false;
            for (var i = 0; i < lat.length; i++) if (lat[i].trim() != '' && lng[i] && lng[i].trim() != '') pts.push([parseFloat(lng[i]), parseFloat(lat[i])]);
            for (var i = 0, j = pts.length - 1; i < pts.length; j = i++)
                if ((pts[i][1] > y) != (pts[j][1] > y) && x < (pts[j][0] - pts[i][0]) * (y - pts[i][1]) / (pts[j][1] - pts[i][1]) + pts[i][0]) inside = !inside;
            byEnd('hdnisValidepunch').value = inside ? 'true' : 'false';
        }
    </script>
    <h3><asp:Label ID="lbl_Header" runat="server" /></h3>
    <asp:HiddenField ID="hdnEmployeeId" runat="server" />
    <asp:HiddenField ID="hdnEmployeeAutoId" runat="server" />
    <asp:HiddenField ID="hdnDateFormat" runat="server" />
    <asp:HiddenField ID="hdnTimeFormat" runat="server" />
    <asp:HiddenField ID="hdnSelectedLat" runat="server" />
    <asp:HiddenField ID="hdnSelectedLong" runat="server" />
    <asp:HiddenField ID="hdnFencingId" runat="server" />
    <asp:HiddenField ID="hdnLatitude" runat="server" />
    <asp:HiddenField ID="hdnLongitude" runat="server" />
    <asp:HiddenField ID="hdnisValidepunch" runat="server" />
    <div id="map"></div>
    <asp:LinkButton ID="lnkbtnClockIn" runat="server" CommandName="Clock In" OnClick="lnkbtnSave_Click" />
    <asp:LinkButton ID="lnkbtnBreakOut" runat="server" CommandName="Break Out" OnClick="lnkbtnSave_Click" />
    <asp:LinkButton ID="lnkbtnBreakIn" runat="server" CommandName="Break In" OnClick="lnkbtnSave_Click" />
    <asp:LinkButton ID="lnkbtnClockOut" runat="server" CommandName="Clock Out" OnClick="lnkbtnSave_Click" />
    <asp:UpdatePanel ID="UpdGrid" runat="server" UpdateMode="Conditional"><ContentTemplate>
        <asp:GridView ID="grvAttendance" runat="server" AutoGenerateColumns="false">
            <Columns>
                <asp:BoundField HeaderText="Date" DataField="ManualTimeEntry_Date" />
                <asp:BoundField HeaderText="Punch" DataField="PunchType" />
                <asp:BoundField HeaderText="Time" DataField="PunchTime" />
                <asp:TemplateField HeaderText="Location">
                    <ItemTemplate><asp:LinkButton ID="btnEdit" runat="server" Text="View" CommandArgument='<%# Eval("ManualTimeEntry_Id") %>' OnClick="btnEdit_Click" /></ItemTemplate>
                </asp:TemplateField>
                <asp:BoundField HeaderText="Status" DataField="ManualTimeEntry_Status" />
            </Columns>
        </asp:GridView>
    </ContentTemplate></asp:UpdatePanel>
</asp:Content>

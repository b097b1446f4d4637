<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="Landmarks.aspx.cs" Inherits="Masters_Landmarks" MasterPageFile="~/App_Master/TimeCheck.master" %>
<%@ Register Assembly="DevExpress.Web" Namespace="DevExpress.Web" TagPrefix="dx" %>
<asp:Content ID="Content1" ContentPlaceHolderID="BodyContentPH" runat="server">
    <script type="text/javascript">
        // The map (Google Maps, from the googleMapKey address) is not loaded here; these keep the
        // page's calls harmless.
        function loadMapControl() { }
        function showControls(i) { }
        function showAddress() { }
        function SetCenter() { }
        function collapeshow() { }
        function FencingPolygon() { }
        function Fencingpolygon() { }
        function Pick(hiddenId, box, id) {
            var h = document.getElementById(hiddenId), l = h.value ? h.value.split(',') : [];
            l = l.filter(function (v) { return v != id; }); if (box.checked) l.push(id); h.value = l.join(',');
        }
    </script>
    <h3><asp:Label ID="lbllandMarkHeader" runat="server" /></h3>
    <asp:SiteMapPath ID="site" runat="server" />
    <asp:UpdatePanel ID="upMap" runat="server" UpdateMode="Conditional"><ContentTemplate><div id="map"></div></ContentTemplate></asp:UpdatePanel>
    <div id="PH_Landmark" runat="server">
        <asp:Label ID="lblLandmark" runat="server" Text="Landmarks" /> <asp:Label ID="lbl_Official" runat="server" />
        <asp:Button ID="btn_Landmark_main" runat="server" Text="Landmarks" />
        <asp:Button ID="btn_Fencing_blur" runat="server" Text="Geofencing" />
        <asp:HiddenField ID="hdnSelectRow" runat="server" />
        <asp:HiddenField ID="hdnGetAllid" runat="server" />
        <asp:UpdatePanel ID="updPanel" runat="server" UpdateMode="Conditional"><ContentTemplate>
        <asp:Panel ID="landamarkDiv" runat="server" Visible="false">
            <table>
                <tr><td><asp:Label ID="lblfenchType" runat="server" /></td><td><asp:DropDownList ID="ddlType" runat="server" onchange="showControls(this.selectedIndex);" /></td></tr>
                <tr><td><asp:Label ID="lblLocat" runat="server" /></td><td><asp:TextBox ID="txtLocationName" runat="server" />
                    <asp:TextBox ID="txtRadius" runat="server" /> <asp:Label ID="lblinmetres" runat="server" Text="metres" /></td></tr>
                <tr><td><asp:Label ID="lblDescript" runat="server" /></td><td><asp:TextBox ID="txtLocationDesc" runat="server" /></td></tr>
            </table>
            <div id="tdStreetAddr" runat="server"><span id="spAddr" runat="server">
                <asp:Label ID="lblAddress" runat="server" /> <asp:TextBox ID="txtstreet" runat="server" />
                <asp:Label ID="Label1" runat="server" Text="City" /> <asp:TextBox ID="txtcity" runat="server" />
                <asp:Label ID="Label2" runat="server" Text="State" /> <asp:TextBox ID="txtstate" runat="server" />
                <asp:Label ID="Label3" runat="server" Text="Country" /> <asp:TextBox ID="txtCountry" runat="server" /></span></div>
            <span id="spLatlng" runat="server"><asp:Label ID="lbllatelng" runat="server" /> <asp:TextBox ID="txtlat" runat="server" /> <asp:TextBox ID="txtlong" runat="server" /></span>
            <asp:LinkButton ID="btnAddress" runat="server" OnClick="btnAddress_Click" />
            <asp:LinkButton ID="lnkbtnSave" runat="server" OnClick="lnkbtnSave_Click" />
            <asp:LinkButton ID="btnCancel" runat="server" OnClick="btnCancel_Click" />
            <asp:LinkButton ID="btn_Back" runat="server" Text="Back" OnClick="btn_Back_Click" />
        </asp:Panel>
        </ContentTemplate></asp:UpdatePanel>
        <asp:UpdatePanel ID="UpdPanel1" runat="server" UpdateMode="Conditional"><ContentTemplate>
        <asp:Panel ID="landmarkGrid" runat="server">
            <asp:LinkButton ID="btn_Add" runat="server" Text="Add" OnClick="btn_Add_Click" />
            <asp:LinkButton ID="lnkbtnDelete" runat="server" Text="Delete" OnClick="lnkbtnDelete_Click" />
            <dx:ASPxGridViewExporter ID="ASPxGridViewExporter1" runat="server" GridViewID="grvLandmarks" />
            <asp:UpdatePanel ID="UpdPanel3" runat="server" UpdateMode="Conditional"><ContentTemplate>
            <dx:ASPxGridView ID="grvLandmarks" runat="server" KeyFieldName="id" OnHtmlRowCreated="grvLandmarks_HtmlRowCreated">
                <SettingsPager PageSize="100" />
                <Columns>
                    <dx:GridViewDataTextColumn FieldName="id" Caption=" ">
                        <DataItemTemplate><input type="checkbox" id="chkSelect" runat="server" onclick='<%# "Pick(\"ctl00_BodyContentPH_hdnSelectRow\", this, \"" + Eval("id") + "\");" %>' /></DataItemTemplate>
                    </dx:GridViewDataTextColumn>
                    <dx:GridViewDataTextColumn FieldName="LocationName" />
                    <dx:GridViewDataTextColumn FieldName="Options" />
                    <dx:GridViewDataTextColumn FieldName="Address" />
                    <dx:GridViewDataTextColumn FieldName="latitude" />
                    <dx:GridViewDataTextColumn FieldName="longitude" />
                    <dx:GridViewDataTextColumn FieldName="Radius" />
                    <dx:GridViewDataTextColumn FieldName="id" Caption="Edit">
                        <DataItemTemplate><asp:LinkButton ID="ibEdit" runat="server" Text="Edit" CommandArgument='<%# Eval("id") %>' OnClick="ibEdit_Click" /></DataItemTemplate>
                    </dx:GridViewDataTextColumn>
                    <dx:GridViewDataTextColumn FieldName="id" Caption="Delete">
                        <DataItemTemplate><asp:LinkButton ID="ibDelete" runat="server" Text="Delete" CommandArgument='<%# Eval("id") %>' OnClick="ibDelete_Click" OnClientClick="return confirm('Delete?');" /></DataItemTemplate>
                    </dx:GridViewDataTextColumn>
                </Columns>
            </dx:ASPxGridView>
            </ContentTemplate></asp:UpdatePanel>
        </asp:Panel>
        </ContentTemplate></asp:UpdatePanel>
    </div>
    <div id="PH_Fencing" runat="server">
        <asp:Button ID="btn_Landmark_blur" runat="server" Text="Landmarks" OnClick="btn_Landmark_blur_Click" />
        <asp:Button ID="btn_Fencing_main" runat="server" Text="Geofencing" OnClick="btnFencing_Click" />
        <asp:HiddenField ID="hdnSelectedLandmarkValue" runat="server" />
        <asp:HiddenField ID="hdnChkBoxValue" runat="server" />
        <asp:HiddenField ID="hdnSelectFencingRow" runat="server" />
        <asp:HiddenField ID="hdnSelectLandamrkIdsRow" runat="server" />
        <asp:HiddenField ID="hdnSelectLandamrkIdsGrid" runat="server" />
        <asp:HiddenField ID="hdnSelectFencingGrid" runat="server" />
        <asp:HiddenField ID="hdnSelectedLat" runat="server" />
        <asp:HiddenField ID="hdnSelectedLong" runat="server" />
        <asp:HiddenField ID="hdnLatitude" runat="server" />
        <asp:HiddenField ID="hdnLongitude" runat="server" />
        <asp:UpdatePanel ID="UpdPanel2" runat="server" UpdateMode="Conditional"><ContentTemplate>
        <asp:Panel ID="FencingDiv" runat="server" Visible="false">
            <asp:Label ID="lblcompany" runat="server" /> <asp:DropDownList ID="ddlCompany" runat="server" />
            <asp:Label ID="lblFencingname" runat="server" Text="Name" /> <asp:TextBox ID="txtFencName" runat="server" />
            <asp:GridView ID="grvLandmarkIds" runat="server" AutoGenerateColumns="false">
                <Columns>
                    <asp:TemplateField><ItemTemplate>
                        <input type="checkbox" id="chkSelects" runat="server" onclick='<%# "Pick(\"ctl00_BodyContentPH_hdnSelectLandamrkIdsRow\", this, \"" + Eval("id") + "\");" %>' />
                        <asp:Label ID="lblLandID" runat="server" Text='<%# Eval("id") %>' /></ItemTemplate></asp:TemplateField>
                    <asp:BoundField DataField="LocationName" />
                    <asp:TemplateField><ItemTemplate><asp:Label ID="lbllatitude" runat="server" Text='<%# Eval("latitude") %>' /></ItemTemplate></asp:TemplateField>
                    <asp:TemplateField><ItemTemplate><asp:Label ID="lbllongitude" runat="server" Text='<%# Eval("longitude") %>' /></ItemTemplate></asp:TemplateField>
                </Columns>
            </asp:GridView>
            <asp:LinkButton ID="lbtnAddFencing" runat="server" Text="Save fencing" OnClick="lbtnAddFencing_Click" />
            <asp:LinkButton ID="lbtnFencingCancel" runat="server" Text="Cancel" Visible="false" OnClick="lbtnFencingCancel_Click" />
        </asp:Panel>
        </ContentTemplate></asp:UpdatePanel>
        <asp:UpdatePanel ID="UpdPanel4" runat="server" UpdateMode="Conditional"><ContentTemplate>
        <asp:Panel ID="FencingGrid" runat="server">
            <asp:LinkButton ID="lbtnFecingAdd" runat="server" Text="Add fencing" OnClick="lbtnFecingAdd_Click" />
            <asp:LinkButton ID="lbtnFencingDelete" runat="server" Text="Delete fencing" OnClick="lbtnFencingDelete_Click" />
            <dx:ASPxGridViewExporter ID="ASPxGridViewExporter2" runat="server" GridViewID="grvFencing" />
            <dx:ASPxGridView ID="grvFencing" runat="server" KeyFieldName="FencingId" OnHtmlRowCreated="grvLandmarkFencing_HtmlRowCreated">
                <SettingsPager PageSize="100" />
                <Columns>
                    <dx:GridViewDataTextColumn FieldName="FencingId" Caption=" ">
                        <DataItemTemplate><input type="checkbox" id="chkSelect" runat="server" onclick='<%# "Pick(\"ctl00_BodyContentPH_hdnSelectFencingRow\", this, \"" + Eval("FencingId") + "\");" %>' /></DataItemTemplate>
                    </dx:GridViewDataTextColumn>
                    <dx:GridViewDataTextColumn FieldName="Fencing_Name" />
                    <dx:GridViewDataTextColumn FieldName="CompanyName" />
                    <dx:GridViewDataTextColumn FieldName="Landmarks" />
                    <dx:GridViewDataTextColumn FieldName="FencingId" Caption="Edit">
                        <DataItemTemplate><asp:LinkButton ID="ibtnFencingEdit" runat="server" Text="Edit" CommandArgument='<%# Eval("FencingId") %>' OnClick="ibtnFencingEdit_Click" /></DataItemTemplate>
                    </dx:GridViewDataTextColumn>
                    <dx:GridViewDataTextColumn FieldName="FencingId" Caption="Delete">
                        <DataItemTemplate><asp:LinkButton ID="ibFencingDelete" runat="server" Text="Delete" CommandArgument='<%# Eval("FencingId") %>' OnClick="ibFencingDelete_Click" /></DataItemTemplate>
                    </dx:GridViewDataTextColumn>
                </Columns>
            </dx:ASPxGridView>
        </asp:Panel>
        </ContentTemplate></asp:UpdatePanel>
    </div>
</asp:Content>

<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="TA_Master_UI_GeoFencingAllocation.aspx.cs" Inherits="Masters_TA_Master_UI_GeoFencingAllocation" MasterPageFile="~/App_Master/TimeCheck.master" %>
<%@ Register Assembly="DevExpress.Web" Namespace="DevExpress.Web" TagPrefix="dx" %>
<asp:Content ID="Content1" ContentPlaceHolderID="BodyContentPH" runat="server">
    <script type="text/javascript">
        // The map (Google Maps, from the googleMapKey address) is not loaded here; these keep the
        // page's calls harmless.
        function loadMapControl() { }
        function FencingPolygon() { }
        function ShowPopup() { }
        function MaxLengthh() { }
        function SetAlertMessages() { }
        function SetAlertCheckDate() { }
        function byEnd(id) { return document.querySelector('[id$="' + id + '"]'); }
        // Multiple employees: the shift allocation's employee picker opens in the frame; its OK reloads this page.
        function OpenPicker() {
            var f = byEnd('iframePopup');
            f.src = '../Transactions/PopUp_ShiftAllocation.aspx';
            $('#myModal').modal('show');
            return false;
        }
        // Single employee by code: listed, then the page reloads.
        function SearchEmployee() {
            var x = new XMLHttpRequest();
            x.open('GET', '../Transactions/EmpShiftSingle.aspx?EmployeeCodeID=' + encodeURIComponent(byEnd('txt_AddEmployeeId').value), false);
            x.send();
            if (x.responseText == 'Invalid EmployeeCode') alert(x.responseText);
            location.replace('TA_Master_UI_GeoFencingAllocation.aspx');
            return false;
        }
    </script>
    <asp:SiteMapPath ID="site" runat="server" />
    <asp:HiddenField ID="hdnEmployeeId" runat="server" />
    <asp:HiddenField ID="Hidden1" runat="server" />
    <asp:HiddenField ID="hdnSelectedLat" runat="server" />
    <asp:HiddenField ID="hdnSelectedLong" runat="server" />
    <div id="map"></div>
    <div id="myModal" class="modal" style="display:none"><div class="modal-dialog modal-lg"><div class="modal-content"><iframe id="iframePopup" width="800" height="500"></iframe></div></div></div>
    <table>
        <tr><td>Geofence</td><td><asp:DropDownList ID="ddl_Fencing" runat="server" /></td></tr>
        <tr><td>From</td><td><asp:TextBox ID="txt_StartDate" runat="server" /></td></tr>
        <tr><td>To</td><td><asp:TextBox ID="txt_ToDate" runat="server" /></td></tr>
        <tr><td>Employee</td><td><input type="text" id="txt_AddEmployeeId" />
            <a href="#" onclick="return SearchEmployee();">Search</a>
            <asp:LinkButton ID="btn_Add" runat="server" Text="Add" OnClick="btn_Add_Click" OnClientClick="return OpenPicker();" /></td></tr>
    </table>
    <asp:GridView ID="grv_Employees" runat="server" AutoGenerateColumns="false" AllowPaging="true" PageSize="10"
        OnRowDataBound="grv_Employees_RowDataBound" OnRowDeleting="grv_Employees_RowDeleting" OnPageIndexChanging="grv_Employees_PageIndexChanging">
        <Columns>
            <asp:CommandField ShowDeleteButton="true" ButtonType="Link" />
            <asp:TemplateField Visible="false">
                <ItemTemplate>
                    <asp:Label ID="lbl_EmpAutoId" runat="server" Text='<%# Eval("EmpID") %>' />
                    <asp:Label ID="lbl_LoginEmployeeId" runat="server" Text='<%# Eval("LoginEmployeeId") %>' />
                </ItemTemplate>
            </asp:TemplateField>
            <asp:TemplateField><ItemTemplate><asp:Label ID="lbl_EmpId" runat="server" Text='<%# Eval("EmployeeId") %>' /></ItemTemplate></asp:TemplateField>
            <asp:TemplateField><ItemTemplate><asp:Label ID="lbl_EmpName" runat="server" Text='<%# Eval("EmployeeName") %>' /></ItemTemplate></asp:TemplateField>
        </Columns>
    </asp:GridView>
    <asp:LinkButton ID="btn_Save" runat="server" Text="Save" OnClick="btn_Save_Click" />
    <asp:UpdatePanel ID="UpdatePanel1" runat="server" UpdateMode="Conditional"><ContentTemplate>
        <asp:Label ID="lblFilter" runat="server" />
        <table>
            <tr id="trEmpName" runat="server"><td><asp:Label ID="lbl_EmployeeName" runat="server" /></td><td><asp:TextBox ID="txt_EmpName" runat="server" /></td></tr>
            <tr><td><asp:Label ID="lbl_EmployeeId" runat="server" /></td><td><asp:TextBox ID="txtEmployeeId" runat="server" /></td></tr>
            <tr id="trSwipeCardNo" runat="server"><td><asp:Label ID="lblEmpSwipe" runat="server" /></td><td><asp:TextBox ID="txtSwipeCard" runat="server" /></td></tr>
            <tr><td><asp:Label ID="lblType" runat="server" /></td><td><asp:DropDownList ID="ddlType" runat="server"><asp:ListItem Value="0" Text="All" /></asp:DropDownList></td></tr>
            <tr><td><asp:Label ID="lblTimePeriod" runat="server" /></td><td>
                <asp:Label ID="lblStartDate" runat="server" /> <asp:TextBox ID="txtStartDate" runat="server" />
                <asp:Label ID="lblEndDate" runat="server" /> <asp:TextBox ID="txtEndDate" runat="server" /></td></tr>
        </table>
        <asp:LinkButton ID="btn_Search" runat="server" OnClick="btn_Search_Click" />
        <asp:LinkButton ID="btn_Clear" runat="server" OnClick="btn_Clear_Click" />
        <asp:LinkButton ID="lnktbnexcel" runat="server" CommandName="excel" OnClick="lnktbnexcel_Click">Excel</asp:LinkButton>
        <dx:ASPxGridViewExporter ID="ASPxGridViewExporter1" runat="server" GridViewID="GridView1" />
        <dx:ASPxGridView ID="GridView1" runat="server" KeyFieldName="AllocationId" OnHtmlRowCreated="GridView1_HtmlRowCreated">
            <Columns>
                <dx:GridViewDataTextColumn Caption="Employee ID" FieldName="Employee_Code_Id" />
                <dx:GridViewDataTextColumn Caption="Employee Name" FieldName="Employee_Name" />
                <dx:GridViewDataTextColumn Caption="Geofence" FieldName="Fencing_Name" />
                <dx:GridViewDataTextColumn Caption="From" FieldName="FromDate" />
                <dx:GridViewDataTextColumn Caption="To" FieldName="ToDate" />
                <dx:GridViewDataTextColumn Caption=" ">
                    <DataItemTemplate><asp:LinkButton ID="BtnView" runat="server" Text="View" CommandArgument='<%# Eval("EmpId") %>' CommandName='<%# Eval("FromDate") %>' OnClick="BtnView_Click" /></DataItemTemplate>
                </dx:GridViewDataTextColumn>
            </Columns>
        </dx:ASPxGridView>
    </ContentTemplate></asp:UpdatePanel>
</asp:Content>

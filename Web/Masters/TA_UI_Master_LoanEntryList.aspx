<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="TA_UI_Master_LoanEntryList.aspx.cs" Inherits="Masters_TA_UI_Master_LoanEntryList" MasterPageFile="~/App_Master/TimeCheck.master" %>
<asp:Content ID="Content1" ContentPlaceHolderID="BodyContentPH" runat="server">
    <asp:SiteMapPath ID="site" runat="server" Visible="false" />
    <h2><asp:Label ID="lbl_Header" runat="server" /></h2>
    <script type="text/javascript">
        // Keeps the ids of the ticked rows in hdnSelectRow for the delete button.
        function selectRow(box) {
            var hdn = document.getElementById('<%= hdnSelectRow.ClientID %>');
            var ids = hdn.value ? hdn.value.split(',') : [];
            var i = ids.indexOf(box.value);
            if (box.checked && i < 0) ids.push(box.value);
            if (!box.checked && i >= 0) ids.splice(i, 1);
            hdn.value = ids.join(',');
        }
    </script>
    <fieldset><legend><asp:Label ID="lblFilter" runat="server" /></legend>
        <asp:Label ID="Label3" runat="server" /> <asp:DropDownList ID="ddlSwipeOpt" runat="server" />
        <div id="trOrgLevel" runat="server"></div>
        <asp:PlaceHolder ID="PlaceHolderLateEntry" runat="server" />
        <asp:Label ID="lblEmpSwipeCard" runat="server" /> <asp:TextBox ID="txtSwipeCard" runat="server" />
        <div id="Div1" runat="server">
            <asp:Label ID="lbl_EmployeeName" runat="server" /> <asp:TextBox ID="txt_EmpName" runat="server" />
            <asp:Label ID="lbl_EmployeeId" runat="server" /> <asp:TextBox ID="txtEmployeeId" runat="server" />
        </div>
        <asp:Label ID="lblEmpCategory" runat="server" /> <asp:DropDownList ID="ddlEmpCatagory" runat="server" AppendDataBoundItems="true"><asp:ListItem Value="0">All</asp:ListItem></asp:DropDownList>
        <asp:Label ID="lblEmpType" runat="server" /> <asp:DropDownList ID="ddlEmpType" runat="server" AppendDataBoundItems="true"><asp:ListItem Value="0">All</asp:ListItem></asp:DropDownList>
        <asp:Label ID="lblGender" runat="server" /> <asp:DropDownList ID="ddlGender" runat="server"><asp:ListItem Value="0">Both</asp:ListItem><asp:ListItem Value="1">Male</asp:ListItem><asp:ListItem Value="2">Female</asp:ListItem></asp:DropDownList>
        <div id="Search3" runat="server">
            <asp:LinkButton ID="btn_Search" runat="server" OnClick="btn_Search_Click" />
            <asp:LinkButton ID="btn_Clear" runat="server" OnClick="btn_Clear_Click" />
        </div>
        <asp:Label ID="lbl_Error" runat="server" />
    </fieldset>
    <div id="trFiller" runat="server"></div>
    <asp:HiddenField ID="hdnSelectRow" runat="server" />
    <asp:HiddenField ID="hdnGetAllid" runat="server" />
    <asp:HiddenField ID="hdnDeletedData" runat="server" />
    <asp:Label ID="lblDataView" runat="server" />
    <asp:LinkButton ID="lnkExcel" runat="server" CommandName="excel" OnClick="lnktbnexcel_Click" Text="Excel" />
    <asp:LinkButton ID="lnkCsv" runat="server" CommandName="csv" OnClick="lnktbnexcel_Click" Text="CSV" />
    <dx:ASPxGridView ID="grv_LoanRegister" runat="server" KeyFieldName="Loan_ID" OnHtmlRowCreated="grv_LoanRegister_HtmlRowCreated">
        <Columns>
            <dx:GridViewDataColumn>
                <DataItemTemplate><input type="checkbox" id="chkSelect" runat="server" value='<%# Eval("Loan_ID") %>' onclick="selectRow(this)" /></DataItemTemplate>
            </dx:GridViewDataColumn>
            <dx:GridViewDataColumn FieldName="Loan_ID">
                <DataItemTemplate><a href='TA_UI_Master_LoanEntryView.aspx?Loan_ID=<%# Eval("Loan_ID") %>' target="_blank"><%# Eval("Loan_ID") %></a></DataItemTemplate>
            </dx:GridViewDataColumn>
            <dx:GridViewDataTextColumn FieldName="Employee_Code_Id" />
            <dx:GridViewDataTextColumn FieldName="Employee_FirstName" />
            <dx:GridViewDataTextColumn FieldName="Loan_Amount" />
            <dx:GridViewDataTextColumn FieldName="Total_DeductionMonth" />
            <dx:GridViewDataTextColumn FieldName="Deduction_StartMonth" />
            <dx:GridViewDataTextColumn FieldName="Monthly_DeductAmount" />
            <dx:GridViewDataTextColumn FieldName="Loan_BalanceAmount" />
            <dx:GridViewDataTextColumn FieldName="Loan_Description" />
            <dx:GridViewDataColumn Caption="">
                <DataItemTemplate>
                    <asp:LinkButton ID="btnEdit" runat="server" CommandName='<%# Eval("Loan_ID") %>' OnClick="EditLinkButton_Click" Text="Edit" />
                    <asp:LinkButton ID="btnDelete" runat="server" CommandName='<%# Eval("Loan_ID") %>' OnClick="btn_delete_Click" OnClientClick="return confirm('Delete?');" Text="Delete" />
                </DataItemTemplate>
            </dx:GridViewDataColumn>
            <dx:GridViewDataTextColumn FieldName="IsDeleted" Caption="Deleted" />
        </Columns>
    </dx:ASPxGridView>
    <dx:ASPxGridViewExporter ID="ASPxGridViewExporter1" runat="server" GridViewID="grv_LoanRegister" />
    <iframe id="iframePopup" runat="server" style="display:none"></iframe>
    <asp:LinkButton ID="btn_Add" runat="server" OnClick="btn_Add_Click" />
    <asp:LinkButton ID="btn_Delete" runat="server" />
    <asp:LinkButton ID="btn_Restore" runat="server" OnClick="btn_Restore_Click" Text="Restore" />
    <asp:LinkButton ID="btn_PermanentDelete" runat="server" OnClick="btn_PermanentDelete_Click" />
    <asp:LinkButton ID="btn_Cancel" runat="server" OnClick="btn_Cancel_Click" Text="Cancel" />
</asp:Content>

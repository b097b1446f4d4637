<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="TA_UI_Master_TerminalDatatypeAdd.aspx.cs" Inherits="Masters_TA_UI_Master_TerminalDatatypeAdd" MasterPageFile="~/App_Master/TimeCheck.master" %>
<asp:Content ID="Content1" ContentPlaceHolderID="BodyContentPH" runat="server">
    <script type="text/javascript">
        function MaxLengthh() { }
        function SetAlertMessages() { }
    </script>
    <asp:SiteMapPath ID="site" runat="server" />
    <h2><asp:Label ID="lbl_HeaderTerminalDatatype" runat="server" /></h2>
    <p><asp:Label ID="lbl_IndicatesMandatoryFields" runat="server" /></p>
    <table>
        <tr><td><asp:Label ID="lbl_Rawformat" runat="server" /></td><td><asp:TextBox ID="txtRawDataFormat" runat="server" /></td></tr>
        <tr><td><asp:Label ID="lblBrandType" runat="server" /></td><td><asp:DropDownList ID="ddlBrandType" runat="server" /></td></tr>
        <tr><td><asp:Label ID="lblTerminalType" runat="server" /></td><td><asp:RadioButton ID="rb_Yes" runat="server" GroupName="gFree" /> <asp:RadioButton ID="rb_No" runat="server" GroupName="gFree" Checked="true" /></td></tr>
        <tr><td></td><td><asp:RadioButton ID="rbtn_UTCDisable" runat="server" GroupName="gUTC" Checked="true" Text="UTC Disable" /> <asp:RadioButton ID="rbtn_UTCEnable" runat="server" GroupName="gUTC" Text="UTC Enable" /></td></tr>
        <tr><td><asp:Label ID="lbl_Filetype" runat="server" /></td><td><asp:DropDownList ID="ddlFileType" runat="server"><asp:ListItem Value="0" Text="Select" /><asp:ListItem>Delimiter</asp:ListItem><asp:ListItem>Fixed Length</asp:ListItem><asp:ListItem>RDBMS</asp:ListItem><asp:ListItem>MariaDB</asp:ListItem><asp:ListItem>PostgreSQL</asp:ListItem><asp:ListItem>MDB</asp:ListItem></asp:DropDownList></td></tr>
    </table>
    <table>
        <tr><td><asp:Label ID="lbl_FileSourcePath1" runat="server" /></td><td><asp:TextBox ID="txtDelimiterSourePath" runat="server" /></td></tr>
        <tr><td><asp:Label ID="lbl_FileBackupPath1" runat="server" /></td><td><asp:TextBox ID="txtDelimiterBackupPath" runat="server" /></td></tr>
        <tr><td><asp:Label ID="lbl_DelBackupType" runat="server" /></td><td><asp:RadioButton ID="rbt_DelMove" runat="server" GroupName="gDelBk" Checked="true" /> <asp:RadioButton ID="rbt_DelRename" runat="server" GroupName="gDelBk" /></td></tr>
        <tr><td><asp:Label ID="lbl_NumberofFields" runat="server" /></td><td><asp:TextBox ID="txtNumberOfFields" runat="server" AutoPostBack="true" OnTextChanged="txtNumberOfFields_TextChanged" /></td></tr>
        <tr><td><asp:Label ID="lbl_Delimiter" runat="server" /></td><td><asp:TextBox ID="txtDelimiter" runat="server" /></td></tr>
        <tr><td><asp:Label ID="lbl_StringEnclosedBy" runat="server" /></td><td><asp:TextBox ID="txtStringEnclosedBy" runat="server" /></td></tr>
        <tr><td><b><asp:Label ID="lbl_OurFormat1" runat="server" /></b></td><td><b><asp:Label ID="lbl_RawFileFields1" runat="server" /></b></td></tr>
        <tr><td><asp:Label ID="lbl_ReaderNo1" runat="server" /></td><td><asp:DropDownList ID="ddlReaderNo" runat="server" /></td></tr>
        <tr><td><asp:Label ID="lbl_CardNo1" runat="server" /></td><td><asp:DropDownList ID="ddlCardNo" runat="server" /> <asp:CheckBox ID="chk_EmployeeId1" runat="server" /></td></tr>
        <tr><td><asp:Label ID="lbl_DateandTime1" runat="server" /></td><td><asp:RadioButton ID="rbtDelDateTime" runat="server" GroupName="gDel" Checked="true" /> <asp:RadioButton ID="rbtDelDateTimeSeperate" runat="server" GroupName="gDel" /></td></tr>
        <tr><td colspan="2"><b><asp:Label ID="lblDelimiterDateTimeCombine" runat="server" /></b></td></tr>
        <tr><td><asp:Label ID="lbl_DateandTime2" runat="server" /></td><td><asp:DropDownList ID="ddlDateTime" runat="server" /></td></tr>
        <tr><td><asp:Label ID="lbl_DelDateTimeFormat" runat="server" /></td><td><asp:TextBox ID="txt_DelDateTimeFormat" runat="server" /></td></tr>
        <tr><td colspan="2"><b><asp:Label ID="lblDelimiterDateTimeSeparate" runat="server" /></b></td></tr>
        <tr><td><asp:Label ID="lbl_Date1" runat="server" /></td><td><asp:DropDownList ID="ddlDate" runat="server" /></td></tr>
        <tr><td><asp:Label ID="lbl_DelDateFormat" runat="server" /></td><td><asp:TextBox ID="txt_DelDateFormat" runat="server" /></td></tr>
        <tr><td><asp:Label ID="lbl_Time1" runat="server" /></td><td><asp:DropDownList ID="ddlTime" runat="server" /></td></tr>
        <tr><td><asp:Label ID="lbl_DelTimeFormat" runat="server" /></td><td><asp:TextBox ID="txt_DelTimeFormat" runat="server" /></td></tr>
        <tr><td><asp:Label ID="lbl_Type1" runat="server" /></td><td><asp:DropDownList ID="ddlType" runat="server" /></td></tr>
        <tr><td></td><td><asp:CheckBox ID="chk_DelTransIdentifier" runat="server" /></td></tr>
        <tr><td><asp:Label ID="lbl_TransactionIdentifier1" runat="server" /></td><td><asp:DropDownList ID="ddlTransactionIdentifier" runat="server" /></td></tr>
        <tr><td><asp:Label ID="lblDel_TIValue" runat="server" /></td><td><asp:TextBox ID="txtDel_TIValue" runat="server" /></td></tr>
    </table>
    <table>
        <tr><td><asp:Label ID="lbl_FileSourcePath2" runat="server" /></td><td><asp:TextBox ID="txtFLSourcePath" runat="server" /></td></tr>
        <tr><td><asp:Label ID="lbl_FileBackupPath2" runat="server" /></td><td><asp:TextBox ID="txtFLBackupPath" runat="server" /></td></tr>
        <tr><td><asp:Label ID="lbl_FLBackupType" runat="server" /></td><td><asp:RadioButton ID="rbt_FLMove" runat="server" GroupName="gFLBk" Checked="true" /> <asp:RadioButton ID="rbt_FLRename" runat="server" GroupName="gFLBk" /></td></tr>
        <tr><td><b><asp:Label ID="lbl_OurFormat2" runat="server" /></b></td><td><b><asp:Label ID="lbl_RawFileFields2" runat="server" /></b></td></tr>
        <tr><td><asp:Label ID="lbl_ReaderNo2" runat="server" /></td><td><asp:Label ID="lbl_From1" runat="server" /> <asp:TextBox ID="txtFL_ReaderNoFrom" runat="server" /> <asp:Label ID="lbl_To1" runat="server" /> <asp:TextBox ID="txtFL_ReaderNoTo" runat="server" /></td></tr>
        <tr><td><asp:Label ID="lbl_CardNo2" runat="server" /></td><td><asp:Label ID="lbl_From2" runat="server" /> <asp:TextBox ID="txtFL_CardNoFrom" runat="server" /> <asp:Label ID="lbl_To2" runat="server" /> <asp:TextBox ID="txtFL_CardNoTo" runat="server" /> <asp:CheckBox ID="chk_EmployeeId2" runat="server" /></td></tr>
        <tr><td></td><td><asp:RadioButton ID="rbtFLDateTime" runat="server" GroupName="gFL" Checked="true" /> <asp:RadioButton ID="rbtFLDateTimeSeperate" runat="server" GroupName="gFL" /></td></tr>
        <tr><td colspan="2"><b><asp:Label ID="lblFixedLengthDateTimeCombine" runat="server" /></b></td></tr>
        <tr><td><asp:Label ID="lbl_DateandTime3" runat="server" /></td><td><asp:Label ID="lbl_From3" runat="server" /> <asp:TextBox ID="txtFL_DateTimeFrom" runat="server" /> <asp:Label ID="lbl_To3" runat="server" /> <asp:TextBox ID="txtFL_DateTimeTo" runat="server" /></td></tr>
        <tr><td><asp:Label ID="lbl_FLDateTimeFormat" runat="server" /></td><td><asp:TextBox ID="txt_FLDateTimeFormat" runat="server" /></td></tr>
        <tr><td><asp:Label ID="lbl_Date2" runat="server" /></td><td><asp:Label ID="lbl_From4" runat="server" /> <asp:TextBox ID="txtFL_DateFrom" runat="server" /> <asp:Label ID="lbl_To4" runat="server" /> <asp:TextBox ID="txtFL_DateTo" runat="server" /></td></tr>
        <tr><td><asp:Label ID="lbl_FLDateFormat" runat="server" /></td><td><asp:TextBox ID="txt_FLDateFormat" runat="server" /></td></tr>
        <tr><td><asp:Label ID="lbl_Time2" runat="server" /></td><td><asp:Label ID="lbl_From5" runat="server" /> <asp:TextBox ID="txtFL_TimeFrom" runat="server" /> <asp:Label ID="lbl_To5" runat="server" /> <asp:TextBox ID="txtFL_TimeTo" runat="server" /></td></tr>
        <tr><td><asp:Label ID="lbl_FLTimeFormat" runat="server" /></td><td><asp:TextBox ID="txt_FLTimeFormat" runat="server" /></td></tr>
        <tr><td><asp:Label ID="lbl_Type2" runat="server" /></td><td><asp:Label ID="lbl_From6" runat="server" /> <asp:TextBox ID="txtFL_TypeFrom" runat="server" /> <asp:Label ID="lbl_To6" runat="server" /> <asp:TextBox ID="txtFL_TypeTo" runat="server" /></td></tr>
        <tr><td><asp:CheckBox ID="chk_FLTransIdentifier" runat="server" /></td><td><asp:Label ID="lbl_From7" runat="server" /> <asp:TextBox ID="txtFL_TransIdentifierFrom" runat="server" /> <asp:Label ID="lbl_To7" runat="server" /> <asp:TextBox ID="txtFL_TransIdentifierTo" runat="server" /></td></tr>
        <tr><td><asp:Label ID="lblFL_TIValue" runat="server" /></td><td><asp:TextBox ID="txtFL_TIValue" runat="server" /></td></tr>
    </table>
    <table>
        <tr><td colspan="2"><b><asp:Label ID="lbl_ConStr" runat="server" /></b></td></tr>
        <tr><td><asp:Label ID="lbl_DBServerName" runat="server" /></td><td><asp:TextBox ID="txtServerName" runat="server" /></td></tr>
        <tr><td><asp:Label ID="lbl_DBDatabaseName" runat="server" /></td><td><asp:TextBox ID="txtDBName" runat="server" /></td></tr>
        <tr><td><asp:Label ID="lbl_DBUserName" runat="server" /></td><td><asp:TextBox ID="txtDBUserName" runat="server" /></td></tr>
        <tr><td><asp:Label ID="lbl_DBPassword" runat="server" /></td><td><asp:TextBox ID="txtDBPassword" runat="server" /></td></tr>
        <tr><td colspan="2"><b><asp:Label ID="lbl_ConStr1" runat="server" /></b></td></tr>
        <tr><td><asp:Label ID="lbl_MDBDataSource" runat="server" /></td><td><asp:TextBox ID="txtMDBDataSource" runat="server" /></td></tr>
        <tr><td><asp:Label ID="lbl_MDBUserName" runat="server" /></td><td><asp:TextBox ID="txtMDBUserName" runat="server" /></td></tr>
        <tr><td><asp:Label ID="lbl_MDBPassword" runat="server" /></td><td><asp:TextBox ID="txtMDBPassword" runat="server" /></td></tr>
        <tr><td><asp:Label ID="lbl_ConnectionString" runat="server" /></td><td><asp:TextBox ID="txtConnectionString" runat="server" /></td></tr>
        <tr><td><asp:Label ID="lbl_TableName" runat="server" /></td><td><asp:TextBox ID="txtTableName" runat="server" /></td></tr>
        <tr><td><b><asp:Label ID="lbl_OurFormat3" runat="server" /></b></td><td><b><asp:Label ID="lbl_RawFileFields3" runat="server" /></b></td></tr>
        <tr><td><asp:Label ID="lbl_ReaderNo3" runat="server" /></td><td><asp:TextBox ID="txtRDBMSReaderNo" runat="server" /></td></tr>
        <tr><td><asp:Label ID="lbl_CardNo3" runat="server" /></td><td><asp:TextBox ID="txtRDBMSCardNo" runat="server" /> <asp:CheckBox ID="chk_EmployeeId3" runat="server" /></td></tr>
        <tr><td><asp:Label ID="lbl_DateandTime4" runat="server" /></td><td><asp:RadioButton ID="rbtDateTime" runat="server" GroupName="gDB" Checked="true" /> <asp:RadioButton ID="rbtDateTimeSeperate" runat="server" GroupName="gDB" /></td></tr>
        <tr><td colspan="2"><b><asp:Label ID="lblDBMSDateTimeCombine" runat="server" /></b></td></tr>
        <tr><td><asp:Label ID="lbl_DateandTime5" runat="server" /></td><td><asp:TextBox ID="txtRDBMSDateTime" runat="server" /></td></tr>
        <tr><td><asp:Label ID="lbl_RDBMSDateTimeFormat" runat="server" /></td><td><asp:TextBox ID="txt_RDBMSDateTimeFormat" runat="server" /></td></tr>
        <tr><td colspan="2"><b><asp:Label ID="lblDBMSDateTimeSeparate" runat="server" /></b></td></tr>
        <tr><td><asp:Label ID="lbl_Date3" runat="server" /></td><td><asp:TextBox ID="txtRDBMSDate" runat="server" /></td></tr>
        <tr><td><asp:Label ID="lbl_RDBMSDateFormat" runat="server" /></td><td><asp:TextBox ID="txt_RDBMSDateFormat" runat="server" /></td></tr>
        <tr><td><asp:Label ID="lbl_Time3" runat="server" /></td><td><asp:TextBox ID="txtRDBMSTime" runat="server" /></td></tr>
        <tr><td><asp:Label ID="lbl_RDBMSTimeFormat" runat="server" /></td><td><asp:TextBox ID="txt_RDBMSTimeFormat" runat="server" /></td></tr>
        <tr><td></td><td><asp:CheckBox ID="chkEncrypted" runat="server" /></td></tr>
        <tr><td><asp:Label ID="lbl_Type3" runat="server" /></td><td><asp:TextBox ID="txtRDBMSType" runat="server" /></td></tr>
        <tr><td></td><td><asp:CheckBox ID="chk_TransIdentifier" runat="server" /></td></tr>
        <tr><td><asp:Label ID="lbl_TransactionIdentifier3" runat="server" /></td><td><asp:TextBox ID="txt_RDBMSTransactionIdentifier" runat="server" /></td></tr>
        <tr><td><asp:Label ID="lbl_TIValue" runat="server" /></td><td><asp:TextBox ID="txt_TIValue" runat="server" /></td></tr>
        <tr><td><asp:Label ID="lbl_FlagField" runat="server" /></td><td><asp:TextBox ID="txt_FlagField" runat="server" /></td></tr>
    </table>
    <p><asp:LinkButton ID="btnSave" runat="server" OnClick="btnSave_Click" /> <asp:LinkButton ID="btnCancel" runat="server" OnClick="btnCancel_Click" /></p>
</asp:Content>

<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="TA_UI_Master_TerminalDatatypeView.aspx.cs" Inherits="Masters_TA_UI_Master_TerminalDatatypeView" %>
<!DOCTYPE html>
<html id="HtmlTerminalDataType" runat="server">
<head id="Head1" runat="server">
    <title>Terminal data type</title>
    <link id="stylebootstrap" runat="server" rel="stylesheet" />
    <link id="stylefontawesome" runat="server" rel="stylesheet" />
    <link id="styleAdminLTE" runat="server" rel="stylesheet" />
    <link id="stylecustom" runat="server" rel="stylesheet" />
    <link id="stylefonts" runat="server" rel="stylesheet" />
</head>
<body>
    <form id="form1" runat="server">
        <h2><asp:Label ID="lbl_HeaderTerminalDatatype" runat="server" /></h2>
        <table>
            <tr><td><asp:Label ID="lbl_BrandType" runat="server" /></td><td><asp:Label ID="lblBrandType" runat="server" /></td></tr>
            <tr><td><asp:Label ID="lblTerminalType" runat="server" /></td><td><asp:Label ID="lbl_TerminalType" runat="server" /></td></tr>
            <tr><td><asp:Label ID="lbl_Rawformat" runat="server" /></td><td><asp:Label ID="lbl_RawDataFormat" runat="server" /></td></tr>
            <tr><td><asp:Label ID="lbl_FileType1" runat="server" /></td><td><asp:Label ID="lbl_FileType" runat="server" /></td></tr>
            <tr><td colspan="2"><b><asp:Label ID="lbl_Conn_File_Path" runat="server" /></b></td></tr>
            <tr><td><asp:Label ID="lbl_FileSourcePath1" runat="server" /></td><td><asp:Label ID="lbl_DelFileSourcePath" runat="server" /></td></tr>
            <tr><td><asp:Label ID="lbl_FileBackupPath1" runat="server" /></td><td><asp:Label ID="lbl_DelFileBackupPath" runat="server" /></td></tr>
            <tr><td><asp:Label ID="lbl_FileBackupType1" runat="server" /></td><td><asp:Label ID="lbl_DelFileBackupType" runat="server" /></td></tr>
            <tr><td><asp:Label ID="lbl_NumberofFields" runat="server" /></td><td><asp:Label ID="lbl_NoOfFields" runat="server" /></td></tr>
            <tr><td><asp:Label ID="lbl_Delimiter1" runat="server" /></td><td><asp:Label ID="lbl_Delimiter" runat="server" /></td></tr>
            <tr><td><asp:Label ID="lbl_StringEnclosedBy1" runat="server" /></td><td><asp:Label ID="lbl_StringEnclosedBy" runat="server" /></td></tr>
            <tr><td><b><asp:Label ID="lbl_OurFormat1" runat="server" /></b></td><td><b><asp:Label ID="lbl_RawFileFields1" runat="server" /></b></td></tr>
            <tr><td><asp:Label ID="lbl_ReaderNo1" runat="server" /></td><td><asp:Label ID="lbl_DelReaderNo" runat="server" /></td></tr>
            <tr><td><asp:Label ID="lbl_CardNo1" runat="server" /></td><td><asp:Label ID="lbl_DelCardNo" runat="server" /></td></tr>
            <tr><td><asp:Label ID="lbl_Type1" runat="server" /></td><td><asp:Label ID="lbl_DelType" runat="server" /></td></tr>
            <tr><td><asp:Label ID="lbl_DateandTime1" runat="server" /></td><td></td></tr>
            <tr><td colspan="2"><b><asp:Label ID="lbl_DateTimeSeparate" runat="server" /></b></td></tr>
            <tr><td><asp:Label ID="lbl_Date4" runat="server" /></td><td><asp:Label ID="lbl_DelDate" runat="server" /></td></tr>
            <tr><td><asp:Label ID="lbl_DateFormat1" runat="server" /></td><td><asp:Label ID="lbl_DelDateFormat" runat="server" /></td></tr>
            <tr><td><asp:Label ID="lbl_Time4" runat="server" /></td><td><asp:Label ID="lbl_DelTime" runat="server" /></td></tr>
            <tr><td><asp:Label ID="lbl_TimeFormat1" runat="server" /></td><td><asp:Label ID="lbl_DelTimeFormat" runat="server" /></td></tr>
            <tr><td colspan="2"><b><asp:Label ID="lbl_DateTimeCombine" runat="server" /></b></td></tr>
            <tr><td><asp:Label ID="lbl_DateandTime2" runat="server" /></td><td><asp:Label ID="lbl_DelDateTime" runat="server" /></td></tr>
            <tr><td><asp:Label ID="lbl_DateTimeFormat1" runat="server" /></td><td><asp:Label ID="lbl_DelDateTimeFormat" runat="server" /></td></tr>
            <tr><td colspan="2"><b><asp:Label ID="lbl_Trans_Identifier" runat="server" /></b></td></tr>
            <tr><td><asp:Label ID="lbl_TransIdentifier1" runat="server" /></td><td><asp:Label ID="lbl_DelTransIdentifier" runat="server" /></td></tr>
            <tr><td><asp:Label ID="lbl_TransIdentifierValue1" runat="server" /></td><td><asp:Label ID="lbl_DelTIValue" runat="server" /></td></tr>
            <tr><td colspan="2"><b><asp:Label ID="lbl_Conn_File_Path1" runat="server" /></b></td></tr>
            <tr><td><asp:Label ID="lbl_FileSourcePath2" runat="server" /></td><td><asp:Label ID="lbl_FLFileSourcePath" runat="server" /></td></tr>
            <tr><td><asp:Label ID="lbl_FileBackupPath2" runat="server" /></td><td><asp:Label ID="lbl_FLFileBackupPath" runat="server" /></td></tr>
            <tr><td><asp:Label ID="lbl_FileBackupType2" runat="server" /></td><td><asp:Label ID="lbl_FLFileBackupType" runat="server" /></td></tr>
            <tr><td><b><asp:Label ID="lbl_OurFormat2" runat="server" /></b></td><td><b><asp:Label ID="lbl_RawFileFields2" runat="server" /></b></td></tr>
            <tr><td><asp:Label ID="lbl_ReaderNo2" runat="server" /></td><td><asp:Label ID="lbl_From1" runat="server" /> <asp:Label ID="lbl_FLReaderNoFrom" runat="server" /> <asp:Label ID="lbl_To1" runat="server" /> <asp:Label ID="lbl_FLReaderNoTo" runat="server" /></td></tr>
            <tr><td><asp:Label ID="lbl_CardNo2" runat="server" /></td><td><asp:Label ID="lbl_From2" runat="server" /> <asp:Label ID="lbl_FLCardNoFrom" runat="server" /> <asp:Label ID="lbl_To2" runat="server" /> <asp:Label ID="lbl_FLCardNoTo" runat="server" /></td></tr>
            <tr><td><asp:Label ID="lbl_Date2" runat="server" /></td><td><asp:Label ID="lbl_From3" runat="server" /> <asp:Label ID="lbl_FLDateFrom" runat="server" /> <asp:Label ID="lbl_To3" runat="server" /> <asp:Label ID="lbl_FLDateTo" runat="server" /></td></tr>
            <tr><td><asp:Label ID="lbl_DateFormat2" runat="server" /></td><td><asp:Label ID="lbl_FLDateFormat" runat="server" /></td></tr>
            <tr><td><asp:Label ID="lbl_Time2" runat="server" /></td><td><asp:Label ID="lbl_From4" runat="server" /> <asp:Label ID="lbl_FLTimeFrom" runat="server" /> <asp:Label ID="lbl_To4" runat="server" /> <asp:Label ID="lbl_FLTimeTo" runat="server" /></td></tr>
            <tr><td><asp:Label ID="lbl_TimeFormat2" runat="server" /></td><td><asp:Label ID="lbl_FLTimeFormat" runat="server" /></td></tr>
            <tr><td colspan="2"><b><asp:Label ID="lblFixedLengthDateTimeCombine" runat="server" /></b></td></tr>
            <tr><td><asp:Label ID="lbl_DateandTime3" runat="server" /></td><td><asp:Label ID="lbl_From5" runat="server" /> <asp:Label ID="lbl_FLDateTimeFrom" runat="server" /> <asp:Label ID="lbl_To5" runat="server" /> <asp:Label ID="lbl_FLDateTimeTo" runat="server" /></td></tr>
            <tr><td><asp:Label ID="lbl_DateTimeFormat2" runat="server" /></td><td><asp:Label ID="lbl_FLDateTimeFormat" runat="server" /></td></tr>
            <tr><td><asp:Label ID="lbl_Type2" runat="server" /></td><td><asp:Label ID="lbl_From6" runat="server" /> <asp:Label ID="lbl_FLTypeFrom" runat="server" /> <asp:Label ID="lbl_To6" runat="server" /> <asp:Label ID="lbl_FLTypeTo" runat="server" /></td></tr>
            <tr><td><asp:Label ID="lbl_TransIdentifier2" runat="server" /></td><td><asp:Label ID="lbl_From7" runat="server" /> <asp:Label ID="lbl_FLTransIdentifierFrom" runat="server" /> <asp:Label ID="lbl_To7" runat="server" /> <asp:Label ID="lbl_FLTransIdentifierTo" runat="server" /></td></tr>
            <tr><td><asp:Label ID="lbl_TransIdentifierValue2" runat="server" /></td><td><asp:Label ID="lbl_FLTIValue" runat="server" /></td></tr>
            <tr><td><asp:Label ID="lbl_ConnectionString1" runat="server" /></td><td><asp:Label ID="lbl_ConnectionString" runat="server" /></td></tr>
            <tr><td><asp:Label ID="lbl_DBServerName1" runat="server" /></td><td><asp:Label ID="lbl_DBServerName" runat="server" /></td></tr>
            <tr><td><asp:Label ID="lbl_DBDatabaseName1" runat="server" /></td><td><asp:Label ID="lbl_DBDatabaseName" runat="server" /></td></tr>
            <tr><td><asp:Label ID="lbl_DBUserName1" runat="server" /></td><td><asp:Label ID="lbl_DBUserName" runat="server" /></td></tr>
            <tr><td><asp:Label ID="lbl_DBPassword1" runat="server" /></td><td><asp:Label ID="lbl_DBPassword" runat="server" /></td></tr>
            <tr><td><asp:Label ID="lbl_MDBDataSource1" runat="server" /></td><td><asp:Label ID="lbl_MDBDataSource" runat="server" /></td></tr>
            <tr><td><asp:Label ID="lbl_MDBUserName1" runat="server" /></td><td><asp:Label ID="lbl_MDBUserName" runat="server" /></td></tr>
            <tr><td><asp:Label ID="lbl_MDBPassword1" runat="server" /></td><td><asp:Label ID="lbl_MDBPassword" runat="server" /></td></tr>
            <tr><td><asp:Label ID="lbl_TableName1" runat="server" /></td><td><asp:Label ID="lbl_TableName" runat="server" /></td></tr>
            <tr><td><b><asp:Label ID="lbl_OurFormat3" runat="server" /></b></td><td><b><asp:Label ID="lbl_RawFileFields3" runat="server" /></b></td></tr>
            <tr><td><asp:Label ID="lbl_ReaderNo3" runat="server" /></td><td><asp:Label ID="lbl_RDBMSReaderNo" runat="server" /></td></tr>
            <tr><td><asp:Label ID="lbl_CardNo3" runat="server" /></td><td><asp:Label ID="lbl_RDBMSCardNo" runat="server" /></td></tr>
            <tr><td><asp:Label ID="lbl_Type3" runat="server" /></td><td><asp:Label ID="lbl_RDBMSType" runat="server" /></td></tr>
            <tr><td><asp:Label ID="lbl_DateandTime4" runat="server" /></td><td></td></tr>
            <tr><td colspan="2"><b><asp:Label ID="lbl_DateTimeSeparate1" runat="server" /></b></td></tr>
            <tr><td><asp:Label ID="lbl_Date3" runat="server" /></td><td><asp:Label ID="lbl_RDBMSDate" runat="server" /></td></tr>
            <tr><td><asp:Label ID="lbl_DateFormat3" runat="server" /></td><td><asp:Label ID="lbl_RDBMSDateFormat" runat="server" /></td></tr>
            <tr><td><asp:Label ID="lbl_Time3" runat="server" /></td><td><asp:Label ID="lbl_RDBMSTime" runat="server" /></td></tr>
            <tr><td><asp:Label ID="lbl_TimeFormat3" runat="server" /></td><td><asp:Label ID="lbl_RDBMSTimeFormat" runat="server" /></td></tr>
            <tr><td colspan="2"><b><asp:Label ID="lbl_DateTimeCombine1" runat="server" /></b></td></tr>
            <tr><td><asp:Label ID="lbl_DateandTime5" runat="server" /></td><td><asp:Label ID="lbl_RDBMSDateTime" runat="server" /></td></tr>
            <tr><td><asp:Label ID="lbl_DateTimeFormat3" runat="server" /></td><td><asp:Label ID="lbl_RDBMSDateTimeFormat" runat="server" /></td></tr>
            <tr><td colspan="2"><b><asp:Label ID="lbl_Trans_Identifier1" runat="server" /></b></td></tr>
            <tr><td><asp:Label ID="lbl_TransIdentifier3" runat="server" /></td><td><asp:Label ID="lbl_RDBMSTransIdentifier" runat="server" /></td></tr>
            <tr><td><asp:Label ID="lbl_TransIdentifierValue3" runat="server" /></td><td><asp:Label ID="lbl_RDBMSTIValue" runat="server" /></td></tr>
            <tr><td><asp:Label ID="lbl_FlagField1" runat="server" /></td><td><asp:Label ID="lbl_FlagField" runat="server" /></td></tr>
            <tr><td><asp:Label ID="lbl_DeleteStatusMain" runat="server" /></td><td><asp:Label ID="lbl_DeleteStatus" runat="server" /></td></tr>
        </table>
        <p><asp:Button ID="btnModify" runat="server" OnClick="btnModify_Click" /> <asp:Button ID="btnDelete" runat="server" OnClick="btnDelete_Click" /> <asp:Button ID="btn_Restore" runat="server" OnClick="btn_Restore_Click" /> <asp:Button ID="btn_PermanentDelete" runat="server" OnClick="btn_PermanentDelete_Click" /> <asp:Button ID="btnCancel" runat="server" OnClick="btnCancel_Click" /></p>
    </form>
</body>
</html>

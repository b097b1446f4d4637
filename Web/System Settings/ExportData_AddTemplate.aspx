<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="ExportData_AddTemplate.aspx.cs" Inherits="System_Settings_ExportData_AddTemplate" %>
<!DOCTYPE html>
<html>
<head runat="server"><title>Export template</title></head>
<body>
    <form id="form1" runat="server">
        <p>Export templates are set per company and option on the export fields page.</p>
        <a href="ExportData_FieldName.aspx?Option=All&amp;DailyOrSummarizedData=Summarized">Export fields</a>
    </form>
</body>
</html>

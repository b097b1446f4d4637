<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="ShiftAllocationView_Popup.aspx.cs" Inherits="Transactions_ShiftAllocationView_Popup" %>
<%@ Register Src="~/UserControls/TA_uc_OrgLevelFilter_Updated.ascx" TagName="OrgLevelFilter" TagPrefix="uc" %>
<%@ Register Assembly="AjaxControlToolkit" Namespace="AjaxControlToolkit" TagPrefix="ajaxToolkit" %>
<!DOCTYPE html>
<html id="htmlShiftViewPop" runat="server">
<head id="Head1" runat="server">
    <title>Shift allocation</title>
    <link id="stylebootstrap" runat="server" rel="stylesheet" type="text/css" />
    <link id="stylefontawesome" runat="server" rel="stylesheet" type="text/css" />
    <link id="styleAdminLTE" runat="server" rel="stylesheet" type="text/css" />
    <link id="stylecustom" runat="server" rel="stylesheet" type="text/css" />
    <link id="stylefonts" runat="server" rel="stylesheet" type="text/css" />
    <link id="styledatepicker3" runat="server" rel="stylesheet" type="text/css" />
    <link id="styledaterangepicker" runat="server" rel="stylesheet" type="text/css" />
    <link id="styleProgressBar" runat="server" rel="stylesheet" type="text/css" />
    <link id="styleselect2" runat="server" rel="stylesheet" type="text/css" />
    <link id="styleAutocomp" runat="server" rel="stylesheet" type="text/css" />
    <script type="text/javascript">
        // The page's alert texts, set on each load.
        var viewAlerts = [];
        function SetAlertMessages_DeleteRestore() { }
        function SetAlertCheckDate() { }
        function SetAlertMessages() { viewAlerts = arguments; }
        function MaxLen() { }
    </script>
</head>
<body>
    <form id="aspnetForm" runat="server">
        <asp:ScriptManager ID="scViewShiftallocation" runat="server" />
        <h3><asp:Label ID="lblShiftAllocationDetails" runat="server" /></h3>
        <asp:Label ID="lblFilter" runat="server" /> <asp:Label ID="lbl_IndicatesMandatoryFields" runat="server" />
        <uc:OrgLevelFilter ID="TA_uc_OrgLevel_Filter1" runat="server" />
        <asp:HiddenField ID="Hidden1" runat="server" />
        <table>
            <tr>
                <td><asp:Label ID="lblEmpSwipe" runat="server" /></td><td><asp:TextBox ID="txtSwipeCard" runat="server" />
                    <ajaxToolkit:AutoCompleteExtender ID="acSwipeCardNo" runat="server" TargetControlID="txtSwipeCard" /></td>
                <td><asp:Label ID="lblEmployeeName" runat="server" /></td><td><asp:TextBox ID="txtEmployeeName" runat="server" />
                    <ajaxToolkit:AutoCompleteExtender ID="acEmployeeName" runat="server" TargetControlID="txtEmployeeName" /></td>
                <td><asp:Label ID="lblEmployeeId" runat="server" /></td><td><asp:TextBox ID="txtEmployeeId" runat="server" />
                    <ajaxToolkit:AutoCompleteExtender ID="acEmployeeId" runat="server" TargetControlID="txtEmployeeId" /></td>
            </tr>
            <tr>
                <td><asp:Label ID="lblEmpCategory" runat="server" /></td>
                <td><asp:DropDownList ID="ddlEmpCatagory" runat="server" AppendDataBoundItems="true"><asp:ListItem Value="0" /></asp:DropDownList></td>
                <td><asp:Label ID="lblEmpType" runat="server" /></td>
                <td><asp:DropDownList ID="ddlEmpType" runat="server" AppendDataBoundItems="true"><asp:ListItem Value="0" /></asp:DropDownList></td>
                <td><asp:Label ID="lblReligion" runat="server" /></td>
                <td><asp:DropDownList ID="ddlReligion" runat="server" AppendDataBoundItems="true"><asp:ListItem Value="0" Text="-Select-" /></asp:DropDownList></td>
            </tr>
            <tr>
                <td><asp:Label ID="lblTimePeriod" runat="server" /></td>
                <td><asp:Label ID="lblFrom" runat="server" /> <asp:TextBox ID="txtFromDate" runat="server" />
                    <asp:RequiredFieldValidator ID="reqFromDate" runat="server" ControlToValidate="txtFromDate" ErrorMessage="*" Display="Dynamic" /></td>
                <td><asp:Label ID="lblTo" runat="server" /> <asp:TextBox ID="txtToDate" runat="server" />
                    <asp:CustomValidator ID="cus_ComToDate" runat="server" ControlToValidate="txtToDate" OnServerValidate="CompareDate" Display="Dynamic" />
                    <asp:RequiredFieldValidator ID="reqToDate" runat="server" ControlToValidate="txtToDate" ErrorMessage="*" Display="Dynamic" /></td>
            </tr>
        </table>
        <asp:LinkButton ID="btn_View" runat="server" OnClick="btn_View_Click" />
        <asp:ValidationSummary ID="ValidationSummary1" runat="server" />
        <div id="divGrid" runat="server">
            <div id="divPermanentShift" runat="server">
                <asp:Label ID="lblPermanent" runat="server" Text="Permanent Shift Allocation" />
        <asp:GridView ID="grv_Shift" runat="server" AutoGenerateColumns="false" AllowPaging="true" PageSize="10"
            OnPageIndexChanging="grv_Shift_PageIndexChanging" OnRowDataBound="grv_Shift_RowDataBound" OnRowEditing="grv_Shift_RowEditing"
            OnRowCancelingEdit="grv_Shift_RowCancelingEdit" OnRowUpdating="grv_Shift_RowUpdating">
            <Columns>
                <asp:TemplateField>
                    <ItemTemplate><asp:Label ID="lbl_EmpId" runat="server" Text='<%# Eval("Employee_Id") %>' /></ItemTemplate>
                </asp:TemplateField>
                <asp:BoundField DataField="Employee_FirstName" ReadOnly="true" />
                <asp:TemplateField>
                    <ItemTemplate><asp:Label ID="lblYear" runat="server" Text='<%# Eval("Year") %>' /></ItemTemplate>
                </asp:TemplateField>
                <asp:TemplateField>
                    <ItemTemplate><asp:Label ID="lblMonth" runat="server" Text='<%# Eval("Month") %>' /></ItemTemplate>
                </asp:TemplateField>
                <asp:TemplateField HeaderText="1">
                    <ItemTemplate><asp:Label ID="lblDay1Shift" runat="server" Text='<%# Eval("Day1Shift") %>' /></ItemTemplate>
                    <EditItemTemplate><asp:Label ID="lblDay1Shift" runat="server" Text='<%# Eval("Day1Shift") %>' style="display:none" /><asp:DropDownList ID="ddlDay1Shift" runat="server" DataTextField="Shift_ShortName" DataValueField="Shift_Id" /></EditItemTemplate>
                </asp:TemplateField>
                <asp:TemplateField HeaderText="2">
                    <ItemTemplate><asp:Label ID="lblDay2Shift" runat="server" Text='<%# Eval("Day2Shift") %>' /></ItemTemplate>
                    <EditItemTemplate><asp:Label ID="lblDay2Shift" runat="server" Text='<%# Eval("Day2Shift") %>' style="display:none" /><asp:DropDownList ID="ddlDay2Shift" runat="server" DataTextField="Shift_ShortName" DataValueField="Shift_Id" /></EditItemTemplate>
                </asp:TemplateField>
                <asp:TemplateField HeaderText="3">
                    <ItemTemplate><asp:Label ID="lblDay3Shift" runat="server" Text='<%# Eval("Day3Shift") %>' /></ItemTemplate>
                    <EditItemTemplate><asp:Label ID="lblDay3Shift" runat="server" Text='<%# Eval("Day3Shift") %>' style="display:none" /><asp:DropDownList ID="ddlDay3Shift" runat="server" DataTextField="Shift_ShortName" DataValueField="Shift_Id" /></EditItemTemplate>
                </asp:TemplateField>
                <asp:TemplateField HeaderText="4">
                    <ItemTemplate><asp:Label ID="lblDay4Shift" runat="server" Text='<%# Eval("Day4Shift") %>' /></ItemTemplate>
                    <EditItemTemplate><asp:Label ID="lblDay4Shift" runat="server" Text='<%# Eval("Day4Shift") %>' style="display:none" /><asp:DropDownList ID="ddlDay4Shift" runat="server" DataTextField="Shift_ShortName" DataValueField="Shift_Id" /></EditItemTemplate>
                </asp:TemplateField>
                <asp:TemplateField HeaderText="5">
                    <ItemTemplate><asp:Label ID="lblDay5Shift" runat="server" Text='<%# Eval("Day5Shift") %>' /></ItemTemplate>
                    <EditItemTemplate><asp:Label ID="lblDay5Shift" runat="server" Text='<%# Eval("Day5Shift") %>' style="display:none" /><asp:DropDownList ID="ddlDay5Shift" runat="server" DataTextField="Shift_ShortName" DataValueField="Shift_Id" /></EditItemTemplate>
                </asp:TemplateField>
                <asp:TemplateField HeaderText="6">
                    <ItemTemplate><asp:Label ID="lblDay6Shift" runat="server" Text='<%# Eval("Day6Shift") %>' /></ItemTemplate>
                    <EditItemTemplate><asp:Label ID="lblDay6Shift" runat="server" Text='<%# Eval("Day6Shift") %>' style="display:none" /><asp:DropDownList ID="ddlDay6Shift" runat="server" DataTextField="Shift_ShortName" DataValueField="Shift_Id" /></EditItemTemplate>
                </asp:TemplateField>
                <asp:TemplateField HeaderText="7">
                    <ItemTemplate><asp:Label ID="lblDay7Shift" runat="server" Text='<%# Eval("Day7Shift") %>' /></ItemTemplate>
                    <EditItemTemplate><asp:Label ID="lblDay7Shift" runat="server" Text='<%# Eval("Day7Shift") %>' style="display:none" /><asp:DropDownList ID="ddlDay7Shift" runat="server" DataTextField="Shift_ShortName" DataValueField="Shift_Id" /></EditItemTemplate>
                </asp:TemplateField>
                <asp:TemplateField HeaderText="8">
                    <ItemTemplate><asp:Label ID="lblDay8Shift" runat="server" Text='<%# Eval("Day8Shift") %>' /></ItemTemplate>
                    <EditItemTemplate><asp:Label ID="lblDay8Shift" runat="server" Text='<%# Eval("Day8Shift") %>' style="display:none" /><asp:DropDownList ID="ddlDay8Shift" runat="server" DataTextField="Shift_ShortName" DataValueField="Shift_Id" /></EditItemTemplate>
                </asp:TemplateField>
                <asp:TemplateField HeaderText="9">
                    <ItemTemplate><asp:Label ID="lblDay9Shift" runat="server" Text='<%# Eval("Day9Shift") %>' /></ItemTemplate>
                    <EditItemTemplate><asp:Label ID="lblDay9Shift" runat="server" Text='<%# Eval("Day9Shift") %>' style="display:none" /><asp:DropDownList ID="ddlDay9Shift" runat="server" DataTextField="Shift_ShortName" DataValueField="Shift_Id" /></EditItemTemplate>
                </asp:TemplateField>
                <asp:TemplateField HeaderText="10">
                    <ItemTemplate><asp:Label ID="lblDay10Shift" runat="server" Text='<%# Eval("Day10Shift") %>' /></ItemTemplate>
                    <EditItemTemplate><asp:Label ID="lblDay10Shift" runat="server" Text='<%# Eval("Day10Shift") %>' style="display:none" /><asp:DropDownList ID="ddlDay10Shift" runat="server" DataTextField="Shift_ShortName" DataValueField="Shift_Id" /></EditItemTemplate>
                </asp:TemplateField>
                <asp:TemplateField HeaderText="11">
                    <ItemTemplate><asp:Label ID="lblDay11Shift" runat="server" Text='<%# Eval("Day11Shift") %>' /></ItemTemplate>
                    <EditItemTemplate><asp:Label ID="lblDay11Shift" runat="server" Text='<%# Eval("Day11Shift") %>' style="display:none" /><asp:DropDownList ID="ddlDay11Shift" runat="server" DataTextField="Shift_ShortName" DataValueField="Shift_Id" /></EditItemTemplate>
                </asp:TemplateField>
                <asp:TemplateField HeaderText="12">
                    <ItemTemplate><asp:Label ID="lblDay12Shift" runat="server" Text='<%# Eval("Day12Shift") %>' /></ItemTemplate>
                    <EditItemTemplate><asp:Label ID="lblDay12Shift" runat="server" Text='<%# Eval("Day12Shift") %>' style="display:none" /><asp:DropDownList ID="ddlDay12Shift" runat="server" DataTextField="Shift_ShortName" DataValueField="Shift_Id" /></EditItemTemplate>
                </asp:TemplateField>
                <asp:TemplateField HeaderText="13">
                    <ItemTemplate><asp:Label ID="lblDay13Shift" runat="server" Text='<%# Eval("Day13Shift") %>' /></ItemTemplate>
                    <EditItemTemplate><asp:Label ID="lblDay13Shift" runat="server" Text='<%# Eval("Day13Shift") %>' style="display:none" /><asp:DropDownList ID="ddlDay13Shift" runat="server" DataTextField="Shift_ShortName" DataValueField="Shift_Id" /></EditItemTemplate>
                </asp:TemplateField>
                <asp:TemplateField HeaderText="14">
                    <ItemTemplate><asp:Label ID="lblDay14Shift" runat="server" Text='<%# Eval("Day14Shift") %>' /></ItemTemplate>
                    <EditItemTemplate><asp:Label ID="lblDay14Shift" runat="server" Text='<%# Eval("Day14Shift") %>' style="display:none" /><asp:DropDownList ID="ddlDay14Shift" runat="server" DataTextField="Shift_ShortName" DataValueField="Shift_Id" /></EditItemTemplate>
                </asp:TemplateField>
                <asp:TemplateField HeaderText="15">
                    <ItemTemplate><asp:Label ID="lblDay15Shift" runat="server" Text='<%# Eval("Day15Shift") %>' /></ItemTemplate>
                    <EditItemTemplate><asp:Label ID="lblDay15Shift" runat="server" Text='<%# Eval("Day15Shift") %>' style="display:none" /><asp:DropDownList ID="ddlDay15Shift" runat="server" DataTextField="Shift_ShortName" DataValueField="Shift_Id" /></EditItemTemplate>
                </asp:TemplateField>
                <asp:TemplateField HeaderText="16">
                    <ItemTemplate><asp:Label ID="lblDay16Shift" runat="server" Text='<%# Eval("Day16Shift") %>' /></ItemTemplate>
                    <EditItemTemplate><asp:Label ID="lblDay16Shift" runat="server" Text='<%# Eval("Day16Shift") %>' style="display:none" /><asp:DropDownList ID="ddlDay16Shift" runat="server" DataTextField="Shift_ShortName" DataValueField="Shift_Id" /></EditItemTemplate>
                </asp:TemplateField>
                <asp:TemplateField HeaderText="17">
                    <ItemTemplate><asp:Label ID="lblDay17Shift" runat="server" Text='<%# Eval("Day17Shift") %>' /></ItemTemplate>
                    <EditItemTemplate><asp:Label ID="lblDay17Shift" runat="server" Text='<%# Eval("Day17Shift") %>' style="display:none" /><asp:DropDownList ID="ddlDay17Shift" runat="server" DataTextField="Shift_ShortName" DataValueField="Shift_Id" /></EditItemTemplate>
                </asp:TemplateField>
                <asp:TemplateField HeaderText="18">
                    <ItemTemplate><asp:Label ID="lblDay18Shift" runat="server" Text='<%# Eval("Day18Shift") %>' /></ItemTemplate>
                    <EditItemTemplate><asp:Label ID="lblDay18Shift" runat="server" Text='<%# Eval("Day18Shift") %>' style="display:none" /><asp:DropDownList ID="ddlDay18Shift" runat="server" DataTextField="Shift_ShortName" DataValueField="Shift_Id" /></EditItemTemplate>
                </asp:TemplateField>
                <asp:TemplateField HeaderText="19">
                    <ItemTemplate><asp:Label ID="lblDay19Shift" runat="server" Text='<%# Eval("Day19Shift") %>' /></ItemTemplate>
                    <EditItemTemplate><asp:Label ID="lblDay19Shift" runat="server" Text='<%# Eval("Day19Shift") %>' style="display:none" /><asp:DropDownList ID="ddlDay19Shift" runat="server" DataTextField="Shift_ShortName" DataValueField="Shift_Id" /></EditItemTemplate>
                </asp:TemplateField>
                <asp:TemplateField HeaderText="20">
                    <ItemTemplate><asp:Label ID="lblDay20Shift" runat="server" Text='<%# Eval("Day20Shift") %>' /></ItemTemplate>
                    <EditItemTemplate><asp:Label ID="lblDay20Shift" runat="server" Text='<%# Eval("Day20Shift") %>' style="display:none" /><asp:DropDownList ID="ddlDay20Shift" runat="server" DataTextField="Shift_ShortName" DataValueField="Shift_Id" /></EditItemTemplate>
                </asp:TemplateField>
                <asp:TemplateField HeaderText="21">
                    <ItemTemplate><asp:Label ID="lblDay21Shift" runat="server" Text='<%# Eval("Day21Shift") %>' /></ItemTemplate>
                    <EditItemTemplate><asp:Label ID="lblDay21Shift" runat="server" Text='<%# Eval("Day21Shift") %>' style="display:none" /><asp:DropDownList ID="ddlDay21Shift" runat="server" DataTextField="Shift_ShortName" DataValueField="Shift_Id" /></EditItemTemplate>
                </asp:TemplateField>
                <asp:TemplateField HeaderText="22">
                    <ItemTemplate><asp:Label ID="lblDay22Shift" runat="server" Text='<%# Eval("Day22Shift") %>' /></ItemTemplate>
                    <EditItemTemplate><asp:Label ID="lblDay22Shift" runat="server" Text='<%# Eval("Day22Shift") %>' style="display:none" /><asp:DropDownList ID="ddlDay22Shift" runat="server" DataTextField="Shift_ShortName" DataValueField="Shift_Id" /></EditItemTemplate>
                </asp:TemplateField>
                <asp:TemplateField HeaderText="23">
                    <ItemTemplate><asp:Label ID="lblDay23Shift" runat="server" Text='<%# Eval("Day23Shift") %>' /></ItemTemplate>
                    <EditItemTemplate><asp:Label ID="lblDay23Shift" runat="server" Text='<%# Eval("Day23Shift") %>' style="display:none" /><asp:DropDownList ID="ddlDay23Shift" runat="server" DataTextField="Shift_ShortName" DataValueField="Shift_Id" /></EditItemTemplate>
                </asp:TemplateField>
                <asp:TemplateField HeaderText="24">
                    <ItemTemplate><asp:Label ID="lblDay24Shift" runat="server" Text='<%# Eval("Day24Shift") %>' /></ItemTemplate>
                    <EditItemTemplate><asp:Label ID="lblDay24Shift" runat="server" Text='<%# Eval("Day24Shift") %>' style="display:none" /><asp:DropDownList ID="ddlDay24Shift" runat="server" DataTextField="Shift_ShortName" DataValueField="Shift_Id" /></EditItemTemplate>
                </asp:TemplateField>
                <asp:TemplateField HeaderText="25">
                    <ItemTemplate><asp:Label ID="lblDay25Shift" runat="server" Text='<%# Eval("Day25Shift") %>' /></ItemTemplate>
                    <EditItemTemplate><asp:Label ID="lblDay25Shift" runat="server" Text='<%# Eval("Day25Shift") %>' style="display:none" /><asp:DropDownList ID="ddlDay25Shift" runat="server" DataTextField="Shift_ShortName" DataValueField="Shift_Id" /></EditItemTemplate>
                </asp:TemplateField>
                <asp:TemplateField HeaderText="26">
                    <ItemTemplate><asp:Label ID="lblDay26Shift" runat="server" Text='<%# Eval("Day26Shift") %>' /></ItemTemplate>
                    <EditItemTemplate><asp:Label ID="lblDay26Shift" runat="server" Text='<%# Eval("Day26Shift") %>' style="display:none" /><asp:DropDownList ID="ddlDay26Shift" runat="server" DataTextField="Shift_ShortName" DataValueField="Shift_Id" /></EditItemTemplate>
                </asp:TemplateField>
                <asp:TemplateField HeaderText="27">
                    <ItemTemplate><asp:Label ID="lblDay27Shift" runat="server" Text='<%# Eval("Day27Shift") %>' /></ItemTemplate>
                    <EditItemTemplate><asp:Label ID="lblDay27Shift" runat="server" Text='<%# Eval("Day27Shift") %>' style="display:none" /><asp:DropDownList ID="ddlDay27Shift" runat="server" DataTextField="Shift_ShortName" DataValueField="Shift_Id" /></EditItemTemplate>
                </asp:TemplateField>
                <asp:TemplateField HeaderText="28">
                    <ItemTemplate><asp:Label ID="lblDay28Shift" runat="server" Text='<%# Eval("Day28Shift") %>' /></ItemTemplate>
                    <EditItemTemplate><asp:Label ID="lblDay28Shift" runat="server" Text='<%# Eval("Day28Shift") %>' style="display:none" /><asp:DropDownList ID="ddlDay28Shift" runat="server" DataTextField="Shift_ShortName" DataValueField="Shift_Id" /></EditItemTemplate>
                </asp:TemplateField>
                <asp:TemplateField HeaderText="29">
                    <ItemTemplate><asp:Label ID="lblDay29Shift" runat="server" Text='<%# Eval("Day29Shift") %>' /></ItemTemplate>
                    <EditItemTemplate><asp:Label ID="lblDay29Shift" runat="server" Text='<%# Eval("Day29Shift") %>' style="display:none" /><asp:DropDownList ID="ddlDay29Shift" runat="server" DataTextField="Shift_ShortName" DataValueField="Shift_Id" /></EditItemTemplate>
                </asp:TemplateField>
                <asp:TemplateField HeaderText="30">
                    <ItemTemplate><asp:Label ID="lblDay30Shift" runat="server" Text='<%# Eval("Day30Shift") %>' /></ItemTemplate>
                    <EditItemTemplate><asp:Label ID="lblDay30Shift" runat="server" Text='<%# Eval("Day30Shift") %>' style="display:none" /><asp:DropDownList ID="ddlDay30Shift" runat="server" DataTextField="Shift_ShortName" DataValueField="Shift_Id" /></EditItemTemplate>
                </asp:TemplateField>
                <asp:TemplateField HeaderText="31">
                    <ItemTemplate><asp:Label ID="lblDay31Shift" runat="server" Text='<%# Eval("Day31Shift") %>' /></ItemTemplate>
                    <EditItemTemplate><asp:Label ID="lblDay31Shift" runat="server" Text='<%# Eval("Day31Shift") %>' style="display:none" /><asp:DropDownList ID="ddlDay31Shift" runat="server" DataTextField="Shift_ShortName" DataValueField="Shift_Id" /></EditItemTemplate>
                </asp:TemplateField>
                <asp:CommandField ShowEditButton="true" CausesValidation="false" />
            </Columns>
        </asp:GridView>
            </div>
            <div id="divTempShift" runat="server">
                <asp:Label ID="lblTemp" runat="server" Text="Temporary Shift Allocation" />
        <asp:GridView ID="grdTemp" runat="server" AutoGenerateColumns="false" AllowPaging="true" PageSize="10"
            OnPageIndexChanging="grdTemp_PageIndexChanging" OnRowDataBound="grdTemp_RowDataBound" OnRowEditing="grdTemp_RowEditing"
            OnRowCancelingEdit="grdTemp_RowCancelingEdit" OnRowUpdating="grdTemp_RowUpdating">
            <Columns>
                <asp:TemplateField>
                    <ItemTemplate><asp:Label ID="lbl_EmpId" runat="server" Text='<%# Eval("Employee_Id") %>' /></ItemTemplate>
                </asp:TemplateField>
                <asp:BoundField DataField="Employee_FirstName" ReadOnly="true" />
                <asp:TemplateField>
                    <ItemTemplate><asp:Label ID="lblYear" runat="server" Text='<%# Eval("Year") %>' /></ItemTemplate>
                </asp:TemplateField>
                <asp:TemplateField>
                    <ItemTemplate><asp:Label ID="lblMonth" runat="server" Text='<%# Eval("Month") %>' /></ItemTemplate>
                </asp:TemplateField>
                <asp:TemplateField HeaderText="1">
                    <ItemTemplate><asp:Label ID="lblDay1Shift" runat="server" Text='<%# Eval("Day1Shift") %>' /></ItemTemplate>
                    <EditItemTemplate><asp:Label ID="lblDay1Shift" runat="server" Text='<%# Eval("Day1Shift") %>' style="display:none" /><asp:DropDownList ID="ddlDay1Shift" runat="server" DataTextField="Shift_ShortName" DataValueField="Shift_Id" /></EditItemTemplate>
                </asp:TemplateField>
                <asp:TemplateField HeaderText="2">
                    <ItemTemplate><asp:Label ID="lblDay2Shift" runat="server" Text='<%# Eval("Day2Shift") %>' /></ItemTemplate>
                    <EditItemTemplate><asp:Label ID="lblDay2Shift" runat="server" Text='<%# Eval("Day2Shift") %>' style="display:none" /><asp:DropDownList ID="ddlDay2Shift" runat="server" DataTextField="Shift_ShortName" DataValueField="Shift_Id" /></EditItemTemplate>
                </asp:TemplateField>
                <asp:TemplateField HeaderText="3">
                    <ItemTemplate><asp:Label ID="lblDay3Shift" runat="server" Text='<%# Eval("Day3Shift") %>' /></ItemTemplate>
                    <EditItemTemplate><asp:Label ID="lblDay3Shift" runat="server" Text='<%# Eval("Day3Shift") %>' style="display:none" /><asp:DropDownList ID="ddlDay3Shift" runat="server" DataTextField="Shift_ShortName" DataValueField="Shift_Id" /></EditItemTemplate>
                </asp:TemplateField>
                <asp:TemplateField HeaderText="4">
                    <ItemTemplate><asp:Label ID="lblDay4Shift" runat="server" Text='<%# Eval("Day4Shift") %>' /></ItemTemplate>
                    <EditItemTemplate><asp:Label ID="lblDay4Shift" runat="server" Text='<%# Eval("Day4Shift") %>' style="display:none" /><asp:DropDownList ID="ddlDay4Shift" runat="server" DataTextField="Shift_ShortName" DataValueField="Shift_Id" /></EditItemTemplate>
                </asp:TemplateField>
                <asp:TemplateField HeaderText="5">
                    <ItemTemplate><asp:Label ID="lblDay5Shift" runat="server" Text='<%# Eval("Day5Shift") %>' /></ItemTemplate>
                    <EditItemTemplate><asp:Label ID="lblDay5Shift" runat="server" Text='<%# Eval("Day5Shift") %>' style="display:none" /><asp:DropDownList ID="ddlDay5Shift" runat="server" DataTextField="Shift_ShortName" DataValueField="Shift_Id" /></EditItemTemplate>
                </asp:TemplateField>
                <asp:TemplateField HeaderText="6">
                    <ItemTemplate><asp:Label ID="lblDay6Shift" runat="server" Text='<%# Eval("Day6Shift") %>' /></ItemTemplate>
                    <EditItemTemplate><asp:Label ID="lblDay6Shift" runat="server" Text='<%# Eval("Day6Shift") %>' style="display:none" /><asp:DropDownList ID="ddlDay6Shift" runat="server" DataTextField="Shift_ShortName" DataValueField="Shift_Id" /></EditItemTemplate>
                </asp:TemplateField>
                <asp:TemplateField HeaderText="7">
                    <ItemTemplate><asp:Label ID="lblDay7Shift" runat="server" Text='<%# Eval("Day7Shift") %>' /></ItemTemplate>
                    <EditItemTemplate><asp:Label ID="lblDay7Shift" runat="server" Text='<%# Eval("Day7Shift") %>' style="display:none" /><asp:DropDownList ID="ddlDay7Shift" runat="server" DataTextField="Shift_ShortName" DataValueField="Shift_Id" /></EditItemTemplate>
                </asp:TemplateField>
                <asp:TemplateField HeaderText="8">
                    <ItemTemplate><asp:Label ID="lblDay8Shift" runat="server" Text='<%# Eval("Day8Shift") %>' /></ItemTemplate>
                    <EditItemTemplate><asp:Label ID="lblDay8Shift" runat="server" Text='<%# Eval("Day8Shift") %>' style="display:none" /><asp:DropDownList ID="ddlDay8Shift" runat="server" DataTextField="Shift_ShortName" DataValueField="Shift_Id" /></EditItemTemplate>
                </asp:TemplateField>
                <asp:TemplateField HeaderText="9">
                    <ItemTemplate><asp:Label ID="lblDay9Shift" runat="server" Text='<%# Eval("Day9Shift") %>' /></ItemTemplate>
                    <EditItemTemplate><asp:Label ID="lblDay9Shift" runat="server" Text='<%# Eval("Day9Shift") %>' style="display:none" /><asp:DropDownList ID="ddlDay9Shift" runat="server" DataTextField="Shift_ShortName" DataValueField="Shift_Id" /></EditItemTemplate>
                </asp:TemplateField>
                <asp:TemplateField HeaderText="10">
                    <ItemTemplate><asp:Label ID="lblDay10Shift" runat="server" Text='<%# Eval("Day10Shift") %>' /></ItemTemplate>
                    <EditItemTemplate><asp:Label ID="lblDay10Shift" runat="server" Text='<%# Eval("Day10Shift") %>' style="display:none" /><asp:DropDownList ID="ddlDay10Shift" runat="server" DataTextField="Shift_ShortName" DataValueField="Shift_Id" /></EditItemTemplate>
                </asp:TemplateField>
                <asp:TemplateField HeaderText="11">
                    <ItemTemplate><asp:Label ID="lblDay11Shift" runat="server" Text='<%# Eval("Day11Shift") %>' /></ItemTemplate>
                    <EditItemTemplate><asp:Label ID="lblDay11Shift" runat="server" Text='<%# Eval("Day11Shift") %>' style="display:none" /><asp:DropDownList ID="ddlDay11Shift" runat="server" DataTextField="Shift_ShortName" DataValueField="Shift_Id" /></EditItemTemplate>
                </asp:TemplateField>
                <asp:TemplateField HeaderText="12">
                    <ItemTemplate><asp:Label ID="lblDay12Shift" runat="server" Text='<%# Eval("Day12Shift") %>' /></ItemTemplate>
                    <EditItemTemplate><asp:Label ID="lblDay12Shift" runat="server" Text='<%# Eval("Day12Shift") %>' style="display:none" /><asp:DropDownList ID="ddlDay12Shift" runat="server" DataTextField="Shift_ShortName" DataValueField="Shift_Id" /></EditItemTemplate>
                </asp:TemplateField>
                <asp:TemplateField HeaderText="13">
                    <ItemTemplate><asp:Label ID="lblDay13Shift" runat="server" Text='<%# Eval("Day13Shift") %>' /></ItemTemplate>
                    <EditItemTemplate><asp:Label ID="lblDay13Shift" runat="server" Text='<%# Eval("Day13Shift") %>' style="display:none" /><asp:DropDownList ID="ddlDay13Shift" runat="server" DataTextField="Shift_ShortName" DataValueField="Shift_Id" /></EditItemTemplate>
                </asp:TemplateField>
                <asp:TemplateField HeaderText="14">
                    <ItemTemplate><asp:Label ID="lblDay14Shift" runat="server" Text='<%# Eval("Day14Shift") %>' /></ItemTemplate>
                    <EditItemTemplate><asp:Label ID="lblDay14Shift" runat="server" Text='<%# Eval("Day14Shift") %>' style="display:none" /><asp:DropDownList ID="ddlDay14Shift" runat="server" DataTextField="Shift_ShortName" DataValueField="Shift_Id" /></EditItemTemplate>
                </asp:TemplateField>
                <asp:TemplateField HeaderText="15">
                    <ItemTemplate><asp:Label ID="lblDay15Shift" runat="server" Text='<%# Eval("Day15Shift") %>' /></ItemTemplate>
                    <EditItemTemplate><asp:Label ID="lblDay15Shift" runat="server" Text='<%# Eval("Day15Shift") %>' style="display:none" /><asp:DropDownList ID="ddlDay15Shift" runat="server" DataTextField="Shift_ShortName" DataValueField="Shift_Id" /></EditItemTemplate>
                </asp:TemplateField>
                <asp:TemplateField HeaderText="16">
                    <ItemTemplate><asp:Label ID="lblDay16Shift" runat="server" Text='<%# Eval("Day16Shift") %>' /></ItemTemplate>
                    <EditItemTemplate><asp:Label ID="lblDay16Shift" runat="server" Text='<%# Eval("Day16Shift") %>' style="display:none" /><asp:DropDownList ID="ddlDay16Shift" runat="server" DataTextField="Shift_ShortName" DataValueField="Shift_Id" /></EditItemTemplate>
                </asp:TemplateField>
                <asp:TemplateField HeaderText="17">
                    <ItemTemplate><asp:Label ID="lblDay17Shift" runat="server" Text='<%# Eval("Day17Shift") %>' /></ItemTemplate>
                    <EditItemTemplate><asp:Label ID="lblDay17Shift" runat="server" Text='<%# Eval("Day17Shift") %>' style="display:none" /><asp:DropDownList ID="ddlDay17Shift" runat="server" DataTextField="Shift_ShortName" DataValueField="Shift_Id" /></EditItemTemplate>
                </asp:TemplateField>
                <asp:TemplateField HeaderText="18">
                    <ItemTemplate><asp:Label ID="lblDay18Shift" runat="server" Text='<%# Eval("Day18Shift") %>' /></ItemTemplate>
                    <EditItemTemplate><asp:Label ID="lblDay18Shift" runat="server" Text='<%# Eval("Day18Shift") %>' style="display:none" /><asp:DropDownList ID="ddlDay18Shift" runat="server" DataTextField="Shift_ShortName" DataValueField="Shift_Id" /></EditItemTemplate>
                </asp:TemplateField>
                <asp:TemplateField HeaderText="19">
                    <ItemTemplate><asp:Label ID="lblDay19Shift" runat="server" Text='<%# Eval("Day19Shift") %>' /></ItemTemplate>
                    <EditItemTemplate><asp:Label ID="lblDay19Shift" runat="server" Text='<%# Eval("Day19Shift") %>' style="display:none" /><asp:DropDownList ID="ddlDay19Shift" runat="server" DataTextField="Shift_ShortName" DataValueField="Shift_Id" /></EditItemTemplate>
                </asp:TemplateField>
                <asp:TemplateField HeaderText="20">
                    <ItemTemplate><asp:Label ID="lblDay20Shift" runat="server" Text='<%# Eval("Day20Shift") %>' /></ItemTemplate>
                    <EditItemTemplate><asp:Label ID="lblDay20Shift" runat="server" Text='<%# Eval("Day20Shift") %>' style="display:none" /><asp:DropDownList ID="ddlDay20Shift" runat="server" DataTextField="Shift_ShortName" DataValueField="Shift_Id" /></EditItemTemplate>
                </asp:TemplateField>
                <asp:TemplateField HeaderText="21">
                    <ItemTemplate><asp:Label ID="lblDay21Shift" runat="server" Text='<%# Eval("Day21Shift") %>' /></ItemTemplate>
                    <EditItemTemplate><asp:Label ID="lblDay21Shift" runat="server" Text='<%# Eval("Day21Shift") %>' style="display:none" /><asp:DropDownList ID="ddlDay21Shift" runat="server" DataTextField="Shift_ShortName" DataValueField="Shift_Id" /></EditItemTemplate>
                </asp:TemplateField>
                <asp:TemplateField HeaderText="22">
                    <ItemTemplate><asp:Label ID="lblDay22Shift" runat="server" Text='<%# Eval("Day22Shift") %>' /></ItemTemplate>
                    <EditItemTemplate><asp:Label ID="lblDay22Shift" runat="server" Text='<%# Eval("Day22Shift") %>' style="display:none" /><asp:DropDownList ID="ddlDay22Shift" runat="server" DataTextField="Shift_ShortName" DataValueField="Shift_Id" /></EditItemTemplate>
                </asp:TemplateField>
                <asp:TemplateField HeaderText="23">
                    <ItemTemplate><asp:Label ID="lblDay23Shift" runat="server" Text='<%# Eval("Day23Shift") %>' /></ItemTemplate>
                    <EditItemTemplate><asp:Label ID="lblDay23Shift" runat="server" Text='<%# Eval("Day23Shift") %>' style="display:none" /><asp:DropDownList ID="ddlDay23Shift" runat="server" DataTextField="Shift_ShortName" DataValueField="Shift_Id" /></EditItemTemplate>
                </asp:TemplateField>
                <asp:TemplateField HeaderText="24">
                    <ItemTemplate><asp:Label ID="lblDay24Shift" runat="server" Text='<%# Eval("Day24Shift") %>' /></ItemTemplate>
                    <EditItemTemplate><asp:Label ID="lblDay24Shift" runat="server" Text='<%# Eval("Day24Shift") %>' style="display:none" /><asp:DropDownList ID="ddlDay24Shift" runat="server" DataTextField="Shift_ShortName" DataValueField="Shift_Id" /></EditItemTemplate>
                </asp:TemplateField>
                <asp:TemplateField HeaderText="25">
                    <ItemTemplate><asp:Label ID="lblDay25Shift" runat="server" Text='<%# Eval("Day25Shift") %>' /></ItemTemplate>
                    <EditItemTemplate><asp:Label ID="lblDay25Shift" runat="server" Text='<%# Eval("Day25Shift") %>' style="display:none" /><asp:DropDownList ID="ddlDay25Shift" runat="server" DataTextField="Shift_ShortName" DataValueField="Shift_Id" /></EditItemTemplate>
                </asp:TemplateField>
                <asp:TemplateField HeaderText="26">
                    <ItemTemplate><asp:Label ID="lblDay26Shift" runat="server" Text='<%# Eval("Day26Shift") %>' /></ItemTemplate>
                    <EditItemTemplate><asp:Label ID="lblDay26Shift" runat="server" Text='<%# Eval("Day26Shift") %>' style="display:none" /><asp:DropDownList ID="ddlDay26Shift" runat="server" DataTextField="Shift_ShortName" DataValueField="Shift_Id" /></EditItemTemplate>
                </asp:TemplateField>
                <asp:TemplateField HeaderText="27">
                    <ItemTemplate><asp:Label ID="lblDay27Shift" runat="server" Text='<%# Eval("Day27Shift") %>' /></ItemTemplate>
                    <EditItemTemplate><asp:Label ID="lblDay27Shift" runat="server" Text='<%# Eval("Day27Shift") %>' style="display:none" /><asp:DropDownList ID="ddlDay27Shift" runat="server" DataTextField="Shift_ShortName" DataValueField="Shift_Id" /></EditItemTemplate>
                </asp:TemplateField>
                <asp:TemplateField HeaderText="28">
                    <ItemTemplate><asp:Label ID="lblDay28Shift" runat="server" Text='<%# Eval("Day28Shift") %>' /></ItemTemplate>
                    <EditItemTemplate><asp:Label ID="lblDay28Shift" runat="server" Text='<%# Eval("Day28Shift") %>' style="display:none" /><asp:DropDownList ID="ddlDay28Shift" runat="server" DataTextField="Shift_ShortName" DataValueField="Shift_Id" /></EditItemTemplate>
                </asp:TemplateField>
                <asp:TemplateField HeaderText="29">
                    <ItemTemplate><asp:Label ID="lblDay29Shift" runat="server" Text='<%# Eval("Day29Shift") %>' /></ItemTemplate>
                    <EditItemTemplate><asp:Label ID="lblDay29Shift" runat="server" Text='<%# Eval("Day29Shift") %>' style="display:none" /><asp:DropDownList ID="ddlDay29Shift" runat="server" DataTextField="Shift_ShortName" DataValueField="Shift_Id" /></EditItemTemplate>
                </asp:TemplateField>
                <asp:TemplateField HeaderText="30">
                    <ItemTemplate><asp:Label ID="lblDay30Shift" runat="server" Text='<%# Eval("Day30Shift") %>' /></ItemTemplate>
                    <EditItemTemplate><asp:Label ID="lblDay30Shift" runat="server" Text='<%# Eval("Day30Shift") %>' style="display:none" /><asp:DropDownList ID="ddlDay30Shift" runat="server" DataTextField="Shift_ShortName" DataValueField="Shift_Id" /></EditItemTemplate>
                </asp:TemplateField>
                <asp:TemplateField HeaderText="31">
                    <ItemTemplate><asp:Label ID="lblDay31Shift" runat="server" Text='<%# Eval("Day31Shift") %>' /></ItemTemplate>
                    <EditItemTemplate><asp:Label ID="lblDay31Shift" runat="server" Text='<%# Eval("Day31Shift") %>' style="display:none" /><asp:DropDownList ID="ddlDay31Shift" runat="server" DataTextField="Shift_ShortName" DataValueField="Shift_Id" /></EditItemTemplate>
                </asp:TemplateField>
                <asp:CommandField ShowEditButton="true" CausesValidation="false" />
            </Columns>
        </asp:GridView>
            </div>
        </div>
    </form>
</body>
</html>

<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="MapClockIn.aspx.cs" Inherits="Masters_MapClockIn" MasterPageFile="~/App_Master/TimeCheck.master" %>
<asp:Content ID="Content1" ContentPlaceHolderID="BodyContentPH" runat="server">
    <h3><asp:Label ID="lbl_Header" runat="server" /></h3>
    <asp:SiteMapPath ID="site" runat="server" />
    <table>
        <tr><td><asp:Label ID="lblempid" runat="server" /></td><td><asp:Label ID="lblempidvalue" runat="server" /></td></tr>
        <tr><td><asp:Label ID="lblCurrentloc" runat="server" /></td><td><span id="lblResult" runat="server"></span></td></tr>
        <tr><td><asp:Label ID="lblcurrentdatTime" runat="server" /></td><td><asp:Label ID="lblCurrentDate" runat="server" /></td></tr>
        <tr><td><asp:Label ID="lbllastpunch" runat="server" /></td><td><asp:Label ID="lblLastPunchval" runat="server" /></td></tr>
    </table>
    <asp:LinkButton ID="lnkbtnClockIn" runat="server" CommandName="Clock In" OnClick="btn_Add_Click" Visible="false" />
    <asp:LinkButton ID="lnkbtnBreakOut" runat="server" CommandName="Break Out" OnClick="btn_Add_Click" Visible="false" />
    <asp:LinkButton ID="lnkbtnBreakIn" runat="server" CommandName="Break In" OnClick="btn_Add_Click" Visible="false" />
    <asp:LinkButton ID="lnkbtnLunchOut" runat="server" CommandName="Lunch Out" OnClick="btn_Add_Click" Visible="false" />
    <asp:LinkButton ID="lnkbtnLunchIn" runat="server" CommandName="Lunch In" OnClick="btn_Add_Click" Visible="false" />
    <asp:LinkButton ID="lnkbtnClockOut" runat="server" CommandName="Clock Out" OnClick="btn_Add_Click" Visible="false" />
</asp:Content>

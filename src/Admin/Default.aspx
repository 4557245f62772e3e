<%@ Page Language="C#" MasterPageFile="~/Admin/Admin.Master" AutoEventWireup="true" CodeBehind="Default.aspx.cs" Inherits="BraviRa.Admin.Default" Title="统计" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
    <h2><asp:Label ID="Label1" runat="server" Text="数据统计" /></h2>
    <asp:DropDownList ID="ddlPeriodStatusList" runat="server" AutoPostBack="true" OnSelectedIndexChanged="ddlPeriodStatusList_Changed">
        <asp:ListItem Text="全部" Value="all" />
        <asp:ListItem Text="今天" Value="today" />
        <asp:ListItem Text="一周内" Value="week" />
        <asp:ListItem Text="一月内" Value="month" />
    </asp:DropDownList>
    <table>
        <tr><td>预约数</td><td><asp:Label ID="lbBookingCount" runat="server" /></td></tr>
        <tr><td>订单数</td><td><asp:Label ID="lbOrderCount" runat="server" /></td></tr>
        <tr><td>新用户数</td><td><asp:Label ID="lbUserNum" runat="server" /></td></tr>
        <tr><td>已退钱款</td><td><asp:Label ID="lbMoneyReturned" runat="server" /></td></tr>
        <tr><td>未退钱款</td><td><asp:Label ID="lbMoneyToReturn" runat="server" /></td></tr>
        <tr><td>总成本</td><td><asp:Label ID="lbAllCost" runat="server" /></td></tr>
        <tr><td>毛利润</td><td><asp:Label ID="lbRevenue" runat="server" /></td></tr>
        <tr><td>总收入</td><td><asp:Label ID="lbIncome" runat="server" /></td></tr>
    </table>
</asp:Content>

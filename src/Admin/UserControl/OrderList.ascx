<%@ Control Language="C#" AutoEventWireup="true" CodeBehind="OrderList.ascx.cs" Inherits="BraviRa.Admin.UserControl.OrderList" %>
<asp:HiddenField ID="hfUserID" runat="server" />
<asp:Label ID="lbItemInfoID" runat="server" />
订单状态 <asp:DropDownList ID="OrderStatusList" runat="server" AutoPostBack="true" OnSelectedIndexChanged="OrderStatusList_SelectedIndexChanged" />
<asp:ListView ID="OrderListView" runat="server" OnPagePropertiesChanged="OrderListView_OnPagePropertiesChanged">
    <LayoutTemplate>
        <table class="OrderList">
            <tr><th>订单号</th><th>用户</th><th>状态</th><th>下单时间</th><th>处理时间</th></tr>
            <tr id="itemPlaceholder" runat="server" />
        </table>
        <asp:DataPager ID="DataPager1" runat="server" PageSize="20">
            <Fields><asp:NumericPagerField /></Fields>
        </asp:DataPager>
    </LayoutTemplate>
    <ItemTemplate>
        <tr>
            <td><%# Eval("OrderID") %></td>
            <td><%# Server.HtmlEncode(ConvertUserIdToName(Eval("UserID"))) %></td>
            <td><%# ConvertStatusIDtoName(Eval("Status")) %></td>
            <td><%# Eval("OrderDate") %></td>
            <td><%# Eval("ProcessDate") %></td>
        </tr>
    </ItemTemplate>
    <EmptyDataTemplate>没有订单。</EmptyDataTemplate>
</asp:ListView>

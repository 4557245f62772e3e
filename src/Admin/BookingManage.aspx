<%@ Page Language="C#" MasterPageFile="~/Admin/Admin.Master" AutoEventWireup="true" CodeBehind="BookingManage.aspx.cs" Inherits="BraviRa.Admin.BookingManage" Title="预约管理" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
    状态：<asp:DropDownList ID="ddlStatusList" runat="server" AutoPostBack="true" OnSelectedIndexChanged="ddlStatusList_Changed" />
    <asp:Button ID="btnExpireAll" runat="server" Text="审核超过两天的预约置为过期" OnClick="btnExpireAll_Click" />
    <asp:ListView ID="BookingListView" runat="server" OnItemCommand="BookingListView_OnItemCommand" OnPagePropertiesChanged="BookingListView_OnPagePropertiesChanged">
        <LayoutTemplate>
            <table class="BookingList">
                <tr><th>预约号</th><th>用户</th><th>状态</th><th>预约时间</th><th>处理时间</th><th></th></tr>
                <tr id="itemPlaceholder" runat="server" />
            </table>
            <asp:DataPager ID="DataPager1" runat="server" PageSize="20">
                <Fields><asp:NumericPagerField /></Fields>
            </asp:DataPager>
        </LayoutTemplate>
        <ItemTemplate>
            <tr>
                <td><%# Eval("BookingID") %></td>
                <td><%# Server.HtmlEncode((string)Eval("UserName")) %></td>
                <td><%# Eval("Status") %></td>
                <td><%# Eval("BookingDate") %></td>
                <td><%# Eval("ProcessDate") %></td>
                <td><asp:LinkButton ID="lbtnDetail" runat="server" CommandName="getbookingdetail" CommandArgument='<%# Eval("BookingID") %>'>详细</asp:LinkButton></td>
            </tr>
        </ItemTemplate>
        <EmptyDataTemplate>没有预约。</EmptyDataTemplate>
    </asp:ListView>
    <asp:Panel ID="pnlBookingDetail" runat="server" Visible="false">
        <asp:Repeater ID="rptBookItemInfoList" runat="server">
            <HeaderTemplate><table><tr><th>物品</th><th>数量</th><th>单价</th><th>小计</th></tr></HeaderTemplate>
            <ItemTemplate>
                <tr><td><%# Server.HtmlEncode((string)Eval("ItemInfoName")) %></td><td><%# Eval("Quantity") %></td>
                    <td><%# Eval("UnitPrice", "{0:c}") %></td><td><%# Eval("SubTotalPrice", "{0:c}") %></td></tr>
            </ItemTemplate>
            <FooterTemplate></table></FooterTemplate>
        </asp:Repeater>
        合计：<asp:Label ID="lbBookingTotalPrice" runat="server" />
        <p>备注：<asp:Label ID="lbBookingRemark" runat="server" /></p>
        <asp:TextBox ID="tbAddBookingRemark" runat="server" />
        <asp:Button ID="btnCheckBooking" runat="server" Text="审核" CommandName="check" OnCommand="btnBookingHandling_OnCommand" />
        <asp:Button ID="btnCancelBooking" runat="server" Text="取消" CommandName="cancel" OnCommand="btnBookingHandling_OnCommand" />
    </asp:Panel>
</asp:Content>

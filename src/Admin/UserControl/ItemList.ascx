<%@ Control Language="C#" AutoEventWireup="true" CodeBehind="ItemList.ascx.cs" Inherits="BraviRa.Admin.UserControl.ItemList" %>
<asp:HiddenField ID="hfUserID" runat="server" />
<asp:HiddenField ID="hfItemInfoID" runat="server" />
<asp:Label ID="lbItemInfoID" runat="server" /> 的物品：
状态 <asp:DropDownList ID="ItemStatusList" runat="server" AutoPostBack="true" OnSelectedIndexChanged="ItemStatusList_SelectedIndexChanged" />
<asp:RadioButtonList ID="RadioButtonIsSecond" runat="server" AutoPostBack="true" RepeatLayout="Flow" RepeatDirection="Horizontal" OnSelectedIndexChanged="RadioButtonList_SelectedIndexChanged">
    <asp:ListItem Text="二手" Value="true" Selected="True" />
    <asp:ListItem Text="非二手" Value="false" />
</asp:RadioButtonList>
<asp:Label ID="lbNotice" runat="server" />
<asp:ListView ID="ItemListView" runat="server" DataKeyNames="ItemID" OnItemDeleting="ItemListView_ItemDeleting" OnPagePropertiesChanged="ItemListView_OnPagePropertiesChanged">
    <LayoutTemplate>
        <table class="ItemList">
            <tr><th>物品ID</th><th>名称</th><th>寄卖人</th><th>售价</th><th>返款价</th><th>状态</th><th>寄卖时间</th><th></th></tr>
            <tr id="itemPlaceholder" runat="server" />
        </table>
        <asp:DataPager ID="DataPager1" runat="server" PageSize="20">
            <Fields><asp:NumericPagerField /></Fields>
        </asp:DataPager>
    </LayoutTemplate>
    <ItemTemplate>
        <tr>
            <td><%# Eval("ItemID") %></td>
            <td><%# Server.HtmlEncode((string)Eval("ItemInfo.ItemName")) %></td>
            <td><%# Server.HtmlEncode(ConvertUserIdToName(Eval("UserID"))) %></td>
            <td><%# Eval("Price", "{0:c}") %></td>
            <td><%# Eval("CostPrice", "{0:c}") %></td>
            <td><%# ConvertStatusIdToName(Eval("Status")) %></td>
            <td><%# Eval("AddTime") %></td>
            <td><asp:LinkButton ID="DeleteButton" runat="server" CommandName="Delete">删除</asp:LinkButton></td>
        </tr>
    </ItemTemplate>
    <EmptyDataTemplate>没有物品。</EmptyDataTemplate>
</asp:ListView>

<%@ Page Language="C#" MasterPageFile="~/Admin/Admin.Master" AutoEventWireup="true" CodeBehind="ItemInfoManage.aspx.cs" Inherits="BraviRa.Admin.ItemInfoManage" Title="商品目录" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
    <asp:LinkButton ID="SearchByKeyWord" runat="server" OnClick="SearchByKeyWord_Click">关键词查找</asp:LinkButton>
    <asp:LinkButton ID="SearchByCate" runat="server" OnClick="SerachByCate_Click">按分类查找</asp:LinkButton>
    <asp:LinkButton ID="AddNewItemInfo" runat="server" OnClick="AddNewItemInfo_Click">添加商品详细</asp:LinkButton>
    <asp:Panel ID="PanelKeyWord" runat="server">
        关键词（名称、出版社、ID、ISBN、作者）：<asp:TextBox ID="tbItemInfoSearch" runat="server" OnTextChanged="tbItemInfoSearch_TextChanged" />
        <asp:Button ID="btnSearch" runat="server" Text="查找" OnClick="btnSearch_Click" />
    </asp:Panel>
    <asp:Panel ID="PanelCate" runat="server">
        <asp:ListBox ID="CateList" runat="server" AutoPostBack="true" OnSelectedIndexChanged="CateList_OnSelectedIndexChanged" />
    </asp:Panel>
    <asp:ListView ID="ItemInfoListView" runat="server" OnPagePropertiesChanged="ItemInfoListView_PagePropertiesChanged">
        <LayoutTemplate>
            <table class="ItemInfoList">
                <tr><th>ID</th><th>名称</th><th>分类</th><th>ISBN</th><th>作者</th><th>出版社</th><th>在售</th></tr>
                <tr id="itemPlaceholder" runat="server" />
            </table>
            <asp:DataPager ID="DataPager1" runat="server" PageSize="20">
                <Fields><asp:NumericPagerField /></Fields>
            </asp:DataPager>
        </LayoutTemplate>
        <ItemTemplate>
            <tr>
                <td><a href='ItemInfoDetail.aspx?id=<%# Eval("ItemInfoID") %>'><%# Eval("ItemInfoID") %></a></td>
                <td><%# Server.HtmlEncode((string)Eval("ItemName")) %></td>
                <td><%# Server.HtmlEncode(ConvertCateIDtoName(Eval("CategoryID"))) %></td>
                <td><%# Server.HtmlEncode((string)Eval("ISBN")) %></td>
                <td><%# Server.HtmlEncode((string)Eval("Author")) %></td>
                <td><%# Server.HtmlEncode((string)Eval("Publisher")) %></td>
                <td><%# GetOnSaleQuantity(Eval("ItemInfoID")) %></td>
            </tr>
        </ItemTemplate>
        <EmptyDataTemplate>没有找到商品。</EmptyDataTemplate>
    </asp:ListView>
    <asp:Label ID="lbNotice" runat="server" />
</asp:Content>

<%@ Page Language="C#" MasterPageFile="~/Ixletor/Ixletor.Master" AutoEventWireup="true" CodeBehind="List.aspx.cs" Inherits="BraviRa.Ixletor.List" Title="物品列表" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
    <div class="ListHead">
        <asp:Image ID="CateImg" runat="server" Visible="false" />
        <h2><asp:Label ID="lbCategoryName" runat="server" /></h2>
        搜索：<asp:Label ID="lbSearchQuery" runat="server" />
        共 <asp:Label ID="lbItemInfoNumber" runat="server" /> 种物品
        <asp:Label ID="lbCategoryRemark" runat="server" />
    </div>
    <asp:UpdatePanel ID="updatePanle1" runat="server">
        <ContentTemplate>
            <asp:ListView ID="ListView1" runat="server" OnPagePropertiesChanged="ListView1_OnPagePropertiesChanged">
                <LayoutTemplate>
                    <table class="ItemList">
                        <tr><th>名称</th><th>分类</th><th>出版社</th><th>原价</th><th>二手价</th><th>库存</th></tr>
                        <tr id="itemPlaceholder" runat="server" />
                    </table>
                </LayoutTemplate>
                <ItemTemplate>
                    <tr>
                        <td><a href='Detail.aspx?id=<%# Eval("ItemInfoID") %>'><%# Server.HtmlEncode((string)Eval("ItemInfoName")) %></a></td>
                        <td><%# Server.HtmlEncode((string)Eval("CategoryName")) %></td>
                        <td><%# Server.HtmlEncode((string)Eval("Publisher")) %></td>
                        <td><%# Eval("OriginalPrice", "{0:c}") %></td>
                        <td><%# Eval("DiscountedPrice", "{0:c}") %></td>
                        <td><%# Eval("Quantity") %></td>
                    </tr>
                </ItemTemplate>
                <EmptyDataTemplate>没有找到物品。</EmptyDataTemplate>
            </asp:ListView>
            <asp:DataPager ID="DataPager1" runat="server" PagedControlID="ListView1" PageSize="20">
                <Fields>
                    <asp:NextPreviousPagerField ShowFirstPageButton="true" ShowLastPageButton="true" />
                </Fields>
            </asp:DataPager>
        </ContentTemplate>
    </asp:UpdatePanel>
</asp:Content>

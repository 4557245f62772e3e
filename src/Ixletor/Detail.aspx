<%@ Page Language="C#" MasterPageFile="~/Ixletor/Ixletor.Master" AutoEventWireup="true" CodeBehind="Detail.aspx.cs" Inherits="BraviRa.Ixletor.Detail" Title="物品详情" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
    <asp:Panel ID="PanelBook" runat="server">
        <asp:Image ID="imgItemImage" runat="server" />
        <h2><asp:Label ID="lbItemName" runat="server" /></h2>
        分类：<asp:Label ID="lbCateName" runat="server" />
        <span id="IsRecommand" runat="server" class="Recommand">推荐</span>
        <asp:Label ID="lbItemInfoID" runat="server" Visible="false" />
        <p>
            <asp:Label ID="lbOriginalPrice" runat="server" />
            <asp:Label ID="lbFirstPrice" runat="server" />
            <asp:Label ID="lbSecondPrice" runat="server" />
        </p>
        <asp:Panel ID="EnoughInventory" runat="server">有货</asp:Panel>
        <asp:Panel ID="pnlStockInfo" runat="server">
            库存：<asp:Label ID="lbQuantity" runat="server" />，已被预订：<asp:Label ID="lbBookedQuantity" runat="server" />
        </asp:Panel>
        <asp:Panel ID="NonInventory" runat="server">暂时缺货</asp:Panel>
        <table id="tblBookInfo" runat="server">
            <tr><td>作者</td><td><asp:Label ID="lbAuthor" runat="server" /></td></tr>
            <tr><td>ISBN</td><td><asp:Label ID="lbISBN" runat="server" /></td></tr>
            <tr><td>出版社</td><td><asp:Label ID="lbPublisher" runat="server" /></td></tr>
            <tr><td>版本</td><td><asp:Label ID="lbVersion" runat="server" /></td></tr>
        </table>
        <p>备注：<asp:Label ID="lbRemarks" runat="server" /></p>
        <asp:Label ID="lbVoteScore" runat="server" />
    </asp:Panel>
</asp:Content>

<%@ Page Language="C#" MasterPageFile="~/Ixletor/Ixletor.Master" Title="Ixletor 校园二手" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
    <h2>推荐</h2>
    <asp:ObjectDataSource ID="odsRecommand" runat="server" TypeName="BraviRa.BLL.ItemInfoHandler" SelectMethod="GetRecommandList">
        <SelectParameters>
            <asp:Parameter Name="skip" Type="Int32" DefaultValue="0" />
            <asp:Parameter Name="take" Type="Int32" DefaultValue="10" />
        </SelectParameters>
    </asp:ObjectDataSource>
    <asp:Repeater ID="rptRecommand" runat="server" DataSourceID="odsRecommand">
        <HeaderTemplate><ul class="Recommand"></HeaderTemplate>
        <ItemTemplate>
            <li><a href='Detail.aspx?id=<%# Eval("ItemInfoID") %>'><%# Server.HtmlEncode((string)Eval("ItemInfoName")) %></a>
                <%# Server.HtmlEncode((string)Eval("CategoryName")) %> <%# Eval("DiscountedPrice", "{0:c}") %></li>
        </ItemTemplate>
        <FooterTemplate></ul></FooterTemplate>
    </asp:Repeater>
    <h2>最新上架</h2>
    <asp:ObjectDataSource ID="odsNewOnsale" runat="server" TypeName="BraviRa.BLL.ItemInfoHandler" SelectMethod="GetNewOnsaleList">
        <SelectParameters>
            <asp:Parameter Name="skip" Type="Int32" DefaultValue="0" />
            <asp:Parameter Name="take" Type="Int32" DefaultValue="10" />
        </SelectParameters>
    </asp:ObjectDataSource>
    <asp:Repeater ID="rptNewOnsale" runat="server" DataSourceID="odsNewOnsale">
        <HeaderTemplate><ul class="NewOnsale"></HeaderTemplate>
        <ItemTemplate>
            <li><a href='Detail.aspx?id=<%# Eval("ItemInfoID") %>'><%# Server.HtmlEncode((string)Eval("ItemInfoName")) %></a>
                <%# Server.HtmlEncode((string)Eval("CategoryName")) %> <%# Eval("DiscountedPrice", "{0:c}") %></li>
        </ItemTemplate>
        <FooterTemplate></ul></FooterTemplate>
    </asp:Repeater>
</asp:Content>

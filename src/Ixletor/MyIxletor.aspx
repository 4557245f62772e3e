<%@ Page Language="C#" MasterPageFile="~/Ixletor/Ixletor.Master" AutoEventWireup="true" CodeBehind="MyIxletor.aspx.cs" Inherits="BraviRa.Ixletor.MyIxletor" Title="我的淘淘" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
    <ajaxToolkit:TabContainer ID="TabContainer1" runat="server">
        <ajaxToolkit:TabPanel ID="TabPanelUserDetail" runat="server" HeaderText="我的资料">
            <ContentTemplate>
                <p>编号：<asp:Label ID="lbUserID" runat="server" /></p>
                <p>学号：<asp:TextBox ID="tbStudentsNo" runat="server" ReadOnly="true" /></p>
                <p>用户名：<asp:TextBox ID="tbAccountName" runat="server" ReadOnly="true" /></p>
                <p>姓名：<asp:TextBox ID="tbUserName" runat="server" /></p>
                <p>电话：<asp:TextBox ID="tbPhone" runat="server" /></p>
                <p>旧密码：<asp:TextBox ID="tbOldPassword" runat="server" TextMode="Password" /></p>
                <p>新密码：<asp:TextBox ID="tbNewPassword" runat="server" TextMode="Password" /></p>
                <p>确认新密码：<asp:TextBox ID="tbReNewPassword" runat="server" TextMode="Password" /></p>
                <p>学院：<asp:DropDownList ID="ListCollege" runat="server" /></p>
                <p>宿舍：<asp:DropDownList ID="ListDorm" runat="server" /> 房间：<asp:TextBox ID="tbRoomNum" runat="server" /></p>
                <p>Email：<asp:TextBox ID="tbEmail" runat="server" /></p>
                <p>其他联系方式：<asp:TextBox ID="tbContact" runat="server" /></p>
                <p>生日（yyyyMMdd）：<asp:TextBox ID="tbBirthDay" runat="server" /></p>
                <p>备注：<asp:TextBox ID="tbRemarks" runat="server" TextMode="MultiLine" /></p>
                <p>头像地址：<asp:TextBox ID="tbImageUrl" runat="server" /></p>
                <asp:Button ID="btnUserDetailSubmit" runat="server" Text="保存" OnClick="btnUserDetailSubmit_Click" />
                <asp:Label ID="lbNotice" runat="server" />
            </ContentTemplate>
        </ajaxToolkit:TabPanel>
        <ajaxToolkit:TabPanel ID="TabContainer2" runat="server" HeaderText="我的预约">
            <ContentTemplate>
                <asp:Repeater ID="rptBookingList" runat="server" OnItemCommand="rptBookingList_OnItemCommand">
                    <HeaderTemplate><table><tr><th>预约号</th><th>状态</th><th>预约时间</th><th></th></tr></HeaderTemplate>
                    <ItemTemplate>
                        <tr>
                            <td><%# Eval("ID") %></td>
                            <td><%# GetBookingStatusName((int)Eval("Status")) %></td>
                            <td><%# Eval("Addtime") %></td>
                            <td><asp:LinkButton ID="lbtnDetail" runat="server" CommandName="getbookingdetail" CommandArgument='<%# Eval("ID") %>'>查看</asp:LinkButton></td>
                        </tr>
                    </ItemTemplate>
                    <FooterTemplate></table></FooterTemplate>
                </asp:Repeater>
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
                </asp:Panel>
            </ContentTemplate>
        </ajaxToolkit:TabPanel>
        <ajaxToolkit:TabPanel ID="TabContainer3" runat="server" HeaderText="我寄卖的物品">
            <ContentTemplate>
                <asp:Repeater ID="rptSoldItemList" runat="server">
                    <HeaderTemplate><table><tr><th>物品</th><th>状态</th><th>返款价</th><th>寄卖时间</th><th>处理时间</th><th>备注</th></tr></HeaderTemplate>
                    <ItemTemplate>
                        <tr><td><%# Server.HtmlEncode((string)Eval("ItemName")) %></td><td><%# Eval("Status") %></td><td><%# Eval("CostPrice", "{0:c}") %></td>
                            <td><%# Eval("AddTime") %></td><td><%# Eval("ProcessDate") %></td><td><%# Server.HtmlEncode((string)Eval("Remarks")) %></td></tr>
                    </ItemTemplate>
                    <FooterTemplate></table></FooterTemplate>
                </asp:Repeater>
            </ContentTemplate>
        </ajaxToolkit:TabPanel>
        <ajaxToolkit:TabPanel ID="TabPanel1" runat="server" HeaderText="我买到的物品">
            <ContentTemplate>
                <asp:Repeater ID="rptBoughtList" runat="server">
                    <HeaderTemplate><table><tr><th>物品</th><th>价格</th><th>购买时间</th></tr></HeaderTemplate>
                    <ItemTemplate>
                        <tr><td><%# Server.HtmlEncode((string)Eval("ItemName")) %></td><td><%# Eval("Price", "{0:c}") %></td><td><%# Eval("BoughtDate") %></td></tr>
                    </ItemTemplate>
                    <FooterTemplate></table></FooterTemplate>
                </asp:Repeater>
            </ContentTemplate>
        </ajaxToolkit:TabPanel>
    </ajaxToolkit:TabContainer>
</asp:Content>

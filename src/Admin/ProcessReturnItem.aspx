<%@ Page Language="C#" MasterPageFile="~/Admin/Admin.Master" AutoEventWireup="true" CodeBehind="ProcessReturnItem.aspx.cs" Inherits="BraviRa.Admin.ProcessReturnItem" Title="退货还款" %>
<%@ Register TagPrefix="uc" TagName="QuickAddandSelectUser" Src="~/Admin/UserControl/QuickAddandSelectUser.ascx" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
    <p><asp:Label ID="lbUserInfo" runat="server" /></p>
    <asp:Wizard ID="Wizard1" runat="server" DisplaySideBar="false" OnActiveStepChanged="Wizard1_OnActiveStepChanged">
        <WizardSteps>
            <asp:WizardStep ID="WizardStep1" runat="server" Title="选择用户">
                <uc:QuickAddandSelectUser ID="QuickAddandSelectUser1" runat="server" />
            </asp:WizardStep>
            <asp:WizardStep ID="WizardStep2" runat="server" Title="退货还款">
                <asp:Repeater ID="Repeater1" runat="server" OnItemDataBound="Repeater1_OnItemDataBound">
                    <HeaderTemplate><table><tr><th></th><th>物品ID</th><th>名称</th><th>分类</th><th>状态</th><th>返款价</th></tr></HeaderTemplate>
                    <ItemTemplate>
                        <tr>
                            <td><asp:CheckBox ID="CheckBoxSelect" runat="server" /></td>
                            <td><asp:Label ID="LabelItemID" runat="server" Text='<%# Eval("ItemID") %>' /></td>
                            <td><%# Server.HtmlEncode((string)Eval("ItemName")) %></td>
                            <td><%# Server.HtmlEncode((string)Eval("CategoryName")) %></td>
                            <td><%# BraviRa.BLL.ItemHandler.GetStatusName((int)Eval("ItemStatusID")) %></td>
                            <td><%# Eval("CostPrice", "{0:c}") %></td>
                        </tr>
                    </ItemTemplate>
                    <FooterTemplate></table></FooterTemplate>
                </asp:Repeater>
                <asp:Button ID="btnReturnSelectedOnSaleItems" runat="server" Text="退还选中的待售物品" OnClick="btnReturnSelectedOnSaleItems_OnClick" />
                <asp:Button ID="btnReturnAllMoneyForSoldItems" runat="server" Text="支付全部已卖出物品的钱款" OnClick="btnReturnAllMoneyForSoldItems_Onclick" />
                应还款：<asp:Label ID="lbMoneyToReturn" runat="server" />
            </asp:WizardStep>
        </WizardSteps>
    </asp:Wizard>
    <asp:HiddenField ID="hfUserID" runat="server" />
</asp:Content>

<%@ Page Language="C#" MasterPageFile="~/Admin/Admin.Master" AutoEventWireup="true" CodeBehind="ProcessAddItem.aspx.cs" Inherits="BraviRa.Admin.ProcessAddItem" Title="收货寄卖" %>
<%@ Register TagPrefix="uc" TagName="QuickAddandSelectUser" Src="~/Admin/UserControl/QuickAddandSelectUser.ascx" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
    <p><asp:Label ID="lbUserInfo" runat="server" /></p>
    <p><asp:Label ID="lbItemInfo" runat="server" /></p>
    <asp:Wizard ID="Wizard1" runat="server" DisplaySideBar="false">
        <WizardSteps>
            <asp:WizardStep ID="WizardStep1" runat="server" Title="选择卖家">
                <uc:QuickAddandSelectUser ID="QuickAddandSelectUser1" runat="server" />
            </asp:WizardStep>
            <asp:WizardStep ID="WizardStep2" runat="server" Title="选择商品信息">
                <asp:LinkButton ID="LinkButtonAddBook" runat="server" OnClick="LinkButtonAddBook_Click">书籍</asp:LinkButton>
                <asp:LinkButton ID="LinkButtonAddItem" runat="server" OnClick="LinkButtonAddItem_Click">物品</asp:LinkButton>
                <asp:Panel ID="PanelAddBook" runat="server">
                    <asp:Label ID="lbNoticeItemInfo" runat="server" />
                    <p>查找（书名、出版社、ID、ISBN、作者）：<asp:TextBox ID="tbSearch" runat="server" AutoPostBack="true" OnTextChanged="tbSearch_TextChanged" />
                        <asp:Button ID="btnSearch" runat="server" Text="查找" OnClick="btnSearch_Click" /></p>
                    <asp:RadioButtonList ID="rblSearchItemInfoList" runat="server" AutoPostBack="true" OnSelectedIndexChanged="rblSearchItemInfoList_Changed" />
                    <asp:Panel ID="PanelBookInfo" runat="server">
                        <p>书名：<asp:TextBox ID="tbBookName" runat="server" /> 分类：<asp:DropDownList ID="CateBookList" runat="server" /></p>
                        <p>ISBN：<asp:TextBox ID="tbISBN" runat="server" /> 出版社：<asp:TextBox ID="tbPublisher" runat="server" /></p>
                        <p>版本：<asp:TextBox ID="tbVersion" runat="server" /> 作者：<asp:TextBox ID="tbAuthor" runat="server" /></p>
                        <p>原价：<asp:TextBox ID="tbBookOriginalPrice" runat="server" /> 备注：<asp:TextBox ID="tbBookInfoRemark" runat="server" /></p>
                        <asp:Button ID="btnAddBookInfo" runat="server" Text="添加书籍信息" OnClick="btnAddBookInfo_Click" />
                    </asp:Panel>
                </asp:Panel>
                <asp:Panel ID="PanelItemInfo" runat="server">
                    <p>名称：<asp:TextBox ID="tbItemName" runat="server" /> 分类：<asp:DropDownList ID="CateItemList" runat="server" /></p>
                    <p>图片：<asp:TextBox ID="tbImageURL" runat="server" /> 原价：<asp:TextBox ID="tbItemOriginalPrice" runat="server" /></p>
                    <p>备注：<asp:TextBox ID="tbItemInfoRemark" runat="server" /></p>
                    <asp:Button ID="btnAddItemInfo" runat="server" Text="添加物品信息" OnClick="btnAddItemInfo_Click" />
                </asp:Panel>
            </asp:WizardStep>
            <asp:WizardStep ID="WizardStep3" runat="server" Title="添加">
                <p>备注：<asp:TextBox ID="tbItemRemarks" runat="server" /></p>
                <asp:Button ID="btnAddItem" runat="server" Text="添加寄卖物品" OnClick="btnAddItem_Click" Enabled="false" />
                <asp:Panel ID="panelFinishNotice" runat="server" Visible="false">
                    新物品ID：<asp:Label ID="lbNewItemID" runat="server" />
                    <asp:Button ID="btnRollBack" runat="server" Text="撤销" OnClick="btnRollBack_Click" />
                    <asp:Button ID="btnReAdd" runat="server" Text="继续添加" OnClick="btnReAdd_Click" />
                </asp:Panel>
            </asp:WizardStep>
        </WizardSteps>
    </asp:Wizard>
    <asp:HiddenField ID="hfItemInfoID" runat="server" />
    <asp:HiddenField ID="hfUserID" runat="server" />
</asp:Content>

<%@ Page Language="C#" MasterPageFile="~/Admin/Admin.Master" AutoEventWireup="true" CodeBehind="ItemInfoDetail.aspx.cs" Inherits="BraviRa.Admin.ItemInfoDetail" Title="商品详细" %>
<%@ Register TagPrefix="uc" TagName="ItemList" Src="~/Admin/UserControl/ItemList.ascx" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
    <asp:Label ID="lbItemInfoID" runat="server" Visible="false" />
    <asp:LinkButton ID="AddNewAdmin" runat="server" OnClick="AddNewAdmin_Click" CausesValidation="false" />
    <asp:LinkButton ID="ViewList" runat="server" OnClick="ViewList_Click" CausesValidation="false">在库物品</asp:LinkButton>
    <asp:Panel ID="PanelAdd" runat="server">
        <h3><asp:Label ID="lbActionInfo" runat="server" Text="修改商品详细信息" /></h3>
        <p>名称：<asp:TextBox ID="tbItemName" runat="server" />
            <asp:RequiredFieldValidator ID="ItemNameRequiredFieldValidator" runat="server" ControlToValidate="tbItemName" ErrorMessage="必填" /></p>
        <p>分类：<asp:DropDownList ID="CateList" runat="server" /></p>
        <p>ISBN：<asp:TextBox ID="tbISBN" runat="server" />
            <asp:RequiredFieldValidator ID="RequiredFieldValidator1" runat="server" ControlToValidate="tbISBN" ErrorMessage="必填" /></p>
        <p>出版社：<asp:TextBox ID="tbPublisher" runat="server" /> 版本：<asp:TextBox ID="tbVersion" runat="server" /> 作者：<asp:TextBox ID="tbAuthor" runat="server" /></p>
        <p>原价：<asp:TextBox ID="tbOriginalPrice" runat="server" /> 一手价：<asp:TextBox ID="tbFirstPrice" runat="server" /> 二手价：<asp:TextBox ID="tbSecondPrice" runat="server" /></p>
        <p>备注：<asp:TextBox ID="tbRemarks" runat="server" TextMode="MultiLine" /></p>
        <p><asp:CheckBox ID="CheckBoxIsRecommanded" runat="server" Text="推荐" /> 评分：<asp:Label ID="lbVoteScore" runat="server" /></p>
        <asp:Button ID="btnSubmit" runat="server" Text="提交" OnClick="btnSubmit_Click" />
        <asp:Button ID="btnCancel" runat="server" Text="取消" OnClick="btnCancel_Click" CausesValidation="false" />
        <asp:Label ID="lbNotice" runat="server" />
        <asp:Button ID="btnAddNew" runat="server" Text="继续添加" OnClick="btnAddNew_Click" Visible="false" CausesValidation="false" />
    </asp:Panel>
    <asp:Panel ID="PanelList" runat="server">
        <uc:ItemList ID="ItemList1" runat="server" />
    </asp:Panel>
</asp:Content>

<%@ Page Language="C#" MasterPageFile="~/Admin/Admin.Master" AutoEventWireup="true" CodeBehind="UserDetail.aspx.cs" Inherits="BraviRa.Admin.UserDetail" Title="用户详细" %>
<%@ Register TagPrefix="uc" TagName="ItemList" Src="~/Admin/UserControl/ItemList.ascx" %>
<%@ Register TagPrefix="uc" TagName="OrderList" Src="~/Admin/UserControl/OrderList.ascx" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
    <asp:LinkButton ID="ModifyUser" runat="server" OnClick="ModifyUser_Click" CausesValidation="false" />
    <asp:LinkButton ID="ViewItemList" runat="server" OnClick="ViewItemList_Click" CausesValidation="false">寄卖物品</asp:LinkButton>
    <asp:LinkButton ID="ViewOrderList" runat="server" OnClick="ViewOrderList_Click" CausesValidation="false">订单</asp:LinkButton>
    <asp:Panel ID="PanelModify" runat="server">
        <h3><asp:Label ID="lbActionInfo" runat="server" Text="修改用户信息" /></h3>
        <p>ID：<asp:Label ID="lbUserID" runat="server" /></p>
        <p>姓名：<asp:TextBox ID="tbUserName" runat="server" /></p>
        <p>学号：<asp:TextBox ID="tbStudentsNo" runat="server" /></p>
        <p>电话：<asp:TextBox ID="tbPhone" runat="server" /></p>
        <p>Email：<asp:TextBox ID="tbEmail" runat="server" /></p>
        <p>其他联系方式：<asp:TextBox ID="tbContact" runat="server" /></p>
        <p>生日（yyyyMMdd）：<asp:TextBox ID="tbBirthDay" runat="server" /></p>
        <p>学院：<asp:DropDownList ID="ListCollege" runat="server" /></p>
        <p>宿舍：<asp:DropDownList ID="ListDorm" runat="server" /> 房间：<asp:TextBox ID="tbRoomNum" runat="server" /></p>
        <p>用户名：<asp:TextBox ID="tbAccountName" runat="server" /></p>
        <p>密码：<asp:TextBox ID="tbAccountPassword" runat="server" /></p>
        <p>注册日期（yyyyMMdd）：<asp:TextBox ID="tbRegisterDate" runat="server" />
            <asp:Button ID="btnSelectToday" runat="server" Text="今天" OnClick="btnSelectToday_Click" /></p>
        <p>头像地址：<asp:TextBox ID="tbImageUrl" runat="server" /></p>
        <p>原ID：<asp:TextBox ID="tbOriginalID" runat="server" /></p>
        <p>备注：<asp:TextBox ID="tbRemarks" runat="server" TextMode="MultiLine" /></p>
        <p><asp:CheckBox ID="CheckBoxIsInfoOpen" runat="server" Text="公开信息" /></p>
        <asp:Button ID="btnSubmit" runat="server" Text="提交" OnClick="btnSubmit_Click" />
        <asp:Button ID="btnCancel" runat="server" Text="取消" OnClick="btnCancel_Click" />
        <asp:Label ID="lbNotice" runat="server" />
        <asp:Button ID="btnAddNew" runat="server" Text="继续添加" OnClick="btnAddNew_Click" Visible="false" />
    </asp:Panel>
    <asp:Panel ID="PanelItemList" runat="server">
        <uc:ItemList ID="ItemList1" runat="server" />
    </asp:Panel>
    <asp:Panel ID="PanelOrderList" runat="server">
        <uc:OrderList ID="OrderList1" runat="server" />
    </asp:Panel>
</asp:Content>

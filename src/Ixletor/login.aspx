<%@ Page Language="C#" MasterPageFile="~/Ixletor/Ixletor.Master" AutoEventWireup="true" CodeBehind="Login.aspx.cs" Inherits="BraviRa.Ixletor.Login" Title="登录" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
    <asp:Panel ID="PanelLogin" runat="server" DefaultButton="btnLogin">
        <p>用户名：<asp:TextBox ID="tbLogin" runat="server" /></p>
        <p>密码：<asp:TextBox ID="tbAccountPwd" runat="server" TextMode="Password" /></p>
        <p><asp:CheckBox ID="checkBoxSaveCookie" runat="server" Text="记住我（7天）" /></p>
        <asp:Button ID="btnLogin" runat="server" Text="登录" OnClick="btnLogin_Click" />
        <asp:Label ID="lbForgetPwd" runat="server" Visible="false" Text="用户名或密码错误，忘记密码请到店里找管理员。" />
    </asp:Panel>
</asp:Content>

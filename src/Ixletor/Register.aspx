<%@ Page Language="C#" MasterPageFile="~/Ixletor/Ixletor.Master" AutoEventWireup="true" CodeBehind="Register.aspx.cs" Inherits="BraviRa.Ixletor.Register" Title="注册" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
    <asp:Panel ID="PanelRegister" runat="server">
        <p>姓名：<asp:TextBox ID="tbUserName" runat="server" />
            <asp:RequiredFieldValidator ID="RequiredFieldValidator1" runat="server" ControlToValidate="tbUserName" ErrorMessage="必填" /></p>
        <p>学号：<asp:TextBox ID="tbStudentsNo" runat="server" />
            <asp:RequiredFieldValidator ID="RequiredFieldValidator2" runat="server" ControlToValidate="tbStudentsNo" ErrorMessage="必填" /></p>
        <p>电话：<asp:TextBox ID="tbPhone" runat="server" />
            <asp:RequiredFieldValidator ID="RequiredFieldValidator3" runat="server" ControlToValidate="tbPhone" ErrorMessage="必填" /></p>
        <p>用户名：<asp:TextBox ID="tbAccountName" runat="server" />
            <asp:RequiredFieldValidator ID="RequiredFieldValidator4" runat="server" ControlToValidate="tbAccountName" ErrorMessage="必填" /></p>
        <p>密码：<asp:TextBox ID="tbPassword" runat="server" TextMode="Password" />
            <asp:RequiredFieldValidator ID="RequiredFieldValidator5" runat="server" ControlToValidate="tbPassword" ErrorMessage="必填" /></p>
        <p>确认密码：<asp:TextBox ID="tbRePassword" runat="server" TextMode="Password" />
            <asp:RequiredFieldValidator ID="RequiredFieldValidator6" runat="server" ControlToValidate="tbRePassword" ErrorMessage="必填" />
            <asp:CompareValidator ID="CompareValidator1" runat="server" ControlToValidate="tbRePassword" ControlToCompare="tbPassword" ErrorMessage="两次密码不一致" /></p>
        <asp:Button ID="btnRegister" runat="server" Text="注册" OnClick="btnRegister_Click" />
        <asp:Label ID="lbNotice" runat="server" />
    </asp:Panel>
</asp:Content>

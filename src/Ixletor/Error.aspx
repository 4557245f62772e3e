<%@ Page Language="C#" MasterPageFile="~/Ixletor/Ixletor.Master" AutoEventWireup="true" CodeBehind="Error.aspx.cs" Inherits="BraviRa.Ixletor.Error" Title="出错了" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
    <h2>出错了</h2>
    <p>您要找的页面或物品不存在。<a href="Default.aspx">返回首页</a></p>
</asp:Content>

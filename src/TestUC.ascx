<%@ Control Language="C#" AutoEventWireup="true" CodeBehind="TestUC.ascx.cs" Inherits="BraviRa.TestUC" %>
<asp:Label ID="lb1" runat="server" Text="输入：" />
<asp:TextBox ID="tb1" runat="server" />
<asp:Button ID="Button1" runat="server" Text="确定" OnClick="Button1_Click" />
<asp:DropDownList ID="ddl" runat="server" AutoPostBack="true" OnSelectedIndexChanged="ddl_SelectedIndexChanged">
    <asp:ListItem Text="1" />
    <asp:ListItem Text="2" />
</asp:DropDownList>

<%@ Control Language="C#" AutoEventWireup="true" CodeBehind="QuickAddandSelectUser.ascx.cs" Inherits="BraviRa.Admin.UserControl.QuickAddandSelectUser" %>
<asp:Panel ID="PanelUserAdd" runat="server">
    快速添加用户 <asp:LinkButton ID="LinkButtonHide" runat="server" OnClick="LinkButtonHide_Click" CausesValidation="false">隐藏</asp:LinkButton>
    <p>姓名：<asp:TextBox ID="tbUserName" runat="server" />
       学号：<asp:TextBox ID="tbStudentNo" runat="server" />
       电话：<asp:TextBox ID="tbPhone" runat="server" />
       <asp:Button ID="btnAddUser" runat="server" Text="添加" OnClick="btnAddUser_Click" CausesValidation="false" />
       <asp:Label ID="lbAddNotice" runat="server" EnableViewState="false" /></p>
</asp:Panel>
<asp:LinkButton ID="LinkButtonQuickAdd" runat="server" OnClick="LinkButtonQuickAdd_Click" CausesValidation="false">快速添加用户</asp:LinkButton>
<p>查找用户：<asp:TextBox ID="tbUserSearch" runat="server" AutoPostBack="true" OnTextChanged="tbUserSearch_TextChanged" /></p>
<asp:RadioButtonList ID="UserRadioList" runat="server" AutoPostBack="true" OnSelectedIndexChanged="UserRadioList_SelectedIndexChanged" />
<asp:Panel ID="panelUserComfirm" runat="server" Visible="false">
    <asp:Label ID="lbUserDetailLink" runat="server" />
    <p>ID：<asp:Label ID="lbUserID" runat="server" /> 姓名：<asp:Label ID="lbUserName" runat="server" />
       学号：<asp:Label ID="lbStudentNo" runat="server" /> 电话：<asp:Label ID="lbPhone" runat="server" /></p>
    <asp:Button ID="btnComfirmUser" runat="server" Text="确认用户，下一步" CommandName="MoveNext" CausesValidation="false" />
</asp:Panel>

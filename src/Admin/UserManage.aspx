<%@ Page Language="C#" MasterPageFile="~/Admin/Admin.Master" AutoEventWireup="true" CodeBehind="UserManage.aspx.cs" Inherits="BraviRa.Admin.UserManage" Title="用户管理" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
    <asp:LinkButton ID="SearchByKeyWord" runat="server" CssClass="ClickOn" OnClick="SearchByKeyWord_Click">查找用户</asp:LinkButton>
    <asp:LinkButton ID="AddNewUser" runat="server" CssClass="ClickOut" OnClick="AddNewUser_Click">添加用户</asp:LinkButton>
    <p>
        关键词（姓名、用户名、学号、ID、原ID或电话）：<asp:TextBox ID="tbUserSearch" runat="server" />
        <asp:Button ID="btnSearch" runat="server" Text="查找" OnClick="btnSearch_Click" />
        <asp:Label ID="lbNotice" runat="server" />
    </p>
    <asp:ListView ID="UserListView" runat="server" DataKeyNames="UserID" InsertItemPosition="LastItem"
        OnItemInserting="UserListView_OnItemInserting" OnItemDeleting="UserListView_OnItemDeleting" OnItemUpdating="UserListView_OnItemUpdating"
        OnItemEditing="UserListView_OnItemEditing" OnItemCanceling="UserListView_OnItemCanceling" OnPagePropertiesChanged="UserListView_OnPagePropertiesChanged">
        <LayoutTemplate>
            <table class="UserList">
                <tr><th>ID</th><th>姓名</th><th>学号</th><th>电话</th><th>用户名</th><th></th></tr>
                <tr id="itemPlaceholder" runat="server" />
            </table>
            <asp:DataPager ID="DataPager1" runat="server" PageSize="20">
                <Fields><asp:NumericPagerField /></Fields>
            </asp:DataPager>
        </LayoutTemplate>
        <ItemTemplate>
            <tr>
                <td><a href='UserDetail.aspx?ID=<%# Eval("UserID") %>'><%# Eval("UserID") %></a></td>
                <td><%# Server.HtmlEncode((string)Eval("UserName")) %></td>
                <td><%# Server.HtmlEncode((string)Eval("StudentsNo")) %></td>
                <td><%# Server.HtmlEncode((string)Eval("Phone")) %></td>
                <td><%# Server.HtmlEncode((string)Eval("AccountName")) %></td>
                <td><asp:LinkButton ID="EditButton" runat="server" CommandName="Edit">编辑</asp:LinkButton>
                    <asp:LinkButton ID="DeleteButton" runat="server" CommandName="Delete">删除</asp:LinkButton></td>
            </tr>
        </ItemTemplate>
        <EditItemTemplate>
            <tr>
                <td><%# Eval("UserID") %></td>
                <td><asp:TextBox ID="UserNameTextBox" runat="server" Text='<%# Eval("UserName") %>' /></td>
                <td><asp:TextBox ID="StudentsNoTextBox" runat="server" Text='<%# Eval("StudentsNo") %>' /></td>
                <td><asp:TextBox ID="PhoneTextBox" runat="server" Text='<%# Eval("Phone") %>' /></td>
                <td><%# Server.HtmlEncode((string)Eval("AccountName")) %></td>
                <td><asp:LinkButton ID="UpdateButton" runat="server" CommandName="Update">保存</asp:LinkButton>
                    <asp:LinkButton ID="CancelButton" runat="server" CommandName="Cancel">取消</asp:LinkButton></td>
            </tr>
        </EditItemTemplate>
        <InsertItemTemplate>
            <tr>
                <td></td>
                <td><asp:TextBox ID="UserNameTextBox" runat="server" /></td>
                <td><asp:TextBox ID="StudentsNoTextBox" runat="server" /></td>
                <td><asp:TextBox ID="PhoneTextBox" runat="server" /></td>
                <td></td>
                <td><asp:LinkButton ID="InsertButton" runat="server" CommandName="Insert">新建</asp:LinkButton></td>
            </tr>
        </InsertItemTemplate>
    </asp:ListView>
</asp:Content>

<%@ Page Language="C#" MasterPageFile="~/Admin/Admin.Master" Title="出错了" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
    <h2>出错了</h2>
    <p>请检查所给的编号。</p>
</asp:Content>

<%@ Page Language="C#" %>
<% Response.Redirect("~/Ixletor/Default.aspx"); %>

<%@ Page Language="C#" MasterPageFile="~/Admin/Admin.Master" AutoEventWireup="true" CodeBehind="SysConfiger.aspx.cs" Inherits="BraviRa.Admin.SysConfiger" Title="网站设置" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
    <p>网站名称：<asp:TextBox ID="tbSiteName" runat="server" />
        <asp:RequiredFieldValidator ID="RequiredFieldValidator1" runat="server" ControlToValidate="tbSiteName" ErrorMessage="必填" /></p>
    <p>网站描述：<asp:TextBox ID="tbSiteDescription" runat="server" />
        <asp:RequiredFieldValidator ID="RequiredFieldValidator2" runat="server" ControlToValidate="tbSiteDescription" ErrorMessage="必填" /></p>
    <p>默认一手价系数：<asp:TextBox ID="tbDefaultFirstPriceRate" runat="server" />
        <asp:RequiredFieldValidator ID="RequiredFieldValidator3" runat="server" ControlToValidate="tbDefaultFirstPriceRate" ErrorMessage="必填" /></p>
    <p>默认二手价系数：<asp:TextBox ID="tbDefaultSecondPriceRate" runat="server" />
        <asp:RequiredFieldValidator ID="RequiredFieldValidator4" runat="server" ControlToValidate="tbDefaultSecondPriceRate" ErrorMessage="必填" /></p>
    <p>默认返款价系数：<asp:TextBox ID="tbDefaultPaidBackPriceRate" runat="server" />
        <asp:RequiredFieldValidator ID="RequiredFieldValidator5" runat="server" ControlToValidate="tbDefaultPaidBackPriceRate" ErrorMessage="必填" /></p>
    <p>匿名用户ID：<asp:TextBox ID="tbAnonymousUserID" runat="server" />
        <asp:RegularExpressionValidator ID="RegularExpressionValidator1" runat="server" ControlToValidate="tbAnonymousUserID" ValidationExpression="\d+" ErrorMessage="须为数字" /></p>
    <asp:Button ID="btnConfirm" runat="server" Text="保存" OnClick="btnConfirm_Click" />
    <asp:Button ID="btnReset" runat="server" Text="恢复" OnClick="btnReset_Click" CausesValidation="false" />
    <asp:Label ID="lbNotice" runat="server" />
</asp:Content>

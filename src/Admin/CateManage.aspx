<%@ Page Language="C#" MasterPageFile="~/Admin/Admin.Master" AutoEventWireup="true" CodeBehind="CateManage.aspx.cs" Inherits="BraviRa.Admin.CateManage" Title="分类管理" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
    <asp:ListBox ID="CateList" runat="server" AutoPostBack="true" OnSelectedIndexChanged="CateList_OnSelectedIndexChanged" />
    <asp:Button ID="btnAddRootCate" runat="server" Text="添加根类目" OnClick="btnAddRootCate_Click" />
    <p>
        <asp:Label ID="lbNotice" runat="server" />
        <asp:Label ID="lbSeletedCateName" runat="server" />
        （ID：<asp:Label ID="lbSeletedID" runat="server" Text="0" />）
    </p>
    <asp:DetailsView ID="DetailsView1" runat="server" DataSourceID="CateSqlDataSource" DataKeyNames="CategoryID" AutoGenerateRows="false"
        OnModeChanged="DetailsView1_OnModeChanged" OnItemUpdated="DetailsView1_OnItemUpdated" OnItemInserted="DetailsView1_OnItemInserted"
        OnItemDeleting="DetailsView1_OnItemDeleting" OnItemDeleted="DetailsView1_OnItemDeleted">
        <Fields>
            <asp:BoundField DataField="CategoryID" HeaderText="ID" ReadOnly="true" InsertVisible="false" />
            <asp:BoundField DataField="CategoryName" HeaderText="名称" />
            <asp:BoundField DataField="ParentID" HeaderText="上级ID" InsertVisible="false" />
            <asp:BoundField DataField="OrderIndex" HeaderText="排序" />
            <asp:CommandField ShowEditButton="true" ShowDeleteButton="true" ShowInsertButton="true" NewText="添加子类目" />
        </Fields>
    </asp:DetailsView>
    <asp:SqlDataSource ID="CateSqlDataSource" runat="server" OldValuesParameterFormatString="original_{0}"
        ConnectionString="<%$ ConnectionStrings:BraviRaConnectionString %>" ProviderName="<%$ ConnectionStrings:BraviRaConnectionString.ProviderName %>"
        SelectCommand="SELECT [CategoryID], [CategoryName], [ParentID], [OrderIndex] FROM [Category] WHERE [CategoryID] = @CategoryID"
        InsertCommand="INSERT INTO [Category] ([CategoryName], [ParentID], [OrderIndex]) VALUES (@CategoryName, @ParentID, @OrderIndex)"
        UpdateCommand="UPDATE [Category] SET [CategoryName] = @CategoryName, [ParentID] = @ParentID, [OrderIndex] = @OrderIndex WHERE [CategoryID] = @original_CategoryID"
        DeleteCommand="DELETE FROM [Category] WHERE [CategoryID] = @original_CategoryID">
        <SelectParameters>
            <asp:ControlParameter Name="CategoryID" ControlID="lbSeletedID" PropertyName="Text" Type="Int32" />
        </SelectParameters>
        <InsertParameters>
            <asp:Parameter Name="CategoryName" Type="String" />
            <asp:ControlParameter Name="ParentID" ControlID="lbSeletedID" PropertyName="Text" Type="Int32" />
            <asp:Parameter Name="OrderIndex" Type="Int32" />
        </InsertParameters>
        <UpdateParameters>
            <asp:Parameter Name="CategoryName" Type="String" />
            <asp:Parameter Name="ParentID" Type="Int32" />
            <asp:Parameter Name="OrderIndex" Type="Int32" />
            <asp:Parameter Name="original_CategoryID" Type="Int32" />
        </UpdateParameters>
        <DeleteParameters>
            <asp:Parameter Name="original_CategoryID" Type="Int32" />
        </DeleteParameters>
    </asp:SqlDataSource>
</asp:Content>

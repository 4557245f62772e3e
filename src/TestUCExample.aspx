<%@ Page Language="C#" %>
<%@ Register TagPrefix="uc" TagName="TestUC" Src="~/TestUC.ascx" %>
<!DOCTYPE html>
<html>
<head runat="server"><meta charset="utf-8" /><title>TestUC</title></head>
<body>
    <form id="form1" runat="server">
        <uc:TestUC ID="TestUC1" runat="server" />
        <asp:Label ID="Label1" runat="server" />
    </form>
</body>
</html>

<%@ Page Language="C#" Inherits="ApprovalPage" %>
<!DOCTYPE html>
<html>
<head>
    <meta charset="utf-8" />
    <link rel="stylesheet" href="node_modules/jquery-easyui/css/easyui.css" />
    <script src="node_modules/jquery-easyui/js/jquery.min.js"></script>
    <script src="node_modules/jquery-easyui/js/jquery.easyui.min.js"></script>
</head>
<body>
    <form id="form1" runat="server">
        <asp:TextBox ID="txbReason" runat="server" TextMode="MultiLine" />
        <asp:GridView ID="GridView1" runat="server" />
    </form>
</body>
</html>

<%@ Page Language="C#" Inherits="body" %>
<html>
<head>
<meta http-equiv="Content-Type" content="text/html; charset=utf-8" />
<script type="text/javascript" src="js/common.js"></script>
</head>
<body>
<form id="form1" runat="server">
    <asp:MultiView ID="mvlist" runat="server">
        <asp:View ID="v1" runat="server">
            <uc:DepartmentList ID="DepartmentList1" runat="server" />
        </asp:View>
        <asp:View ID="v2" runat="server">
            <uc:DepartmentEdit ID="DepartmentEdit1" runat="server" />
        </asp:View>
        <asp:View ID="v3" runat="server">
            <uc:EmployeeEdit ID="EmployeeEdit3" runat="server" />
        </asp:View>
        <asp:View ID="V4" runat="server">
        </asp:View>
    </asp:MultiView>
</form>
</body>
</html>

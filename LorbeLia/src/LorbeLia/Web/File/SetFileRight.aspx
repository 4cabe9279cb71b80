<%@ Page Language="C#" Inherits="File_SetFileRight" %>
<html>
<head>
<meta http-equiv="Content-Type" content="text/html; charset=utf-8" />
<title>文件授权</title>
</head>
<body>
<form id="form1" runat="server">
    <table>
        <tr><td>文件名:</td><td><asp:Label ID="lb_FileName" runat="server" /></td></tr>
        <tr><td>创建人:</td><td><asp:Label ID="lb_Creator" runat="server" /></td></tr>
        <tr><td>创建日期:</td><td><asp:Label ID="lb_CreateDate" runat="server" /></td></tr>
        <tr><td>最后修改人:</td><td><asp:Label ID="lb_LastMender" runat="server" /></td></tr>
        <tr><td>最后修改日期:</td><td><asp:Label ID="lb_LastUpdateDate" runat="server" /></td></tr>
    </table>
    <asp:CheckBox ID="cb_isExtends" runat="server" Text="单独设置本文件权限(不继承所在目录)" AutoPostBack="true" OnCheckedChanged="cb_isExtends_CheckedChanged" />
    <asp:GridView ID="GridRight" runat="server" AutoGenerateColumns="false" DataKeyNames="Id">
        <Columns>
            <asp:BoundField DataField="RoleName" HeaderText="角色" />
            <asp:TemplateField HeaderText="权限">
                <ItemTemplate>
                    <asp:CheckBoxList ID="cbl_rights" runat="server" RepeatDirection="Horizontal" ClientIDMode="AutoID">
                        <asp:ListItem Value="8">编辑</asp:ListItem>
                        <asp:ListItem Value="1">查看</asp:ListItem>
                        <asp:ListItem Value="2">下载</asp:ListItem>
                    </asp:CheckBoxList>
                </ItemTemplate>
            </asp:TemplateField>
        </Columns>
    </asp:GridView>
    <asp:LinkButton ID="lbt_Save" runat="server" Text="保存" OnClick="lbt_Save_Click" />
</form>
</body>
</html>

<%@ Page Language="C#" Inherits="File_DirEdit" %>
<html>
<head>
<meta http-equiv="Content-Type" content="text/html; charset=utf-8" />
<title>目录</title>
</head>
<body>
<form id="form1" runat="server">
    <asp:TextBox ID="tb_Id" runat="server" Text="0" style="display:none" />
    <table>
        <tr><td>目录名称:</td><td><asp:TextBox ID="tb_DirName" runat="server" /></td></tr>
        <tr><td>上级目录:</td><td><asp:DropDownList ID="ddl_ParentId" runat="server" /></td></tr>
        <tr><td>说明:</td><td><asp:TextBox ID="tb_Description" runat="server" TextMode="MultiLine" /></td></tr>
    </table>
    <asp:CheckBox ID="cb_isExtends" runat="server" Text="单独设置本目录权限(不继承上级目录)" AutoPostBack="true" OnCheckedChanged="cb_isExtends_CheckedChanged" />
    <asp:GridView ID="GridRight" runat="server" AutoGenerateColumns="false" DataKeyNames="Id">
        <Columns>
            <asp:BoundField DataField="RoleName" HeaderText="角色" />
            <asp:TemplateField HeaderText="权限">
                <ItemTemplate>
                    <asp:CheckBoxList ID="cbl_rights" runat="server" RepeatDirection="Horizontal" ClientIDMode="AutoID">
                        <asp:ListItem Value="1">查看</asp:ListItem>
                        <asp:ListItem Value="2">下载</asp:ListItem>
                        <asp:ListItem Value="4">上传</asp:ListItem>
                        <asp:ListItem Value="8">编辑</asp:ListItem>
                        <asp:ListItem Value="16">锁定</asp:ListItem>
                        <asp:ListItem Value="32">审批</asp:ListItem>
                        <asp:ListItem Value="64">假删</asp:ListItem>
                        <asp:ListItem Value="128">真删</asp:ListItem>
                        <asp:ListItem Value="256">授权</asp:ListItem>
                    </asp:CheckBoxList>
                </ItemTemplate>
            </asp:TemplateField>
        </Columns>
    </asp:GridView>
    <asp:LinkButton ID="lbt_Save" runat="server" Text="保存" OnClick="lbt_Save_Click" />
</form>
</body>
</html>

<%@ Page Language="vb" AutoEventWireup="false" CodeFile="permissions.aspx.vb" Inherits="hosts_permissions" %>

<!DOCTYPE html>

<html xmlns="http://www.w3.org/1999/xhtml">
<head runat="server">
    <link href="~/App_Themes/stylesheet-8000.css" rel="stylesheet" type="text/css" />
    <title>Permissions</title>
</head>
<body>
    <form id="form1" runat="server">
        <span class="homePageTitle">Permissions</span>
        <div class="line"></div>
        <asp:GridView ID="PermissionsGrid" runat="server" AutoGenerateColumns="False" EmptyDataText="No permissions are set on this Folder." CellPadding="5">
            <Columns>
                <asp:BoundField DataField="UserName" HeaderText="Who" />
                <asp:BoundField DataField="Permission" HeaderText="Permission" />
            </Columns>
        </asp:GridView>
        <p><asp:HyperLink ID="BackLink" runat="server" CssClass="stLink">Back to the Folder</asp:HyperLink></p>
    </form>
</body>
</html>

<%@ Page Language="vb" AutoEventWireup="false" CodeFile="link.aspx.vb" Inherits="hosts_link" %>

<!DOCTYPE html>

<html xmlns="http://www.w3.org/1999/xhtml">
<head runat="server">
    <link href="~/App_Themes/stylesheet-8000.css" rel="stylesheet" type="text/css" />
    <title>External Link</title>
</head>
<body>
    <form id="form1" runat="server">
        <asp:Label ID="TitleLabel" runat="server" CssClass="homePageTitle" />
        <div class="line"></div>
        <table cellpadding="3">
            <tr><td>URL :</td><td><asp:TextBox ID="URL" runat="server" Width="300px" /></td></tr>
            <tr><td>Description :</td><td><asp:TextBox ID="Description" runat="server" Width="300px" /></td></tr>
        </table>
        <p><asp:Label ID="MessageLabel" runat="server" ForeColor="Red" /></p>
        <asp:LinkButton ID="SaveButton" runat="server" CssClass="stLink">Save</asp:LinkButton>&nbsp;|&nbsp;
        <asp:HyperLink ID="CancelLink" runat="server" CssClass="stLink">Cancel</asp:HyperLink>
    </form>
</body>
</html>

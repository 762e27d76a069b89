<%@ Page Language="vb" AutoEventWireup="false" CodeFile="folderedit.aspx.vb" Inherits="hosts_folderedit" %>

<!DOCTYPE html>

<html xmlns="http://www.w3.org/1999/xhtml">
<head runat="server">
    <link href="~/App_Themes/stylesheet-8000.css" rel="stylesheet" type="text/css" />
    <title>Folder</title>
</head>
<body>
    <form id="form1" runat="server">
        <asp:Label ID="TitleLabel" runat="server" CssClass="homePageTitle" />
        <div class="line"></div>
        <table id="PropertiesTable" runat="server" cellpadding="3">
            <tr><td>Folder Name :</td><td><asp:TextBox ID="FolderName" runat="server" Width="300px" /></td></tr>
            <tr><td>Description :</td><td><asp:TextBox ID="Description" runat="server" Width="300px" /></td></tr>
            <tr><td>Site Location :</td><td><asp:DropDownList ID="SiteLocation" runat="server" DataTextField="SiteLocationName" DataValueField="SiteLocationID" /></td></tr>
            <tr><td>Permission Model :</td><td><asp:TextBox ID="PermissionModel" runat="server" Width="300px" /></td></tr>
            <tr><td>Host Name or Title Match :</td><td><asp:TextBox ID="HostNameMatch" runat="server" Width="300px" /></td></tr>
            <tr><td>Host Type :</td><td><asp:TextBox ID="HostType" runat="server" Width="300px" /></td></tr>
            <tr><td>Tag Match :</td><td><asp:TextBox ID="TagMatch" runat="server" Width="300px" /></td></tr>
            <tr><td>Database Server :</td><td><asp:TextBox ID="DatabaseServer" runat="server" Width="300px" /></td></tr>
            <tr><td>Operating Systems :</td><td><asp:TextBox ID="OperatingSystem" runat="server" Width="300px" /></td></tr>
        </table>
        <asp:TextBox ID="FolderGuide" runat="server" TextMode="MultiLine" Rows="10" Width="500px" />
        <p><asp:Label ID="MessageLabel" runat="server" ForeColor="Red" /></p>
        <asp:LinkButton ID="SaveButton" runat="server" CssClass="stLink">Save</asp:LinkButton>&nbsp;|&nbsp;
        <asp:HyperLink ID="CancelLink" runat="server" CssClass="stLink">Cancel</asp:HyperLink>
    </form>
</body>
</html>

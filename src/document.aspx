<%@ Page Language="vb" AutoEventWireup="false" CodeFile="document.aspx.vb" Inherits="hosts_document" %>

<!DOCTYPE html>

<html xmlns="http://www.w3.org/1999/xhtml">
<head runat="server">
    <link href="~/App_Themes/stylesheet-8000.css" rel="stylesheet" type="text/css" />
    <title>Document</title>
</head>
<body>
    <form id="form1" runat="server">
        <asp:Label ID="TitleLabel" runat="server" CssClass="homePageTitle" />
        <div class="line"></div>
        <table cellpadding="3">
            <tr id="NameRow" runat="server">
                <td style="text-align: right; font-weight: bold;">Document Name :</td>
                <td><asp:TextBox ID="DocumentName" runat="server" Width="300px" /></td>
            </tr>
            <tr id="DescriptionRow" runat="server">
                <td style="text-align: right; font-weight: bold;">Description :</td>
                <td><asp:TextBox ID="DocumentDescription" runat="server" Width="300px" /></td>
            </tr>
            <tr id="FileRow" runat="server">
                <td style="text-align: right; font-weight: bold;">File :</td>
                <td><asp:FileUpload ID="DocumentFile" runat="server" /></td>
            </tr>
        </table>
        <p><asp:Label ID="MessageLabel" runat="server" ForeColor="Red" /></p>
        <asp:LinkButton ID="SaveButton" runat="server" CssClass="stLink">Save</asp:LinkButton>&nbsp;|&nbsp;
        <asp:HyperLink ID="CancelLink" runat="server" CssClass="stLink">Cancel</asp:HyperLink>
    </form>
</body>
</html>

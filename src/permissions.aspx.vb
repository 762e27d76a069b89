' Lists who holds which permission on a folder.
Partial Class hosts_permissions
    Inherits System.Web.UI.Page

    Protected Sub Page_Load(ByVal sender As Object, ByVal e As EventArgs) Handles Me.Load
        Dim folderID As Integer = Common.QueryID("FolderID")
        BackLink.NavigateUrl = "folder.aspx?FolderID=" & folderID
        ' The grid is rebound on every request, and ordering by UserName then Permission keeps
        ' each user's permissions together.
        PermissionsGrid.DataSource = Common.GetTable("SELECT UserName, Permission FROM FolderPermissions WHERE FolderID = @p0 ORDER BY UserName, Permission", folderID)
        PermissionsGrid.DataBind()
    End Sub
End Class

' Page_Load chooses guide or properties mode from the query string. On the first request it fills
' the site-location list and the text boxes from the folder row. SaveButton_Click writes back only
' the fields of the visible mode, then returns to the folder page. Saving is disabled when the
' subscription has lapsed or the folder does not exist.
Imports System.Data
Imports System.Web.UI.WebControls

' Edits a folder's properties, or its guide (Guide=1).
Partial Class hosts_folderedit
    Inherits System.Web.UI.Page

    Private ReadOnly Property FolderID As Integer
        Get
            Return Common.QueryID("FolderID")
        End Get
    End Property

    Protected Sub Page_Load(ByVal sender As Object, ByVal e As EventArgs) Handles Me.Load
        Dim guide As Boolean = Request.QueryString("Guide") = "1"
        PropertiesTable.Visible = Not guide
        FolderGuide.Visible = guide
        TitleLabel.Text = If(guide, "Edit Guide", "Edit Properties")
        CancelLink.NavigateUrl = "folder.aspx?FolderID=" & FolderID
        ' The check runs on every request, postbacks included, so the button stays disabled.
        If Common.SubscriptionExpired(FolderID) Then
            MessageLabel.Text = "Your license subscription for Remote Site Locations has expired."
            SaveButton.Enabled = False
        End If
        If IsPostBack Then Return

        Dim folder As DataRow = Common.GetRow("SELECT * FROM Folders WHERE FolderID = @p0", FolderID)
        If folder Is Nothing Then
            MessageLabel.Text = "This Folder does not exist."
            SaveButton.Enabled = False
            Return
        End If
        SiteLocation.DataSource = Common.GetTable("SELECT SiteLocationID, SiteLocationName FROM SiteLocations ORDER BY SiteLocationName")
        SiteLocation.DataBind()
        ' The list is bound before the selection is set, so the item with that value already
        ' exists.
        SiteLocation.SelectedValue = Convert.ToString(folder("SiteLocationID"))
        ' Each box's control ID is also its column name in Folders, so a new box here needs a
        ' column with the same name.
        For Each box As TextBox In New TextBox() {FolderName, Description, PermissionModel, HostNameMatch, HostType, TagMatch, DatabaseServer, OperatingSystem, FolderGuide}
            box.Text = Convert.ToString(folder(box.ID))
        Next
    End Sub

    Protected Sub SaveButton_Click(ByVal sender As Object, ByVal e As EventArgs) Handles SaveButton.Click
        ' FolderGuide visibility, set again by Page_Load on each request, decides which mode is
        ' saved.
        If FolderGuide.Visible Then
            Common.Execute("UPDATE Folders SET FolderGuide = @p1 WHERE FolderID = @p0", FolderID, FolderGuide.Text)
        ElseIf FolderName.Text.Trim() = "" Then
            MessageLabel.Text = "Please enter a Folder Name."
            Return
        Else
            ' Only FolderName is trimmed and required; the match fields are stored as typed, and
            ' an empty one matches all hosts when hosts are added.
            Common.Execute("UPDATE Folders SET FolderName = @p1, Description = @p2, SiteLocationID = @p3, PermissionModel = @p4, HostNameMatch = @p5, HostType = @p6," &
                           " TagMatch = @p7, DatabaseServer = @p8, OperatingSystem = @p9 WHERE FolderID = @p0", FolderID, FolderName.Text.Trim(), Description.Text,
                           CInt(SiteLocation.SelectedValue), PermissionModel.Text, HostNameMatch.Text, HostType.Text, TagMatch.Text, DatabaseServer.Text, OperatingSystem.Text)
        End If
        Response.Redirect(CancelLink.NavigateUrl)
    End Sub
End Class

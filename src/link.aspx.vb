' Page_Load sets the mode from LinkID and, when editing, loads the link's URL and description on
' the first request. SaveButton_Click requires a non-blank URL, inserts or updates, and returns to
' the folder page. Adding is blocked when the subscription has lapsed, but editing is not.
Imports System.Data

' Adds an external link to a folder (no LinkID), or edits one.
Partial Class hosts_link
    Inherits System.Web.UI.Page

    Private ReadOnly Property LinkID As Integer
        Get
            Return Common.QueryID("LinkID")
        End Get
    End Property

    Protected Sub Page_Load(ByVal sender As Object, ByVal e As EventArgs) Handles Me.Load
        TitleLabel.Text = If(LinkID = 0, "Add Link", "Edit Properties")
        CancelLink.NavigateUrl = "folder.aspx?FolderID=" & Common.QueryID("FolderID")
        If LinkID = 0 AndAlso Common.SubscriptionExpired(Common.QueryID("FolderID")) Then
            MessageLabel.Text = "Your license subscription for Remote Site Locations has expired."
            SaveButton.Enabled = False
        End If
        ' Adding needs no lookup, and postbacks keep what the user typed.
        If IsPostBack OrElse LinkID = 0 Then Return
        Dim link As DataRow = Common.GetRow("SELECT URL, Description FROM Links WHERE LinkID = @p0", LinkID)
        If link Is Nothing Then Return
        URL.Text = Convert.ToString(link("URL"))
        Description.Text = Convert.ToString(link("Description"))
    End Sub

    Protected Sub SaveButton_Click(ByVal sender As Object, ByVal e As EventArgs) Handles SaveButton.Click
        If URL.Text.Trim() = "" Then
            MessageLabel.Text = "Please enter a URL."
            Return
        End If
        If LinkID = 0 Then
            ' The new link takes its FolderID from the query string, the same folder that
            ' CancelLink returns to.
            Common.Execute("INSERT INTO Links (FolderID, URL, Description) VALUES (@p0, @p1, @p2)", Common.QueryID("FolderID"), URL.Text.Trim(), Description.Text)
        Else
            Common.Execute("UPDATE Links SET URL = @p1, Description = @p2 WHERE LinkID = @p0", LinkID, URL.Text.Trim(), Description.Text)
        End If
        Response.Redirect(CancelLink.NavigateUrl)
    End Sub
End Class

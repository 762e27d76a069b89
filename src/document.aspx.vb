' The page works in three modes chosen from the query string: a DocumentID of 0 adds, Upload=1
' with a DocumentID replaces the bytes, and any other DocumentID edits the text fields. Page_Load
' shows only the rows that mode needs. SaveButton_Click reads those same visibility flags and
' query values to choose its INSERT or UPDATE. It then returns to the folder page held in
' CancelLink.
Imports System.Data
Imports System.IO

' Adds a document to a folder (no DocumentID), edits a document's name and description, or replaces its content (Upload=1).
Partial Class hosts_document
    Inherits System.Web.UI.Page

    ''' <summary>
    ''' 0 when the value is missing or not a number, and the page treats 0 as adding a new document.
    ''' </summary>
    Private ReadOnly Property DocumentID As Integer
        Get
            Return Common.QueryID("DocumentID")
        End Get
    End Property

    Private ReadOnly Property Upload As Boolean
        Get
            Return Request.QueryString("Upload") = "1"
        End Get
    End Property

    Protected Sub Page_Load(ByVal sender As Object, ByVal e As EventArgs) Handles Me.Load
        ' The name is editable only in properties mode, because a new document takes its name from
        ' the uploaded file.
        NameRow.Visible = DocumentID <> 0 AndAlso Not Upload
        DescriptionRow.Visible = Not Upload
        FileRow.Visible = DocumentID = 0 OrElse Upload
        TitleLabel.Text = If(DocumentID = 0, "Add Document", If(Upload, "Upload Updated Document", "Edit Properties"))
        CancelLink.NavigateUrl = "folder.aspx?FolderID=" & Common.QueryID("FolderID")
        ' Only adding is blocked when the subscription has lapsed, so edits and uploads to an
        ' existing document still go through.
        If DocumentID = 0 AndAlso Common.SubscriptionExpired(Common.QueryID("FolderID")) Then
            MessageLabel.Text = "Your license subscription for Remote Site Locations has expired."
            SaveButton.Enabled = False
        End If
        ' Stored values load only on the first request, so a postback keeps what the user typed;
        ' adding and uploading skip this because NameRow is hidden then.
        If Not IsPostBack AndAlso NameRow.Visible Then
            Dim document As DataRow = Common.GetRow("SELECT DocumentName, DocumentDescription FROM Documents WHERE DocumentID = @p0", DocumentID)
            If document Is Nothing Then Return
            DocumentName.Text = Convert.ToString(document("DocumentName"))
            DocumentDescription.Text = Convert.ToString(document("DocumentDescription"))
        End If
    End Sub

    Protected Sub SaveButton_Click(ByVal sender As Object, ByVal e As EventArgs) Handles SaveButton.Click
        Dim content As Byte() = DocumentFile.FileBytes
        ' FileRow visibility, set in Page_Load, marks the modes that need a file.
        If FileRow.Visible AndAlso content.Length = 0 Then
            MessageLabel.Text = "Please choose a file that is not empty."
            Return
        End If
        If DocumentID = 0 Then
            ' Path.GetFileName strips any folder part from the client's file name, and FileSize is
            ' the byte count of the content.
            Common.Execute("INSERT INTO Documents (FolderID, DocumentName, DocumentDescription, Modified, ModifiedBy, FileSize, Content) VALUES (@p0, @p1, @p2, @p3, @p4, @p5, @p6)",
                           Common.QueryID("FolderID"), Path.GetFileName(DocumentFile.FileName), DocumentDescription.Text, DateTime.Now, User.Identity.Name, content.Length, content)
        ElseIf Upload Then
            Common.Execute("UPDATE Documents SET Content = @p1, FileSize = @p2, Modified = @p3, ModifiedBy = @p4 WHERE DocumentID = @p0",
                           DocumentID, content, content.Length, DateTime.Now, User.Identity.Name)
        Else
            Common.Execute("UPDATE Documents SET DocumentName = @p1, DocumentDescription = @p2 WHERE DocumentID = @p0", DocumentID, DocumentName.Text, DocumentDescription.Text)
        End If
        Response.Redirect(CancelLink.NavigateUrl)
    End Sub
End Class

' Shows one folder's details beside two Telerik grids, documents in RadGrid1 and links in
' RadGrid2. Its buttons and row menus either redirect to the edit pages or run SQL through Common,
' always for the FolderID in the query string. Each grid fetches rows in its NeedDataSource
' handler. A page size and sort kept per grid ID is applied on first load and written back from
' the action combo boxes. Documents are streamed from their stored bytes, and a lapsed Remote Site
' Locations subscription makes ShowFolder disable the listed change controls.
Imports System.Data
Imports System.Web
Imports System.Web.UI.WebControls
Imports Telerik.Web.UI

Partial Class hosts_folder
    Inherits System.Web.UI.Page

    ''' <summary>
    ''' The value is read again from the query string on each use, so every handler and query
    ''' targets the folder named in the URL.
    ''' </summary>
    Private ReadOnly Property FolderID As Integer
        Get
            Return Common.QueryID("FolderID")
        End Get
    End Property

    ''' <summary>
    ''' Values are encoded because they go into the Text of controls that render that text as
    ''' markup.
    ''' </summary>
    Private Shared Function Html(ByVal value As Object) As String
        Return HttpUtility.HtmlEncode(Convert.ToString(value))
    End Function

    Protected Sub Page_Load(ByVal sender As Object, ByVal e As EventArgs) Handles Me.Load
        If Not IsPostBack Then
            LoadGridLayout(RadGrid1)
            LoadGridLayout(RadGrid2)
            ShowFolder()
        End If
    End Sub

    ''' <summary>
    ''' ShowFolder is called on first load and again after DeleteButton_Click, where the lookup then
    ''' finds no row and the page switches to the not-found message.
    ''' </summary>
    Private Sub ShowFolder()
        Dim folder As DataRow = Common.GetRow("SELECT f.*, s.SiteLocationName FROM Folders f JOIN SiteLocations s ON s.SiteLocationID = f.SiteLocationID WHERE f.FolderID = @p0", FolderID)
        If folder Is Nothing Then
            TitleLabel.Text = "This Folder does not exist."
            RadDockLayout1.Visible = False
            Return
        End If

        TitleLabel.Text = Html(folder("FolderName"))
        ' Title is set from the raw name, not the encoded copy used for the label.
        Title = Convert.ToString(folder("FolderName"))
        SiteLocation.Text = Html(folder("SiteLocationName"))
        HostName.Text = Html(folder("FolderName"))
        Description.Text = Html(folder("Description"))
        ' GetLeftPart keeps the scheme, host and path but drops the current query, so the
        ' permalink carries only FolderID even if other parameters were present.
        Permalink.Text = Html(Request.Url.GetLeftPart(UriPartial.Path) & "?FolderID=" & FolderID)
        PermissionModel.Text = Html(folder("PermissionModel"))
        HostNameMatch.Text = Html(folder("HostNameMatch"))
        HostType.Text = Html(folder("HostType"))
        TagMatch.Text = Html(folder("TagMatch"))
        DatabaseServer.Text = Html(folder("DatabaseServer"))
        OperatingSystem.Text = Html(folder("OperatingSystem"))
        ' Encoding runs before the newline replacement, so the inserted <br /> tags stay as markup
        ' while the guide text itself is escaped.
        FolderGuide.Text = Html(folder("FolderGuide")).Replace(vbLf, "<br />")

        If Common.SubscriptionExpired(FolderID) Then
            SubscriptionAlert.Visible = True
            ' These controls are disabled together, and ViewPermissionsButton is not in the list.
            For Each link As WebControl In New WebControl() {EditPropertiesButton, AddHostsButton, RemoveHostsButton, DeleteButton, EditGuideButton, AddButton, AddLinkButton}
                link.Enabled = False
            Next
        End If
    End Sub

    Protected Sub RadGrid1_NeedDataSource(ByVal sender As Object, ByVal e As EventArgs) Handles RadGrid1.NeedDataSource
        ' Telerik raises this event whenever the grid needs rows, including after Rebind, so
        ' paging and sorting query the table again.
        RadGrid1.DataSource = Common.GetTable("SELECT DocumentID, DocumentName, HostID, DocumentDescription, Modified, ModifiedBy, FileSize FROM Documents WHERE FolderID = @p0", FolderID)
    End Sub

    Protected Sub RadGrid2_NeedDataSource(ByVal sender As Object, ByVal e As EventArgs) Handles RadGrid2.NeedDataSource
        RadGrid2.DataSource = Common.GetTable("SELECT LinkID, URL, Description FROM Links WHERE FolderID = @p0", FolderID)
    End Sub

    ''' <summary>
    ''' The menu sits inside a grid row, so its naming container is the GridDataItem whose data key
    ''' gives the row's ID; keyName must be one of the grid's DataKeyNames.
    ''' </summary>
    Private Shared Function RowKey(ByVal menu As Object, ByVal keyName As String) As Object
        Return CType(CType(menu, RadMenu).NamingContainer, GridDataItem).GetDataKeyValue(keyName)
    End Function

    Protected Sub RadMenu1_ItemClick(ByVal sender As Object, ByVal e As RadMenuEventArgs)
        Dim documentID As Object = RowKey(sender, "DocumentID")
        ' Actions are matched by the menu item's displayed text, so renaming an item in the markup
        ' stops its action without an error.
        Select Case e.Item.Text
            Case "Delete"
                Common.Execute("DELETE FROM Documents WHERE DocumentID = @p0", documentID)
                RadGrid1.Rebind()
            Case "Edit Properties"
                Response.Redirect("document.aspx?FolderID=" & FolderID & "&DocumentID=" & documentID)
            Case "Upload Updated Document"
                Response.Redirect("document.aspx?Upload=1&FolderID=" & FolderID & "&DocumentID=" & documentID)
        End Select
    End Sub

    Protected Sub RadMenu2_ItemClick(ByVal sender As Object, ByVal e As RadMenuEventArgs)
        Dim linkID As Object = RowKey(sender, "LinkID")
        Select Case e.Item.Text
            Case "Delete"
                Common.Execute("DELETE FROM Links WHERE LinkID = @p0", linkID)
                RadGrid2.Rebind()
            Case "Edit Properties"
                Response.Redirect("link.aspx?FolderID=" & FolderID & "&LinkID=" & linkID)
        End Select
    End Sub

    Protected Sub OpenDocument(ByVal sender As Object, ByVal e As EventArgs)
        SendDocument("inline")
    End Sub

    Protected Sub DownloadDocument(ByVal sender As Object, ByVal e As EventArgs)
        SendDocument("attachment")
    End Sub

    ' Sends the document whose DocumentID the client put into hiddenDocumentProperties.
    Private Sub SendDocument(ByVal disposition As String)
        ' The ID comes from a client-set hidden field, so the query also matches this page's
        ' FolderID and returns nothing for a document in another folder; when no row matches,
        ' nothing is written.
        Dim document As DataRow = Common.GetRow("SELECT DocumentName, Content FROM Documents WHERE DocumentID = @p0 AND FolderID = @p1", hiddenDocumentProperties.Value, FolderID)
        If document Is Nothing Then Return
        Dim name As String = Convert.ToString(document("DocumentName"))
        Response.Clear()
        Response.ContentType = MimeMapping.GetMimeMapping(name)
        ' Double quotes are removed so the name cannot close the quoted filename parameter early.
        Response.AddHeader("Content-Disposition", disposition & "; filename=""" & name.Replace("""", "") & """")
        Response.BinaryWrite(CType(document("Content"), Byte()))
        ' Response.End stops the rest of the page, so the response holds only the file bytes.
        Response.End()
    End Sub

    ''' <summary>
    ''' A size of 0 or less turns paging off, which is how a stored size of 0 means all rows;
    ''' PageIndex goes back to the first page either way.
    ''' </summary>
    Private Shared Sub SetPageSize(ByVal grid As RadGrid, ByVal size As Integer)
        grid.AllowPaging = size > 0
        If size > 0 Then grid.PageSize = size
        grid.PageIndex = 0
    End Sub

    Private Shared Sub LoadGridLayout(ByVal grid As RadGrid)
        ' Layouts are keyed by the grid's control ID, so each grid has at most its own one row.
        Dim layout As DataRow = Common.GetRow("SELECT PageSize, SortExpression FROM GridLayouts WHERE GridName = @p0", grid.ID)
        If layout Is Nothing Then Return
        SetPageSize(grid, CInt(layout("PageSize")))
        ' The sort string is the one GetSortString produced when the layout was saved.
        grid.MasterTableView.SortExpressions.AddSortExpression(Convert.ToString(layout("SortExpression")))
    End Sub

    Protected Sub GridActionsComboBox_SelectedIndexChanged(ByVal sender As Object, ByVal e As EventArgs) Handles GridActionsComboBox.SelectedIndexChanged, GridActionsComboBox2.SelectedIndexChanged
        Dim combo As RadComboBox = CType(sender, RadComboBox)
        ' Both combo boxes share this handler, and the sender decides which grid is affected.
        Dim grid As RadGrid = If(combo Is GridActionsComboBox, RadGrid1, RadGrid2)
        If combo.SelectedValue = "Save" Then
            ' Save stores the current page size, or 0 when paging is off, together with the sort
            ' string, replacing the grid's earlier row.
            Common.Execute("INSERT OR REPLACE INTO GridLayouts (GridName, PageSize, SortExpression) VALUES (@p0, @p1, @p2)",
                           grid.ID, If(grid.AllowPaging, grid.PageSize, 0), grid.MasterTableView.SortExpressions.GetSortString())
        Else
            ' Any other value is a page size; it applies at once and is stored without touching an
            ' already saved sort.
            SetPageSize(grid, CInt(combo.SelectedValue))
            grid.Rebind()
            Common.Execute("INSERT INTO GridLayouts (GridName, PageSize) VALUES (@p0, @p1) ON CONFLICT (GridName) DO UPDATE SET PageSize = @p1", grid.ID, CInt(combo.SelectedValue))
        End If
        ' Resetting to the first item lets the same action raise the change event again when it is
        ' picked next.
        combo.SelectedIndex = 0
    End Sub

    Protected Sub ViewPermissionsButton_Click(ByVal sender As Object, ByVal e As EventArgs) Handles ViewPermissionsButton.Click
        Response.Redirect("permissions.aspx?FolderID=" & FolderID)
    End Sub

    Protected Sub EditPropertiesButton_Click(ByVal sender As Object, ByVal e As EventArgs) Handles EditPropertiesButton.Click
        Response.Redirect("folderedit.aspx?FolderID=" & FolderID)
    End Sub

    Protected Sub EditGuideButton_Click(ByVal sender As Object, ByVal e As EventArgs) Handles EditGuideButton.Click
        Response.Redirect("folderedit.aspx?Guide=1&FolderID=" & FolderID)
    End Sub

    ' Adds every host that matches the folder's fields (an empty field matches all) and is not in it yet.
    Protected Sub AddHostsButton_Click(ByVal sender As Object, ByVal e As EventArgs) Handles AddHostsButton.Click
        ' An empty field matches every host. Otherwise names and tags match as substrings, and
        ' HostType and DatabaseServer must match exactly. OperatingSystem is checked against a
        ' comma list: 'Linux, Windows' becomes ',Linux,Windows,', and a host with 'Windows'
        ' matches through ',Windows,'. The NOT IN clause stops repeated clicks from adding a host
        ' twice, and Execute returns the number of rows inserted.
        Dim added As Integer = Common.Execute("INSERT INTO FolderHosts (FolderID, HostID) SELECT f.FolderID, h.HostID FROM Folders f, Hosts h WHERE f.FolderID = @p0" &
            " AND (f.HostNameMatch = '' OR h.HostName LIKE '%' || f.HostNameMatch || '%' OR h.Title LIKE '%' || f.HostNameMatch || '%')" &
            " AND (f.HostType = '' OR h.HostType = f.HostType) AND (f.TagMatch = '' OR h.Tags LIKE '%' || f.TagMatch || '%')" &
            " AND (f.DatabaseServer = '' OR h.DatabaseServer = f.DatabaseServer)" &
            " AND (f.OperatingSystem = '' OR instr(',' || replace(f.OperatingSystem, ', ', ',') || ',', ',' || h.OperatingSystem || ',') > 0)" &
            " AND h.HostID NOT IN (SELECT HostID FROM FolderHosts WHERE FolderID = @p0)", FolderID)
        ' The count is an Integer, so it can be placed into the script text without quoting.
        ClientScript.RegisterStartupScript(Me.GetType(), "HostsAdded", "alert('" & added & " Host(s) added to this Folder.');", True)
    End Sub

    Protected Sub RemoveHostsButton_Click(ByVal sender As Object, ByVal e As EventArgs) Handles RemoveHostsButton.Click
        ' This clears all of the folder's host assignments in one statement and leaves documents
        ' and links in place.
        Common.Execute("DELETE FROM FolderHosts WHERE FolderID = @p0", FolderID)
    End Sub

    Protected Sub DeleteButton_Click(ByVal sender As Object, ByVal e As EventArgs) Handles DeleteButton.Click
        ' Child rows are deleted before the folder row, all in one command text where every
        ' statement reuses @p0.
        Common.Execute("DELETE FROM Documents WHERE FolderID = @p0; DELETE FROM Links WHERE FolderID = @p0; DELETE FROM FolderHosts WHERE FolderID = @p0;" &
                       " DELETE FROM FolderPermissions WHERE FolderID = @p0; DELETE FROM Folders WHERE FolderID = @p0", FolderID)
        ' The page is redrawn and now shows the not-found message, because the folder row is gone.
        ShowFolder()
    End Sub
End Class

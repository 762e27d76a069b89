Imports System.Data
Imports System.IO
Imports System.Web
Imports Mono.Data.Sqlite

' The site's shared helpers: file-type icons, the Remote Site Locations subscription, and the database
' (SQLite, made from App_Data/schema.sql on first use; BACKEND_DB names another file).
Public NotInheritable Class Common
    Private Shared ReadOnly SchemaLock As New Object()

    Private Sub New()
    End Sub

    Public Shared Function ReturnFileTypeImage(ByVal fileName As Object) As String
        Select Case Path.GetExtension(Convert.ToString(fileName)).ToLowerInvariant()
            Case ".pdf"
                Return "~/images/file-pdf-16.png"
            Case ".txt", ".doc", ".docx", ".rtf"
                Return "~/images/file-text-16.png"
            Case ".xls", ".xlsx", ".csv"
                Return "~/images/file-sheet-16.png"
            Case ".png", ".jpg", ".jpeg", ".gif"
                Return "~/images/file-image-16.png"
            Case ".zip", ".gz", ".7z"
                Return "~/images/file-archive-16.png"
            Case Else
                Return "~/images/file-16.png"
        End Select
    End Function

    ' A folder at a Site Location other than the internal one needs the Remote Site Locations subscription.
    Public Shared Function SubscriptionExpired(ByVal folderID As Integer) As Boolean
        Dim location As DataRow = GetRow("SELECT s.Internal FROM Folders f JOIN SiteLocations s ON s.SiteLocationID = f.SiteLocationID WHERE f.FolderID = @p0", folderID)
        Return location IsNot Nothing AndAlso CLng(location("Internal")) = 0 AndAlso Not Licensing.LicenseServer.HasSubscription("Remote Site Locations")
    End Function

    ' A whole number from the query string, 0 when it is missing or not a number.
    Public Shared Function QueryID(ByVal name As String) As Integer
        Dim id As Integer
        Integer.TryParse(HttpContext.Current.Request.QueryString(name), id)
        Return id
    End Function

    Public Shared Function Connect() As SqliteConnection
        Dim app As String = HttpRuntime.AppDomainAppPath
        Dim file As String = If(Environment.GetEnvironmentVariable("BACKEND_DB"), Path.Combine(app, "App_Data", "backend.db"))
        SyncLock SchemaLock
            Dim isNew As Boolean = Not IO.File.Exists(file)
            Dim conn As New SqliteConnection("Data Source=" & file & ";Version=3;")
            conn.Open()
            If isNew Then
                Using cmd As New SqliteCommand(IO.File.ReadAllText(Path.Combine(app, "App_Data", "schema.sql")), conn)
                    cmd.ExecuteNonQuery()
                End Using
            End If
            Return conn
        End SyncLock
    End Function

    ' A command whose parameters @p0, @p1, ... take the values in order.
    Private Shared Function Command(ByVal conn As SqliteConnection, ByVal sql As String, ByVal values() As Object) As SqliteCommand
        Dim cmd As New SqliteCommand(sql, conn)
        For i As Integer = 0 To values.Length - 1
            cmd.Parameters.AddWithValue("@p" & i, If(values(i), DBNull.Value))
        Next
        Return cmd
    End Function

    Public Shared Function GetTable(ByVal sql As String, ByVal ParamArray values() As Object) As DataTable
        Using conn As SqliteConnection = Connect(), adapter As New SqliteDataAdapter(Command(conn, sql, values))
            Dim table As New DataTable()
            adapter.Fill(table)
            Return table
        End Using
    End Function

    ' The first row of a query, Nothing when there is none.
    Public Shared Function GetRow(ByVal sql As String, ByVal ParamArray values() As Object) As DataRow
        Dim table As DataTable = GetTable(sql, values)
        Return If(table.Rows.Count = 0, Nothing, table.Rows(0))
    End Function

    Public Shared Function Execute(ByVal sql As String, ByVal ParamArray values() As Object) As Integer
        Using conn As SqliteConnection = Connect(), cmd As SqliteCommand = Command(conn, sql, values)
            Return cmd.ExecuteNonQuery()
        End Using
    End Function
End Class

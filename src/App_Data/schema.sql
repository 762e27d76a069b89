-- The site's database (SQLite), created by Common on first use.
CREATE TABLE SiteLocations (SiteLocationID INTEGER PRIMARY KEY, SiteLocationName TEXT NOT NULL, Internal INTEGER NOT NULL DEFAULT 0);
INSERT INTO SiteLocations (SiteLocationID, SiteLocationName, Internal) VALUES (1, 'Internal', 1);

CREATE TABLE Folders (FolderID INTEGER PRIMARY KEY, FolderName TEXT NOT NULL, Description TEXT NOT NULL DEFAULT '',
    SiteLocationID INTEGER NOT NULL DEFAULT 1 REFERENCES SiteLocations, PermissionModel TEXT NOT NULL DEFAULT 'Folder',
    HostNameMatch TEXT NOT NULL DEFAULT '', HostType TEXT NOT NULL DEFAULT '', TagMatch TEXT NOT NULL DEFAULT '',
    DatabaseServer TEXT NOT NULL DEFAULT '', OperatingSystem TEXT NOT NULL DEFAULT '', FolderGuide TEXT NOT NULL DEFAULT '');

CREATE TABLE Documents (DocumentID INTEGER PRIMARY KEY, FolderID INTEGER NOT NULL, HostID INTEGER, DocumentName TEXT NOT NULL,
    DocumentDescription TEXT NOT NULL DEFAULT '', Modified DATETIME NOT NULL, ModifiedBy TEXT NOT NULL DEFAULT '',
    FileSize INTEGER NOT NULL, Content BLOB NOT NULL);

CREATE TABLE Links (LinkID INTEGER PRIMARY KEY, FolderID INTEGER NOT NULL, URL TEXT NOT NULL, Description TEXT NOT NULL DEFAULT '');

CREATE TABLE Hosts (HostID INTEGER PRIMARY KEY, HostName TEXT NOT NULL, Title TEXT NOT NULL DEFAULT '', HostType TEXT NOT NULL DEFAULT '',
    Tags TEXT NOT NULL DEFAULT '', DatabaseServer TEXT NOT NULL DEFAULT '', OperatingSystem TEXT NOT NULL DEFAULT '');

CREATE TABLE FolderHosts (FolderID INTEGER NOT NULL, HostID INTEGER NOT NULL, PRIMARY KEY (FolderID, HostID));

CREATE TABLE FolderPermissions (FolderID INTEGER NOT NULL, UserName TEXT NOT NULL, Permission TEXT NOT NULL);

-- Saved grid layouts, by grid (RadGrid1: documents, RadGrid2: external links); PageSize 0 is no paging.
CREATE TABLE GridLayouts (GridName TEXT PRIMARY KEY, PageSize INTEGER NOT NULL, SortExpression TEXT NOT NULL DEFAULT '');

import re

from conftest import add_document, add_folder, db, get


def add_host(name, title="", type="", tags="", server="", os=""):
    return db("INSERT INTO Hosts (HostName, Title, HostType, Tags, DatabaseServer, OperatingSystem) VALUES (?, ?, ?, ?, ?, ?)", name, title, type, tags, server, os)


def test_view_permissions():
    folder = add_folder()
    db("INSERT INTO FolderPermissions VALUES (?, 'bob', 'Edit'), (?, 'alice', 'Read'), (?, 'carol', 'Read')", folder, folder, folder + 1)
    page = get("folder.aspx?FolderID=%d" % folder).post("ViewPermissionsButton")
    assert re.findall(r"<td>([^<]*)</td>", page.text) == ["alice", "Read", "bob", "Edit"]
    assert 'href="folder.aspx?FolderID=%d"' % folder in page.text


def test_edit_properties_and_guide():
    folder = add_folder("Old", Description="old")
    remote = db("INSERT INTO SiteLocations (SiteLocationName) VALUES ('Berlin')")
    edit = get("folder.aspx?FolderID=%d" % folder).post("EditPropertiesButton")
    assert 'value="Old"' in edit.text and '<option value="%d">Berlin</option>' % remote in edit.text

    fields = dict(FolderName="New", Description="new", SiteLocation=str(remote), PermissionModel="Inherited", HostNameMatch="web",
                  HostType="Server", TagMatch="prod", DatabaseServer="SQL2", OperatingSystem="Linux")
    refused = edit.post("SaveButton", **dict(fields, FolderName="  "))
    assert refused.label("MessageLabel") == "Please enter a Folder Name."
    page = edit.post("SaveButton", **fields)
    assert [page.label(id) for id in ["HostName", "SiteLocation", "PermissionModel", "DatabaseServer", "OperatingSystem"]] == ["New", "Berlin", "Inherited", "SQL2", "Linux"]
    assert 'id="SubscriptionAlert"' in page.text

    db("UPDATE Folders SET SiteLocationID = 1 WHERE FolderID = ?", folder)
    guide = get("folder.aspx?FolderID=%d" % folder).post("EditGuideButton")
    assert 'name="FolderGuide"' in guide.text and 'name="FolderName"' not in guide.text
    assert guide.post("SaveButton", FolderGuide="Ask Bob\nthen Ann").label("FolderGuide") == "Ask Bob<br />then Ann"


def test_add_and_remove_hosts():
    db("DELETE FROM Hosts")
    folder = add_folder(HostNameMatch="web", HostType="Server", TagMatch="prod", OperatingSystem="Linux, Windows")
    matching = [add_host("web1", type="Server", tags="prod,eu", os="Linux"), add_host("db", title="Web store", type="Server", tags="prod", os="Windows")]
    for host in [("web2", "", "Desktop", "prod", "", "Linux"), ("web3", "", "Server", "test", "", "Linux"), ("web4", "", "Server", "prod", "", "BSD"), ("mail", "", "Server", "prod", "", "Linux")]:
        add_host(*host)
    other = add_folder()
    db("INSERT INTO FolderHosts VALUES (?, ?), (?, ?)", folder, matching[0], other, matching[1])

    page = get("folder.aspx?FolderID=%d" % folder).post("AddHostsButton")
    assert "alert('1 Host(s) added to this Folder.');" in page.text
    assert db("SELECT HostID FROM FolderHosts WHERE FolderID = ? ORDER BY HostID", folder) == [(h,) for h in matching]

    page.post("RemoveHostsButton")
    assert db("SELECT * FROM FolderHosts WHERE FolderID = ?", folder) == []
    assert db("SELECT COUNT(*) FROM Hosts WHERE HostID IN (?, ?)", *matching) == [(2,)]
    assert db("SELECT HostID FROM FolderHosts WHERE FolderID = ?", other) == [(matching[1],)]


def test_delete_folder():
    folder, other = add_folder(), add_folder()
    for id in (folder, other):
        add_document(id, "a.txt")
        db("INSERT INTO Links (FolderID, URL) VALUES (?, 'http://a.test/')", id)
        db("INSERT INTO FolderHosts VALUES (?, 1)", id)
        db("INSERT INTO FolderPermissions VALUES (?, 'bob', 'Read')", id)

    page = get("folder.aspx?FolderID=%d" % folder).post("DeleteButton")
    assert page.label("TitleLabel") == "This Folder does not exist."
    for table in ["Folders", "Documents", "Links", "FolderHosts", "FolderPermissions"]:
        assert db("SELECT FolderID FROM %s WHERE FolderID IN (?, ?)" % table, folder, other) == [(other,)]

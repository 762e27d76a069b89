import re

from conftest import BASE, add_folder, db, get

ACTION_LINKS = ["EditPropertiesButton", "AddHostsButton", "RemoveHostsButton", "DeleteButton", "EditGuideButton", "AddButton", "AddLinkButton"]


def test_folder_view_shows_the_folders_row():
    london = db("INSERT INTO SiteLocations (SiteLocationName) VALUES ('London')")
    first = add_folder("Web <Servers>", Description="Front ends", PermissionModel="Folder", HostNameMatch="web", HostType="Server",
                       TagMatch="prod", DatabaseServer="SQL1", OperatingSystem="Linux, Windows", FolderGuide="Step 1\nStep 2")
    second = add_folder("Databases", Description="Back ends", SiteLocationID=london, PermissionModel="Inherited", HostType="Database")

    page = get("folder.aspx?FolderID=%d" % first)
    assert page.label("TitleLabel") == page.label("HostName") == "Web &lt;Servers&gt;"
    assert [page.label(id) for id in ["SiteLocation", "Description", "PermissionModel", "HostNameMatch", "HostType", "TagMatch", "DatabaseServer", "OperatingSystem", "FolderGuide"]] == \
        ["Internal", "Front ends", "Folder", "web", "Server", "prod", "SQL1", "Linux, Windows", "Step 1<br />Step 2"]
    assert page.label("Permalink") == BASE + "folder.aspx?FolderID=%d" % first

    page = get("folder.aspx?FolderID=%d" % second)
    assert [page.label(id) for id in ["TitleLabel", "SiteLocation", "Description", "PermissionModel", "HostType", "HostNameMatch"]] == \
        ["Databases", "London", "Back ends", "Inherited", "Database", ""]
    assert re.search(r"<title>\s*Databases\s*</title>", page.text)


def test_unknown_or_missing_folder_says_so():
    for url in ["folder.aspx?FolderID=999999", "folder.aspx", "folder.aspx?FolderID=x"]:
        page = get(url)
        assert page.response.status_code == 200
        assert page.label("TitleLabel") == "This Folder does not exist."
        assert 'id="HostName"' not in page.text and 'id="RadGrid1"' not in page.text


def test_remote_site_location_needs_the_subscription():
    remote = add_folder("Remote", SiteLocationID=db("INSERT INTO SiteLocations (SiteLocationName) VALUES ('Paris')"))
    internal = add_folder("Local")

    page = get("folder.aspx?FolderID=%d" % remote)
    assert 'id="SubscriptionAlert"' in page.text
    for id in ACTION_LINKS:
        assert '<a id="%s" class="aspNetDisabled' % id in page.text
    assert '<a id="ViewPermissionsButton" class="stLink" href=' in page.text

    page = get("folder.aspx?FolderID=%d" % internal)
    assert 'id="SubscriptionAlert"' not in page.text
    for id in ACTION_LINKS:
        assert '<a id="%s" class="stLink"' % id in page.text

    # the pages behind the disabled links refuse too
    for url in ["link.aspx?FolderID=%d", "document.aspx?FolderID=%d", "folderedit.aspx?FolderID=%d", "folderedit.aspx?Guide=1&FolderID=%d"]:
        page = get(url % remote)
        assert page.label("MessageLabel") == "Your license subscription for Remote Site Locations has expired."
        assert 'id="SaveButton" class="aspNetDisabled' in page.text
    get("link.aspx?FolderID=%d" % remote).post("SaveButton", URL="http://x.test/")
    assert db("SELECT * FROM Links WHERE FolderID = ?", remote) == []

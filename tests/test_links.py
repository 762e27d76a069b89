from conftest import add_folder, db, get


def test_links_grid_lists_pages_and_opens_urls():
    folder = add_folder()
    for i in range(11):
        db("INSERT INTO Links (FolderID, URL, Description) VALUES (?, ?, ?)", folder, "http://host%02d.test/?a=1&b='x'" % i, "Link %02d" % i)

    page = get("folder.aspx?FolderID=%d" % folder)
    assert page.names("RadGrid2") == ["Link %02d" % i for i in range(10)]
    # the URL column and the Description link both open the link's URL
    assert "javascript: MM_openBrWindow('http://host00.test/?a=1&amp;b=\\u0027x\\u0027');" in page.text
    assert 'onclick="MM_openBrWindow(&quot;http://host00.test/?a=1&amp;b=\\u0027x\\u0027&quot;); return false;"' in page.text
    assert page.post("RadGrid2", "Page$Next").names("RadGrid2") == ["Link 10"]


def test_link_menu_delete_edit_and_add():
    folder = add_folder()
    kept = db("INSERT INTO Links (FolderID, URL, Description) VALUES (?, 'http://a.test/', 'A')", folder)
    deleted = db("INSERT INTO Links (FolderID, URL, Description) VALUES (?, 'http://b.test/', 'B')", folder)

    page = get("folder.aspx?FolderID=%d" % folder).menu('data-linkid="%d"' % deleted, "Delete")
    assert page.names("RadGrid2") == ["A"]

    edit = page.menu('data-linkid="%d"' % kept, "Edit Properties")
    assert 'value="http://a.test/"' in edit.text
    page = edit.post("SaveButton", URL="http://c.test/", Description="C")
    assert page.names("RadGrid2") == ["C"]

    add = get("link.aspx?FolderID=%d" % folder)
    assert add.post("SaveButton", URL=" ", Description="empty").label("MessageLabel") == "Please enter a URL."
    add.post("SaveButton", URL="http://d.test/", Description="D")
    assert db("SELECT URL, Description FROM Links WHERE FolderID = ? ORDER BY LinkID", folder) == [("http://c.test/", "C"), ("http://d.test/", "D")]

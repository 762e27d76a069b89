from conftest import add_document, add_folder, db, get


def test_save_and_reset_grid_layout():
    folder = add_folder()
    names = ["doc%02d.txt" % i for i in range(25)]
    for name in names:
        add_document(folder, name)
        db("INSERT INTO Links (FolderID, URL, Description) VALUES (?, 'http://a.test/', ?)", folder, name)
    try:
        page = get("folder.aspx?FolderID=%d" % folder).post("RadGrid1", "Sort$DocumentName").post("RadGrid1", "Sort$DocumentName")
        page = page.post("GridActionsComboBox", GridActionsComboBox="Save")
        assert db("SELECT * FROM GridLayouts") == [("RadGrid1", 10, "DocumentName DESC")]
        assert '<option value="" selected="selected">Grid Layout Actions...</option>' in page.text

        page = page.post("GridActionsComboBox", GridActionsComboBox="20")
        assert page.names() == names[::-1][:20]
        page = get("folder.aspx?FolderID=%d" % folder)
        assert page.names() == names[::-1][:20]
        assert page.names("RadGrid2") == names[:10]

        page.post("GridActionsComboBox", GridActionsComboBox="0")
        page = get("folder.aspx?FolderID=%d" % folder)
        assert page.names() == names[::-1]
        assert "Page$Next" in page.text.split('id="RadGrid2"')[1] and "Page$Next" not in page.text.split('id="RadGrid2"')[0]
        assert db("SELECT * FROM GridLayouts") == [("RadGrid1", 0, "DocumentName DESC")]
    finally:
        db("DELETE FROM GridLayouts")

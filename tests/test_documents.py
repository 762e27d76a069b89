from conftest import add_document, add_folder, db, get


def test_documents_grid_pages_and_sorts():
    folder = add_folder()
    names = ["doc%02d.txt" % i for i in range(12, 0, -1)] + ["report.pdf"]
    for name in names:
        add_document(folder, name)
    add_document(add_folder(), "other.txt")

    page = get("folder.aspx?FolderID=%d" % folder)
    assert page.names() == names[:10]
    assert 'src="images/file-text-16.png"' in page.text and "about doc12.txt" in page.text
    page = page.post("RadGrid1", "Page$Next")
    assert page.names() == names[10:]
    assert 'src="images/file-pdf-16.png"' in page.text
    page = page.post("RadGrid1", "Page$Prev").post("RadGrid1", "Sort$DocumentName")
    assert page.names() == sorted(names)[:10]
    page = page.post("RadGrid1", "Sort$DocumentName")
    assert page.names() == sorted(names, reverse=True)[:10]


def test_open_and_download_document():
    folder = add_folder()
    document = add_document(folder, "notes.txt", b"the notes")
    page = get("folder.aspx?FolderID=%d" % folder)

    opened = page.post("OpenDocumentButton", hiddenDocumentProperties=str(document)).response
    assert opened.content == b"the notes"
    assert opened.headers["Content-Disposition"] == 'inline; filename="notes.txt"'
    assert opened.headers["Content-Type"].startswith("text/plain")

    downloaded = page.post("DownloadDocumentButton", hiddenDocumentProperties=str(document)).response
    assert downloaded.content == b"the notes"
    assert downloaded.headers["Content-Disposition"] == 'attachment; filename="notes.txt"'


def test_document_menu_delete_edit_and_upload():
    folder = add_folder()
    kept, deleted = add_document(folder, "kept.txt", b"old"), add_document(folder, "deleted.txt")
    page = get("folder.aspx?FolderID=%d" % folder).menu('data-documentid="%d"' % deleted, "Delete")
    assert page.names() == ["kept.txt"]
    assert db("SELECT DocumentName FROM Documents WHERE FolderID = ?", folder) == [("kept.txt",)]

    edit = page.menu('data-documentid="%d"' % kept, "Edit Properties")
    assert edit.response.url.endswith("document.aspx?FolderID=%d&DocumentID=%d" % (folder, kept))
    page = edit.post("SaveButton", DocumentName="renamed.txt", DocumentDescription="new words")
    assert page.response.url.endswith("folder.aspx?FolderID=%d" % folder)
    assert page.names() == ["renamed.txt"] and "new words" in page.text

    upload = page.menu('data-documentid="%d"' % kept, "Upload Updated Document")
    page = upload.post("SaveButton", files={"DocumentFile": ("any.txt", b"new content")})
    assert page.names() == ["renamed.txt"]
    assert db("SELECT Content, FileSize, Modified > '2026-01-01 10:00:00' FROM Documents WHERE DocumentID = ?", kept) == [(b"new content", 11, 1)]


def test_add_document_and_refuse_an_empty_file():
    folder = add_folder()
    add = get("document.aspx?FolderID=%d" % folder)
    refused = add.post("SaveButton", files={"DocumentFile": ("empty.txt", b"")}, DocumentDescription="nothing")
    assert refused.label("MessageLabel") == "Please choose a file that is not empty."
    assert db("SELECT * FROM Documents WHERE FolderID = ?", folder) == []

    page = add.post("SaveButton", files={"DocumentFile": ("plan.pdf", b"%PDF-1.4")}, DocumentDescription="the plan")
    assert page.names() == ["plan.pdf"] and "the plan" in page.text
    assert db("SELECT FileSize, Content FROM Documents WHERE FolderID = ?", folder) == [(8, b"%PDF-1.4")]

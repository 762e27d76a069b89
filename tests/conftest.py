# Helpers for the tests over HTTP against the site that run.sh started (SITE_URL, database BACKEND_DB).
import html
import os
import re
import sqlite3

import requests

BASE = os.environ.get("SITE_URL", "http://127.0.0.1:8080/")


def db(sql, *values):
    """Runs SQL on the site's database: the new row's id for an INSERT, else the rows."""
    with sqlite3.connect(os.environ["BACKEND_DB"]) as conn:
        cursor = conn.execute(sql, values)
        return cursor.lastrowid if sql.startswith("INSERT") else cursor.fetchall()


def add_folder(name="Folder", **columns):
    columns["FolderName"] = name
    return db("INSERT INTO Folders (%s) VALUES (%s)" % (", ".join(columns), ", ".join("?" * len(columns))), *columns.values())


def add_document(folder, name, content=b"text", modified="2026-01-01 10:00:00"):
    return db("INSERT INTO Documents (FolderID, DocumentName, DocumentDescription, Modified, ModifiedBy, FileSize, Content)"
              " VALUES (?, ?, ?, ?, 'tester', ?, ?)", folder, name, "about " + name, modified, len(content), content)


class Page:
    def __init__(self, response):
        self.response = response
        self.text = response.content.decode("utf-8")

    def post(self, target, argument="", files=None, **fields):
        """A postback of this page's form, as __doPostBack(target, argument) sends it."""
        data = {name: html.unescape(value) for name, value in re.findall(r'name="(__\w+)" id="\w+" value="([^"]*)"', self.text)}
        data.update(__EVENTTARGET=target, __EVENTARGUMENT=argument, **fields)
        return Page(requests.post(self.response.url, data=data, files=files))

    def label(self, id):
        match = re.search(r'<span id="%s"[^>]*>(.*?)</span>' % id, self.text, re.S)
        return match and match.group(1).strip()

    def names(self, grid="RadGrid1"):
        """The names in the grid's link column, in order."""
        table = re.search(r'<table[^>]*id="%s".*?</table>' % grid, self.text, re.S).group(0)
        return re.findall(r'class="GridHyperlink" hiddenValues[^>]*>([^<]*)</a>', table)

    def menu(self, key, item):
        """Posts the action menu item of the grid row whose data key (data-documentid or data-linkid) is key."""
        row = re.search(r'<tr %s.*?</tr>' % key, self.text, re.S).group(0)
        return self.post(*re.search(r"__doPostBack\('([^']+)','(\d+)'\); return false;\">%s<" % item, row).groups())


def get(url):
    return Page(requests.get(BASE + url))

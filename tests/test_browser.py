# The page's client side (cs_library, the page's own script, the stand-in controls' events) in headless Chromium.
import os
import time

import pytest
from selenium import webdriver
from selenium.common.exceptions import WebDriverException
from selenium.webdriver.chrome.service import Service
from selenium.webdriver.common.by import By
from selenium.webdriver.support.ui import Select

from conftest import BASE, add_document, add_folder, db


@pytest.fixture(scope="module")
def browser(tmp_path_factory):
    options = webdriver.ChromeOptions()
    options.binary_location = "/usr/bin/chromium"
    for arg in ["--headless", "--no-sandbox", "--disable-gpu", "--disable-background-networking", "--disable-component-update", "--disable-sync", "--window-size=1400,900"]:
        options.add_argument(arg)
    downloads = str(tmp_path_factory.mktemp("downloads"))
    options.add_experimental_option("prefs", {"download.default_directory": downloads})
    driver = webdriver.Chrome(service=Service("/usr/bin/chromedriver"), options=options)
    driver.downloads = downloads
    yield driver
    driver.quit()


def open_folder(browser, folder, confirm=True):
    browser.get(BASE + "folder.aspx?FolderID=%d" % folder)
    browser.execute_script("window.confirm = function () { return %s; }; window.stayed = true;" % str(confirm).lower())


def wait_for_next_page(browser):
    for _ in range(40):
        try:
            if browser.execute_script("return window.stayed") is None:
                return
        except WebDriverException:
            pass
        time.sleep(0.25)


def click_menu(browser, row, item):
    menu = browser.find_element(By.CSS_SELECTOR, "tr[%s] .RadMenu" % row)
    menu.find_element(By.TAG_NAME, "img").click()
    menu.find_element(By.LINK_TEXT, item).click()


def test_copy_permalink_and_dock_layout(browser):
    folder = add_folder()
    browser.execute_cdp_cmd("Browser.grantPermissions", {"permissions": ["clipboardReadWrite", "clipboardSanitizedWrite"], "origin": BASE.rstrip("/")})
    open_folder(browser, folder)
    browser.find_element(By.ID, "d_clip_button").click()
    copied = browser.execute_async_script("navigator.clipboard.readText().then(arguments[0]);")
    assert copied == browser.find_element(By.ID, "Permalink").text == BASE + "folder.aspx?FolderID=%d" % folder
    widths = [browser.find_element(By.ID, id).get_attribute("style") for id in ["RadDockColumn1", "RadDockColumn2"]]
    assert widths[0] == widths[1] and "width: 6" in widths[0]


def test_open_download_and_delete_documents(browser):
    folder = add_folder()
    first, second = add_document(folder, "first.txt", b"first content"), add_document(folder, "second.txt")
    open_folder(browser, folder)
    browser.find_element(By.LINK_TEXT, "first.txt").click()
    wait_for_next_page(browser)
    assert browser.find_element(By.TAG_NAME, "body").text == "first content"

    open_folder(browser, folder, confirm=False)
    click_menu(browser, 'data-documentid="%d"' % first, "Download Document")
    for _ in range(20):
        if os.path.exists(os.path.join(browser.downloads, "first.txt")):
            break
        time.sleep(0.25)
    assert open(os.path.join(browser.downloads, "first.txt"), "rb").read() == b"first content"
    click_menu(browser, 'data-documentid="%d"' % first, "Delete")
    assert browser.execute_script("return window.stayed") and len(db("SELECT * FROM Documents WHERE FolderID = ?", folder)) == 2

    open_folder(browser, folder)
    click_menu(browser, 'data-documentid="%d"' % first, "Delete")
    wait_for_next_page(browser)
    assert [e.text for e in browser.find_elements(By.CSS_SELECTOR, "#RadGrid1 a.GridHyperlink")] == ["second.txt"]


def test_links_open_in_a_new_window_and_add_pages(browser):
    folder = add_folder()
    db("INSERT INTO Links (FolderID, URL, Description) VALUES (?, ?, 'Site')", folder, BASE + "images/action3.png?from='links'")
    for link in ["Site", BASE + "images/action3.png?from='links'"]:
        open_folder(browser, folder)
        browser.find_element(By.LINK_TEXT, link).click()
        browser.switch_to.window(browser.window_handles[1])
        assert browser.current_url == BASE + "images/action3.png?from=%27links%27"
        browser.close()
        browser.switch_to.window(browser.window_handles[0])
    for button, page in [("AddLinkButton", "link.aspx"), ("AddButton", "document.aspx")]:
        open_folder(browser, folder)
        browser.find_element(By.ID, button).click()
        assert browser.current_url == BASE + "%s?FolderID=%d" % (page, folder)


def test_layout_choice_and_folder_confirms(browser):
    folder = add_folder()
    open_folder(browser, folder)
    browser.execute_script("var box = document.getElementById('GridActionsComboBox'); box.selectedIndex = 0; box.onchange();")
    assert browser.execute_script("return window.stayed")
    try:
        Select(browser.find_element(By.ID, "GridActionsComboBox")).select_by_visible_text("Reset to 20 Records")
        wait_for_next_page(browser)
        assert db("SELECT * FROM GridLayouts") == [("RadGrid1", 20, "")]
    finally:
        db("DELETE FROM GridLayouts")

    db("INSERT INTO FolderHosts VALUES (?, 1)", folder)
    open_folder(browser, folder, confirm=False)
    for button in ["RemoveHostsButton", "DeleteButton"]:
        browser.find_element(By.ID, button).click()
    assert browser.execute_script("return window.stayed") and db("SELECT * FROM FolderHosts WHERE FolderID = ?", folder) == [(folder, 1)]
    open_folder(browser, folder)
    browser.find_element(By.ID, "DeleteButton").click()
    wait_for_next_page(browser)
    assert browser.find_element(By.ID, "TitleLabel").text == "This Folder does not exist."

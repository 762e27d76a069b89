// cs_library: the client functions of the folder page (jQuery 1.9.1, clipboard.js). run.sh puts it after
// pace-js (Pace) into cs_library-8136.min.js.

var password_list_loading = false;

// Lays the two dock columns out side by side across the window, and again when the window is resized.
function buildDocumentDock()
{
    function layout()
    {
        var width = Math.floor(($(window).width() - 40) / 2);
        $('#RadDockColumn1, #RadDockColumn2').css('width', width + 'px');
    }

    layout();
    $(window).resize(layout);
}

// Clicking the element copies the Permalink's text; clipboard.js works inside the container.
$.fn.clip = function (container)
{
    var button = this;
    new ClipboardJS(this.get(0), {
        container: $(container).get(0),
        text: function () { return $('#' + permalinkClientID).text(); }
    }).on('success', function () { button.attr('title', 'Copied'); });
    return this;
};

function DeleteFolder()
{
    return confirm('Are you sure you want to delete this Folder with its Documents and External Links?');
}

// The Documents grid's action menu: Download Document posts DownloadDocumentButton with the row's DocumentID.
function onGridMenuClicked(sender, args)
{
    var text = args.get_item().get_text();

    if (text == 'Delete' && !confirm('Are you sure you want to delete this Document?'))
        args.set_cancel(true);

    if (text == 'Download Document')
    {
        args.set_cancel(true);
        $('#hiddenDocumentProperties').val($(sender.get_element()).closest('tr').attr('data-documentid'));
        $('#DownloadDocumentButton')[0].click();
    }
}

// The External Links grid's action menu.
function onGridMenuClicked2(sender, args)
{
    if (args.get_item().get_text() == 'Delete' && !confirm('Are you sure you want to delete this External Link?'))
        args.set_cancel(true);
}

function folderID()
{
    var match = /[?&]FolderID=(\d+)/i.exec(location.search);
    return match ? match[1] : '';
}

function AddNewDocument()
{
    location.href = 'document.aspx?FolderID=' + folderID();
}

function AddNewExternalLink()
{
    location.href = 'link.aspx?FolderID=' + folderID();
}

// "Grid Layout Actions..." has no value and is no action.
function GridActionsIndexChanging(sender, args)
{
    if (args.get_item().get_value() == '')
        args.set_cancel(true);
}

function MM_openBrWindow(theURL, winName, features)
{
    window.open(theURL, winName, features);
}

// Stand-in for the Telerik.Web.UI control library, which no package registry serves: only the types and
// members that the site's pages use, built on System.Web's own controls. Full postbacks replace the AJAX
// of the real library, and the client-side events get a small script of the same shape (get_item,
// set_cancel). Built into src/bin by run.sh.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace Telerik.Web
{
    /// <summary>
    /// Imitates the Telerik controls that the pages use, on top of ASP.NET Web Forms controls.
    /// RadGrid is a GridView that raises NeedDataSource from PerformSelect, sorts a DataTable
    /// through its DefaultView, and keeps the sort string in view state. RadMenu and RadComboBox
    /// render plain HTML whose client handlers go through the radClientEvent script registered in
    /// OnPreRender, then post back. Several members accept settings from markup without acting on
    /// them.
    /// </summary>
    public static class SkinRegistrar
    {
        public static string GetWebResourceUrl(Page page, Type type, string name)
        {
            return page.ClientScript.GetWebResourceUrl(type, name);
        }
    }
}

namespace Telerik.Web.UI
{
    public class RadCodeBlock : Control { }

    public class RadScriptManager : Control
    {
        public int AsyncPostBackTimeout { get; set; }
        /// <summary>
        /// Renders nothing, so no script references are written and AsyncPostBackTimeout has no
        /// effect. The real RadScriptManager, a ScriptManager, emits the AJAX scripts.
        /// </summary>
        protected override void Render(HtmlTextWriter writer) { }
    }

    // Its AjaxSettings stay markup that is not rendered: every postback is a full one.
    public class RadAjaxManager : RadScriptManager { }

    public class RadAjaxPanel : Panel { }
    public class RadDockLayout : Panel { }
    public class RadDockZone : Panel { }

    // Not a naming container, and its template is instantiated once, so the controls in it keep their IDs.
    [ParseChildren(true)]
    public class RadDock : WebControl
    {
        [TemplateInstance(TemplateInstance.Single), PersistenceMode(PersistenceMode.InnerProperty)]
        public ITemplate ContentTemplate { get; set; }
        /// <summary>
        /// Title is stored but never rendered here, while the real RadDock shows it in the dock's
        /// title bar.
        /// </summary>
        public string Title { get; set; }
        protected override HtmlTextWriterTag TagKey { get { return HtmlTextWriterTag.Div; } }

        protected override void OnInit(EventArgs e)
        {
            if (ContentTemplate != null) ContentTemplate.InstantiateIn(this);
            base.OnInit(e);
        }
    }

    /// <summary>
    /// The sender given to handlers offers only get_element. The args offer only get_item (with
    /// get_text and get_value) and set_cancel, far less than the client objects of the real
    /// controls.
    /// </summary>
    static class ClientEvents
    {
        // Calls the named client function with (sender, args) and tells whether it let the action go on.
        const string Script = "function radClientEvent(el, fn, text, value) { var cancel = false;" +
            " if (window[fn]) window[fn]({ get_element: function () { return el; } }, { get_item: function () { return { get_text: function () { return text; }, get_value: function () { return value; } }; }," +
            " set_cancel: function (c) { cancel = c; } }); return !cancel; }";

        public static void Register(Page page)
        {
            page.ClientScript.RegisterClientScriptBlock(typeof(ClientEvents), "radClientEvent", Script, true);
        }

        public static string Call(string element, string function, string text, string value)
        {
            return string.Format("radClientEvent({0}, '{1}', '{2}', '{3}')", element, function,
                System.Web.HttpUtility.JavaScriptStringEncode(text), System.Web.HttpUtility.JavaScriptStringEncode(value));
        }
    }

    public class RadMenuItem : Control, IAttributeAccessor
    {
        public string Text { get; set; }
        public string Value { get; set; }
        public string ImageUrl { get; set; }
        public IEnumerable<RadMenuItem> Items { get { return Controls.OfType<RadMenuItem>(); } }
        /// <summary>
        /// Attributes set in markup are dropped and read back as null. The real RadMenuItem keeps
        /// them in its Attributes collection.
        /// </summary>
        string IAttributeAccessor.GetAttribute(string key) { return null; }
        void IAttributeAccessor.SetAttribute(string key, string value) { }
    }

    public class RadMenuEventArgs : EventArgs
    {
        public RadMenuEventArgs(RadMenuItem item) { Item = item; }
        public RadMenuItem Item { get; private set; }
    }

    public delegate void RadMenuEventHandler(object sender, RadMenuEventArgs e);

    // An item with child items opens them on click; a child item posts back to ItemClick unless
    // OnClientItemClicking cancels it.
    [ParseChildren(false)]
    public class RadMenu : WebControl, IPostBackEventHandler
    {
        public RadMenu() { CssClass = "RadMenu"; }
        public string OnClientItemClicking { get; set; }
        public event RadMenuEventHandler ItemClick;
        protected override HtmlTextWriterTag TagKey { get { return HtmlTextWriterTag.Div; } }

        List<RadMenuItem> AllItems()
        {
            var all = new List<RadMenuItem>();
            Action<IEnumerable<RadMenuItem>> add = null;
            add = items => { foreach (var i in items) { all.Add(i); add(i.Items); } };
            add(Controls.OfType<RadMenuItem>());
            return all;
        }

        protected override void OnPreRender(EventArgs e)
        {
            ClientEvents.Register(Page);
            base.OnPreRender(e);
        }

        protected override void RenderContents(HtmlTextWriter writer)
        {
            var all = AllItems();
            foreach (var root in Controls.OfType<RadMenuItem>())
            {
                writer.Write("<img src=\"{0}\" alt=\"{1}\" onclick=\"var g = this.nextSibling; g.style.display = g.style.display ? '' : 'none';\" />",
                    ResolveClientUrl(root.ImageUrl), root.Value);
                writer.Write("<ul style=\"display: none;\">");
                // Only root items and their direct children are rendered, though AllItems numbers
                // items at every depth. The real RadMenu renders deeper levels as nested submenus.
                foreach (var item in root.Items)
                    writer.Write("<li><a href=\"#\" onclick=\"this.parentNode.parentNode.style.display = 'none'; if ({0}) {1}; return false;\">{2}</a></li>",
                        System.Web.HttpUtility.HtmlAttributeEncode(ClientEvents.Call("document.getElementById('" + ClientID + "')", OnClientItemClicking, item.Text, item.Value)),
                        Page.ClientScript.GetPostBackEventReference(this, all.IndexOf(item).ToString()), System.Web.HttpUtility.HtmlEncode(item.Text));
                writer.Write("</ul>");
            }
        }

        public void RaisePostBackEvent(string eventArgument)
        {
            if (ItemClick != null) ItemClick(this, new RadMenuEventArgs(AllItems()[int.Parse(eventArgument)]));
        }
    }

    public class RadComboBoxItem : WebControl
    {
        public string Text { get; set; }
        public string Value { get; set; }
    }

    // A <select>; a change posts back (AutoPostBack) unless OnClientSelectedIndexChanging cancels it.
    [ParseChildren(true)]
    public class RadComboBox : WebControl, IPostBackDataHandler
    {
        readonly List<RadComboBoxItem> items = new List<RadComboBoxItem>();
        [PersistenceMode(PersistenceMode.InnerProperty)]
        public List<RadComboBoxItem> Items { get { return items; } }
        public bool AutoPostBack { get; set; }
        public string OnClientSelectedIndexChanging { get; set; }
        public event EventHandler SelectedIndexChanged;
        protected override HtmlTextWriterTag TagKey { get { return HtmlTextWriterTag.Select; } }

        public int SelectedIndex
        {
            get { return (int?)ViewState["SelectedIndex"] ?? 0; }
            set { ViewState["SelectedIndex"] = value; }
        }

        public string SelectedValue { get { return items[SelectedIndex].Value ?? ""; } }

        protected override void AddAttributesToRender(HtmlTextWriter writer)
        {
            base.AddAttributesToRender(writer);
            writer.AddAttribute(HtmlTextWriterAttribute.Name, UniqueID);
            if (AutoPostBack)
                writer.AddAttribute("onchange", string.Format("var o = this.options[this.selectedIndex]; if (radClientEvent(this, '{0}', o.text, o.value)) {1}; else this.selectedIndex = {2};",
                    OnClientSelectedIndexChanging, Page.ClientScript.GetPostBackEventReference(this, ""), SelectedIndex));
        }

        protected override void OnPreRender(EventArgs e)
        {
            ClientEvents.Register(Page);
            base.OnPreRender(e);
        }

        protected override void RenderContents(HtmlTextWriter writer)
        {
            for (int i = 0; i < items.Count; i++)
                writer.Write("<option value=\"{0}\"{1}>{2}</option>", System.Web.HttpUtility.HtmlAttributeEncode(items[i].Value ?? ""),
                    i == SelectedIndex ? " selected=\"selected\"" : "", System.Web.HttpUtility.HtmlEncode(items[i].Text));
        }

        public bool LoadPostData(string postDataKey, System.Collections.Specialized.NameValueCollection postCollection)
        {
            int index = items.FindIndex(i => (i.Value ?? "") == postCollection[postDataKey]);
            if (index < 0 || index == SelectedIndex) return false;
            SelectedIndex = index;
            return true;
        }

        public void RaisePostDataChangedEvent()
        {
            if (SelectedIndexChanged != null) SelectedIndexChanged(this, EventArgs.Empty);
        }
    }

    // Takes the grid settings of the markup that this stand-in has no use for.
    public class GridSettings : IAttributeAccessor
    {
        public GridSettings Selecting { get { return this; } }
        public GridSettings Resizing { get { return this; } }
        public GridSettings CollapseAnimation { get { return this; } }
        string IAttributeAccessor.GetAttribute(string key) { return null; }
        void IAttributeAccessor.SetAttribute(string key, string value) { }
    }

    public class GridTemplateColumn : TemplateField, IAttributeAccessor
    {
        string IAttributeAccessor.GetAttribute(string key) { return null; }
        void IAttributeAccessor.SetAttribute(string key, string value) { }
    }

    public class GridDateTimeColumn : BoundField, IAttributeAccessor
    {
        string IAttributeAccessor.GetAttribute(string key) { return null; }
        void IAttributeAccessor.SetAttribute(string key, string value) { }
    }

    /// <summary>
    /// Only two modes exist here; the real GridPagerMode also has others, such as
    /// NextPrevAndNumeric.
    /// </summary>
    public enum GridPagerMode { NextPrev, NumericPages }

    public class GridPagerStyle
    {
        internal PagerSettings Settings;
        public GridPagerMode Mode
        {
            get { return Settings.Mode == PagerButtons.Numeric ? GridPagerMode.NumericPages : GridPagerMode.NextPrev; }
            set { Settings.Mode = value == GridPagerMode.NextPrev ? PagerButtons.NextPrevious : PagerButtons.Numeric; }
        }
    }

    // The grid sorts by one column at a time: a new sort expression takes the place of the old one.
    public class GridSortExpressionCollection
    {
        internal StateBag State;
        public string GetSortString() { return (string)State["SortString"] ?? ""; }
        public void AddSortExpression(string expression) { State["SortString"] = expression; }
    }

    public class GridTableView
    {
        readonly RadGrid grid;
        internal GridTableView(RadGrid grid, StateBag state)
        {
            this.grid = grid;
            PagerStyle = new GridPagerStyle { Settings = grid.PagerSettings };
            SortExpressions = new GridSortExpressionCollection { State = state };
        }

        [TypeConverter(typeof(StringArrayConverter))]
        public string[] DataKeyNames { get { return grid.DataKeyNames; } set { grid.DataKeyNames = value; } }
        [TypeConverter(typeof(StringArrayConverter))]
        public string[] ClientDataKeyNames { get; set; }
        public GridPagerStyle PagerStyle { get; private set; }
        public GridSortExpressionCollection SortExpressions { get; private set; }
        public DataControlFieldCollection Columns { get { return grid.Columns; } }
    }

    // A row of the grid; its ClientDataKeyNames values are rendered as data- attributes for client code.
    public class GridDataItem : GridViewRow
    {
        public GridDataItem(int rowIndex, int dataSourceIndex, DataControlRowType rowType, DataControlRowState rowState)
            : base(rowIndex, dataSourceIndex, rowType, rowState) { }

        RadGrid Grid { get { return (RadGrid)NamingContainer; } }

        public object GetDataKeyValue(string keyName) { return Grid.DataKeys[RowIndex][keyName]; }

        protected override void AddAttributesToRender(HtmlTextWriter writer)
        {
            foreach (string name in Grid.MasterTableView.ClientDataKeyNames ?? new string[0])
                writer.AddAttribute("data-" + name.ToLowerInvariant(), Convert.ToString(GetDataKeyValue(name)));
            base.AddAttributesToRender(writer);
        }
    }

    // A GridView that asks for its data through NeedDataSource whenever it binds: on the first visit,
    // on paging and sorting, and on Rebind.
    [ParseChildren(true)]
    public class RadGrid : GridView
    {
        public RadGrid()
        {
            masterTableView = new GridTableView(this, ViewState);
            EmptyDataText = "No records to display.";
        }

        readonly GridTableView masterTableView;
        public event EventHandler NeedDataSource;
        [PersistenceMode(PersistenceMode.InnerProperty)]
        public GridTableView MasterTableView { get { return masterTableView; } }
        [PersistenceMode(PersistenceMode.InnerProperty)]
        public GridSettings GroupingSettings { get { return new GridSettings(); } }
        [PersistenceMode(PersistenceMode.InnerProperty)]
        public GridSettings ClientSettings { get { return new GridSettings(); } }
        [PersistenceMode(PersistenceMode.InnerProperty)]
        public GridSettings FilterMenu { get { return new GridSettings(); } }

        public void Rebind() { DataBind(); }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            if (!Page.IsPostBack) Rebind();
        }

        protected override void PerformSelect()
        {
            if (NeedDataSource != null) NeedDataSource(this, EventArgs.Empty);
            var table = DataSource as DataTable;
            if (table != null)
            {
                table.DefaultView.Sort = MasterTableView.SortExpressions.GetSortString();
                DataSource = table.DefaultView;
            }
            base.PerformSelect();
        }

        protected override GridViewRow CreateRow(int rowIndex, int dataSourceIndex, DataControlRowType rowType, DataControlRowState rowState)
        {
            if (rowType != DataControlRowType.DataRow) return base.CreateRow(rowIndex, dataSourceIndex, rowType, rowState);
            return new GridDataItem(rowIndex, dataSourceIndex, rowType, rowState);
        }

        protected override void OnPageIndexChanging(GridViewPageEventArgs e)
        {
            PageIndex = e.NewPageIndex;
            Rebind();
        }

        // A second click on the sorted column reverses the order.
        protected override void OnSorting(GridViewSortEventArgs e)
        {
            var sort = MasterTableView.SortExpressions;
            sort.AddSortExpression(sort.GetSortString() == e.SortExpression ? e.SortExpression + " DESC" : e.SortExpression);
            e.Cancel = true;
            Rebind();
        }
    }
}

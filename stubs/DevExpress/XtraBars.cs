// Stand-in for DevExpress.XtraBars and .XtraBars.Ribbon: bar items are components with a caption and an
// ItemClick event; a RibbonControl is a ToolStrip that shows the items of its selected page, and a PopupMenu is a
// ContextMenuStrip. Only the members DataWriter calls are here.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraBars.Ribbon;
using DevExpress.XtraEditors.Repository;

namespace DevExpress.XtraBars
{
    public enum BarButtonStyle { Default, Check, DropDown, CheckDropDown }
    public enum BarItemLinkAlignment { Default, Left, Right }
    public enum BarItemVisibility { Always, Never, OnlyInCustomizing, OnlyInRuntime }

    public class ItemClickEventArgs : EventArgs
    {
        public ItemClickEventArgs(BarItem item, BarItemLink link) { Item = item; Link = link; }
        public BarItem Item { get; private set; }
        public BarItemLink Link { get; private set; }
    }

    public delegate void ItemClickEventHandler(object sender, ItemClickEventArgs e);

    public class MenuAppearance
    {
        public MenuAppearance() { HeaderItemAppearance = new AppearanceObject(); }
        public AppearanceObject HeaderItemAppearance { get; private set; }
    }

    /// <summary>A command shown on ribbons and menus; every ToolStripItem made for it follows its state.</summary>
    public class BarItem : Component
    {
        private string caption;
        private bool enabled = true;
        private BarItemVisibility visibility = BarItemVisibility.Always;
        private Image glyph;
        private readonly List<ToolStripItem> views = new List<ToolStripItem>();

        public BarItem() { ItemAppearance = new StateAppearances(null); }

        public BarItem(BarManager manager, string caption) : this()
        {
            Manager = manager;
            this.caption = caption;
        }

        public string Name { get; set; }
        public int Id { get; set; }
        public object Tag { get; set; }
        public BarManager Manager { get; set; }
        public int ImageIndex { get; set; }
        public int LargeImageIndex { get; set; }
        public RibbonItemStyles RibbonStyle { get; set; }
        public StateAppearances ItemAppearance { get; private set; }

        public event ItemClickEventHandler ItemClick;

        public string Caption
        {
            get { return caption; }
            set { caption = value; UpdateViews(); }
        }

        public bool Enabled
        {
            get { return enabled; }
            set { enabled = value; UpdateViews(); }
        }

        public BarItemVisibility Visibility
        {
            get { return visibility; }
            set { visibility = value; UpdateViews(); }
        }

        public Image Glyph
        {
            get { return glyph; }
            set { glyph = value; UpdateViews(); }
        }

        public void PerformClick() { OnClick(null); }

        protected internal virtual void OnClick(BarItemLink link) { ItemClick?.Invoke(this, new ItemClickEventArgs(this, link)); }

        internal virtual ToolStripItem CreateView()
        {
            var b = new ToolStripButton();
            b.Click += (s, e) => OnClick(null);
            Track(b);
            return b;
        }

        protected void Track(ToolStripItem view)
        {
            views.Add(view);
            view.Disposed += (s, e) => views.Remove(view);
            UpdateView(view);
        }

        private void UpdateViews() { foreach (var v in views.ToArray()) UpdateView(v); }

        protected virtual void UpdateView(ToolStripItem view)
        {
            view.Text = caption;
            view.Enabled = enabled;
            view.Visible = visibility != BarItemVisibility.Never;
            view.Image = glyph;
        }
    }

    public class BarButtonItem : BarItem
    {
        public BarButtonItem() { }

        public BarButtonItem(BarManager manager, string caption) : base(manager, caption) { }

        public BarButtonStyle ButtonStyle { get; set; }
        public PopupMenu DropDownControl { get; set; }
        public int LargeWidth { get; set; }

        internal override ToolStripItem CreateView()
        {
            if (DropDownControl == null) return base.CreateView();
            var b = new ToolStripSplitButton();
            b.ButtonClick += (s, e) => OnClick(null);
            b.DropDownOpening += (s, e) => DropDownControl.Fill(b.DropDownItems);
            Track(b);
            return b;
        }
    }

    public class BarButtonGroup : BarItem
    {
        public BarButtonGroup() { MenuAppearance = new MenuAppearance(); }
        public MenuAppearance MenuAppearance { get; private set; }
    }

    public class BarStaticItem : BarItem
    {
        public BarItemLinkAlignment Alignment { get; set; }
        public StringAlignment TextAlignment { get; set; }
        public bool ShowImageInToolbar { get; set; }

        internal override ToolStripItem CreateView()
        {
            var l = new ToolStripLabel();
            Track(l);
            return l;
        }
    }

    /// <summary>An editor on a bar; EditValue is the text of its text box.</summary>
    public class BarEditItem : BarItem
    {
        private object editValue;
        private readonly List<ToolStripTextBox> boxes = new List<ToolStripTextBox>();

        public RepositoryItem Edit { get; set; }

        public event EventHandler EditValueChanged;

        public object EditValue
        {
            get { return editValue; }
            set
            {
                if (Equals(editValue, value)) return;
                editValue = value;
                foreach (var b in boxes) b.Text = Convert.ToString(value);
                EditValueChanged?.Invoke(this, EventArgs.Empty);
            }
        }

        internal override ToolStripItem CreateView()
        {
            var t = new ToolStripTextBox { Text = Convert.ToString(editValue) };
            t.TextChanged += (s, e) => EditValue = t.Text;
            boxes.Add(t);
            t.Disposed += (s, e) => boxes.Remove(t);
            return t;
        }
    }

    /// <summary>A sub-menu: its links are shown as drop-down items.</summary>
    public class BarSubItem : BarItem
    {
        public BarSubItem()
        {
            ItemLinks = new BarItemLinkCollection();
            MenuAppearance = new MenuAppearance();
        }

        public BarItemLinkCollection ItemLinks { get; private set; }
        public MenuAppearance MenuAppearance { get; private set; }

        public event ItemClickEventHandler ItemDoubleClick;

        public void AddItems(BarItem[] items) { foreach (var i in items) ItemLinks.Add(i); }

        internal override ToolStripItem CreateView()
        {
            var d = new ToolStripDropDownButton();
            d.DropDownOpening += (s, e) => ItemLinks.Fill(d.DropDownItems);
            d.DoubleClickEnabled = true;
            d.DoubleClick += (s, e) => ItemDoubleClick?.Invoke(this, new ItemClickEventArgs(this, null));
            Track(d);
            return d;
        }
    }

    public class BarItemLink
    {
        public BarItemLink(BarItem item) { Item = item; }
        public BarItem Item { get; private set; }
        public bool BeginGroup { get; set; }
    }

    public class BarItemLinkCollection : IEnumerable<BarItemLink>
    {
        private readonly List<BarItemLink> links = new List<BarItemLink>();

        public int Count { get { return links.Count; } }
        public BarItemLink this[int index] { get { return links[index]; } }

        public BarItemLink Add(BarItem item)
        {
            var link = new BarItemLink(item);
            links.Add(link);
            return link;
        }

        public BarItemLink Add(BarItem item, bool beginGroup)
        {
            BarItemLink link = Add(item);
            link.BeginGroup = beginGroup;
            return link;
        }

        public void Clear() { links.Clear(); }

        internal void Fill(ToolStripItemCollection target)
        {
            target.Clear();
            foreach (var l in links)
            {
                if (l.BeginGroup && target.Count > 0) target.Add(new ToolStripSeparator());
                target.Add(l.Item.CreateView());
            }
        }

        public IEnumerator<BarItemLink> GetEnumerator() { return links.GetEnumerator(); }
        IEnumerator IEnumerable.GetEnumerator() { return links.GetEnumerator(); }
    }

    public class LinkPersistInfo
    {
        public LinkPersistInfo(BarItem item) { Item = item; }
        public LinkPersistInfo(BarItem item, bool beginGroup) { Item = item; BeginGroup = beginGroup; }
        public BarItem Item { get; private set; }
        public bool BeginGroup { get; private set; }
    }

    public class LinksInfo
    {
        private readonly BarItemLinkCollection links;

        public LinksInfo(BarItemLinkCollection links) { this.links = links; }

        public void AddRange(LinkPersistInfo[] infos) { foreach (var i in infos) links.Add(i.Item, i.BeginGroup); }
    }

    public class BarItems : CollectionBase
    {
        public BarItem this[int index] { get { return (BarItem)List[index]; } }
        public int Add(BarItem item) { return List.Add(item); }
        public void AddRange(BarItem[] items) { foreach (var i in items) List.Add(i); }
    }

    public class BarDockControl : Control
    {
        public BarDockControl() { Appearance = new AppearanceObject(this); }
        public AppearanceObject Appearance { get; private set; }
    }

    public class BarManager : Component, ISupportInitialize
    {
        public BarManager() { Items = new BarItems(); DockControls = new List<BarDockControl>(); }

        public BarManager(IContainer container) : this() { container?.Add(this); }

        public BarItems Items { get; private set; }
        public List<BarDockControl> DockControls { get; private set; }
        public Control Form { get; set; }
        public int MaxItemId { get; set; }

        public void BeginInit() { }
        public void EndInit() { }
    }

    /// <summary>Context menu of bar items, shown as a ContextMenuStrip.</summary>
    public class PopupMenu : Component, ISupportInitialize
    {
        public PopupMenu()
        {
            ItemLinks = new BarItemLinkCollection();
            LinksPersistInfo = new LinksInfo(ItemLinks);
        }

        public PopupMenu(IContainer container) : this() { container?.Add(this); }

        public string Name { get; set; }
        public BarManager Manager { get; set; }
        public RibbonControl Ribbon { get; set; }
        public BarItemLinkCollection ItemLinks { get; private set; }
        public LinksInfo LinksPersistInfo { get; private set; }

        internal void Fill(ToolStripItemCollection target) { ItemLinks.Fill(target); }

        public void ShowPopup(Point screenPoint)
        {
            var menu = new ContextMenuStrip();
            Fill(menu.Items);
            menu.Closed += (s, e) => menu.BeginInvoke(new Action(menu.Dispose));
            menu.Show(screenPoint);
        }

        public void BeginInit() { }
        public void EndInit() { }
    }
}

namespace DevExpress.XtraBars.Helpers
{
    /// <summary>Fills a skin gallery; the plain controls have no skins to list.</summary>
    public static class SkinHelper
    {
        public static void InitSkinGallery(DevExpress.XtraBars.Ribbon.GalleryControl gallery, bool useDefaultCustomSkins) { }
    }
}

namespace DevExpress.XtraBars.Ribbon
{
    using DevExpress.XtraBars;

    public enum RibbonControlStyle { Default, Office2007, Office2010, Office2013 }
    [Flags] public enum RibbonItemStyles { Default = 0, Large = 1, SmallWithText = 2, SmallWithoutText = 4, All = 7 }
    public enum RibbonPageCategoryAlignment { Default, Left, Right }
    public enum ShowPageHeadersMode { Default, Show, Hide, ShowOnMultiplePages }

    public class RibbonPageGroup : Component
    {
        private bool visible = true;
        private bool enabled = true;

        public RibbonPageGroup() { ItemLinks = new BarItemLinkCollection(); }

        public RibbonPageGroup(string text) : this() { Text = text; }

        public string Name { get; set; }
        public string Text { get; set; }
        public bool AllowTextClipping { get; set; }
        public bool ShowCaptionButton { get; set; }
        public BarItemLinkCollection ItemLinks { get; private set; }
        internal RibbonPage Page { get; set; }

        public bool Visible { get { return visible; } set { visible = value; Page?.Changed(); } }
        public bool Enabled { get { return enabled; } set { enabled = value; Page?.Changed(); } }
    }

    public class RibbonPageGroupCollection : CollectionBase
    {
        private readonly RibbonPage page;

        public RibbonPageGroupCollection(RibbonPage page) { this.page = page; }

        public RibbonPageGroup this[int index] { get { return (RibbonPageGroup)List[index]; } }
        public int Add(RibbonPageGroup group) { return List.Add(group); }
        public void AddRange(RibbonPageGroup[] groups) { foreach (var g in groups) List.Add(g); }

        protected override void OnInsertComplete(int index, object value) { ((RibbonPageGroup)value).Page = page; page.Changed(); }
    }

    public class RibbonPage : Component
    {
        private bool visible = true;

        public RibbonPage() { Groups = new RibbonPageGroupCollection(this); }

        public RibbonPage(string text) : this() { Text = text; }

        public string Name { get; set; }
        public string Text { get; set; }
        public RibbonPageGroupCollection Groups { get; private set; }
        internal RibbonControl Ribbon { get; set; }

        public bool Visible { get { return visible; } set { visible = value; Changed(); } }

        internal void Changed() { Ribbon?.Rebuild(); }

        public override string ToString() { return Text; }
    }

    public class RibbonPageCollection : CollectionBase
    {
        private readonly RibbonControl ribbon;

        public RibbonPageCollection(RibbonControl ribbon) { this.ribbon = ribbon; }

        public RibbonPage this[int index] { get { return (RibbonPage)List[index]; } }
        public int Add(RibbonPage page) { return List.Add(page); }
        public void AddRange(RibbonPage[] pages) { foreach (var p in pages) List.Add(p); }

        protected override void OnInsertComplete(int index, object value)
        {
            if (ribbon == null) return;
            ((RibbonPage)value).Ribbon = ribbon;
            ribbon.Rebuild();
        }
    }

    public class RibbonPageCategory : Component
    {
        public RibbonPageCategory() { Pages = new RibbonPageCollection(null); Visible = true; }

        public string Name { get; set; }
        public string Text { get; set; }
        public bool Visible { get; set; }
        public RibbonPageCollection Pages { get; private set; }
    }

    public class RibbonPageCategoryCollection : CollectionBase
    {
        private readonly RibbonControl ribbon;

        public RibbonPageCategoryCollection(RibbonControl ribbon) { this.ribbon = ribbon; }

        public void AddRange(RibbonPageCategory[] categories)
        {
            foreach (var c in categories)
            {
                List.Add(c);
                ribbon.Pages.AddRange(c.Pages.Cast<RibbonPage>().ToArray());
            }
        }
    }

    public class RibbonQuickAccessToolbar
    {
        public RibbonQuickAccessToolbar() { ItemLinks = new BarItemLinkCollection(); }
        public BarItemLinkCollection ItemLinks { get; private set; }
        public bool ShowCustomizeItem { get; set; }
    }

    public class ApplicationMenu : PopupMenu
    {
        public ApplicationMenu() { MenuAppearance = new MenuAppearance(); }

        public ApplicationMenu(IContainer container) : this() { container?.Add(this); }

        public MenuAppearance MenuAppearance { get; private set; }
    }

    /// <summary>Ribbon shown as a tool strip: a page selector, then the item links of the selected page's groups.</summary>
    public class RibbonControl : ToolStrip, ISupportInitialize
    {
        private RibbonPage selectedPage;
        private bool initializing;

        public RibbonControl()
        {
            Dock = DockStyle.Top;
            Items = new BarItems();
            Pages = new RibbonPageCollection(this);
            PageCategories = new RibbonPageCategoryCollection(this);
            PageHeaderItemLinks = new BarItemLinkCollection();
            RepositoryItems = new RepositoryItemCollection();
            Toolbar = new RibbonQuickAccessToolbar();
            ExpandCollapseItem = new BarButtonItem();
        }

        public new BarItems Items { get; private set; }
        public RibbonPageCollection Pages { get; private set; }
        public RibbonPageCategoryCollection PageCategories { get; private set; }
        public BarItemLinkCollection PageHeaderItemLinks { get; private set; }
        public RepositoryItemCollection RepositoryItems { get; private set; }
        public RibbonQuickAccessToolbar Toolbar { get; private set; }
        public BarButtonItem ExpandCollapseItem { get; private set; }
        public PopupMenu ApplicationButtonDropDownControl { get; set; }
        public Image ApplicationIcon { get; set; }
        public object Images { get; set; }
        public object LargeImages { get; set; }
        public int MaxItemId { get; set; }
        public RibbonPageCategoryAlignment PageCategoryAlignment { get; set; }
        public RibbonControlStyle RibbonStyle { get; set; }
        public DefaultBoolean ShowApplicationButton { get; set; }
        public DefaultBoolean ShowExpandCollapseButton { get; set; }
        public ShowPageHeadersMode ShowPageHeadersMode { get; set; }
        public bool ShowToolbarCustomizeItem { get; set; }

        public event EventHandler SelectedPageChanged;

        public RibbonPage SelectedPage
        {
            get { return selectedPage; }
            set
            {
                if (selectedPage == value) return;
                selectedPage = value;
                Rebuild();
                SelectedPageChanged?.Invoke(this, EventArgs.Empty);
            }
        }

        internal void Rebuild()
        {
            if (initializing) return;
            List<RibbonPage> visiblePages = Pages.Cast<RibbonPage>().Where(p => p.Visible).ToList();
            if (selectedPage == null || !visiblePages.Contains(selectedPage)) selectedPage = visiblePages.FirstOrDefault();
            foreach (ToolStripItem old in base.Items.Cast<ToolStripItem>().ToList()) old.Dispose();
            base.Items.Clear();
            if (visiblePages.Count > 1)
            {
                var pageSelector = new ToolStripComboBox { DropDownStyle = ComboBoxStyle.DropDownList };
                pageSelector.Items.AddRange(visiblePages.ToArray());
                pageSelector.SelectedItem = selectedPage;
                pageSelector.SelectedIndexChanged += (s, e) => BeginInvokeIfCreated(() => SelectedPage = pageSelector.SelectedItem as RibbonPage);
                base.Items.Add(pageSelector);
            }
            if (selectedPage != null)
            {
                foreach (RibbonPageGroup g in selectedPage.Groups)
                {
                    if (!g.Visible) continue;
                    if (base.Items.Count > 0) base.Items.Add(new ToolStripSeparator());
                    foreach (BarItemLink l in g.ItemLinks)
                    {
                        ToolStripItem view = l.Item.CreateView();
                        if (!g.Enabled) view.Enabled = false;
                        base.Items.Add(view);
                    }
                }
            }
            foreach (BarItemLink l in PageHeaderItemLinks)
            {
                ToolStripItem view = l.Item.CreateView();
                view.Alignment = ToolStripItemAlignment.Right;
                base.Items.Add(view);
            }
        }

        private void BeginInvokeIfCreated(Action a)
        {
            if (IsHandleCreated) BeginInvoke(a); else a();
        }

        public void BeginInit() { initializing = true; }

        public void EndInit()
        {
            initializing = false;
            Rebuild();
        }
    }

    public class GalleryControlClient : Control
    {
        public GalleryControl GalleryControl { get; set; }
    }

    public class GalleryControl : Control, ISupportInitialize
    {
        public int DesignGalleryGroupIndex { get; set; }
        public int DesignGalleryItemIndex { get; set; }

        public void BeginInit() { }
        public void EndInit() { }
    }
}

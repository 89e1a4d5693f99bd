// Stand-in for the DevExpress WinForms suite: bar items and popup menus (DevExpress.XtraBars, over
// a WinForms ContextMenuStrip), dock panels (DevExpress.XtraBars.Docking, over Panel and
// TabControl) and the ribbon (DevExpress.XtraBars.Ribbon, over TabControl and ToolStrip).
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Utils;

namespace DevExpress.XtraBars
{
    public delegate void ItemClickEventHandler(object sender, ItemClickEventArgs e);

    public class ItemClickEventArgs : EventArgs
    {
        public ItemClickEventArgs(BarItem item, BarItemLink link)
        {
            Item = item;
            Link = link;
        }

        public BarItem Item { get; }
        public BarItemLink Link { get; }
    }

    public class HighlightedLinkChangedEventArgs : EventArgs
    {
        public HighlightedLinkChangedEventArgs(BarItemLink link, BarItemLink prevLink)
        {
            Link = link;
            PrevLink = prevLink;
        }

        public BarItemLink Link { get; }
        public BarItemLink PrevLink { get; }
    }

    /// <summary>
    /// Holds the bar items of a form and tells which menu link the mouse is over.
    /// </summary>
    public class BarManager : Component, ISupportInitialize
    {
        private BarItemLink highlighted;

        public List<BarDockControl> DockControls { get; } = new List<BarDockControl>();
        public Control Form { get; set; }
        public List<BarItem> Items { get; } = new List<BarItem>();
        public int MaxItemId { get; set; }

        public event EventHandler<HighlightedLinkChangedEventArgs> HighlightedLinkChanged;

        internal void Highlight(BarItemLink link)
        {
            if (link == highlighted)
                return;
            var prevLink = highlighted;
            highlighted = link;
            HighlightedLinkChanged?.Invoke(this, new HighlightedLinkChangedEventArgs(link, prevLink));
            prevLink?.Refresh();
            link?.Refresh();
        }

        public void BeginInit()
        {
        }

        public void EndInit()
        {
        }
    }

    public class BarDockControl : Control
    {
        public BarManager Manager { get; set; }
    }

    public class StateAppearances
    {
        public AppearanceObject Normal { get; } = new AppearanceObject();
        public AppearanceObject Hovered { get; } = new AppearanceObject();
    }

    public class BarItem : Component
    {
        public string Caption { get; set; }
        public int Id { get; set; }
        public string Name { get; set; }
        public ImageOptions ImageOptions { get; } = new ImageOptions();
        public StateAppearances ItemAppearance { get; } = new StateAppearances();
        public StateAppearances ItemInMenuAppearance { get; } = new StateAppearances();

        public event ItemClickEventHandler ItemClick;

        internal void OnClick(BarItemLink link) => ItemClick?.Invoke(this, new ItemClickEventArgs(this, link));

        internal virtual BarItemLink CreateLink() => new BarItemLink(this);
    }

    public class BarButtonItem : BarItem
    {
    }

    public class BarStaticItem : BarItem
    {
        internal override BarItemLink CreateLink() => new BarStaticItemLink(this);
    }

    /// <summary>
    /// One appearance of a bar item, here as an entry of a shown popup menu.
    /// </summary>
    public class BarItemLink
    {
        internal BarItemLink(BarItem item)
        {
            Item = item;
        }

        public BarItem Item { get; }
        internal ToolStripMenuItem MenuItem { get; set; }

        internal void Refresh()
        {
            if (MenuItem != null)
                MenuItem.BackColor = Item.ItemInMenuAppearance.Normal.BackColor;
        }
    }

    public class BarStaticItemLink : BarItemLink
    {
        internal BarStaticItemLink(BarStaticItem item) : base(item)
        {
        }
    }

    public class LinkPersistInfo
    {
        public LinkPersistInfo(BarItem item)
        {
            Item = item;
        }

        public BarItem Item { get; }
    }

    /// <summary>
    /// A menu of bar items: choosing one raises its ItemClick, and moving over one tells the
    /// manager which link is highlighted.
    /// </summary>
    public class PopupMenu : Component, ISupportInitialize
    {
        private ContextMenuStrip menu;

        public List<LinkPersistInfo> LinksPersistInfo { get; } = new List<LinkPersistInfo>();
        public BarManager Manager { get; set; }
        public string Name { get; set; }

        public void ShowPopup(Point screenPoint)
        {
            if (menu == null)
            {
                menu = new ContextMenuStrip();
                menu.Closed += (sender, e) => Manager?.Highlight(null);
            }
            menu.Items.Clear();
            foreach (var info in LinksPersistInfo)
            {
                var link = info.Item.CreateLink();
                link.MenuItem = new ToolStripMenuItem(info.Item.Caption, info.Item.ImageOptions.Image);
                link.MenuItem.Click += (sender, e) => link.Item.OnClick(link);
                link.MenuItem.MouseEnter += (sender, e) => Manager?.Highlight(link);
                link.Refresh();
                menu.Items.Add(link.MenuItem);
            }
            menu.Show(screenPoint);
        }

        public void BeginInit()
        {
        }

        public void EndInit()
        {
        }
    }
}

namespace DevExpress.XtraBars.Docking
{
    public enum DockingStyle
    {
        Float,
        Top,
        Bottom,
        Left,
        Right,
        Fill
    }

    /// <summary>
    /// Docks panels on its form. Panels docked as tabs share a tab container panel.
    /// </summary>
    public class DockManager : Component
    {
        private readonly List<DockPanel> panels = new List<DockPanel>();

        public DockManager()
        {
        }

        public DockManager(ContainerControl form)
        {
            Form = form;
        }

        public ContainerControl Form { get; set; }
        public IReadOnlyList<DockPanel> Panels => panels;

        public DockPanel AddPanel(DockingStyle dock)
        {
            var panel = new DockPanel(this) { Dock = dock == DockingStyle.Float ? DockStyle.None : (DockStyle)Enum.Parse(typeof(DockStyle), dock.ToString()) };
            Form.Controls.Add(panel);
            panels.Add(panel);
            return panel;
        }

        internal void Add(DockPanel panel) => panels.Add(panel);

        internal void Remove(DockPanel panel) => panels.Remove(panel);
    }

    public class DockPanel : Panel
    {
        private readonly DockManager manager;
        private TabControl tabs;

        /// <summary>
        /// The panel's title, shown while it is not a tab.
        /// </summary>
        private readonly Label caption = new Label { Dock = DockStyle.Top, Height = 20, TextAlign = ContentAlignment.MiddleLeft, BackColor = SystemColors.ActiveCaption, ForeColor = SystemColors.ActiveCaptionText };

        internal DockPanel(DockManager manager)
        {
            this.manager = manager;
            Size = new Size(200, 200);
            Controls.Add(caption);
        }

        protected override void OnControlAdded(ControlEventArgs e)
        {
            base.OnControlAdded(e);
            caption.SendToBack();
        }

        /// <summary>
        /// The tab container that holds this panel, or null.
        /// </summary>
        public DockPanel ParentPanel { get; private set; }

        /// <summary>
        /// For a tab container, the panel of the selected tab.
        /// </summary>
        public DockPanel ActiveChild
        {
            get => tabs?.SelectedTab?.Controls.Count > 0 ? tabs.SelectedTab.Controls[0] as DockPanel : null;
            set
            {
                if (tabs != null && value?.ParentPanel == this)
                    tabs.SelectedTab = (TabPage)value.Parent;
            }
        }

        public override string Text
        {
            get => base.Text;
            set
            {
                base.Text = value;
                caption.Text = value;
                if (ParentPanel != null)
                    Parent.Text = value;
            }
        }

        /// <summary>
        /// Puts this panel in a tab beside the given one: in the given tab container, in the given
        /// panel's tab container, or in a new container that takes the given panel's place.
        /// </summary>
        public void DockAsTab(DockPanel panel)
        {
            var container = panel.tabs != null ? panel : panel.ParentPanel;
            if (container == null)
            {
                var host = panel.Parent;
                container = new DockPanel(manager) { Dock = panel.Dock, Size = panel.Size };
                container.tabs = new TabControl { Dock = DockStyle.Fill };
                container.caption.Visible = false;
                container.Controls.Add(container.tabs);
                host.Controls.Add(container);
                host.Controls.SetChildIndex(container, host.Controls.GetChildIndex(panel));
                manager.Add(container);
                container.AddTab(panel);
            }
            container.AddTab(this);
            container.ActiveChild = this;
        }

        public void Close()
        {
            Detach();
            manager.Remove(this);
        }

        private void AddTab(DockPanel child)
        {
            child.Detach();
            var page = new TabPage(child.Text);
            child.Dock = DockStyle.Fill;
            child.caption.Visible = false;
            page.Controls.Add(child);
            tabs.TabPages.Add(page);
            child.ParentPanel = this;
        }

        /// <summary>
        /// Takes the panel off its form or out of its tab container; an emptied container closes.
        /// </summary>
        private void Detach()
        {
            var container = ParentPanel;
            if (container == null)
            {
                Parent?.Controls.Remove(this);
                return;
            }
            var page = (TabPage)Parent;
            ParentPanel = null;
            caption.Visible = true;
            page.Controls.Remove(this);
            container.tabs.TabPages.Remove(page);
            page.Dispose();
            if (container.tabs.TabPages.Count == 0)
                container.Close();
        }
    }
}

namespace DevExpress.XtraBars.Ribbon
{
    /// <summary>
    /// A ribbon whose pages are tabs; choosing an item on a page raises the item's ItemClick and
    /// the ribbon's.
    /// </summary>
    public class RibbonControl : TabControl
    {
        public RibbonControl()
        {
            Dock = DockStyle.Top;
            Height = 80;
        }

        public event ItemClickEventHandler ItemClick;

        internal void OnItemClick(ItemClickEventArgs e) => ItemClick?.Invoke(this, e);
    }

    public class RibbonPage : TabPage
    {
        private readonly ToolStrip strip = new ToolStrip { Dock = DockStyle.Fill, GripStyle = ToolStripGripStyle.Hidden };

        public RibbonPage(string text) : base(text)
        {
            Controls.Add(strip);
        }

        public void AddItem(BarItem item)
        {
            var link = item.CreateLink();
            var button = new ToolStripButton(item.Caption, item.ImageOptions.Image);
            button.Click += (sender, e) =>
            {
                item.OnClick(link);
                (Parent as RibbonControl)?.OnItemClick(new ItemClickEventArgs(item, link));
            };
            strip.Items.Add(button);
        }
    }
}

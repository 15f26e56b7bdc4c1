// Stand-in for the TD.SandBar library (menus and toolbars), written from its callers in this repository.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace TD.SandBar
{
    public enum ToolBarOverflow { Default, AllowHide }
    public enum ToolBarTextAlign { Underneath, Right }
    public enum Office2007ColorScheme { Blue, Black, Silver }

    public class Office2007Renderer : ToolStripProfessionalRenderer
    {
        /// <summary>
        /// ColorScheme is only stored. The professional renderer draws the same colours for Blue,
        /// Black and Silver, while the library paints each Office 2007 scheme in its own colours.
        /// </summary>
        public Office2007ColorScheme ColorScheme { get; set; }
    }

    public class Office2002Renderer : ToolStripProfessionalRenderer
    {
    }

    public class MenuPopupEventArgs : EventArgs
    {
    }

    // Common face of every item that a toolbar or a menu holds.
    public interface ToolbarItemBase
    {
        bool Enabled { get; set; }
    }

    public static class SandBarLanguage
    {
        /// <summary>
        /// This is only stored. No toolbar here shows an add-or-remove-buttons menu to carry this
        /// text, though the library's toolbars offer one.
        /// </summary>
        public static string AddRemoveButtonsText { get; set; }
    }

    // The items of a bar or a menu, kept in the ToolStrip collection that shows them.
    public class ToolbarItemBaseCollection<T> : IEnumerable where T : ToolbarItemBase
    {
        private readonly ToolStripItemCollection items;

        internal ToolbarItemBaseCollection(ToolStripItemCollection items) { this.items = items; }

        public int Count { get { return items.Count; } }
        public T this[int index] { get { return (T)(object)items[index]; } }
        public void Add(ToolbarItemBase item) { items.Add((ToolStripItem)item); }
        public void AddRange(ToolbarItemBase[] range) { foreach (ToolbarItemBase item in range) Add(item); }
        public void Insert(int index, ToolbarItemBase item) { items.Insert(index, (ToolStripItem)item); }
        public int IndexOf(ToolbarItemBase item) { return items.IndexOf((ToolStripItem)item); }
        public void Remove(ToolbarItemBase item) { items.Remove((ToolStripItem)item); }
        public void RemoveAt(int index) { items.RemoveAt(index); }
        public void Clear() { items.Clear(); }
        // A copy is walked, so handlers may change the items while the caller loops.
        public IEnumerator GetEnumerator() { return items.Cast<ToolStripItem>().ToList().GetEnumerator(); }
    }

    public abstract class MenuItemBase : ToolStripMenuItem, ToolbarItemBase
    {
        public delegate void BeforePopupEventHandler(object sender, MenuPopupEventArgs e);

        public event BeforePopupEventHandler BeforePopup;
        public event EventHandler Activate;

        protected MenuItemBase(string text) : base(text) { DropDown.Opening += DropDown_Opening; }

        public ToolbarItemBaseCollection<MenuButtonItem> Items { get { return new ToolbarItemBaseCollection<MenuButtonItem>(ItemList); } }
        public bool BeginGroup { get; set; }
        // The bar and its container lay out again, so a shown item gets its place at once.
        public new bool Visible { get { return Available; } set { Available = value; Owner?.Parent?.PerformLayout(); } }

        protected virtual ToolStripItemCollection ItemList { get { return DropDownItems; } }

        // A menu filled by its BeforePopup handler must still open when it holds no items yet.
        public override bool HasDropDownItems { get { return base.HasDropDownItems || BeforePopup != null; } }

        protected void DropDown_Opening(object sender, CancelEventArgs e)
        {
            BeforePopup?.Invoke(this, new MenuPopupEventArgs());
            e.Cancel = ItemList.Count == 0;
        }

        protected override void OnClick(EventArgs e)
        {
            base.OnClick(e);
            if (!HasDropDownItems)
                Activate?.Invoke(this, e);
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            if (BeginGroup && IsOnDropDown)
                e.Graphics.DrawLine(SystemPens.ControlDark, 24, 0, Width, 0);
        }
    }

    public class MenuButtonItem : MenuItemBase
    {
        private Icon icon;

        public MenuButtonItem() : this(null) { }
        public MenuButtonItem(string text) : base(text) { }
        public MenuButtonItem(string text, EventHandler activate) : base(text) { Activate += activate; }

        public Icon Icon { get { return icon; } set { icon = value; Image = value?.ToBitmap(); } }
    }

    public class MenuBarItem : MenuItemBase
    {
        public MenuBarItem() : base(null) { }
    }

    // A menu that never shows in its menu bar: its items pop up over the controls it is set on.
    public class ContextMenuBarItem : MenuBarItem
    {
        internal readonly ContextMenuStrip Menu = new ContextMenuStrip();

        public ContextMenuBarItem()
        {
            Menu.Opening += DropDown_Opening;
            Available = false;
        }

        protected override ToolStripItemCollection ItemList { get { return Menu.Items; } }

        public void Show(Control control, Point position) { Menu.Show(control, position); }
    }

    public class ContainerBarTitleBarMenu : MenuBarItem
    {
    }

    public class ButtonItem : ToolStripButton, ToolbarItemBase
    {
        private Icon icon;
        private Size iconSize;
        private MenuButtonItem buddyMenu;

        public event EventHandler Activate;

        /// <summary>
        /// BeginGroup and Stretch are only stored. No separator is drawn before a toolbar button
        /// and it never widens to fill its bar, unlike in the library.
        /// </summary>
        public bool BeginGroup { get; set; }
        public bool Stretch { get; set; }
        public new bool Visible { get { return Available; } set { Available = value; } }

        public Size IconSize
        {
            get { return iconSize; }
            set { iconSize = value; if (Owner != null) Owner.ImageScalingSize = value; }
        }

        public Icon Icon { get { return icon; } set { icon = value; Image = value?.ToBitmap(); } }

        // The button shows the state of its menu item and, with no handler of its own, runs it.
        public MenuButtonItem BuddyMenu
        {
            get { return buddyMenu; }
            set
            {
                buddyMenu = value;
                if (value == null)
                    return;
                value.EnabledChanged += delegate { Enabled = value.Enabled; };
                value.CheckedChanged += delegate { Checked = value.Checked; };
            }
        }

        protected override void OnClick(EventArgs e)
        {
            base.OnClick(e);
            if (Activate != null)
                Activate(this, e);
            else if (buddyMenu != null)
                buddyMenu.PerformClick();
        }
    }

    public class DropDownMenuItem : ToolStripSplitButton, ToolbarItemBase
    {
        public event MenuItemBase.BeforePopupEventHandler BeforePopup;
        public event EventHandler Activate;

        public DropDownMenuItem() { DropDown.Opening += delegate { BeforePopup?.Invoke(this, new MenuPopupEventArgs()); }; }

        public ToolbarItemBaseCollection<MenuButtonItem> Items { get { return new ToolbarItemBaseCollection<MenuButtonItem>(DropDownItems); } }
        public bool BeginGroup { get; set; }
        public new bool Visible { get { return Available; } set { Available = value; } }

        public void Show() { ShowDropDown(); }

        protected override void OnButtonClick(EventArgs e)
        {
            base.OnButtonClick(e);
            Activate?.Invoke(this, e);
        }
    }

    public class LabelItem : ToolStripLabel, ToolbarItemBase
    {
        public bool BeginGroup { get; set; }
        public new bool Visible { get { return Available; } set { Available = value; } }
    }

    public class ComboBoxItem : ToolStripComboBox, ToolbarItemBase
    {
        public int ControlHeight { get; set; }
        public int MinimumControlWidth { get; set; }
        public int MinimumSize { get; set; }
        public string ControlText { get { return ComboBox.Text; } set { ComboBox.Text = value; } }
        public new bool Visible { get { return Available; } set { Available = value; } }
    }

    public class FlatComboBox : ComboBox
    {
    }

    public class ToolBar : ToolStrip
    {
        // A bar is docked only where its designer docks it, and stays a row of its items there.
        public ToolBar() { Dock = DockStyle.None; }

        public override DockStyle Dock
        {
            get { return base.Dock; }
            set { base.Dock = value; LayoutStyle = ToolStripLayoutStyle.HorizontalStackWithOverflow; }
        }

        public new ToolbarItemBaseCollection<ToolbarItemBase> Items { get { return new ToolbarItemBaseCollection<ToolbarItemBase>(base.Items); } }
        public Guid Guid { get; set; }
        /// <summary>
        /// These flags and TextAlign are only stored. Bars here can't be dragged, torn off, closed
        /// or redocked by the user and keep the plain ToolStrip text and overflow layout, all of
        /// which the library lets its bars change.
        /// </summary>
        public bool Resizable { get; set; }
        public bool Tearable { get; set; }
        public bool Closable { get; set; }
        public bool Movable { get; set; }
        public bool Stretch { get; set; }
        public bool AddRemoveButtonsVisible { get; set; }
        public bool AllowHorizontalDock { get; set; }
        public bool AllowVerticalDock { get; set; }
        public bool DrawActionsButton { get; set; }
        public int DockLine { get; set; }
        public int DockOffset { get; set; }
        public ToolBarOverflow Overflow { get; set; }
        public ToolBarTextAlign TextAlign { get; set; }
    }

    public class MenuBar : MenuStrip
    {
        public new ToolbarItemBaseCollection<ToolbarItemBase> Items { get { return new ToolbarItemBaseCollection<ToolbarItemBase>(base.Items); } }
        public Guid Guid { get; set; }
        public Form OwnerForm { get; set; }
        public bool Resizable { get; set; }
        public bool Tearable { get; set; }

        public void SetSandBarMenu(Control control, ContextMenuBarItem menu)
        {
            control.ContextMenuStrip = menu.Menu;
        }
    }

    // Lays its bars out in rows, one row per dock line; a bar without one (the menu bar) comes first.
    public class ToolBarContainer : Panel
    {
        private SandBarManager manager;

        public Guid Guid { get; set; }

        public SandBarManager Manager
        {
            get { return manager; }
            set { manager = value; value.Add(this); }
        }

        protected override void OnControlAdded(ControlEventArgs e)
        {
            base.OnControlAdded(e);
            e.Control.Dock = DockStyle.None;
            manager?.Add(this);
        }

        protected override void OnLayout(LayoutEventArgs e)
        {
            base.OnLayout(e);
            int y = 0, width = 0;
            foreach (IGrouping<int, ToolStrip> row in Controls.OfType<ToolStrip>().GroupBy(b => (b as ToolBar)?.DockLine ?? -1).OrderBy(r => r.Key))
            {
                int x = 0, height = 0;
                foreach (ToolStrip bar in row)
                {
                    bar.Location = new Point(x, y);
                    x += bar.Width;
                    height = Math.Max(height, bar.Height);
                }
                y += height;
                width = Math.Max(width, x);
            }
            if (Dock == DockStyle.Left || Dock == DockStyle.Right)
                Width = width;
            else
                Height = y;
        }
    }

    // Keeps the toolbars of its containers; its layout tells which container holds which bar, in order.
    public class SandBarManager : Component
    {
        private readonly List<ToolBarContainer> containers = new List<ToolBarContainer>();
        private readonly List<ToolStrip> bars = new List<ToolStrip>();

        public SandBarManager(IContainer container) { container.Add(this); }

        public Form OwnerForm { get; set; }
        public bool EnableContextMenu { get; set; }
        /// <summary>
        /// Renderer is only stored and never handed to the bars, which keep their own ToolStrip
        /// renderer, whereas the library's manager paints every bar it manages with it.
        /// EnableContextMenu likewise gives no right-click list of bars here.
        /// </summary>
        public ToolStripRenderer Renderer { get; set; }

        internal void Add(ToolBarContainer container)
        {
            if (!containers.Contains(container))
                containers.Add(container);
            foreach (ToolStrip bar in container.Controls.OfType<ToolStrip>())
                if (!bars.Contains(bar))
                    bars.Add(bar);
        }

        /// <summary>
        /// The layout is this class's own "container:bar,bar" text joined by semicolons, read back
        /// only by SetLayout below. It keeps no bar positions, sizes or floating state, which the
        /// library's saved layout restores.
        /// </summary>
        public string GetLayout(bool includeHidden)
        {
            return string.Join(";", containers.Select(c => c.Name + ":" + string.Join(",",
                c.Controls.OfType<ToolStrip>().Where(b => includeHidden || b.Visible).Select(b => b.Name))));
        }

        public void SetLayout(string layout)
        {
            foreach (string part in layout.Split(';'))
            {
                string[] pair = part.Split(':');
                ToolBarContainer container = containers.FirstOrDefault(c => c.Name == pair[0]);
                if (container == null)
                    continue;
                foreach (ToolStrip bar in container.Controls.OfType<ToolStrip>().ToList())
                    container.Controls.Remove(bar);
                foreach (string name in pair[1].Split(','))
                {
                    ToolStrip bar = bars.FirstOrDefault(b => b.Name == name);
                    if (bar == null)
                        continue;
                    bar.Visible = true;
                    container.Controls.Add(bar);
                }
            }
        }
    }
}

// Stand-in for the TD.SandDock library (tabbed documents and dockable windows), written from its callers in this repository.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using TD.SandDock.Rendering;

namespace TD.SandDock.Rendering
{
    public enum WindowsColorScheme { Standard, LunaBlue, LunaOlive, LunaSilver }

    public class ThemeAwareRendererBase
    {
        public WindowsColorScheme ColorScheme { get; set; }
    }

    /// <summary>
    /// Office2003Renderer has an empty body and the stub never draws with it: windows here appear
    /// as plain Windows Forms tab pages, unlike SandDock, whose renderers paint its tabs and
    /// captions.
    /// </summary>
    public class Office2003Renderer : ThemeAwareRendererBase
    {
    }
}

namespace TD.SandDock
{
    public enum WindowOpenMethod { OnScreenSelect, OnScreenActivate }
    public enum DockingManager { Standard }
    public enum TabbedDocumentLayout { }

    public class DockControlEventArgs : EventArgs
    {
        public DockControlEventArgs(DockControl dockControl) { DockControl = dockControl; }
        public DockControl DockControl { get; }
    }

    public class DockControlClosingEventArgs : CancelEventArgs
    {
        public DockControlClosingEventArgs(DockControl dockControl) { DockControl = dockControl; }
        public DockControl DockControl { get; }
    }

    public delegate void DockControlEventHandler(object sender, DockControlEventArgs e);
    public delegate void DockControlClosingEventHandler(object sender, DockControlClosingEventArgs e);

    // A window shown as one tab page of a tab group: the document area or a group of a dock container.
    public class DockControl : Panel
    {
        internal TabPage Page;
        internal TabControl Group;

        public Guid Guid { get; set; }
        public Image TabImage { get; set; }
        public bool AllowClose { get; set; }
        /// <summary>
        /// AllowFloat is only stored: no window in this stub ever floats, unlike SandDock, where it
        /// controls whether a window can be torn off into its own floating form.
        /// </summary>
        public bool AllowFloat { get; set; }
        public bool ShowOptions { get; set; }
        internal SandDockManager Manager;
        public bool IsOpen { get { return Page != null && Page.Parent != null; } }

        internal void Place(TabControl group)
        {
            Group = group;
            Page = new TabPage(Text);
            Dock = DockStyle.Fill;
            Page.Controls.Add(this);
            group.TabPages.Add(Page);
        }

        public void Open(WindowOpenMethod method)
        {
            if (Page == null)
                Place(Manager.DocumentArea);
            else if (Page.Parent == null)
                Group.TabPages.Add(Page);
            Group.SelectedTab = Page;
            if (method == WindowOpenMethod.OnScreenActivate)
                Focus();
            Manager?.CheckActive();
        }

        public void Close()
        {
            if (!IsOpen)
                return;
            // The neighbour tab is selected and focused first: Mono's tab control fails when the
            // selected page goes while it holds the focus.
            if (Group.SelectedTab == Page && Group.TabCount > 1)
                Group.SelectedIndex = Group.SelectedIndex == 0 ? 1 : Group.SelectedIndex - 1;
            if (Page.ContainsFocus)
                Group.Focus();
            Group.TabPages.Remove(Page);
            Manager?.OnRemoved(this);
        }

        protected override void OnTextChanged(EventArgs e)
        {
            base.OnTextChanged(e);
            if (Page != null)
                Page.Text = Text;
        }
    }

    public class TabbedDocument : DockControl
    {
        public TabbedDocument(SandDockManager manager, Control control, string text)
        {
            Manager = manager;
            control.Dock = DockStyle.Fill;
            Controls.Add(control);
            Text = text;
        }
    }

    public class DockableWindow : DockControl
    {
    }

    public abstract class LayoutSystemBase
    {
        protected LayoutSystemBase(int width, int height) { Size = new Size(width, height); }
        internal Size Size;
        internal abstract Control Build(DockContainer container);
    }

    public class ControlLayoutSystem : LayoutSystemBase
    {
        private readonly DockControl[] controls;
        private readonly DockControl selected;

        public ControlLayoutSystem(int width, int height, DockControl[] controls, DockControl selected) : base(width, height)
        {
            this.controls = controls;
            this.selected = selected;
        }

        internal override Control Build(DockContainer container)
        {
            TabControl group = new TabControl { Dock = DockStyle.Fill, Size = Size };
            container.Groups.Add(group);
            foreach (DockControl control in controls)
            {
                control.Manager = container.Manager;
                control.Place(group);
                container.Windows.Add(control);
            }
            if (selected != null)
                group.SelectedTab = selected.Page;
            return group;
        }
    }

    public class SplitLayoutSystem : LayoutSystemBase
    {
        private readonly Orientation orientation;
        private readonly LayoutSystemBase[] children;

        public SplitLayoutSystem(int width, int height, Orientation orientation, LayoutSystemBase[] children) : base(width, height)
        {
            this.orientation = orientation;
            this.children = children;
        }

        internal override Control Build(DockContainer container)
        {
            return Build(container, 0);
        }

        private Control Build(DockContainer container, int first)
        {
            if (first == children.Length - 1)
                return children[first].Build(container);
            SplitContainer split = new SplitContainer { Orientation = orientation, Size = Size, Dock = DockStyle.Fill };
            container.Splits.Add(split);
            split.Panel1.Controls.Add(children[first].Build(container));
            split.Panel2.Controls.Add(Build(container, first + 1));
            Size size = children[first].Size;
            split.SplitterDistance = orientation == Orientation.Horizontal ? size.Height : size.Width;
            return split;
        }
    }

    // Holds dockable windows in the tab groups and splits that its layout system describes.
    public class DockContainer : Panel
    {
        private SandDockManager manager;
        internal readonly List<TabControl> Groups = new List<TabControl>();
        internal readonly List<SplitContainer> Splits = new List<SplitContainer>();
        internal readonly List<DockControl> Windows = new List<DockControl>();

        public SandDockManager Manager
        {
            get { return manager; }
            set
            {
                manager = value;
                value.Containers.Add(this);
                foreach (DockControl control in Windows)
                    control.Manager = value;
            }
        }

        public LayoutSystemBase LayoutSystem
        {
            set
            {
                Groups.Clear();
                Splits.Clear();
                Windows.Clear();
                Control root = value.Build(this);
                Controls.Clear();
                Controls.Add(root);
            }
        }
    }

    public class SandDockManager : Component
    {
        private TabControl documentArea;
        private Button closeButton;
        private DockControl active;
        internal readonly List<DockContainer> Containers = new List<DockContainer>();

        public event EventHandler ActiveTabbedDocumentChanged;
        public event DockControlEventHandler DockControlRemoved;
        public event DockControlClosingEventHandler DockControlClosing;

        public Control DockSystemContainer { get; set; }
        public Form OwnerForm { get; set; }
        /// <summary>
        /// Renderer, OwnerForm and DockingManager are only stored and never read by this stub, so
        /// setting them changes nothing on screen, unlike SandDock.
        /// </summary>
        public ThemeAwareRendererBase Renderer { get; set; }
        public DockingManager DockingManager { get; set; }
        public bool IntegralClose { get; set; }
        public bool EnableTabbedDocuments { get; set; }
        /// <summary>
        /// SerializeTabbedDocuments is only stored: GetLayout here never writes tabbed documents,
        /// only the splits and groups of dock containers.
        /// </summary>
        public bool SerializeTabbedDocuments { get; set; }

        public DockControl[] Documents
        {
            get { return documentArea == null ? new DockControl[0] : documentArea.TabPages.Cast<TabPage>().Select(p => (DockControl)p.Controls[0]).ToArray(); }
        }

        public DockControl[] GetDockControls()
        {
            return Containers.SelectMany(c => c.Windows).Concat(Documents).ToArray();
        }

        public DockControl ActiveTabbedDocument
        {
            get { return documentArea?.SelectedTab == null ? null : (DockControl)documentArea.SelectedTab.Controls[0]; }
            set { value.Open(WindowOpenMethod.OnScreenSelect); }
        }

        // The tab control of the documents, made in DockSystemContainer when the first one opens.
        internal TabControl DocumentArea
        {
            get
            {
                if (documentArea != null)
                    return documentArea;
                documentArea = new TabControl { Dock = DockStyle.Fill };
                documentArea.SelectedIndexChanged += delegate { CheckActive(); };
                documentArea.MouseUp += (s, e) =>
                {
                    if (e.Button == MouseButtons.Middle)
                        for (int i = 0; i < documentArea.TabCount; i++)
                            if (documentArea.GetTabRect(i).Contains(e.Location))
                                RequestClose((DockControl)documentArea.TabPages[i].Controls[0]);
                };
                DockSystemContainer.Controls.Add(documentArea);
                documentArea.BringToFront();
                if (IntegralClose)
                {
                    closeButton = new Button { FlatStyle = FlatStyle.Flat, Size = new Size(20, 20), Anchor = AnchorStyles.Top | AnchorStyles.Right };
                    closeButton.Location = new Point(DockSystemContainer.ClientSize.Width - DockSystemContainer.Padding.Right - 22, DockSystemContainer.Padding.Top + 1);
                    closeButton.Paint += (s, e) =>
                    {
                        e.Graphics.DrawLine(SystemPens.ControlText, 6, 6, 13, 13);
                        e.Graphics.DrawLine(SystemPens.ControlText, 13, 6, 6, 13);
                    };
                    closeButton.Click += delegate { if (ActiveTabbedDocument != null) RequestClose(ActiveTabbedDocument); };
                    DockSystemContainer.Controls.Add(closeButton);
                    closeButton.BringToFront();
                }
                return documentArea;
            }
        }

        // Closing by the user asks the handlers first; they may cancel it.
        private void RequestClose(DockControl control)
        {
            DockControlClosingEventArgs e = new DockControlClosingEventArgs(control);
            DockControlClosing?.Invoke(this, e);
            if (!e.Cancel)
                control.Close();
        }

        internal void OnRemoved(DockControl control)
        {
            DockControlRemoved?.Invoke(this, new DockControlEventArgs(control));
            CheckActive();
        }

        internal void CheckActive()
        {
            if (closeButton != null)
                closeButton.Visible = documentArea.TabCount > 0;
            DockControl now = ActiveTabbedDocument;
            if (now == active)
                return;
            active = now;
            ActiveTabbedDocumentChanged?.Invoke(this, EventArgs.Empty);
        }

        // One entry per split (its splitter distance) and per tab group (its open windows in
        // order, the selected one marked with '*'), container by container.
        public string GetLayout()
        {
            List<string> parts = new List<string>();
            foreach (DockContainer container in Containers)
            {
                parts.AddRange(container.Splits.Select(s => s.SplitterDistance.ToString()));
                parts.AddRange(container.Groups.Select(g => string.Join(",", g.TabPages.Cast<TabPage>()
                    .Select(p => (p == g.SelectedTab ? "*" : "") + p.Controls[0].Name))));
            }
            return string.Join(";", parts);
        }

        public void SetLayout(string layout)
        {
            Queue<string> parts = new Queue<string>(layout.Split(';'));
            foreach (DockContainer container in Containers)
            {
                foreach (SplitContainer split in container.Splits)
                    split.SplitterDistance = int.Parse(parts.Dequeue());
                foreach (TabControl group in container.Groups)
                {
                    string[] names = parts.Dequeue().Split(',');
                    List<DockControl> windows = container.Windows.Where(w => w.Group == group).ToList();
                    foreach (DockControl window in windows)
                        window.Close();
                    // The selected window is opened once more at the end, which selects it.
                    foreach (string name in names.Concat(names.Where(n => n.StartsWith("*"))))
                        windows.FirstOrDefault(w => w.Name == name.TrimStart('*'))?.Open(WindowOpenMethod.OnScreenSelect);
                }
            }
        }
    }
}

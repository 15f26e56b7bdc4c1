// Stand-in for the DevComponents DotNetBar2 library (items and their hosts), written from its callers in this repository.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace DevComponents.DotNetBar
{
	public class SubItemsCollection : IEnumerable
	{
		readonly List<BaseItem> list = new List<BaseItem>();
		internal Action Changed;
		internal ContextMenuStrip Menu;
		internal SubItemsCollection(BaseItem owner) { Owner = owner; }
		internal BaseItem Owner { get; }
		public int Count => list.Count;
		public BaseItem this[int index] => list[index];
		public BaseItem this[string name] => list.FirstOrDefault(i => i.Name == name);
		public int IndexOf(BaseItem item) => list.IndexOf(item);
		public bool Contains(BaseItem item) => list.Contains(item);
		public IEnumerator GetEnumerator() => list.ToArray().GetEnumerator();
		internal IEnumerable<BaseItem> Items => list;

		public int Add(BaseItem item)
		{
			Insert(list.Count, item);
			return list.Count - 1;
		}

		public void Insert(int index, BaseItem item)
		{
			item.Collection?.Remove(item);
			item.Collection = this;
			list.Insert(index, item);
			Changed?.Invoke();
		}

		public void AddRange(BaseItem[] items)
		{
			foreach (BaseItem i in items)
				Add(i);
		}

		public void Remove(BaseItem item)
		{
			if (list.Remove(item))
			{
				item.Collection = null;
				Changed?.Invoke();
			}
		}

		public void Clear()
		{
			foreach (BaseItem i in list)
				i.Collection = null;
			list.Clear();
			Changed?.Invoke();
		}
	}

	public class BaseItem : Component
	{
		string text;
		bool visible = true, enabled = true;
		internal Control view;

		public BaseItem() { SubItems = new SubItemsCollection(this); }

		public string Name { get; set; }
		public object Tag { get; set; }
		public string Tooltip { get; set; }
		public bool BeginGroup { get; set; }
		public bool Stretch { get; set; }
		public Cursor Cursor { get; set; }
		public eItemAlignment ItemAlignment { get; set; }
		public SubItemsCollection SubItems { get; }
		internal SubItemsCollection Collection { get; set; }
		public BaseItem Parent => Collection?.Owner;

		public event EventHandler Click;
		public event EventHandler DoubleClick;
		public event EventHandler TextChanged;
		public event EventHandler VisibleChanged;

		public virtual string Text
		{
			get { return text; }
			set
			{
				if (text == value)
					return;
				text = value;
				UpdateView();
				TextChanged?.Invoke(this, EventArgs.Empty);
			}
		}

		public bool Visible
		{
			get { return visible; }
			set
			{
				if (visible == value)
					return;
				visible = value;
				UpdateView();
				VisibleChanged?.Invoke(this, EventArgs.Empty);
			}
		}

		public bool Enabled
		{
			get { return enabled; }
			set { enabled = value; UpdateView(); }
		}

		internal virtual void RaiseClick() { Click?.Invoke(this, EventArgs.Empty); }

		internal void RaiseDoubleClick() { DoubleClick?.Invoke(this, EventArgs.Empty); }

		internal Control GetView()
		{
			if (view == null || view.IsDisposed)
			{
				view = CreateView();
				if (!string.IsNullOrEmpty(Tooltip))
					new ToolTip().SetToolTip(view, Tooltip);
			}
			UpdateView();
			return view;
		}

		internal virtual Control CreateView() { return new Label { AutoSize = true }; }

		internal virtual void UpdateView()
		{
			if (view == null)
				return;
			// Text markup is stripped to plain text in this stub, while DotNetBar renders it as
			// formatted text.
			view.Text = Markup.Strip(text);
			view.Visible = visible;
			view.Enabled = enabled;
		}

		// Builds a drop-down that shows the given items, as a menu would. The items keep one menu, filled anew each time: a menu
		// left behind would be finalized, and its hosts would dispose their controls, views still shown, on the finalizer's thread.
		internal static ToolStripDropDown CreateDropDown(SubItemsCollection items)
		{
			var menu = items.Menu ?? (items.Menu = new ContextMenuStrip());
			while (menu.Items.Count > 0)
			{
				// A host disposes its control: the view leaves its box first.
				(menu.Items[0] as ToolStripControlHost)?.Control.Controls.Clear();
				menu.Items[0].Dispose();
			}
			foreach (BaseItem item in items)
			{
				if (!item.Visible)
					continue;
				if (item.BeginGroup && menu.Items.Count > 0)
					menu.Items.Add(new ToolStripSeparator());
				if (item is ButtonItem b)
					menu.Items.Add(b.CreateMenuItem());
				else if (item is LabelItem)
					menu.Items.Add(new ToolStripLabel(Markup.Strip(item.Text)));
				else
				{
					// A panel that sizes itself to its content is laid out only when shown: it gets that size here.
					item.GetView().Size = item.GetView().PreferredSize;
					var box = new Panel { Size = item.GetView().Size };
					box.Controls.Add(item.GetView());
					menu.Items.Add(new ToolStripControlHost(box) { AutoSize = true });
				}
			}
			return menu;
		}

		// Shows the views of the items in a host control, in order.
		internal static void Fill(Control host, SubItemsCollection items)
		{
			host.SuspendLayout();
			host.Controls.Clear();
			foreach (BaseItem item in items)
				if (item.GetView() != null)
					host.Controls.Add(item.GetView());
			host.ResumeLayout();
		}
	}

	internal class ItemButton : CheckBox
	{
		readonly ButtonItem item;

		public ItemButton(ButtonItem item)
		{
			this.item = item;
			Appearance = Appearance.Button;
			AutoCheck = false;
			AutoSize = true;
			FlatStyle = FlatStyle.Flat;
			FlatAppearance.BorderSize = 0;
			TextAlign = ContentAlignment.MiddleLeft;
			TextImageRelation = TextImageRelation.ImageBeforeText;
			SetStyle(ControlStyles.StandardClick | ControlStyles.StandardDoubleClick, true);
		}

		protected override void OnClick(EventArgs e)
		{
			// Mono sends a mouse click twice, as a standard click (with the mouse's arguments) and as the button's own: the button's counts.
			if (e is MouseEventArgs)
				return;
			base.OnClick(e);
			item.RaiseClick();
		}

		protected override void OnDoubleClick(EventArgs e)
		{
			base.OnDoubleClick(e);
			item.RaiseDoubleClick();
		}

		protected override void OnMouseDown(MouseEventArgs e)
		{
			base.OnMouseDown(e);
			item.RaiseMouseDown(e);
		}

		protected override void OnCheckedChanged(EventArgs e)
		{
			BackColor = Checked ? Color.LightSteelBlue : Color.Empty;
			base.OnCheckedChanged(e);
		}
	}

	public class ButtonItem : BaseItem
	{
		bool isChecked;
		Image image;

		public ButtonItem() { }
		public ButtonItem(string name) { Name = name; }
		public ButtonItem(string name, string text) { Name = name; Text = text; }

		public string OptionGroup { get; set; }
		public bool AutoCheckOnClick { get; set; }
		public bool ShowSubItems { get; set; } = true;
		/// <summary>
		/// ButtonStyle, ColorTable, ImagePosition, the fixed sizes and the image padding are only
		/// stored. The view is always a flat check-box button with its image before the text, while
		/// DotNetBar applies these settings.
		/// </summary>
		public eButtonStyle ButtonStyle { get; set; }
		public eButtonColor ColorTable { get; set; }
		public eImagePosition ImagePosition { get; set; }
		public Size FixedSize { get; set; }
		public Size ImageFixedSize { get; set; }
		public int ImagePaddingHorizontal { get; set; }

		public event EventHandler CheckedChanged;
		public event MouseEventHandler MouseDown;

		internal void RaiseMouseDown(MouseEventArgs e) { MouseDown?.Invoke(this, e); }

		public Image Image
		{
			get { return image; }
			set { image = value; UpdateView(); }
		}

		public Color ForeColor { get; set; }

		public bool Checked
		{
			get { return isChecked; }
			set
			{
				if (isChecked == value)
					return;
				isChecked = value;
				if (value && !string.IsNullOrEmpty(OptionGroup) && Collection != null)
				{
					foreach (BaseItem other in Collection)
						if (other != this && other is ButtonItem b && b.OptionGroup == OptionGroup)
							b.Checked = false;
				}
				UpdateView();
				CheckedChanged?.Invoke(this, EventArgs.Empty);
			}
		}

		internal override void RaiseClick()
		{
			if (!Enabled)
				return;
			if (AutoCheckOnClick)
				Checked = string.IsNullOrEmpty(OptionGroup) ? !Checked : true;
			if (SubItems.Count > 0 && ShowSubItems && view != null)
				CreateDropDown(SubItems).Show(view, new Point(0, view.Height));
			base.RaiseClick();
		}

		internal override Control CreateView() { return new ItemButton(this); }

		internal override void UpdateView()
		{
			base.UpdateView();
			if (view is ItemButton b)
			{
				b.Checked = isChecked;
				b.Image = image;
				if (!ForeColor.IsEmpty)
					b.ForeColor = ForeColor;
			}
		}

		internal ToolStripMenuItem CreateMenuItem()
		{
			var mi = new ToolStripMenuItem(Text, image) { Checked = isChecked, Enabled = Enabled, ToolTipText = Tooltip };
			mi.Click += (s, e) => RaiseClick();
			foreach (BaseItem sub in SubItems)
				if (sub is ButtonItem b && b.Visible)
					mi.DropDownItems.Add(b.CreateMenuItem());
			return mi;
		}
	}

	public class LabelItem : BaseItem
	{
		public LabelItem() { }
		public LabelItem(string name, string text) { Name = name; Text = text; }
		/// <summary>
		/// The border, single-line color and WordWrap settings are only stored, while DotNetBar
		/// draws them. Padding is read once, when the view is made, so a later change to it does
		/// not show.
		/// </summary>
		public Color BackColor { get; set; }
		public Color ForeColor { get; set; }
		public Color SingleLineColor { get; set; }
		public Font Font { get; set; }
		public eBorderSide BorderSide { get; set; }
		public eBorderType BorderType { get; set; }
		public bool WordWrap { get; set; }
		public int PaddingBottom { get; set; }
		public int PaddingLeft { get; set; }
		public int PaddingRight { get; set; }
		public int PaddingTop { get; set; }

		internal override Control CreateView()
		{
			var label = new Label { AutoSize = true, Padding = new Padding(PaddingLeft, PaddingTop, PaddingRight, PaddingBottom) };
			label.Click += (s, e) => RaiseClick();
			return label;
		}

		internal override void UpdateView()
		{
			base.UpdateView();
			if (view == null)
				return;
			if (!BackColor.IsEmpty)
				view.BackColor = BackColor;
			if (!ForeColor.IsEmpty)
				view.ForeColor = ForeColor;
			if (Font != null)
				view.Font = Font;
		}
	}

	public class ControlContainerItem : BaseItem
	{
		public Control Control { get; set; }
		public bool AllowItemResize { get; set; }
		public eMenuVisibility MenuVisibility { get; set; }
		internal override Control CreateView() { return Control; }
		internal override void UpdateView() { if (view != null) view.Visible = Visible; }
	}

	public class ComboBoxItem : BaseItem
	{
		public Controls.ComboBoxEx ComboBoxEx { get; } = new Controls.ComboBoxEx();
		public int ComboWidth { get { return ComboBoxEx.Width; } set { ComboBoxEx.Width = value; } }
		public int DropDownHeight { get { return ComboBoxEx.DropDownHeight; } set { ComboBoxEx.DropDownHeight = value; } }
		public int DropDownWidth { get { return ComboBoxEx.DropDownWidth; } set { ComboBoxEx.DropDownWidth = value; } }
		public ComboBoxStyle DropDownStyle { get { return ComboBoxEx.DropDownStyle; } set { ComboBoxEx.DropDownStyle = value; } }
		public bool PreventEnterBeep { get; set; }
		public bool WatermarkEnabled { get; set; }
		public bool SuspendLayout { get; set; }
		internal override Control CreateView() { return ComboBoxEx; }
		internal override void UpdateView() { if (view != null) { view.Visible = Visible; view.Enabled = Enabled; } }
	}

	public class ItemContainer : BaseItem
	{
		bool suspended;

		public ItemContainer() { SubItems.Changed = () => { if (!suspended) Refresh(); }; }
		/// <summary>
		/// The background and title styles, ItemSpacing and ResizeItemsToFit are only stored, while
		/// DotNetBar applies them. In this stub the container is a plain flow panel of its items'
		/// views.
		/// </summary>
		public ElementStyle BackgroundStyle { get; } = new ElementStyle();
		public ElementStyle TitleStyle { get; } = new ElementStyle();
		public eOrientation LayoutOrientation { get; set; }
		public eOrientation Orientation { get { return LayoutOrientation; } set { LayoutOrientation = value; } }
		public bool MultiLine { get; set; }
		public bool ResizeItemsToFit { get; set; }
		public int ItemSpacing { get; set; }
		public bool SuspendLayout
		{
			get { return suspended; }
			set { suspended = value; if (!value) Refresh(); }
		}

		public void RecalcSize() { view?.PerformLayout(); }

		public void Refresh()
		{
			if (view != null)
				Fill(view, SubItems);
		}

		internal override Control CreateView()
		{
			var panel = new FlowLayoutPanel
			{
				AutoSize = true,
				AutoSizeMode = AutoSizeMode.GrowAndShrink,
				FlowDirection = LayoutOrientation == eOrientation.Vertical ? FlowDirection.TopDown : FlowDirection.LeftToRight,
				WrapContents = MultiLine
			};
			Fill(panel, SubItems);
			return panel;
		}

		internal override void UpdateView()
		{
			if (view == null)
				return;
			view.Visible = Visible;
			view.Enabled = Enabled;
		}
	}

	public class ItemPanel : FlowLayoutPanel
	{
		eOrientation orientation;
		int updating;

		public ItemPanel()
		{
			Items = new SubItemsCollection(null) { Changed = RecalcLayout };
			AutoScroll = true;
			WrapContents = false;
		}

		public SubItemsCollection Items { get; }
		public ElementStyle BackgroundStyle { get; } = new ElementStyle();
		public bool ContainerControlProcessDialogKey { get; set; }
		/// <summary>
		/// FitButtonsToContainerWidth, ItemSpacing and HorizontalItemAlignment are only stored,
		/// while DotNetBar applies them. Instead, OnLayout stretches buttons and labels to the
		/// panel's width whenever the orientation is vertical, whatever this flag holds.
		/// </summary>
		public bool FitButtonsToContainerWidth { get; set; }
		public bool MultiLine { get; set; }
		public int ItemSpacing { get; set; }
		public string LicenseKey { get; set; }
		public eDotNetBarStyle Style { get; set; }
		public eHorizontalItemsAlignment HorizontalItemAlignment { get; set; }

		public eOrientation LayoutOrientation
		{
			get { return orientation; }
			set
			{
				orientation = value;
				FlowDirection = value == eOrientation.Vertical ? FlowDirection.TopDown : FlowDirection.LeftToRight;
			}
		}

		public void BeginUpdate() { updating++; }

		public void EndUpdate()
		{
			if (--updating <= 0)
			{
				updating = 0;
				RecalcLayout();
			}
		}

		public void RecalcLayout()
		{
			if (updating == 0)
				BaseItem.Fill(this, Items);
		}

		protected override void OnLayout(LayoutEventArgs levent)
		{
			if (orientation == eOrientation.Vertical)
				foreach (Control c in Controls)
					if (c is ItemButton || c is Label)
					{
						c.AutoSize = false;
						c.Width = ClientSize.Width - c.Margin.Horizontal;
					}
			base.OnLayout(levent);
		}
	}

	public class Bar : FlowLayoutPanel, ISupportInitialize
	{
		public Bar()
		{
			Items = new SubItemsCollection(null) { Changed = () => BaseItem.Fill(this, Items) };
			WrapContents = false;
		}

		public SubItemsCollection Items { get; }
		/// <summary>
		/// The docking, customizing, moving and style settings below are only stored. This Bar is a
		/// plain row of item views that never docks, floats or moves, unlike DotNetBar's Bar.
		/// </summary>
		public bool AntiAlias { get; set; }
		public bool CanCustomize { get; set; }
		public bool CanDockBottom { get; set; }
		public bool CanDockDocument { get; set; }
		public bool CanDockLeft { get; set; }
		public bool CanDockRight { get; set; }
		public bool CanDockTab { get; set; }
		public bool CanDockTop { get; set; }
		public bool CanMove { get; set; }
		public bool CanReorderTabs { get; set; }
		public bool CanUndock { get; set; }
		public eDockSide DockSide { get; set; }
		public bool RoundCorners { get; set; }
		public bool Stretch { get; set; }
		public eDotNetBarStyle Style { get; set; }
		public void BeginInit() { }
		public void EndInit() { }
	}

	public delegate void CrumBarSelectionEventHandler(object sender, CrumbBarSelectionEventArgs e);

	public class CrumbBarSelectionEventArgs : EventArgs
	{
		public CrumbBarSelectionEventArgs(CrumbBarItem item) { NewSelectedItem = item; }
		public CrumbBarItem NewSelectedItem { get; }
	}

	public class CrumbBarItem : ButtonItem
	{
		internal CrumbBar owner;

		public CrumbBarItem() { ShowSubItems = false; }

		internal override void RaiseClick()
		{
			base.RaiseClick();
			if (view != null && view.Parent == OwnerBar)
				OwnerBar.Choose(this);
		}

		internal CrumbBar OwnerBar
		{
			get
			{
				BaseItem top = this;
				while (top.Parent != null)
					top = top.Parent;
				return (top as CrumbBarItem)?.owner;
			}
		}

		// The children of a crumb are offered in a menu; choosing one makes it the selected crumb.
		internal void ShowChildren()
		{
			var menu = new ContextMenuStrip();
			foreach (BaseItem sub in SubItems)
			{
				var child = sub as CrumbBarItem;
				if (child == null || !child.Visible)
					continue;
				var mi = new ToolStripMenuItem(Markup.Strip(child.Text), child.Image);
				mi.Click += (s, e) => OwnerBar.Choose(child);
				menu.Items.Add(mi);
			}
			menu.Show(view, new Point(0, view.Height));
		}
	}

	public class CrumbBar : FlowLayoutPanel
	{
		CrumbBarItem selected;

		public CrumbBar()
		{
			Items = new SubItemsCollection(null) { Changed = Rebuild };
			WrapContents = false;
		}

		public SubItemsCollection Items { get; }
		public ElementStyle BackgroundStyle { get; } = new ElementStyle();
		public bool ContainerControlProcessDialogKey { get; set; }
		public string LicenseKey { get; set; }
		public eCrumbBarStyle Style { get; set; }
		public event CrumBarSelectionEventHandler SelectedItemChanged;

		public CrumbBarItem SelectedItem
		{
			get { return selected; }
			set
			{
				if (selected == value)
					return;
				selected = value;
				Rebuild();
			}
		}

		// A crumb chosen by the user raises SelectedItemChanged; one selected by code does not.
		internal void Choose(CrumbBarItem item)
		{
			if (selected == item)
				return;
			SelectedItem = item;
			SelectedItemChanged?.Invoke(this, new CrumbBarSelectionEventArgs(item));
		}

		// Shows the path from the root item to the selected one, each crumb with a menu of its children.
		void Rebuild()
		{
			foreach (BaseItem i in Items)
				if (i is CrumbBarItem c)
					c.owner = this;
			SuspendLayout();
			Controls.Clear();
			var path = new List<CrumbBarItem>();
			for (BaseItem i = selected; i != null; i = i.Parent)
				if (i is CrumbBarItem c)
					path.Insert(0, c);
			if (path.Count == 0 || !Items.Contains(path[0]))
				path = Items.Items.OfType<CrumbBarItem>().Take(1).ToList();
			foreach (CrumbBarItem c in path)
			{
				Controls.Add(c.GetView());
				if (c.SubItems.Count > 0)
				{
					var arrow = new Button { Text = ">", AutoSize = true, FlatStyle = FlatStyle.Flat };
					arrow.FlatAppearance.BorderSize = 0;
					arrow.Click += (s, e) => c.ShowChildren();
					Controls.Add(arrow);
				}
			}
			ResumeLayout();
		}
	}
}

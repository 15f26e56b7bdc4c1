// Stand-in for the DevComponents DotNetBar2 library (tab control and wizard), written from its callers in this repository.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace DevComponents.DotNetBar
{
	public enum eSuperTabStyle { Office2010BackstageBlue }
	public enum eTabStripAlignment { Top }
	public enum eWizardButtonState { Auto, False, True }
	public enum eWizardStyle { Office2007 }
	public enum eWizardTitleImageAlignment { Left }

	public class SuperTabStripSelectedTabChangedEventArgs : EventArgs
	{
		public SuperTabStripSelectedTabChangedEventArgs(BaseItem newValue) { NewValue = newValue; }
		public BaseItem NewValue { get; }
	}

	public class SuperTabItem : BaseItem
	{
		SuperTabControlPanel attached;

		public bool GlobalItem { get; set; }
		public Image Image { get; set; }

		public Control AttachedControl
		{
			get { return attached; }
			set
			{
				attached = value as SuperTabControlPanel;
				UpdateView();
			}
		}

		internal override void UpdateView()
		{
			if (attached == null)
				return;
			attached.Text = Text;
			attached.Owner?.ShowTab(this);
		}
	}

	public class SuperTabControlPanel : TabPage
	{
		internal SuperTabControl Owner;
		public SuperTabItem TabItem { get; set; }
		public Color CanvasColor { get; set; }
		public eDotNetBarStyle ColorSchemeStyle { get; set; }
	}

	public class ControlBoxItem : BaseItem
	{
		public BaseItem CloseBox { get; } = new BaseItem();
		public BaseItem MenuBox { get; } = new BaseItem();
	}

	// A tab control whose tabs are items: each item shows the panel attached to it.
	public class SuperTabControl : TabControl, ISupportInitialize
	{
		SuperTabItem lastSelected;

		public SuperTabControl() { Tabs = new SubItemsCollection(null); }

		public SubItemsCollection Tabs { get; }
		public ControlBoxItem ControlBox { get; } = new ControlBoxItem();
		public bool CloseButtonOnTabsAlwaysDisplayed { get; set; }
		/// <summary>
		/// Stored only: tabs in this stub cannot be dragged to a new order, whereas in DotNetBar
		/// setting this lets the user reorder tabs by dragging them along the strip.
		/// </summary>
		public bool ReorderTabsEnabled { get; set; }
		public bool TabStripTabStop { get; set; }
		/// <summary>
		/// Stored only: the tab strip of this stub is always shown, whereas in DotNetBar setting
		/// this to false hides the strip and leaves only the panels.
		/// </summary>
		public bool TabsVisible { get; set; } = true;
		public int TabVerticalSpacing { get; set; }
		public eTabStripAlignment TabAlignment { get; set; }
		public eSuperTabStyle TabStyle { get; set; }
		public event EventHandler<SuperTabStripSelectedTabChangedEventArgs> SelectedTabChanged;

		public void BeginInit() { }
		public void EndInit() { }

		protected override void OnControlAdded(ControlEventArgs e)
		{
			base.OnControlAdded(e);
			if (e.Control is SuperTabControlPanel p)
				p.Owner = this;
		}

		// A hidden tab takes its page out of the strip; showing it again puts the page back in tab order.
		internal void ShowTab(SuperTabItem item)
		{
			var panel = (SuperTabControlPanel)item.AttachedControl;
			if (!item.Visible)
				TabPages.Remove(panel);
			else if (!TabPages.Contains(panel))
				TabPages.Insert(Tabs.Items.Take(Tabs.IndexOf(item)).Count(t => TabPages.Contains((t as SuperTabItem)?.AttachedControl as TabPage)), panel);
		}

		public SuperTabItem SelectedTab
		{
			get { return (base.SelectedTab as SuperTabControlPanel)?.TabItem ?? Tabs.Items.OfType<SuperTabItem>().FirstOrDefault(t => t.AttachedControl == base.SelectedTab); }
			set
			{
				if (value?.AttachedControl is TabPage page && TabPages.Contains(page))
					base.SelectedTab = page;
			}
		}

		public int SelectedTabIndex
		{
			get { return Tabs.IndexOf(SelectedTab); }
			set
			{
				if (value >= 0 && value < Tabs.Count)
					SelectedTab = Tabs[value] as SuperTabItem;
			}
		}

		protected override void OnSelectedIndexChanged(EventArgs e)
		{
			base.OnSelectedIndexChanged(e);
			SuperTabItem now = SelectedTab;
			if (now == lastSelected)
				return;
			lastSelected = now;
			SelectedTabChanged?.Invoke(this, new SuperTabStripSelectedTabChangedEventArgs(now));
		}
	}

	public delegate void WizardCancelPageChangeEventHandler(object sender, WizardCancelPageChangeEventArgs e);

	public class WizardCancelPageChangeEventArgs : CancelEventArgs { }

	public class WizardPage : Panel
	{
		eWizardButtonState next, finish;

		public bool InteriorPage { get; set; } = true;
		public bool AntiAlias { get; set; }
		public eDotNetBarStyle ColorSchemeStyle { get; set; }
		public ItemStyleContainer Style { get; } = new ItemStyleContainer();
		public ItemStyleContainer StyleMouseDown { get; } = new ItemStyleContainer();
		public ItemStyleContainer StyleMouseOver { get; } = new ItemStyleContainer();
		public event CancelEventHandler NextButtonClick;
		public event CancelEventHandler BackButtonClick;
		public event WizardCancelPageChangeEventHandler BeforePageDisplayed;

		internal Wizard Wizard => Parent?.Parent as Wizard;
		public eWizardButtonState NextButtonEnabled { get { return next; } set { next = value; Wizard?.UpdateButtons(); } }
		public eWizardButtonState FinishButtonEnabled { get { return finish; } set { finish = value; Wizard?.UpdateButtons(); } }

		internal bool RaiseNext() { var e = new CancelEventArgs(); NextButtonClick?.Invoke(this, e); return !e.Cancel; }
		internal bool RaiseBack() { var e = new CancelEventArgs(); BackButtonClick?.Invoke(this, e); return !e.Cancel; }
		internal bool RaiseBeforeDisplayed() { var e = new WizardCancelPageChangeEventArgs(); BeforePageDisplayed?.Invoke(this, e); return !e.Cancel; }
	}

	public class WizardPageCollection : List<WizardPage>
	{
		readonly Wizard owner;
		internal WizardPageCollection(Wizard owner) { this.owner = owner; }
		public new void AddRange(IEnumerable<WizardPage> pages) { foreach (WizardPage p in pages) Add(p); }
		public new void Add(WizardPage page) { base.Add(page); owner.AddPage(page); }
	}

	// Pages in order with a header showing the page's title and Back, Next, Finish and Cancel buttons.
	public class Wizard : UserControl
	{
		readonly Panel body = new Panel { Dock = DockStyle.Fill };
		readonly Label header = new Label { Dock = DockStyle.Top, Height = 40, Padding = new Padding(8) };
		readonly FlowLayoutPanel footer = new FlowLayoutPanel { Dock = DockStyle.Bottom, Height = 36, FlowDirection = FlowDirection.RightToLeft };
		readonly Button back = new Button { Text = "< Back" }, next = new Button { Text = "Next >" }, finish = new Button { Text = "Finish" }, cancel = new Button { Text = "Cancel" };
		WizardPage selected;

		public Wizard()
		{
			WizardPages = new WizardPageCollection(this);
			footer.Controls.AddRange(new Control[] { cancel, finish, next, back });
			Controls.Add(body);
			Controls.Add(header);
			Controls.Add(footer);
			back.Click += (s, e) => { int i = WizardPages.IndexOf(selected); if (selected.RaiseBack() && i > 0) SelectedPage = WizardPages[i - 1]; };
			next.Click += (s, e) => { int i = WizardPages.IndexOf(selected); if (selected.RaiseNext() && i < WizardPages.Count - 1) SelectedPage = WizardPages[i + 1]; };
			finish.Click += (s, e) => { var a = new CancelEventArgs(); FinishButtonClick?.Invoke(this, a); };
			cancel.Click += (s, e) =>
			{
				Form f = FindForm();
				if (f != null)
				{
					f.DialogResult = DialogResult.Cancel;
					f.Close();
				}
			};
		}

		public WizardPageCollection WizardPages { get; }
		public eWizardStyle ButtonStyle { get; set; }
		public int FinishButtonTabIndex { get; set; }
		public ElementStyle FooterStyle { get; } = new ElementStyle();
		public ElementStyle HeaderStyle { get; } = new ElementStyle();
		public Font HeaderCaptionFont { get { return header.Font; } set { header.Font = value; } }
		public Font HeaderDescriptionFont { get; set; }
		public int HeaderDescriptionIndent { get; set; }
		public bool HeaderDescriptionVisible { get; set; }
		public int HeaderHeight { get { return header.Height; } set { header.Height = value; } }
		/// <summary>
		/// The image is stored but never drawn in this stub; DotNetBar's Wizard shows it in the
		/// page header, placed by HeaderImageAlignment.
		/// </summary>
		public Image HeaderImage { get; set; }
		public eWizardTitleImageAlignment HeaderImageAlignment { get; set; }
		public int HeaderTitleIndent { get; set; }
		/// <summary>
		/// No Help button exists in this stub, so this flag changes nothing, unlike DotNetBar's
		/// Wizard, whose footer has a Help button that this shows or hides.
		/// </summary>
		public bool HelpButtonVisible { get; set; }
		/// <summary>
		/// The key is only stored here and nothing in this stub checks a license, unlike DotNetBar,
		/// which reads this value for its licensing.
		/// </summary>
		public string LicenseKey { get; set; }
		public event CancelEventHandler FinishButtonClick;

		internal void AddPage(WizardPage page)
		{
			page.Dock = DockStyle.Fill;
			page.Visible = false;
			body.Controls.Add(page);
			if (selected == null)
				Show(page);
		}

		public WizardPage SelectedPage
		{
			get { return selected; }
			set
			{
				if (value == null || value == selected || !value.RaiseBeforeDisplayed())
					return;
				Show(value);
			}
		}

		void Show(WizardPage page)
		{
			if (selected != null)
				selected.Visible = false;
			selected = page;
			page.Visible = true;
			header.Text = page.Text;
			header.Visible = page.InteriorPage;
			UpdateButtons();
		}

		internal void UpdateButtons()
		{
			if (selected == null)
				return;
			int i = WizardPages.IndexOf(selected);
			back.Enabled = i > 0;
			next.Enabled = selected.NextButtonEnabled == eWizardButtonState.Auto ? i < WizardPages.Count - 1 : selected.NextButtonEnabled == eWizardButtonState.True;
			finish.Enabled = selected.FinishButtonEnabled == eWizardButtonState.Auto ? i == WizardPages.Count - 1 : selected.FinishButtonEnabled == eWizardButtonState.True;
		}
	}
}

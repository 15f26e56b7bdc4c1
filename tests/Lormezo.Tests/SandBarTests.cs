using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using TD.Eyefinder;
using TD.SandBar;
using TD.SandDock;
using Xunit;
using ToolBar = TD.SandBar.ToolBar;

namespace Lormezo.Tests
{
	public class SandBarTests
	{
		[Fact]
		public void MenuFillsItselfBeforePopupAndActivatesOnClick()
		{
			using (Form form = new Form())
			{
				MenuBar bar = new MenuBar();
				MenuBarItem menu = new MenuBarItem();
				List<string> log = new List<string>();
				MenuButtonItem filled = null;
				menu.BeforePopup += delegate
				{
					log.Add("popup " + menu.Items.Count);
					menu.Items.Clear();
					filled = new MenuButtonItem("item", delegate { log.Add("activate"); });
					menu.Items.Add(filled);
				};
				bar.Items.Add(menu);
				form.Controls.Add(bar);
				form.Show();

				menu.ShowDropDown();
				Assert.True(menu.DropDown.Visible);
				Assert.Same(filled, menu.Items[0]);
				filled.PerformClick();
				Assert.Equal(new[] { "popup 0", "activate" }, log);
			}
		}

		[Fact]
		public void ButtonWithoutHandlerRunsItsBuddyMenuItem()
		{
			MenuButtonItem menuItem = new MenuButtonItem("undo");
			ButtonItem button = new ButtonItem { BuddyMenu = menuItem };
			int runs = 0;
			menuItem.Activate += delegate { runs++; };
			menuItem.Enabled = false;
			Assert.False(button.Enabled);
			menuItem.Enabled = true;
			button.PerformClick();
			Assert.Equal(1, runs);
		}

		[Fact]
		public void SandBarLayoutRestoresWhichBarsAreDockedInWhichOrder()
		{
			using (Form form = new Form())
			{
				SandBarManager manager = new SandBarManager(new Container());
				ToolBarContainer top = new ToolBarContainer { Name = "top" };
				ToolBar a = new ToolBar { Name = "a" }, b = new ToolBar { Name = "b" }, c = new ToolBar { Name = "c" };
				top.Controls.Add(a);
				top.Controls.Add(b);
				top.Controls.Add(c);
				top.Manager = manager;
				form.Controls.Add(top);
				form.Show();

				top.Controls.Remove(b);
				string layout = manager.GetLayout(true);
				top.Controls.Add(b);
				top.Controls.Remove(a);

				manager.SetLayout(layout);
				Assert.Equal(new Control[] { a, c }, new[] { top.Controls[0], top.Controls[1] });
				Assert.Equal(2, top.Controls.Count);
			}
		}

		[Fact]
		public void SandDockFollowsSelectedDocumentAndRestoresWindowLayout()
		{
			using (Form form = new Form { Size = new System.Drawing.Size(600, 800) })
			{
				SandDockManager manager = new SandDockManager { DockSystemContainer = form };
				int changes = 0;
				manager.ActiveTabbedDocumentChanged += delegate { changes++; };
				DockableWindow w1 = new DockableWindow { Name = "w1" }, w2 = new DockableWindow { Name = "w2" }, w3 = new DockableWindow { Name = "w3" };
				DockContainer container = new DockContainer { Dock = DockStyle.Left, Width = 250 };
				container.LayoutSystem = new SplitLayoutSystem(250, 700, Orientation.Horizontal, new LayoutSystemBase[] {
					new ControlLayoutSystem(250, 300, new DockControl[] { w1, w2 }, w2),
					new ControlLayoutSystem(250, 400, new DockControl[] { w3 }, w3) });
				container.Manager = manager;
				form.Controls.Add(container);
				form.Show();

				DockControl d1 = new TabbedDocument(manager, new TextBox(), "one");
				d1.Open(WindowOpenMethod.OnScreenActivate);
				DockControl d2 = new TabbedDocument(manager, new TextBox(), "two");
				d2.Open(WindowOpenMethod.OnScreenActivate);
				Assert.Same(d2, manager.ActiveTabbedDocument);
				((TabControl)d1.Parent.Parent).SelectedIndex = 0;
				Assert.Same(d1, manager.ActiveTabbedDocument);
				Assert.Equal(3, changes);

				w1.Open(WindowOpenMethod.OnScreenSelect);
				w3.Close();
				string layout = manager.GetLayout();
				w2.Open(WindowOpenMethod.OnScreenSelect);
				w3.Open(WindowOpenMethod.OnScreenSelect);
				w1.Close();

				manager.SetLayout(layout);
				Assert.Equal(new[] { true, true, false }, new[] { w1.IsOpen, w2.IsOpen, w3.IsOpen });
				Assert.Same(w1.Parent, ((TabControl)w1.Parent.Parent).SelectedTab);
				Assert.Equal(layout, manager.GetLayout());
			}
		}

		[Fact]
		public void NavigationBarShowsOnlyTheSelectedPane()
		{
			using (Form form = new Form())
			{
				NavigationBar bar = new NavigationBar { Dock = DockStyle.Fill };
				NavigationPane first = new NavigationPane { Text = "first" }, second = new NavigationPane { Text = "second" };
				bar.Controls.Add(first);
				bar.Controls.Add(second);
				form.Controls.Add(bar);
				form.Show();
				int changes = 0;
				bar.SelectedPaneChanged += delegate { changes++; };

				bar.SelectedPane = second;
				Assert.Equal(new[] { false, true }, new[] { first.Visible, second.Visible });
				Assert.Equal("second", bar.Text);
				Assert.Equal(1, changes);
			}
		}
	}
}

using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using DevComponents.AdvTree;
using DevComponents.DotNetBar;
using Xunit;

namespace Lormezo.Tests
{
	public class DotNetBarTests
	{
		[Fact]
		public void AdvTreeSelectionAndCheckFollowTheUser()
		{
			using (Form form = new Form())
			{
				AdvTree tree = new AdvTree();
				Node a = new Node("a"), b = new Node("b") { CheckBoxVisible = true };
				tree.Nodes.AddRange(new[] { a, b });
				form.Controls.Add(tree);
				form.Show();
				var selected = new List<string>();
				var checks = new List<eTreeAction>();
				tree.AfterNodeSelect += (s, e) => selected.Add(e.Action + " " + e.Node.Text);
				tree.AfterCheck += (s, e) => checks.Add(e.Action);

				((TreeView)tree).SelectedNode = ((TreeView)tree).Nodes[1];
				Assert.Same(b, tree.SelectedNode);
				Assert.Equal(new[] { b }, tree.SelectedNodes);
				tree.SelectNode(a, eTreeAction.Mouse);
				Assert.Equal(new[] { "Code b", "Mouse a" }, selected);

				((TreeView)tree).Nodes[1].Checked = true;
				Assert.True(b.Checked);
				b.Checked = false;
				Assert.False(((TreeView)tree).Nodes[1].Checked);
				Assert.Equal("Mouse Code", string.Join(" ", checks));
			}
		}

		[Fact]
		public void AdvTreeHidesFilteredNodesAndLoadsChildrenOnExpand()
		{
			using (Form form = new Form())
			{
				AdvTree tree = new AdvTree();
				Node a = new Node("a"), b = new Node("b"), c = new Node("c");
				Node lazy = new Node("lazy") { ExpandVisibility = eNodeExpandVisibility.Visible };
				tree.Nodes.AddRange(new[] { a, b, c, lazy });
				form.Controls.Add(tree);
				form.Show();
				tree.BeforeExpand += (s, e) =>
				{
					if (!e.Node.HasChildNodes)
						e.Node.Nodes.Add(new Node("child"));
				};

				b.Visible = false;
				Assert.Equal(4, tree.Nodes.Count);
				Assert.Equal(new[] { "a", "c", "lazy" }, ((TreeView)tree).Nodes.Cast<TreeNode>().Select(n => n.Text));
				b.Visible = true;
				Assert.Equal(new[] { "a", "b", "c", "lazy" }, ((TreeView)tree).Nodes.Cast<TreeNode>().Select(n => n.Text));

				Assert.False(lazy.HasChildNodes);
				lazy.Expand();
				Assert.Equal("child", lazy.Nodes[0].Text);
				Assert.Equal(new[] { "child" }, ((TreeView)tree).Nodes[3].Nodes.Cast<TreeNode>().Select(n => n.Text));
			}
		}

		[Fact]
		public void SuperTabControlSelectionFollowsTheUserAndHiddenTabsLeave()
		{
			using (Form form = new Form())
			{
				SuperTabControl tabs = new SuperTabControl();
				var items = new List<SuperTabItem>();
				for (int i = 0; i < 3; i++)
				{
					var panel = new SuperTabControlPanel();
					var item = new SuperTabItem { AttachedControl = panel, Text = "tab" + i };
					panel.TabItem = item;
					tabs.Controls.Add(panel);
					tabs.Tabs.Add(item);
					items.Add(item);
				}
				form.Controls.Add(tabs);
				form.Show();
				BaseItem changedTo = null;
				tabs.SelectedTabChanged += (s, e) => changedTo = e.NewValue;

				((TabControl)tabs).SelectedIndex = 2;
				Assert.Same(items[2], tabs.SelectedTab);
				Assert.Same(items[2], changedTo);
				tabs.SelectedTabIndex = 1;
				Assert.Equal("tab1", ((TabControl)tabs).SelectedTab.Text);

				items[1].Visible = false;
				Assert.Equal(new[] { "tab0", "tab2" }, tabs.TabPages.Cast<TabPage>().Select(p => p.Text));
				items[1].Visible = true;
				Assert.Equal(new[] { "tab0", "tab1", "tab2" }, tabs.TabPages.Cast<TabPage>().Select(p => p.Text));
			}
		}

		[Fact]
		public void OptionGroupButtonsCheckOneAtATime()
		{
			ItemPanel panel = new ItemPanel();
			ButtonItem first = new ButtonItem { OptionGroup = "g", AutoCheckOnClick = true, Checked = true };
			ButtonItem second = new ButtonItem { OptionGroup = "g", AutoCheckOnClick = true };
			panel.Items.AddRange(new BaseItem[] { first, second });
			int clicks = 0;
			second.Click += (s, e) => clicks++;

			Control view = panel.Controls[1];
			view.GetType().GetMethod("OnClick", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(view, new object[] { EventArgs.Empty });
			Assert.True(second.Checked);
			Assert.True(((CheckBox)view).Checked);
			Assert.False(first.Checked);
			Assert.Equal(1, clicks);
		}

		[Fact]
		public void TaskDialogReturnsTheChoiceOfTheUser()
		{
			var command = new Command { Text = "Read only" };
			command.Executed += (s, e) => TaskDialog.Close(eTaskDialogResult.Custom1);
			var remember = new Command { Text = "Remember" };
			Assert.Equal(eTaskDialogResult.Custom1, ShowAndClick(new TaskDialogInfo("t", eTaskDialogIcon.Information, "h", "x", eTaskDialogButton.Cancel, eTaskDialogBackgroundColor.Default, null, new[] { command }, null, null, null), "Read only"));
			Assert.Equal(eTaskDialogResult.No, ShowAndClick(new TaskDialogInfo("t", eTaskDialogIcon.Question, "h", "x", eTaskDialogButton.YesNo, eTaskDialogBackgroundColor.Default, null, null, remember), "Remember", "No"));
			Assert.True(remember.Checked);
		}

		static eTaskDialogResult ShowAndClick(TaskDialogInfo info, params string[] texts)
		{
			var timer = new Timer { Interval = 100 };
			timer.Tick += (s, e) =>
			{
				Form dialog = Application.OpenForms.Cast<Form>().LastOrDefault();
				if (dialog == null || !dialog.Visible)
					return;
				timer.Stop();
				foreach (string text in texts)
				{
					Control c = All(dialog).First(x => x.Text == text);
					if (c is CheckBox box)
						box.Checked = true;
					else
						((Button)c).PerformClick();
				}
			};
			timer.Start();
			try
			{
				return TaskDialog.Show(info);
			}
			finally
			{
				timer.Dispose();
			}
		}

		static IEnumerable<Control> All(Control parent)
		{
			foreach (Control c in parent.Controls)
			{
				yield return c;
				foreach (Control d in All(c))
					yield return d;
			}
		}
	}
}

/*
 * Keeps the outline tree view in step with the domain's term outline, and handles the outline,
 * menu, grid and domain-controller events of the main form. A refresh records which tree paths are
 * expanded and which node is selected, rebuilds the tree from the outline root, then restores
 * expansion and selection. When the tree helpers are called off the UI thread, they queue
 * themselves with BeginInvoke and return. The move buttons change the outline node or the domain
 * controller, then call RefreshOutline and re-check which moves are allowed. Rename, add and
 * delete events from the controller update the index grid, outline, link combo box, open documents
 * and resources, then save the domain and outline.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Resources;
using System.Text.RegularExpressions;
using System.Threading;
using System.Windows.Forms;
using System.Xml.XPath;
using Divelements.SandGrid;
using Divelements.SandGrid.Rendering;
using Divelements.WizardFramework;
using Lormezo.Core;
using Lormezo.Core.Generic;
using Lormezo.Properties;
using Microsoft.Win32;
using TD.Eyefinder;
using TD.SandBar;
using TD.SandDock;
using Lormezo.PluginInterfaces;
using System.ComponentModel.Design;
using lormeZo.Infrastructure;

namespace Lormezo {
	public partial class MainForm : System.Windows.Forms.Form, IPluginHost {

		#region "Refresh methods"	

		/// <summary>
		/// Refreshes the outline tree from the current domain outline.
		/// </summary>
		private void RefreshOutlineTreeView() {

			// If a refresh is already running, this flag asks it to stop; AddNodes checks it
			// before each child. The half-second sleep gives the running refresh time to see the
			// flag before this one starts.
			if (isOutlineTreeViewRefreshing) {
				cancelOutlineTreeViewRefresh = true;
				System.Threading.Thread.Sleep(500);
			}

			isOutlineTreeViewRefreshing = true;

			// The current selection must be recorded before the root node is added with
			// clear=true, because clearing empties the whole tree.
			PrepareTreeView();

			// Expansion is remembered as FullPath strings such as "Domain\Animals\Cats" (the
			// default backslash separator). After the rebuild, any node whose title path matches
			// is expanded again, even though it is a new TreeNode object.
			lock (expanded) {
				expanded = new ArrayList();
				foreach (TreeNode node in outlineTreeView2.Nodes) {
					AddExpandedTreeNode(node, expanded);
				}
			}

			// Create "domain" root node.
			TreeNode outlineRoot = new TreeNode(domainController.Domain.Title);
			// The root's Tag is the outline root, so handlers that read the tag see IsRoot as true
			// for it.
			outlineRoot.Tag = domainController.Outline.Root;
			AddTreeNode(outlineTreeView2.Nodes, outlineRoot, true);
			// DoEvents lets any BeginInvoke calls queued by the helpers run first, so the root
			// exists before children are added to it. Messages are pumped on the UI thread only:
			// Mono's DoEvents on the refresh thread takes the UI thread's window-system events,
			// and the UI thread can then wait for them forever.
			if (!InvokeRequired) Application.DoEvents();

			if (domainController.Outline == null) {
				return;
			}

			// Builds the whole tree below the root, depth first, from the outline's child lists.
			TreeNode oNode = AddNodes(outlineRoot.Nodes, domainController.Outline.Root, oSelected);
			if (!InvokeRequired) Application.DoEvents();

			// A cancelled build resets the flag so the next refresh is not cancelled too. It
			// returns without restoring expansion or selection, leaving that to the refresh that
			// asked for the cancel.
			if (cancelOutlineTreeViewRefresh) {
				cancelOutlineTreeViewRefresh = false;
				return;
			}

			// Restores the expansion and selection that were recorded before the tree was cleared.
			RecreateTreeView();

			isOutlineTreeViewRefreshing = false;
		}

		/// <summary>
		/// Records the selected node's full path and its outline node. If nothing is selected,
		/// selectedPath and oSelected keep their values from an earlier refresh.
		/// </summary>
		private void PrepareTreeView() {
			if (outlineTreeView2.InvokeRequired) {
				EmptyDelegate del = new EmptyDelegate(PrepareTreeView);
				this.BeginInvoke(del, null);
				return;
			}

			if (outlineTreeView2.SelectedNode != null) {
				selectedPath = outlineTreeView2.SelectedNode.FullPath;
				oSelected = outlineTreeView2.SelectedNode.Tag;
			}
		}

		/// <summary>
		/// Re-expands every node whose path was saved and selects the first node whose path matches
		/// the saved selection. If no node matches, it selects the first top-level node. It then
		/// expands the root, focuses the tree and updates the move buttons.
		/// </summary>
		private void RecreateTreeView() {
			if (outlineTreeView2.InvokeRequired) {
				EmptyDelegate del = new EmptyDelegate(RecreateTreeView);
				this.BeginInvoke(del, null);
				return;
			}

			TreeNode oNewSelectedNode = null;
			foreach (TreeNode node in outlineTreeView2.Nodes) {
				CheckExpandedTreeNode(node, expanded);
				if (oNewSelectedNode == null) {
					oNewSelectedNode = FindTreeNodeByFullPath(node, selectedPath);
				}
			}
			if (oNewSelectedNode != null) {
				oNewSelectedNode.EnsureVisible();
				outlineTreeView2.SelectedNode = oNewSelectedNode;
			} else {
				if (outlineTreeView2.Nodes.Count > 0) {
					outlineTreeView2.SelectedNode = outlineTreeView2.Nodes[0];
				}
			}
			outlineTreeView2.Nodes[0].Expand();

			outlineTreeView2.Focus();

			UpdateOutlineButtons();
		}

		/// <summary>
		/// With clear set, this empties the whole tree view, not only the given collection. That is
		/// why only the root node is added with clear=true.
		/// </summary>
		private void AddTreeNode(TreeNodeCollection nodes, TreeNode node, bool clear) {
			if (outlineTreeView2.InvokeRequired) {
				AddTreeNodeDelegate del = new AddTreeNodeDelegate(AddTreeNode);
				this.BeginInvoke(del, new object[] { nodes, node, clear });
				return;
			}

			if (clear) {
				outlineTreeView2.Nodes.Clear();
			}

			if (node != null && nodes != null) {
				nodes.Add(node);
				// FullPath is read only after Add. Before the node is in the tree, its path would
				// not include its parents, so it could never match a saved path.
				if (expanded.Contains(node.FullPath)) {
					node.Expand();
				}
			}
		}

		/// <summary>
		/// Creates one tree node per outline child and tags it with that child. The node is added
		/// before recursing, so grandchildren go into its Nodes. Returns the tree node whose tag is
		/// oSelected, with a match deeper in the tree replacing an earlier one. Returns null at
		/// once when the refresh is cancelled.
		/// </summary>
		private TreeNode AddNodes(TreeNodeCollection nodes, INode<TermEntry> parent, object oSelected) {
			TreeNode oResult = null;
			foreach (INode<TermEntry> oChild in parent.DirectChildren.Nodes) {
				if (cancelOutlineTreeViewRefresh) {
					return null;
				}

				TreeNode oNode = new TreeNode(oChild.Data.Title);
				oNode.Tag = oChild;

				// MarkColor is a color name. The color is applied only when the lookup gives an
				// opaque one: an unknown name (a new term's "0") gives a transparent color, which
				// Mono draws invisibly. Any exception is ignored, so a bad name leaves the
				// default text color.
				string markColor = oChild.Data.MarkColor;
				if (markColor != null) {
					try {
						Color color = Color.FromName(markColor);
						if (color.A != 0) {
							oNode.ForeColor = color;
						}
					}
					catch (Exception) {
					}
				}

				AddTreeNode(nodes, oNode, false);
				// Pumping messages after each node keeps the window responsive during a long build
				// and lets queued adds run in order.
				if (!InvokeRequired) Application.DoEvents();

				if (oChild == oSelected) {
					oResult = oNode;
				}
				TreeNode oChildResult = AddNodes(oNode.Nodes, oChild, oSelected);
				if (oChildResult != null) {
					oResult = oChildResult;
				}
			}
			return oResult;
		}

		/// <summary>
		/// Walks the tree depth first and adds the FullPath of each expanded node to the list. An
		/// exception while reading IsExpanded is ignored, and that node's children are still
		/// visited.
		/// </summary>
		private void AddExpandedTreeNode(TreeNode node, ArrayList list) {
			if (outlineTreeView2.InvokeRequired) {
				AddExpandedTreeNodeDelegate del = new AddExpandedTreeNodeDelegate(AddExpandedTreeNode);
				this.BeginInvoke(del, new object[] { node, list });
				return;
			}

			try {
				if (node.IsExpanded) {
					list.Add(node.FullPath);
				}
			}
			catch (Exception) {
			}

			if (node.Nodes == null || node.Nodes.Count == 0) {
				return;
			}

			foreach (TreeNode childNode in node.Nodes) {
				AddExpandedTreeNode(childNode, list);
			}
		}

		/// <summary>
		/// Expands each node whose path is in the list and removes that entry, so later nodes
		/// compare against fewer paths. The break after Remove is required, because continuing a
		/// foreach over an ArrayList after changing it throws. Any exception ends the walk of that
		/// subtree silently.
		/// </summary>
		private void CheckExpandedTreeNode(TreeNode node, ArrayList list) {
			try {
				foreach (string s in list) {
					if (node.FullPath == s) {
						node.Expand();
						list.Remove(s);
						break;
					}
				}

				if (node.Nodes == null || node.Nodes.Count == 0) {
					return;
				}

				foreach (TreeNode childNode in node.Nodes) {
					CheckExpandedTreeNode(childNode, list);
				}
			}
			catch (Exception) {
			}
		}

		/// <summary>
		/// Depth-first search that returns the first node whose FullPath equals the given path
		/// exactly. Returns null when the path is null, nothing matches, or an exception occurs.
		/// </summary>
		private TreeNode FindTreeNodeByFullPath(TreeNode node, string fullPath) {
			if (fullPath == null)
				return null;

			try {
				if (node.FullPath == fullPath) {
					fullPath = null;
					return node;
				}

				if (node.Nodes == null || node.Nodes.Count == 0) {
					return null;
				}

				foreach (TreeNode childNode in node.Nodes) {
					TreeNode retNode = FindTreeNodeByFullPath(childNode, fullPath);
					if (retNode != null) {
						return retNode;
					}
				}
			}
			catch (Exception) {
			}
			return null;
		}

		#endregion RefreshMethods

		#region "Buttons and menu items enabled/not enabled as necessary"

		/// <summary>
		/// Each move button is enabled only when the outline node allows that move and the domain
		/// is not read-only. With no selection, or a tag that is not an outline node, the buttons
		/// keep their current state.
		/// </summary>
		protected void UpdateOutlineButtons() {
			if (outlineTreeView2.SelectedNode != null) {
				INode<TermEntry> oNode = outlineTreeView2.SelectedNode.Tag as INode<TermEntry>;
				if (oNode == null)
					return; // abort

				// If domain cannot be relocated, disable all outline editing:
				upButtonItem.Enabled = (oNode.CanMoveToPrevious && !domainReadOnly);
				downButtonItem.Enabled = (oNode.CanMoveToNext && !domainReadOnly);
				rightButtonItem.Enabled = (oNode.CanMoveToChild && !domainReadOnly);
				leftButtonItem.Enabled = (oNode.CanMoveToParent && !domainReadOnly);
			}
		}
		#endregion "UpdateUI methods"

		#region "Event handlers"

		#region "Outline tree view event handlers"

		/// <summary>
		/// Moves the selected term before its previous sibling in the outline, then rebuilds the
		/// tree. Exceptions, including those from having no selection, are swallowed. An early
		/// return on a non-outline tag skips the final button update.
		/// </summary>
		private void upButton_Click(object sender, EventArgs e) {
			try {
				INode<TermEntry> oNode = outlineTreeView2.SelectedNode.Tag as INode<TermEntry>;
				if (oNode == null)
					return; // abort

				oNode.MoveToPrevious();
				RefreshOutline();
			}
			catch (Exception) {
			}
			UpdateOutlineButtons();
		}

		/// <summary>
		/// Same as upButton_Click, but the term moves after its next sibling.
		/// </summary>
		private void downButton_Click(object sender, EventArgs e) {
			try {
				INode<TermEntry> oNode = outlineTreeView2.SelectedNode.Tag as INode<TermEntry>;
				if (oNode == null)
					return; // abort

				oNode.MoveToNext();
				RefreshOutline();
			}
			catch (Exception) {
			}
			UpdateOutlineButtons();
		}

		/// <summary>
		/// Promotes the selected term to be a sibling of its parent. The controller gets the term
		/// id, the old parent id, and the new parent id, which is null when the grandparent is the
		/// outline root. The tree node is moved under its grandparent tree node by hand and
		/// selected, so it is the current selection when RefreshOutline runs.
		/// </summary>
		private void leftButton_Click(object sender, EventArgs e) {
			try {
				TreeNode currentNode = outlineTreeView2.SelectedNode;
				INode<TermEntry> oNode = currentNode.Tag as INode<TermEntry>;
				if (oNode == null)
					return; // abort

				if (oNode.CanMoveToParent) {
					TermEntry oTerm = oNode.Data;
					TermEntry oParentTerm = oNode.Parent.Data;
					INode<TermEntry> oNewParentNode;
					if (oNode.Parent.Parent.IsRoot) {
						domainController.MoveTermToParent(oTerm.Id, oParentTerm.Id, null);
					}
					else {
						oNewParentNode = oNode.Parent.Parent;
						domainController.MoveTermToParent(oTerm.Id, oParentTerm.Id, oNewParentNode.Data.Id);
					}

					TreeNode parentNode = currentNode.Parent.Parent;
					currentNode.Remove();
					parentNode.Nodes.Add(currentNode);
					outlineTreeView2.SelectedNode = currentNode;
					RefreshOutline();
				}
			}
			catch (Exception) {
			}
			UpdateOutlineButtons();
		}

		/// <summary>
		/// Demotes the selected term to be the last child of its previous sibling. For example,
		/// with top-level siblings A and B, moving B right makes it A's child. The old parent id is
		/// null at top level. The previous tree node is expanded so the moved node stays visible.
		/// </summary>
		private void rightButton_Click(object sender, EventArgs e) {
			try {
				TreeNode currentNode = outlineTreeView2.SelectedNode;
				INode<TermEntry> oNode = currentNode.Tag as INode<TermEntry>;
				if (oNode == null)
					return; // abort

				if (oNode.CanMoveToChild) {
					TermEntry oTerm = oNode.Data;
					TermEntry oNewParentTerm = oNode.Previous.Data;
					TermEntry oParentTerm;
					if (oNode.Parent.IsRoot) {
						domainController.MoveTermToChild(oTerm.Id, null, oNewParentTerm.Id);
					}
					else {
						oParentTerm = oNode.Parent.Data;
						domainController.MoveTermToChild(oTerm.Id, oParentTerm.Id, oNewParentTerm.Id);
					}

					TreeNode prevNode = currentNode.PrevNode;
					currentNode.Remove();
					prevNode.Nodes.Add(currentNode);
					prevNode.Expand();
					outlineTreeView2.SelectedNode = currentNode;
					RefreshOutline();
				}
			}
			catch (Exception) {
			}

			UpdateOutlineButtons();
		}

		/// <summary>
		/// The selection is acted on only when it matches outlineTreeSelectedNode. A preceding key
		/// press makes the keyboard-driven selection that node. Any other mismatched selection is
		/// ignored.
		/// </summary>
		private void outlineTreeView2_AfterSelect(object sender, TreeViewEventArgs e) {
			INode<TermEntry> oNode = e.Node.Tag as INode<TermEntry>;

			if (keyDownOutlineSelectionChange) {
				outlineTreeSelectedNode = e.Node;
				keyDownOutlineSelectionChange = false;
			}

			// NOTE: This is a huge workaround to solve a bug in Microsoft's tree view :(
			if (e.Node != outlineTreeSelectedNode)
				return;
			// Selecting the root node shows the domain page. If a tab is open, its browser is
			// reused, but pending edits must be cancelled first, and the handler stops if
			// CancelChanges returns false. With no open tab, a new browser in a new tabbed
			// document is created.
			if (e.Node == outlineTreeView2.Nodes[0]) { // Root "domain" node
				DockControl sdTabbedDocument = sandDockManager.ActiveTabbedDocument;
				TermBrowser tb = null;
				if (sdTabbedDocument != null && sdTabbedDocument.Controls.Count > 0) {
					tb = GetCurrentBrowser();
					if (tb.EditMode) {
						bool retVal = tb.CancelChanges();
						if (!retVal) {
							return;
						}
					}
				}
				else {
					tb = CreateTermBrowser();
					SetSandBarRenderer(tb);

					sdTabbedDocument = new TabbedDocument(sandDockManager, tb, domainController.Domain.Title);
					sdTabbedDocument.Open(WindowOpenMethod.OnScreenActivate);

				}
				sdTabbedDocument.BackColor = SystemColors.Control;
				tb.NavigateDomain(true);
			}
			else {
				// Any other node opens its term and expands the node if it has children.
				OpenTerm(oNode.Data.Id);

				if (e.Node.Nodes != null && e.Node.Nodes.Count > 0) {
					e.Node.Expand();
				}
			}

			UpdateOutlineButtons();
		}

		/// <summary>
		/// After editing a branch name in the outline, 
		/// if there are no errors, change the active article 
		/// and rename selected branch.
		/// If new name is empty, keep edit mode active for that branch.
		/// </summary>
		private void outlineTreeView2_AfterLabelEdit(object sender, System.Windows.Forms.NodeLabelEditEventArgs e) {
			// A null label means the edit ended with no new text, so there is nothing to rename.
			if (e.Label == null) {
				return;
			}

			INode<TermEntry> oNode = e.Node.Tag as INode<TermEntry>;

			/* if text to change is the current one */
			if (!oNode.IsRoot) {
				string id = oNode.Data.Id;

				// If is an open document it must be close or changed to atricle mode
				foreach (DockControl docControl in sandDockManager.Documents) {
					TermBrowser oldTb = (TermBrowser)docControl.Controls[0];
					if (oldTb.CurrentArticle != null && oldTb.CurrentArticle.Id == id && oldTb.EditMode) {
						System.Windows.Forms.MessageBox.Show(string.Format(resources.MainFormStrings.RenameEditMode, oldTb.CurrentArticle.Title), renameMenuButtonItem.Text,
							System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Exclamation);
						e.CancelEdit = true;
						docControl.Open(WindowOpenMethod.OnScreenActivate);
						return;
					}
				}
			}
			// A rename of the root changes the domain title. A term rename needs a title the
			// controller accepts as legal. On a rejected title or an empty label, the edit is
			// cancelled and reopened on the same node.
			if (e.Label.Length > 0) {
				if (oNode.IsRoot) {
					domainController.UpdateDomain(e.Label);
					Application.DoEvents();
				}
				else {
					string nodeId = oNode.Data.Id;
					if (domainController.IsLegalTermTitle(e.Label)) {
						// end edit mode
						e.Node.EndEdit(false);
						domainController.RenameTerm(nodeId, e.Label);
					}
					else {
						e.CancelEdit = true;
						System.Windows.Forms.MessageBox.Show(resources.MainFormStrings.existingTerm, resources.MainFormStrings.editTermName,
							System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Exclamation);
						e.Node.BeginEdit();
						return;
					}
				}
			}
			else {
				e.CancelEdit = true;
				e.Node.BeginEdit();
			}
			// Only a successful rename gets here. Label editing is switched off and the edit and
			// delete term items are enabled again.
			outlineTreeView2.LabelEdit = false;
			this.editTermMenuItem.Enabled = true;
			this.deleteTermMenuItem.Enabled = true;
		}




		/// <summary>
		/// Key pressed in outline tree view.
		/// Updates outline item buttons and context menu items, and selection
		/// </summary>
		private void outlineTreeView2_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e) {
			// Setting the flag makes the next AfterSelect accept the node selected by this key
			// press. F5 rebuilds the outline.
			keyDownOutlineSelectionChange = true;
			UpdateOutlineButtons();
			if (e.KeyCode == Keys.F5) {
				RefreshOutline();
			}
		}

		/// <summary>
		/// Drag starts only while the current browser is in edit mode. The data is an HTML anchor
		/// pointing to the term, or for the root to the domain, with the title as link text,
		/// offered as a copy.
		/// </summary>
		private void outlineTreeView2_ItemDrag(object sender, System.Windows.Forms.ItemDragEventArgs e) {
			// Configures drag  	
			if (GetCurrentBrowser() != null && GetCurrentBrowser().EditMode) {
				INode<TermEntry> oNode = ((TreeNode)e.Item).Tag as INode<TermEntry>;

				DataObject oData = null;
				if (!oNode.IsRoot) {
					oData = new DataObject(DataFormats.Html,
						String.Format("<a href=\"{0}\">{1}</a>", Constants.TERM_PROTOCOL + oNode.Data.Id, oNode.Data.Title));
				}
				else {
					oData = new DataObject(DataFormats.Html,
						String.Format("<a href=\"{0}\">{1}</a>", Constants.DOMAIN_PROTOCOL + domainController.Domain.Id, domainController.Domain.Title));
				}

				// Drags and Drops:
				outlineTreeView2.DoDragDrop(oData, DragDropEffects.Copy);
			}
		}
		#endregion "Outline treeview event handlers"

		#region "File/project related Event handlers"

		/// <summary>
		/// Prompt user for destination directory and copy the current domain there
		/// and close this one.
		/// </summary>
		/// <param name="sender">Object.</param>
		/// <param name="e">Event args.</param>
		private void saveDomainAsMenuButtonItem_Activate(object sender, System.EventArgs e) {
			// The old base path is read before the domain is closed. If CloseDomain refuses,
			// nothing is copied. Otherwise, the directory is copied to the chosen folder and the
			// index.lex there is opened.
			folderBrowserDialog.SelectedPath = domainController.BaseDirectory;
			DialogResult retVal = folderBrowserDialog.ShowDialog();
			if (retVal == DialogResult.OK) {
				string basePath = folderBrowserDialog.SelectedPath;
				string oldBasePath = domainController.BaseDirectory;
				if (domainController != null) {
					bool canClose = CloseDomain();
					if (!canClose) {
						return;
					}
				}
				Lormezo.Utilities.FileSystem.CopyDirectory(oldBasePath, basePath);
				this.InitDomain(System.IO.Path.Combine(basePath, "index.lex"));
			}
		}
		#endregion "File menu"

		#region "Edit menu"

		/// <summary>
		/// Sorts the children of the selected outline node by Title with a bubble sort. Each pass
		/// moves a term after its next sibling in the outline when it is out of order, and passes
		/// repeat until one makes no swap. Example: C, A, B becomes A, C, B, then A, B, C, and a
		/// third pass confirms it. The tree view is then rebuilt from the outline.
		/// string.CompareTo is culture-sensitive.
		/// </summary>
		private void sortmenuButtonItem_Activate(object sender, System.EventArgs e) {
			if (outlineTreeSelectedNode != null) {
				bool changes = true;
				while (changes) {
					changes = false;
					// Only the outline nodes in the tags are moved during a pass, not the tree
					// nodes, so this foreach stays valid. The order compared is read from each
					// outline node's Next link.
					foreach (TreeNode node in outlineTreeSelectedNode.Nodes) {
						INode<TermEntry> first = node.Tag as INode<TermEntry>;
						if (first.Next != null) {
							INode<TermEntry> second = first.Next;
							TermEntry firstTerm = first.Data;
							TermEntry secondTerm = second.Data;
							if (firstTerm.Title.CompareTo(secondTerm.Title) > 0) {
								first.MoveToNext();
								changes = true;
							}
						}
					}
				}
				RefreshOutline();
			}
		}
		#endregion "Edit menu"

		#region "View menu"

		private void navigationBar_SelectedPaneChanged(object sender, System.EventArgs e) {
			// Check the active outline and set focus accordingly
			if (navigationBar.SelectedPane == indexNavigationPane) {
				indexSandGrid.Focus();
			}
			else if (navigationBar.SelectedPane == outlineNavigationPane) {
				outlineTreeView2.Focus();
			}
		}

		private void expandAllButtonItem_Activate(object sender, System.EventArgs e) {
			// The selected node is scrolled back into view after the tree changes size.
			outlineTreeView2.ExpandAll();
			if (outlineTreeView2.SelectedNode != null) {
				outlineTreeView2.SelectedNode.EnsureVisible();
			}
		}

		private void collapseAllButtonItem_Activate(object sender, System.EventArgs e) {
			outlineTreeView2.CollapseAll();
			if (outlineTreeView2.SelectedNode != null) {
				outlineTreeView2.SelectedNode.EnsureVisible();
			}
		}

		private void filterTextBox_TextChanged(object sender, EventArgs e) {
			// The clear button is enabled only when there is filter text. FilterTermsList then
			// reloads the index list and tints the box while a filter is active.
			deleteFilterToolStripButton.Enabled = (filterTextBox.Text.Length > 0);
			this.FilterTermsList();
		}

		private void FilterTermsList() {
			RefreshTermsList();

			// If filter is empty, must not paint background:
			if (filterTextBox.Text == string.Empty) {
				filterTextBox.BackColor = System.Drawing.SystemColors.Window;
				return;
			}


			filterTextBox.BackColor = Color.MistyRose;
		}

		private void deleteFilterButton_Click(object sender, EventArgs e) {
			// Setting Text raises TextChanged, which reloads the unfiltered list.
			filterTextBox.Text = string.Empty;
			filterTextBox.BackColor = System.Drawing.SystemColors.Window;
		}
		#endregion "View menu"

		#region "Buttonbar/smaller-button-sized-buttons' events"

		/// <summary>
		/// A hover highlight that MouseLeave undoes by copying the parent's back color.
		/// </summary>
		private void applyFilterbutton_MouseEnter(object sender, EventArgs e) {
			((Button)sender).BackColor = System.Drawing.SystemColors.Highlight;
		}

		private void applyFilterbutton_MouseLeave(object sender, EventArgs e) {
			((Button)sender).BackColor = ((Button)sender).Parent.BackColor;
		}
		#endregion "Buttonbar and smaller-buttonsized-buttons' events"

		#region "Help menu"

		private void orderMenuButtonItem_Activate(object sender, System.EventArgs e) {
			// Opens the ordering web page, passing the current UI culture name, such as "en-US",
			// as the locale.
			Lormezo.Utilities.ShellServices.OpenFile("http://www.order-site.example/order.aspx?locale=" + System.Threading.Thread.CurrentThread.CurrentUICulture.ToString());
		}
		#endregion "Help menu"

		/// <summary>
		/// Switches between showing and hiding edit tools to match the newly active document's
		/// browser, then refreshes the menus and navigation.
		/// </summary>
		private void sandDockManager_ActiveTabbedDocumentChanged(object sender, EventArgs e) {
			if (sandDockManager.ActiveTabbedDocument != null) {
				TermBrowser oNav = GetCurrentBrowser();

				if (oNav != null) {
					if (oNav.EditMode) {
						ShowEditTools();
					}
					else {
						HideEditTools();
					}
				}

				UpdateFileMenu();
				UpdateMenuItems(oNav.HtmlEditor);
				UpdateNavigationButtons();
				UpdateEditorItems();

				// The index row of the displayed term is selected while the SelectionChanged
				// handler is detached, so selecting it does not run
				// indexSandGrid_SelectionChanged.
				if (oNav != null && oNav.CurrentArticle != null && oNav.CurrentArticle.Type == ArticleType.Term) {
					indexSandGrid.SelectionChanged -= new SelectionChangedEventHandler(this.indexSandGrid_SelectionChanged);
					foreach (TermGridRow oRow in indexSandGrid.Rows) {
						if (oRow.TermEntry.Id == oNav.CurrentArticle.Id) {
							oRow.Selected = true;
							break;
						}
					}
					indexSandGrid.SelectionChanged += new SelectionChangedEventHandler(this.indexSandGrid_SelectionChanged);
				}
			}
		}

		private void sandDockManager_DockControlClosing(object sender, DockControlClosingEventArgs e) {
			// The document stays open when CancelChanges returns false. Otherwise the header text
			// is cleared as it closes.
			bool cancel = GetCurrentBrowser().CancelChanges();
			if (cancel)
				headerControl.Text = string.Empty;

			e.Cancel = !cancel;
		}
		#endregion "Event handlers"

		#region "Attachment browser event handlers"

		private void attachmentsSandGrid_DoubleClick(object sender, System.EventArgs e) {
			// Opens the attachment with its shell handler only when exactly one row is selected
			// and the file exists.
			if (attachmentsSandGrid.SelectedElementCount == 1) {
				AttachmentGridRow oRow = (AttachmentGridRow)attachmentsSandGrid.SelectedElements[0];
				if (File.Exists(oRow.Filename)) {
					Lormezo.Utilities.ShellServices.OpenFile(oRow.Filename);
				}
			}
		}


		#endregion

		#region Interface IPluginHost implementation
		/// <summary>
		/// Gets active document URL.
		/// </summary>
		public string ActiveDocumentUrl {
			get {
				TermBrowser tb = GetCurrentBrowser();
				if (tb != null && tb.Uri != null) {
					// One trailing slash is trimmed, so "x/" becomes "x". The property returns
					// null when there is no browser or no Uri.
					string url = tb.Uri.ToString();
					if (url.EndsWith("/"))
						url = url.Substring(0, url.Length - 1);
					return url;
				}
				return null;
			}
		}
		#endregion

		private void attachmentsSandGrid_KeyUp(object sender, System.Windows.Forms.KeyEventArgs e) {
			if (e.KeyCode == Keys.F5) {
				RefreshAttachments();
			}
		}

		private void wikiLangDropDownMenuItem_Activate(object sender, System.EventArgs e) {
			wikiLangDropDownMenuItem.Show();
		}

		/// <summary>
		/// For a term, the index row is renamed in place, which keeps the entries in their current
		/// order. The outline nodes and the link combo box are then updated; the combo box removes
		/// the string in args.Tag and adds the new title. For the domain, the title bar, the root
		/// node and every domain browser tab are updated. Resources are refreshed and the domain
		/// and outline saved in both cases.
		/// </summary>
		private void domainController_ArticleRenamed(object sender, ArticleEventArgs args) {
			if (args.Article.Type == ArticleType.Term) {
				// Rename index entry (do not add or remove or it may reorder all entries)
				foreach (TermGridRow oRow in indexSandGrid.Rows) {
					if (oRow.TermEntry.Id == args.Article.Id) {
						if (oRow.TermEntry.Title != args.Article.Title) {
							oRow.TermEntry.Title = args.Article.Title;
							indexSandGrid.SelectElement(oRow);
							oRow.Refresh();
						}
						break;
					}
				}

				// Rename term links
				foreach (TreeNode node in outlineTreeView2.Nodes) {
					FindOutlineNodeToRename(node, args.Article.Id, args.Article.Title);
				}

				termLinkComboBox.Items.Remove((string)(args.Tag.ToString()));
				termLinkComboBox.Items.Add(args.Article.Title);

				UpdateCurrentTermTitle(args.Article.Title);
			}
			else {
				updateTitleBar();
				this.outlineTreeView2.Nodes[0].Text = args.Article.Title;
				// Update domain browsers
				foreach (DockControl window in sandDockManager.Documents) {
					TermBrowser tb = (TermBrowser)window.Controls[0];
					if (tb.Protocol == BrowserProtocol.Domain) {
						window.Text = Lormezo.Utilities.Helper.ShortenString(args.Article.Title);
						window.Tag = args.Article.Title;
						tb.NavigateDomain(false);
					}
				}
			}

			// Update resources
			this.RefreshAttachmentsForArticle(args.Article);
			this.RefreshImagesForArticle(args.Article);

			this.SaveDomain();
			this.SaveOutline();
		}


		private void domainController_ArticleChanged(object sender, ArticleEventArgs args) {
		}

		/// <summary>
		/// Ranks mark colors from Red (6) down to Purple (1). Any other named color gives 0, and an
		/// empty color or the default text color gives -1 for no mark. Example: Color.Gold gives 4.
		/// </summary>
		private int GetMarkPriorityForColor(Color color) {
			if (color.IsEmpty || color == SystemColors.ControlText)
				return -1; // NO MARK

			switch (color.Name) {
				case "Red":
					return 6;
				case "Blue":
					return 5;
				case "Gold":
					return 4;
				case "Green":
					return 3;
				case "Orange":
					return 2;
				case "Purple":
					return 1;
				default:
					return 0;
			}
		}

		/// <summary>
		/// Adds an index row and a combo box entry for the new term, rebuilds the outline and opens
		/// the term. The term is opened as a rename when the current browser is editing. Here
		/// args.Tag holds a bool, and when it is true the editors are switched on.
		/// </summary>
		private void domainController_TermAdded(object sender, ArticleEventArgs args) {
			TermGridRow oRow = new TermGridRow(domainController.GetTermEntryForId(args.Article.Id));
			this.indexSandGrid.Rows.Add(oRow);
			RefreshOutline(false);
			termLinkComboBox.Items.Add(args.Article.Title);
			bool isRename = false;
			if (GetCurrentBrowser() != null && GetCurrentBrowser().EditMode) {
				isRename = true;
			}
			OpenTerm(args.Article.Id, isRename);

			// Are we in rename mode?
			if ((bool)args.Tag) {
				// Enable the text editors:
				SetEditMode(true);
			}
			SaveDomain();
			SaveOutline();
			RefocusBrowser();
		}

		/// <summary>
		/// Removes the term's index row, closes open documents whose Tag equals its title, removes
		/// its combo box entry and deletes its attachments and images. It then rebuilds the outline
		/// and saves. A null article does nothing.
		/// </summary>
		private void domainController_TermDeleted(object sender, ArticleEventArgs args) {
			if (args.Article != null) {
				foreach (TermGridRow oRow in indexSandGrid.Rows) {
					if (oRow.TermEntry.Id == args.Article.Id) {
						indexSandGrid.Rows.Remove(oRow);
						break;
					}
				}

				foreach (DockControl window in sandDockManager.Documents) {
					if (window != null && window.Tag != null && window.Tag.ToString() == args.Article.Title) {
						window.Close();
					}
				}
				termLinkComboBox.Items.Remove(args.Article.Title);
				this.DeleteAttachmentsForArticle(args.Article);
				this.DeleteImagesForArticle(args.Article);

				RefreshOutline();
				SaveDomain();
				SaveOutline();
			}
		}


		private void openAttachmentTermMenuButtonItem_Activate(object sender, System.EventArgs e) {

		}

		private void refreshAttachmentsMenuButtonItem_Activate(object sender, System.EventArgs e) {
			this.RefreshAttachments();
		}

		private void openAttachmentWithMenuButtonItem_Activate(object sender, System.EventArgs e) {
			// Offers the open-with choice for the single selected attachment, if its file exists.
			if (attachmentsSandGrid.SelectedElementCount == 1) {

				AttachmentGridRow oRow = (AttachmentGridRow)attachmentsSandGrid.SelectedElements[0];
				if (File.Exists(oRow.Filename)) {
					Lormezo.Utilities.ShellServices.OpenFileAs(oRow.Filename);
				}
			}
		}

		private void filePropertiesMenuButtonItem_Activate(object sender, System.EventArgs e) {
			if (attachmentsSandGrid.SelectedElementCount == 1) {
				AttachmentGridRow oRow = (AttachmentGridRow)attachmentsSandGrid.SelectedElements[0];
				if (File.Exists(oRow.Filename)) {
					Lormezo.Utilities.ShellServices.ShowFileProperties(oRow.Filename);
				}
			}
		}

		private void attViewMenuButtonItem_BeforePopup(object sender, TD.SandBar.MenuPopupEventArgs e) {
			// Syncs the check mark with the grid's grouping state before the menu appears.
			attGroupMenuButtonItem.Checked = this.attachmentsSandGrid.Group;
		}

		/// <summary>
		/// Toggles grouping. When grouping is switched on with no sort column, the term column
		/// becomes the sort column.
		/// </summary>
		private void attGroupMenuButtonItem_Activate(object sender, System.EventArgs e) {
			attGroupMenuButtonItem.Checked = !attGroupMenuButtonItem.Checked;
			this.attachmentsSandGrid.Group = attGroupMenuButtonItem.Checked;
			if (attachmentsSandGrid.Group && attachmentsSandGrid.SortColumn == null) {
				attachmentsSandGrid.SortColumn = attTermGridColumn;
			}
		}



		private void openImageAsMenuButtonItem_Activate(object sender, System.EventArgs e) {
			// open with
			if (imagesSandGrid.SelectedElementCount == 1) {
				ImageGridRow oRow = (ImageGridRow)imagesSandGrid.SelectedElements[0];
				if (File.Exists(oRow.Filename)) {
					Lormezo.Utilities.ShellServices.OpenFileAs(oRow.Filename);
				}
			}
		}

		private void openImageTermMenuButtonItem_Activate(object sender, System.EventArgs e) {
		}

		private void imagesViewMenuButtonItem_BeforePopup(object sender, TD.SandBar.MenuPopupEventArgs e) {
			imagesGroupMenuButtonItem.Checked = this.imagesSandGrid.Group;
		}

		/// <summary>
		/// Same as attGroupMenuButtonItem_Activate for images, defaulting the sort column to the
		/// article column.
		/// </summary>
		private void imagesGroupMenuButtonItem_Activate(object sender, System.EventArgs e) {
			imagesGroupMenuButtonItem.Checked = !imagesGroupMenuButtonItem.Checked;
			this.imagesSandGrid.Group = imagesGroupMenuButtonItem.Checked;
			if (imagesSandGrid.Group && imagesSandGrid.SortColumn == null) {
				imagesSandGrid.SortColumn = imagesArticleGridColumn;
			}
		}

		private void imagesRefreshMenuButtonItem_Activate(object sender, System.EventArgs e) {
			this.RefreshImages();
		}

		private void imagePropertiesMenuButtonItem_Activate(object sender, System.EventArgs e) {
			// Shows the shell properties of the single selected image, if its file exists.
			if (imagesSandGrid.SelectedElementCount == 1) {
				ImageGridRow oRow = (ImageGridRow)imagesSandGrid.SelectedElements[0];
				if (File.Exists(oRow.Filename)) {
					Lormezo.Utilities.ShellServices.ShowFileProperties(oRow.Filename);
				}
			}
		}

		private void urlComboBoxItem_Activate(object sender, System.EventArgs e) {

		}
	}
}

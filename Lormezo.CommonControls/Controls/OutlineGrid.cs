/*
 * Shows a project's article outline as a tree and keeps it in step with an IProjectController.
 * Assigning ProjectController resets the tree and subscribes to the controller's article and
 * outline events. The first Refresh then builds one tree node per outline data node, starting from
 * Outline.Root. Later controller events either patch nodes in place (rename, colour) or rebuild
 * through RefreshOutline, which saves and restores expanded and selected paths made of article ids
 * joined by PathSeparator. User actions either call the controller directly (moves, sorts, drops)
 * or raise the ArticleEventHandler events so the host can edit, add, delete, copy or set the home
 * article. Each tree node carries its article id in Name and DataKey and its outline data node in
 * Tag, and most lookups here depend on both.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using DevComponents.AdvTree;
using Lormezo.CommonControls.resources;
using Lormezo.Core;
using lormeZo.Infrastructure;
using lormeZo.Service.Contracts.Data;
using DevComponents.DotNetBar;
using Lormezo.Core.Generic;
using log4net;
using DevComponents.Editors;

namespace Lormezo.CommonControls.Controls
{
	public partial class OutlineGrid : UserControl, Interfaces.IOutlineControl
	{
		#region Members

		private const bool LazyLoading = false;

		private static readonly ILog log = LogManager.GetLogger(typeof (OutlineGrid));
		/// <summary>
		/// Host-facing events. Each is raised only when it has a subscriber, and carries the
		/// selected article's id and title, a parent id and index, or the full article.
		/// </summary>
		public event ArticleEventHandler SelectionChanged;
		public event ArticleEventHandler InsertArticleLink;
		public event ArticleEventHandler EditArticle;
		public event ArticleEventHandler AddArticle;
		public event ArticleEventHandler DeleteArticle;
		public event ArticleEventHandler CopyArticle;
		public event ArticleEventHandler SetHomeArticle;
		/// <summary>
		/// Raised only from the Enter key handler, right after SelectionChanged; a mouse
		/// double-click raises EditArticle instead.
		/// </summary>
		public event EventHandler DoubleClickOrEnter;
		/// <summary>
		/// Raised first in every UpdateOutlineButtons call, so the host can re-read CanMoveUp,
		/// CanMoveDown, CanMoveLeft and CanMoveRight for its own buttons.
		/// </summary>
		public event EventHandler OnUpdateButtons;

		/// <summary>
		/// True while RefreshOutline is clearing and repopulating the tree; a second RefreshOutline
		/// arriving in that time is dropped with a warning rather than queued.
		/// </summary>
		private bool isRefreshing;
		private bool isWaitingForRefresh;
		/// <summary>
		/// Static, so it is shared by every OutlineGrid instance and serialises their refreshes
		/// together, not just one control's.
		/// </summary>
		private static object refreshLock = new object();
		protected IProjectController projectController;
		/// <summary>
		/// Lets the parameterless Refresh build the tree only once per controller; Reset,
		/// UnsubscribeControllerEvents and Refresh(true) clear it to allow another build.
		/// </summary>
		protected bool firstTimeRefreshDone;

		#endregion

		public OutlineGrid()
		{
			// InitializeComponent adds the designer's sample nodes (node2 to node5); clearing them
			// right after leaves the tree empty until a controller is assigned and refreshed. The
			// bold home-article font is derived from the tree font once here and shared by every
			// home node.
			InitializeComponent();
			homeArticleFont = new Font(this.outlineTree.Font, FontStyle.Bold);
			this.outlineTree.Nodes.Clear();
			// With no controller and no selection, SelectedArticleNode is null, so the CanMove
			// checks short-circuit before touching projectController and both move items start
			// disabled.
			UpdateOutlineButtons();
		}

		public virtual void Reset()
		{
			// Unsubscribing has to come before projectController is nulled, because
			// UnsubscribeControllerEvents removes its handlers through that field.
			UnsubscribeControllerEvents();
			projectController = null;
			firstTimeRefreshDone = false;
			// Re-enables the tree in case StartWaiting disabled it during a load that never
			// reported completion.
			outlineTree.Enabled = true;
			this.outlineTree.Nodes.Clear();
		}

		[Browsable(false), ReadOnly(true)]
		public IProjectController ProjectController
		{
			get { return projectController; }
			set
			{
				if (projectController != value)
				{
					// Reset detaches the old controller's events and empties the tree before the
					// new value is stored, so no handler stays attached to two controllers.
					// Assigning the same instance again does nothing.
					Reset();
					projectController = value;
					if (projectController != null)
					{
						if (projectController.IsReadOnly)
						{
							// A read-only controller removes the whole context menu; otherwise the
							// designer's menu is restored, since a previous read-only controller
							// may have removed it.
							outlineTree.ContextMenuStrip = null;
						}
						else
						{
							outlineTree.ContextMenuStrip = contextMenuStrip;
						}
						outlineTree.DragDropEnabled = projectController.UserCanEditOutline;

						SubscribeControllerEvents();

						// The sort submenu is visible here only for file-based controllers, but
						// contextMenuStrip_Opening sets it visible again every time the menu
						// opens.
						sortToolStripMenuItem.Visible = projectController is FileProjectController;
					}
				}
			}
		}

		public void SubscribeControllerEvents()
		{
			// eventsSubscribed prevents a second subscription from attaching every handler twice.
			// It requires projectController to be non-null, which the ProjectController setter
			// checks before calling.
			if (!eventsSubscribed)
			{
				projectController.ArticleAdded += projectController_ArticleAdded;
				projectController.ArticleDeleted += projectController_ArticleDeleted;
				projectController.ArticleRenamed += projectController_ArticleRenamed;
				projectController.OutlineChanged += projectController_OutlineChanged;
				projectController.ArticleChanged += projectController_ArticleChanged;
				projectController.HomeArticleChanged += projectController_HomeArticleChanged;
				projectController.LoadOutlineStarted += projectController_LoadOutlineStarted;
				projectController.LoadOutlineFinished += projectController_LoadOutlineFinished;

				eventsSubscribed = true;
			}
		}

		public void UnsubscribeControllerEvents()
		{
			if (projectController != null)
			{
				projectController.ArticleAdded -= projectController_ArticleAdded;
				projectController.ArticleDeleted -= projectController_ArticleDeleted;
				projectController.ArticleRenamed -= projectController_ArticleRenamed;
				projectController.OutlineChanged -= projectController_OutlineChanged;
				projectController.ArticleChanged -= projectController_ArticleChanged;
				projectController.HomeArticleChanged -= projectController_HomeArticleChanged;
				projectController.LoadOutlineStarted -= projectController_LoadOutlineStarted;
				projectController.LoadOutlineFinished -= projectController_LoadOutlineFinished;
				// Dropping the controller's events also forces the next Refresh to rebuild the
				// tree.
				firstTimeRefreshDone = false;
			}
			if (eventsSubscribed)
			{
				eventsSubscribed = false;
			}
		}

		void projectController_LoadOutlineFinished(object sender, EventArgs e)
		{
			log.Debug("projectController_LoadOutlineFinished");
			StopWaiting();
		}

		void projectController_LoadOutlineStarted(object sender, EventArgs e)
		{
			log.Debug("projectController_LoadOutlineStarted");
			StartWaiting();
		}

		/// <summary>
		/// A forced rebuild is needed because the bold home style is applied only when nodes are
		/// created in CreateTreeNode; it cannot move to the new home node otherwise.
		/// </summary>
		void projectController_HomeArticleChanged(object sender, ArticleEventArgs args)
		{
			log.Debug("projectController_HomeArticleChanged");
			Refresh(true);
		}

		void projectController_ArticleChanged(object sender, ArticleChangedEventArgs args)
		{
			log.Debug("projectController_ArticleChanged");
			// Changes only the colour of existing nodes without a rebuild. Nodes.Find with true
			// searches every level and can return several nodes, so each place the article appears
			// in the outline gets the new colour. If the controller no longer knows the id,
			// nothing changes.
			this.EnsureUiThread(() =>
			{
				var entry = projectController.GetArticleEntryById(args.Id);
				if (entry != null)
				{
					var nodes = outlineTree.Nodes.Find(args.Id, true);
					foreach (Node node in nodes)
					{
						SetColor(node, entry.HexColor, outlineTree.NodeStyle);
					}
				}
			});
		}

		private void OnDoubleClickOrEnter()
		{
			if (DoubleClickOrEnter != null)
			{
				DoubleClickOrEnter(this, EventArgs.Empty);
			}
		}

		void projectController_OnConnectionLost(object sender, EventArgs e)
		{
			log.Debug("projectController_OnConnectionLost: " + Parent.Name);
			this.EnsureUiThread(() =>
			{
				outlineTree.Enabled = false;
			});

		}

		void projectController_OutlineChanged(object sender, OutlineChangedEventArgs e)
		{
			log.DebugFormat("projectController_OutlineChanged isForeign: {0}", e.IsForeignClient);
			this.EnsureUiThread(() =>
			{
				// Records the current selection as an id path before the rebuild, so
				// RefreshOutline can select the same position in the new tree.
				string selectedPath = null;
				if (outlineTree.SelectedNode != null)
				{
					selectedPath = GetNodePath(outlineTree.SelectedNode);
				}
				RefreshOutline(selectedPath);
			});

		}

		void projectController_ArticleRenamed(object sender, ArticleRenamedEventArgs args)
		{
			log.Debug("projectController_ArticleRenamed");
			this.EnsureUiThread(() =>
			{
				// Renames are patched in place on every node carrying the id, so expansion and
				// selection stay untouched.
				var nodes = outlineTree.Nodes.Find(args.Id, true);
				foreach (Node node in nodes)
				{
					node.Cells[0].Text = args.Title;
				}
			});
		}

		void projectController_ArticleDeleted(object sender, ArticleEventArgs args)
		{
			log.Debug("projectController_ArticleDeleted");
			// A deletion always rebuilds the whole tree; RefreshOutline handles the EnsureUiThread
			// call itself.
			RefreshOutline();
		}

		void projectController_ArticleAdded(object sender, ArticleEventArgs args)
		{
			log.Debug("projectController_ArticleAdded");
			this.EnsureUiThread(() =>
			{
				try
				{
					log.Debug("ArticleAdded");

					// The tree is rebuilt first so the new article's node exists before it is
					// looked up. Only additions from this client (IsForeignClient false) move the
					// selection, so articles added by other clients do not steal it. Any exception
					// is logged and not rethrown.
					RefreshOutline();

					if (!args.IsForeignClient)
					{
						SelectFirstNodeWithArticleId(args.Id);
					}
					UpdateOutlineButtons();
					log.Debug("ArticleAdded done");
				}
				catch (Exception ex)
				{
					log.Error("Exception in projectController_ArticleAdded:", ex);
				}
			});
		}

		public override void Refresh()
		{
			// Overrides Control.Refresh so that only the first call after a controller is assigned
			// rebuilds the outline; later plain calls do nothing. Without a controller nothing is
			// built.
			if (projectController != null && !firstTimeRefreshDone)
			{
				RefreshOutline();
				firstTimeRefreshDone = true;
				UpdateOutlineButtons();
			}
		}

		public void Refresh(bool forceRefresh)
		{
			if (forceRefresh)
			{
				// Clearing the flag makes the following Refresh rebuild even if one was already
				// done.
				firstTimeRefreshDone = false;
			}
			Refresh();
		}

		/// <summary>
		/// Builds the tree depth-first, creating tree nodes in the same order as the data children;
		/// each child's subtree is filled before its next sibling. A null root leaves the
		/// collection empty.
		/// </summary>
		private void PopulateArticleRows(INode<TermEntry> iNode, NodeCollection nodeCollection)
		{
			if (iNode != null)
			{
				foreach (INode<TermEntry> chiNode in iNode.DirectChildren.Nodes)
				{
					var node = CreateTreeNode(chiNode);
					nodeCollection.Add(node);
					PopulateArticleRows(chiNode, node.Nodes);
				}
			}
		}

		/// <summary>
		/// Name and DataKey both take the article id: Nodes.Find matches on Name, while
		/// SelectedPath and GetNodeById read DataKeyString. Tag keeps the outline data node for
		/// GetNodePath and the Selected* properties. The home style is applied after SetColor and
		/// replaces the normal style set there, so a home node is bold in the tree's default text
		/// colour while keeping the coloured selected style.
		/// </summary>
		private Node CreateTreeNode(INode<TermEntry> node)
		{
			string title = node.Data.Title;
			var tn = new Node(title);
			tn.DataKey = node.Data.Id;
			tn.Name = node.Data.Id;
			SetColor(tn, node.Data.Color, outlineTree.NodeStyle);
			tn.Tag = node;
			if (node.Data.Id == projectController.Project.HomeArticleId)
			{
				SetHomeArticleNode(tn, outlineTree.NodeStyle);
			}
			return tn;
		}

		/// <summary>
		/// Node for the child-by-request path used by LoadChildNodes. Its Tag holds an ArticleNode
		/// rather than an INode&lt;TermEntry&gt;, it gets no colour, and the expand button is shown
		/// whenever the article reports children, even though none are loaded yet.
		/// </summary>
		private Node CreateTreeNode(ArticleNode node)
		{
			string title = node.Title;
			var tn = new Node(title);
			tn.DataKey = node.Id;
			tn.Name = node.Id;
			tn.Tag = node;
			tn.ExpandVisibility = (node.HasChildren) ? eNodeExpandVisibility.Visible : eNodeExpandVisibility.Hidden;
			if (node.Id == projectController.Project.HomeArticleId)
			{
				SetHomeArticleNode(tn, outlineTree.NodeStyle);
			}
			return tn;
		}

		/// <summary>
		/// Bold variant of the tree font, created once in the constructor and shared by every
		/// home-article style.
		/// </summary>
		private readonly Font homeArticleFont;

		private void SetHomeArticleNode(Node node, ElementStyle nodeStyle)
		{
			// Copies the tree's node style and then tightens padding (top 1, bottom 2, left 2,
			// against the designer's 3, 3 and 5). The node thus gets its own style object, so
			// setting the font does not change the shared NodeStyle.
			var style = new ElementStyle();
			style.ApplyStyle(nodeStyle);
			style.PaddingTop = 1;
			style.PaddingBottom = 2;
			style.PaddingLeft = 2;
			style.Font = homeArticleFont;
			node.Style = style;
		}

		private void SetColor(Node node, string color, ElementStyle nodeStyle)
		{

			// A name that is no colour (an entry with no colour holds "0") gives a transparent
			// one, which would hide the text: the style's own text colour stays then.
			if (!string.IsNullOrEmpty(color) && Lormezo.Core.Utilities.ArticleColor.GetColorFromHex(color).A == 0)
				color = null;
			// Normal and selected styles are both fresh copies per node, so colouring one node
			// never alters the tree-wide NodeStyle or NodeStyleSelected. Colours are parsed with
			// ColorTranslator.FromHtml, and with no colour each copy keeps its base text colour.
			var style = new ElementStyle();
			style.ApplyStyle(nodeStyle);
			style.PaddingTop = 1;
			style.PaddingBottom = 2;
			style.PaddingLeft = 2;
			if (!string.IsNullOrEmpty(color))
			{
				style.TextColor = ColorTranslator.FromHtml(color);
			}
			node.Style = style;

			var node_StyleSelected = new ElementStyle();
			node_StyleSelected.ApplyStyle(this.outlineTree.NodeStyleSelected);
			node_StyleSelected.PaddingTop = 1;
			node_StyleSelected.PaddingBottom = 2;
			node_StyleSelected.PaddingLeft = 2;
			// The selected copy takes the normal copy's border colour, replacing the selected
			// style's own border colour from the designer.
			node_StyleSelected.BorderColor = style.BorderColor;
			if (!string.IsNullOrEmpty(color))
			{
				node_StyleSelected.TextColor = ColorTranslator.FromHtml(color);
			}
			node.StyleSelected = node_StyleSelected;

		}

		/// <summary>
		/// Tracks whether this control's handlers are attached to projectController; set only by
		/// SubscribeControllerEvents and cleared by UnsubscribeControllerEvents.
		/// </summary>
		private bool eventsSubscribed;


		/// <summary>
		/// Collects the id paths of expanded nodes, descending only into expanded nodes, and
		/// reports the selected node's path. A match found deeper in the recursion overrides one
		/// found at this level, so the deepest selected node wins. Example: with A expanded and its
		/// child B selected, list becomes ["A"] and selectedPath "A;B".
		/// </summary>
		private void AddExpandedRows(List<string> list, out string selectedPath, NodeCollection collection)
		{
			selectedPath = null;
			foreach (Node node in collection)
			{
				if (node.IsSelected)
				{
					selectedPath = GetNodePath(node);
				}
				if (node.Expanded)
				{
					list.Add(GetNodePath(node));

					string childSelectedPath;
					AddExpandedRows(list, out childSelectedPath, node.Nodes);
					if (childSelectedPath != null)
					{
						selectedPath = childSelectedPath;
					}
				}
			}
		}

		/// <summary>
		/// Re-expands nodes whose path is in the saved list, and recurses only into the ones it
		/// expanded. Each used path is removed from the list, so an article appearing twice at the
		/// same path is expanded only once. A selection failure is ignored, and SelectNodeByPath
		/// runs afterwards anyway.
		/// </summary>
		private void ExpandRows(List<string> list, string selectedPath, NodeCollection collection)
		{
			foreach (Node node in collection)
			{
				string nodePath = GetNodePath(node);

				if (selectedPath != null && nodePath == selectedPath)
				{
					try
					{
						this.outlineTree.SelectedNode = node;
					}
					catch (Exception)
					{
					}
				}
				if (list.Contains(nodePath))
				{
					node.Expand(eTreeAction.Code);
					list.Remove(nodePath);
					ExpandRows(list, selectedPath, node.Nodes);
				}
			}
		}

		/// <summary>
		/// Walks the whole tree looking for the node whose id path equals selectedPath. On the way
		/// it expands each collapsed node whose path is a string prefix of the target, so the
		/// selected node is visible. Example: for "A;B;C" it expands A and A;B, then selects C. A
		/// null path does nothing.
		/// </summary>
		private void SelectNodeByPath(string selectedPath, NodeCollection collection)
		{
			if (selectedPath == null) return;

			foreach (Node node in collection)
			{
				var p = GetNodePath(node);

				if (p == selectedPath)
				{
					this.outlineTree.SelectedNode = node;
					return;
				}

				if (selectedPath.StartsWith(p) && !node.Expanded)
				{
					node.Expand(eTreeAction.Code);
				}

				SelectNodeByPath(selectedPath, node.Nodes);
			}
		}

		/// <summary>
		/// Builds the node's id path from the data nodes in Tag, root first, joined by
		/// PathSeparator (";" from the designer). Example: C under B under A gives "A;B;C". A null
		/// node or a null Tag gives an empty string. Every ancestor is expected to carry an
		/// INode&lt;TermEntry&gt; in its Tag.
		/// </summary>
		private string GetNodePath(Node node)
		{
			string nodePath = string.Empty;
			if (node != null && node.Tag != null)
			{
				var dataNode = node.Tag as INode<TermEntry>;
				nodePath += dataNode.Data.Id;

				// get path of each parent
				while (node.Parent != null)
				{
					node = node.Parent;

					dataNode = node.Tag as INode<TermEntry>;
					nodePath = dataNode.Data.Id + PathSeparator + nodePath;
				}
			}
			return nodePath;
		}

		private void RefreshOutline()
		{
			RefreshOutline(null);
		}

		/// <summary>
		/// Rebuilds the tree from projectController.Outline while keeping what the user sees. It
		/// snapshots expanded paths and the selection, clears and repopulates the nodes,
		/// re-expands, then selects again. A non-null selectedPath replaces the captured selection,
		/// for example to select a node that only exists after the change. Layout is suspended
		/// during the rebuild.
		/// </summary>
		private void RefreshOutline(string selectedPath)
		{
			this.EnsureUiThread(() =>
			{
				log.Debug("RefreshOutline - Parent: " + Parent.Name);

				lock (refreshLock)
				{
					if (isRefreshing)
					{
						log.Warn("Outline already refreshing!");
						return;
					}
					isRefreshing = true;
					try
					{
					log.Debug("RefreshOutline start...");

					var list = new List<string>();
					string selPath = null;
					AddExpandedRows(list, out selPath, outlineTree.Nodes);

					string selectedNodePath = selPath;

					// Note that new selectedPath may be a child of current selected node!
					if (selectedPath != null)
					{
						selectedNodePath = selectedPath;
					}

					outlineTree.SuspendLayout();
					outlineTree.Nodes.Clear();
					PopulateArticleRows(projectController.Outline.Root, outlineTree.Nodes);
					ExpandRows(list, selectedNodePath, outlineTree.Nodes);
					SelectNodeByPath(selectedNodePath, outlineTree.Nodes);
					outlineTree.ResumeLayout();
					log.Debug("RefreshOutline done.");
					}
					finally
					{
					// isRefreshing is cleared on every path, including an exception thrown while
					// repopulating, so later calls to RefreshOutline still run.
					isRefreshing = false;
					}
				}
			});
		}

		/// <summary>
		/// Counterpart of StartWaiting; it restores the cursor and re-enables the tree only when
		/// the controller disables controls while loading.
		/// </summary>
		private void StopWaiting()
		{
			this.EnsureUiThread(() =>
			{
				if (projectController.DisableControlsWhileLoading)
				{
					outlineTree.Enabled = true;
				}
				this.Cursor = Cursors.Default;
			});

		}

		/// <summary>
		/// Shows the wait cursor, and also disables the tree if the controller asks for controls to
		/// be disabled while loading. Paired with StopWaiting by the LoadOutline events and around
		/// OnSelectionChanged.
		/// </summary>
		private void StartWaiting()
		{
			this.EnsureUiThread(() =>
			{
				this.Cursor = Cursors.WaitCursor;
				if (projectController.DisableControlsWhileLoading)
				{
					outlineTree.Enabled = false;
				}
			});
		}

		/// <summary>
		/// Whether the currently selected item is a single item or a group
		/// </summary>
		[Browsable(false), ReadOnly(true)]
		public bool HasSingleSelectedItem
		{
			get
			{
				return outlineTree.SelectedNodes.Count == 1;
			}
		}

		/// <summary>
		/// Whether there are any currently selected items, or none
		/// </summary>
		[Browsable(false), ReadOnly(true)]
		public bool HasSelectedItems
		{
			get
			{
				return outlineTree.SelectedNodes.Count > 0;
			}
		}

		[Browsable(false), ReadOnly(true)]
		public ArticleEntry SelectedTermEntry
		{
			// Null unless exactly one node is selected; the entry is converted from the selected
			// node's outline data.
			get { return HasSingleSelectedItem ? SelectedArticleNode.Data.ToArticleEntry() : null; }
		}

		[Browsable(false), ReadOnly(true)]
		public IEnumerable<ArticleEntry> SelectedTermEntries
		{
			// A lazy iterator: the selection is read when the caller enumerates, not when the
			// property is read, so enumerating after the selection changes yields the newer nodes.
			get
			{
				if (this.HasSelectedItems)
				{
					foreach (DevComponents.AdvTree.Node node in outlineTree.SelectedNodes)
					{
						var termNode = node.Tag as INode<TermEntry>;
						var te = termNode.Data.ToArticleEntry();
						yield return te;
					}
				}
			}
		}

		public bool MultiSelect
		{
			get { return outlineTree.MultiSelect; }
			set
			{
				outlineTree.MultiSelect = value;
			}
		}

		public bool IsReadOnly { get; set; }

		/// <summary>
		/// The outline data node behind the single selected node. It is null with zero or several
		/// selected nodes, and callers rely on that to disable actions.
		/// </summary>
		private INode<TermEntry> SelectedArticleNode
		{
			get
			{
				if (HasSingleSelectedItem)
				{
					var term = outlineTree.SelectedNode.Tag as INode<TermEntry>;
					return term;
				}
				return null;
			}
		}

		private Node SelectedNode
		{
			get
			{
				if (HasSingleSelectedItem)
				{
					return outlineTree.SelectedNode;
				}
				return null;
			}
		}

		[Browsable(false), ReadOnly(true)]
		public string SelectedArticleId
		{
			get
			{
				var node = SelectedArticleNode;
				return node != null ? node.Data.Id : null;
			}
			set
			{
				// Without a controller the setter does nothing. Otherwise it selects the first
				// node carrying the id without raising SelectionChanged, and an unknown id leaves
				// the selection as it is.
				if (projectController == null) return;
				if (SelectedArticleId == null || SelectedArticleId != value)
				{
					SelectFirstNodeWithArticleId(value);
				}
			}
		}

		/// <summary>
		/// Null when the selection is not single or the node is at top level. AddArticleAtIndex
		/// then sends a null ParentId, which means a top-level position.
		/// </summary>
		private INode<TermEntry> SelectedParentNode
		{
			get
			{
				if (HasSingleSelectedItem && outlineTree.SelectedNode.Parent != null)
				{
					var parentTerm = outlineTree.SelectedNode.Parent.Tag as INode<TermEntry>;
					return parentTerm;
				}
				return null;
			}
		}

		/// <summary>
		/// Nodes.Find returns every node with this id, in every place the article appears in the
		/// outline, and only the first is selected. Unless fireSelectionChangedEvent is true, the
		/// tree's SelectionChanged handler is detached for the assignment, so the selection made in
		/// code is not handled as a user selection.
		/// </summary>
		private void SelectFirstNodeWithArticleId(string articleId, bool fireSelectionChangedEvent = false)
		{
			var nodes = outlineTree.Nodes.Find(articleId, true);
			if (nodes.Length > 0)
			{
				if (!fireSelectionChangedEvent)
				{
					outlineTree.SelectionChanged -= outlineTree_SelectionChanged;
				}
				outlineTree.SelectedNode = nodes[0];
				if (!fireSelectionChangedEvent)
				{
					outlineTree.SelectionChanged += outlineTree_SelectionChanged;
				}
				UpdateOutlineButtons();
			}
		}

		/// <summary>
		/// Order matters: the host is notified first, then the context-menu move items are synced
		/// from the same CanMove checks the host reads.
		/// </summary>
		protected void UpdateOutlineButtons()
		{
			if (OnUpdateButtons != null)
			{
				OnUpdateButtons(this, EventArgs.Empty);
			}

			leftToolStripMenuItem.Enabled = CanMoveLeft;
			rightToolStripMenuItem.Enabled = CanMoveRight;

			log.Debug("Path: " + SelectedPath);
		}

		[Browsable(false), ReadOnly(true)]
		public bool CanMoveUp
		{
			get
			{
				var node = SelectedArticleNode;
				// Each CanMove property combines what the selected data node allows with the
				// controller's outline-edit permission. All four are false when there is no single
				// selection.
				return node != null && node.CanMoveToPrevious && projectController.UserCanEditOutline;
			}
		}

		[Browsable(false), ReadOnly(true)]
		public bool CanMoveDown
		{
			get
			{
				var node = SelectedArticleNode;
				return node != null && node.CanMoveToNext && projectController.UserCanEditOutline;
			}
		}

		[Browsable(false), ReadOnly(true)]
		public bool CanMoveRight
		{
			get
			{
				var node = SelectedArticleNode;
				return node != null && node.CanMoveToChild && projectController.UserCanEditOutline;
			}
		}

		[Browsable(false), ReadOnly(true)]
		public bool CanMoveLeft
		{
			get
			{
				var node = SelectedArticleNode;
				return node != null && node.CanMoveToParent && projectController.UserCanEditOutline;
			}
		}

		#region Tree manipulation

		/// <summary>
		/// Moves the selected article one place up (next false) or down (next true). The controller
		/// moves and saves first; then the tree is patched without a rebuild so expansion survives.
		/// The tree's SelectionChanged handler is detached meanwhile. Any exception is caught and
		/// discarded, so the handler is always re-attached and the buttons refreshed.
		/// </summary>
		private void MoveNode(bool next)
		{
			outlineTree.SelectionChanged -= new System.EventHandler(this.outlineTree_SelectionChanged);
			try
			{
				var node = SelectedArticleNode;
				if (node != null)
				{
					projectController.MoveNode(node, next);
					projectController.SaveOutline();

					var oldNode = outlineTree.SelectedNode;
					if (outlineTree.SelectedNode.Parent != null)
					{
						var parentTerm = outlineTree.SelectedNode.Parent.Tag as INode<TermEntry>;

						// Example with next true: siblings [a, b, X, c]; X is at 2, removing it
						// gives [a, b, c], and inserting at 3 gives [a, b, c, X], swapping X with
						// c. With next false it is inserted at 1, giving [a, X, b, c]. The swap is
						// repeated under every tree node for the same parent article, keeping
						// duplicates alike.
						ParentChildDelegate parentChildDelegate =
							delegate(Node parentNode, Node childNode)
							{
								var childIndex = parentNode.Nodes.IndexOf(childNode);
								childNode.Remove();
								if (next)
								{
									childIndex++;
								}
								else
								{
									childIndex--;
								}
								parentNode.Nodes.Insert(childIndex, childNode);
							};
						PerformActionOnParentNode(parentTerm.Data.Id, node.Data.Id, parentChildDelegate);
					}
					else
					{
						int index = outlineTree.Nodes.IndexOf(oldNode);
						if (next)
						{
							index++;
						}
						else
						{
							index--;
						}
						outlineTree.SelectedNode.Remove();
						outlineTree.Nodes.Insert(index, oldNode);
					}
					// Removing and reinserting the node can drop the selection, so it is
					// reassigned to the same node object.
					outlineTree.SelectedNode = oldNode;
				}
			}
			catch (Exception)
			{
			}
			outlineTree.SelectionChanged += new System.EventHandler(this.outlineTree_SelectionChanged);
			UpdateOutlineButtons();
			outlineTree.Focus();
		}

		private delegate void ParentChildDelegate(Node parent, Node child);

		/// <summary>
		/// Runs the delegate once for every tree node whose Name is parentArticleId, passing the
		/// first direct child whose data id matches childArticleId. If no child matches, childNode
		/// stays null and is passed to the delegate as null.
		/// </summary>
		private void PerformActionOnParentNode(string parentArticleId, string childArticleId, ParentChildDelegate parentChildDelegate)
		{
			var parentNodes = outlineTree.Nodes.Find(parentArticleId, true);
			foreach (var parentNode in parentNodes)
			{
				Node childNode = null;
				foreach (Node chiNode in parentNode.Nodes)
				{
					var chiTerm = chiNode.Tag as INode<TermEntry>;
					if (chiTerm.Data.Id == childArticleId)
					{
						childNode = chiNode;
						break;
					}
				}
				parentChildDelegate(parentNode, childNode);
			}
		}

		/// <summary>
		/// Builds a chain of ancestors by following, at each level, the first parent not already in
		/// parentIds. Checking the list before adding and recursing stops the walk on repeated ids,
		/// so a cycle in parent links cannot recurse forever.
		/// </summary>
		private void AppendFirstParentToList(string articleId, List<string> parentIds)
		{
			if (parentIds.Contains(articleId)) return;

			var article = projectController.GetTermArticleById(articleId);
			if (article != null && article.Parents != null && article.Parents.Count > 0)
			{
				for (int i = 0; i < article.Parents.Count; i++)
				{
					string pid = article.Parents[i].ToString();
					if (!parentIds.Contains(pid))
					{
						parentIds.Add(pid);
						AppendFirstParentToList(pid, parentIds);
						break;
					}
				}
			}
		}

		public void MoveUp()
		{
			MoveNode(false);
		}

		public void MoveDown()
		{
			MoveNode(true);
		}

		/// <summary>
		/// Outdent: moves the selected article from its parent to its grandparent, or to top level
		/// (null) when the grandparent is the root. Exceptions are logged at debug level, and the
		/// buttons are refreshed either way.
		/// </summary>
		public void MoveLeft()
		{
			try
			{
				var article = SelectedArticleNode;
				if (article == null) return;

				if (article.CanMoveToParent)
				{
					var path = GetNodePath(outlineTree.SelectedNode);

					var articleToMove = article.Data;
					var parentOfMove = article.Parent.Data;

					if (!article.Parent.Parent.IsRoot)
					{
						var parentOfParent = article.Parent.Parent;
						projectController.MoveArticleToParent(articleToMove.Id, parentOfMove.Id, parentOfParent.Data.Id);
					}
					else
					{
						projectController.MoveArticleToParent(articleToMove.Id, parentOfMove.Id, null);
					}
					// correct path
					var start = path.LastIndexOf(parentOfMove.Id + PathSeparator);
					path = path.Remove(start, parentOfMove.Id.Length + 1);

					SelectNodeByPath(path, outlineTree.Nodes);
				}
			}
			catch (Exception exc)
			{
				log.Debug(exc);
			}
			UpdateOutlineButtons();
		}

		/// <summary>
		/// Indent: makes the selected article a child of its previous sibling. The current parent
		/// id is passed, or null at top level. Exceptions are logged, and the buttons are refreshed
		/// either way.
		/// </summary>
		public void MoveRight()
		{
			try
			{
				var article = SelectedArticleNode;
				if (article == null) return;

				if (article.CanMoveToChild)
				{
					var path = GetNodePath(outlineTree.SelectedNode);

					var movingArticle = article.Data;
					var parentToMoveTo = article.Previous.Data;

					if (!article.Parent.IsRoot)
					{
						var parent = article.Parent.Data;
						projectController.MoveArticleToChild(movingArticle.Id, parent.Id, parentToMoveTo.Id);
					}
					else
					{
						projectController.MoveArticleToChild(movingArticle.Id, null, parentToMoveTo.Id);
					}

					// Inserts the new parent's id before the moved id. Example: "A;C" with
					// previous sibling B: LastIndexOf("C") is 2, and inserting "B;" there gives
					// "A;B;C".
					int start = path.LastIndexOf(movingArticle.Id);
					path = path.Insert(start, parentToMoveTo.Id + PathSeparator);

					SelectNodeByPath(path, outlineTree.Nodes);
				}
			}
			catch (Exception exception)
			{
				log.Error("Error in rightButton_Click", exception);
			}
			UpdateOutlineButtons();
		}

		private void leftButton_Click(object sender, EventArgs e)
		{
			MoveLeft();
		}

		private void rightButton_Click(object sender, EventArgs e)
		{
			MoveRight();
		}

		public void ExpandAll()
		{
			outlineTree.ExpandAll();
		}

		public void CollapseAll()
		{
			outlineTree.CollapseAll();
		}

		public void Expand()
		{
			if (outlineTree.SelectedNode != null)
			{
				outlineTree.SelectedNode.Expand();
			}
		}

		public void Collapse()
		{
			if (outlineTree.SelectedNode != null)
			{
				outlineTree.SelectedNode.Collapse();
			}
		}
		#endregion

		private void outlineTreeView_KeyDown(object sender, KeyEventArgs e)
		{
			// Enter acts only on a single selection: it first announces the selection, then raises
			// DoubleClickOrEnter, and marks the key handled so the tree does not process it as
			// well.
			if (e.KeyCode == Keys.Return)
			{
				if (HasSingleSelectedItem)
				{
					OnSelectionChanged();
					OnDoubleClickOrEnter();
					e.Handled = true;
				}
			}
		}

		private void editTermMenuItem_Activate(object sender, EventArgs e)
		{
			OnEditArticle();
		}

		private void OnEditArticle()
		{
			if (EditArticle != null)
			{
				var node = SelectedArticleNode;
				if (node != null)
				{
					EditArticle(this, new ArticleEventArgs { Id = node.Data.Id, Title = node.Data.Title });
				}
			}
		}

		private void addTermMenuItem_Activate(object sender, EventArgs e)
		{
			if (AddArticle != null)
			{
				AddArticle(this, new ArticleEventArgs());
			}
		}

		private void addSubTermMenuButtonItem_Activate(object sender, EventArgs e)
		{
		}

		private void refreshOutlineMenuButtonItem_Activate(object sender, EventArgs e)
		{
			// Asks for confirmation, then runs RecreateOutline and a rebuild inside the progress
			// dialog. The success box is shown once that dialog closes.
			DialogResult result = MessageBoxEx.Show(this, CommonControlsStrings.RecreateOutlineMessage, CommonControlsStrings.RecreateOutlineTitle, MessageBoxButtons.YesNo, MessageBoxIcon.Warning);
			if (result == DialogResult.Yes)
			{
				var msgBox = new CirculaProgressMessageBox(CommonControlsStrings.RecreateOutlineTitle,
				   CommonControlsStrings.RecreatingOutline,
				   () =>
				   {
					   projectController.RecreateOutline();
					   this.RefreshOutline();
				   });
				msgBox.ShowDialog();
				MessageBoxEx.Show(this, CommonControlsStrings.RecreateOutlineSuccess, CommonControlsStrings.RecreateOutlineTitle, MessageBoxButtons.OK, MessageBoxIcon.Information);
			}
		}

		private void sortAlphaAscMenuButtonItem_Activate(object sender, EventArgs e)
		{
			// Each sort handler asks the controller to sort the selected node's children, then
			// rebuilds so the tree shows the new order. SelectedArticleNode is null when the
			// selection is not single.
			projectController.SortChildrenByName(SelectedArticleNode, Lormezo.Core.SortOrder.Ascending);
			RefreshOutline();
		}

		private void sortAlphaDescMenuButtonItem_Activate(object sender, EventArgs e)
		{
			projectController.SortChildrenByName(SelectedArticleNode, Lormezo.Core.SortOrder.Descending);
			RefreshOutline();
		}

		private void sortModifyAscMenuButtonItem_Activate(object sender, EventArgs e)
		{
			projectController.SortChildrenByModifiedDate(SelectedArticleNode, Lormezo.Core.SortOrder.Ascending);
			RefreshOutline();
		}

		private void sortModifyDescMenuButtonItem_Activate(object sender, EventArgs e)
		{
			projectController.SortChildrenByModifiedDate(SelectedArticleNode, Lormezo.Core.SortOrder.Descending);
			RefreshOutline();
		}

		private void deleteTermMenuItem_Activate(object sender, EventArgs e)
		{
			if (DeleteArticle != null)
			{
				var node = SelectedArticleNode;
				if (node != null)
				{
					DeleteArticle(this, new ArticleEventArgs { Id = node.Data.Id, Title = node.Data.Title });
				}
			}
		}

		private void renameMenuButtonItem_Activate(object sender, EventArgs e)
		{
			RenameArticle();
		}

		[Obsolete]
		public void RenameArticle()
		{
		}

		private void setAsHomeMenuButtonItem_Activate(object sender, EventArgs e)
		{
			if (SetHomeArticle != null)
			{
				var node = SelectedArticleNode;
				if (node != null)
				{
					SetHomeArticle(this, new ArticleEventArgs(node.Data));
				}
			}
		}

		private void copyArticleMenuButtonItem_Activate(object sender, EventArgs e)
		{
			if (CopyArticle != null && outlineTree.SelectedNode != null)
			{
				var node = SelectedArticleNode;
				CopyArticle(this, new ArticleEventArgs { Id = node.Data.Id, Title = node.Data.Title });
			}
		}

		private void outlineTree_BeforeExpand(object sender, AdvTreeNodeCancelEventArgs e)
		{
			// Loads children only for a node whose expand button is forced visible but which has
			// no child nodes yet and has a Tag, as CreateTreeNode(ArticleNode) produces.
			if (e.Node.ExpandVisibility == eNodeExpandVisibility.Visible && !e.Node.HasChildNodes)
			{
				if (e.Node.Tag != null)
				{
					LoadChildNodes(e.Node);
				}
			}
		}

		private void LoadChildNodes(Node node)
		{
			var articleNode = node.Tag as ArticleNode;
			// The insert handlers are detached while the fetched children are added and
			// re-attached afterwards, so loading does not go through them.
			outlineTree.AfterNodeInsert -= outlineTree_AfterNodeInsert;
			outlineTree.BeforeNodeInsert -= outlineTree_BeforeNodeInsert;
			var children = projectController.GetChildArticles(articleNode.Id);
			foreach (var child in children)
			{
				var n = CreateTreeNode(child);
				node.Nodes.Add(n);
			}
			outlineTree.BeforeNodeInsert += outlineTree_BeforeNodeInsert;
			outlineTree.AfterNodeInsert += outlineTree_AfterNodeInsert;
		}

		private void outlineTree_NodeClick(object sender, TreeNodeMouseEventArgs e)
		{
		}

		private void outlineTree_MouseUp(object sender, MouseEventArgs e)
		{
			// Selection is announced on every mouse-up over the tree, whether or not it changed,
			// since the tree's own SelectionChanged handler has no body.
			OnSelectionChanged();
			UpdateOutlineButtons();
			log.Debug("selectionChanged: setting focus on outlineTreeView...");
			outlineTree.Focus();
			log.Debug("outlineTreeView_SelectionChanged done");
		}

		private void outlineTree_SelectionChanged(object sender, EventArgs e)
		{
		}

		/// <summary>
		/// Re-reads the article by id from the controller before notifying, and skips the event
		/// when the controller no longer knows it. Exactly Ctrl (Keys.Control alone, not
		/// Ctrl+Shift) sets OpenInNewWindow, and exactly Alt sets Tag to true. The wait cursor is
		/// shown for the handler's duration even when nobody subscribes.
		/// </summary>
		private void OnSelectionChanged()
		{
			if (outlineTree.SelectedNode != null)
			{
				StartWaiting();
				if (SelectionChanged != null)
				{
					var termNode = outlineTree.SelectedNode.Tag as INode<TermEntry>;
					var term = projectController.GetTermArticleById(termNode.Data.Id);
					if (term != null)
					{
						if (log.IsDebugEnabled)
						{
							log.Debug(term.Title);
						}
						var e = new ArticleEventArgs(term);
						e.OpenInNewWindow = ModifierKeys == Keys.Control;
						e.Tag = (ModifierKeys == Keys.Alt);
						SelectionChanged(this, e);
					}
				}
				StopWaiting();
			}
		}

		private void outlineTree_Resize(object sender, EventArgs e)
		{
			// Keeps the single hidden column almost as wide as the tree: width 200 gives 175.
			// Narrow trees are clamped to 25, so width 40 gives 25 rather than 15.
			const int bucketSize = 25;

			int width = outlineTree.Width - bucketSize;
			if (width < bucketSize) width = bucketSize;
			outlineTree.Columns[0].Width.Absolute = width;
		}

		private void contextMenuStrip_Opening(object sender, System.ComponentModel.CancelEventArgs e)
		{
			// Every editing item and separator is hidden when IsReadOnly is true, and shown
			// otherwise, each time the menu opens.
			leftToolStripMenuItem.Visible = rightToolStripMenuItem.Visible = addArticleAfterToolStripMenuItem.Visible = addArticleBeforeToolStripMenuItem.Visible =
			addSubArticleToolStripMenuItem.Visible = sortToolStripMenuItem.Visible = setAsHomeToolStripMenuItem.Visible = editToolStripMenuItem.Visible = copyToolStripMenuItem.Visible = deleteToolStripMenuItem.Visible = toolStripSeparator1.Visible = toolStripSeparator2.Visible = toolStripSeparator3.Visible = !IsReadOnly;
			recreateToolStripMenuItem.Visible = recreateToolStripSeparator.Visible = !IsReadOnly;

			sortToolStripMenuItem.Visible = true;

			// Enabling follows the controller's per-user permissions. Delete also requires
			// CanDeleteArticle for the selected id, and Set as home is disabled when the node is
			// already the home article. With no single selection, every node-dependent item is
			// disabled.
			if (!IsReadOnly)
			{
				var node = SelectedArticleNode;
				var isNodeSelected = node != null;
				editToolStripMenuItem.Enabled = isNodeSelected && projectController.UserCanEditArticle;
				deleteToolStripMenuItem.Enabled = isNodeSelected && projectController.UserCanDeleteArticle && projectController.CanDeleteArticle(node.Data.Id);
				sortToolStripMenuItem.Enabled = isNodeSelected && projectController.UserCanEditOutline && SelectedArticleNode.HasChild;
				setAsHomeToolStripMenuItem.Enabled = isNodeSelected && projectController.Project.HomeArticleId != node.Data.Id && projectController.UserCanEditOutline;
				addArticleAfterToolStripMenuItem.Enabled = addArticleBeforeToolStripMenuItem.Enabled = addSubArticleToolStripMenuItem.Enabled = isNodeSelected && projectController.UserCanAddArticle;
				copyToolStripMenuItem.Enabled = isNodeSelected && projectController.UserCanAddArticle;

				recreateToolStripMenuItem.Enabled = projectController.UserCanEditOutline;
				if (isNodeSelected)
				{
					var parentTerm = outlineTree.SelectedNode.Tag as INode<TermEntry>;
					rightToolStripMenuItem.Enabled = parentTerm.CanMoveToChild && projectController.UserCanEditOutline;
					leftToolStripMenuItem.Enabled = parentTerm.CanMoveToParent && projectController.UserCanEditOutline;
				}
				else
				{
					leftToolStripMenuItem.Enabled = rightToolStripMenuItem.Enabled = false;
				}
			}
		}

		private void reloadMenuButtonItem_Activate(object sender, EventArgs e)
		{
			projectController.LoadOutline();
		}

		/// <summary>
		/// Commits a finished drag to the controller, in one of five cases set by the old and new
		/// parent nodes. Reordering at top level or within one parent calls MoveNode with the drop
		/// index and saves. Dragging out to top level, into a parent from top level, or between
		/// parents goes through MoveArticleToParent or MoveArticleToChild, sets e.Cancel, and then
		/// reselects the dragged article. The order of the branches matters: the last two compare
		/// DataKeyString, which needs both parent nodes non-null, and the earlier branches handle
		/// every case where either is null.
		/// </summary>
		private void outlineTree_AfterNodeDrop(object sender, TreeDragDropEventArgs e)
		{
			var dragNode = e.Node.Tag as INode<TermEntry>;
			if (e.NewParentNode == null && e.OldParentNode == null)
			{
				int newIndex = outlineTree.Nodes.IndexOf(e.Node);
				if (dragNode != null)
				{
					projectController.MoveNode(dragNode.Data.Id, null, newIndex);
					projectController.SaveOutline();
				}
			}
			else if (e.NewParentNode == null && e.OldParentNode != null)
			{
				int newIndex = outlineTree.Nodes.IndexOf(e.Node);
				projectController.MoveArticleToParent(dragNode.Data.Id, e.OldParentNode.DataKeyString, null, true);
				e.Cancel = true;
				var articleToMove = projectController.GetTermArticleById(dragNode.Data.Id);
				// An article with no remaining parents after the move is placed at the drop index
				// among the top-level articles. The controller is then asked to raise its
				// outline-changed notification.
				if (!articleToMove.HasParents)
				{
					projectController.MoveNode(dragNode.Data.Id, null, newIndex);
				}
				projectController.RaiseOutlineChangedEvent();
				SelectedArticleId = dragNode.Data.Id;
			}
			else if (e.NewParentNode != null && e.OldParentNode == null)
			{
				projectController.MoveArticleToChild(dragNode.Data.Id, null, e.NewParentNode.DataKeyString);
				e.Cancel = true;
				SelectedArticleId = dragNode.Data.Id;
			}
			else if (e.NewParentNode.DataKeyString == e.OldParentNode.DataKeyString)
			{
				// The drop index is read from the tree after the drop. The same move is replayed
				// under every other tree node for that parent article, so duplicated subtrees stay
				// in the same order.
				int newIndex = e.OldParentNode.Nodes.IndexOf(e.Node);

				if (dragNode != null)
				{
					projectController.MoveNode(dragNode.Data.Id, e.NewParentNode.DataKeyString, newIndex);
					projectController.SaveOutline();

					var parentTerm = e.NewParentNode.Tag as INode<TermEntry>;
					ParentChildDelegate parentChildDelegate =
						delegate(Node parentNode, Node childNode)
						{
							childNode.Remove();
							parentNode.Nodes.Insert(newIndex, childNode);
						};
					PerformActionOnParentNode(parentTerm.Data.Id, dragNode.Data.Id, parentChildDelegate);
				}
			}
			else if (e.NewParentNode.DataKeyString != e.OldParentNode.DataKeyString)
			{
				// The index inside the new parent is captured before the controller calls.
				// MoveArticleToChild reparents the article, and MoveNode then positions it at that
				// index.
				var index1 = e.NewParentNode.Nodes.IndexOf(e.Node);
				projectController.MoveArticleToChild(dragNode.Data.Id, e.OldParentNode.DataKeyString, e.NewParentNode.DataKeyString, null, true);
				projectController.MoveNode(dragNode.Data.Id, e.NewParentNode.DataKeyString, index1);
				e.Cancel = true;
				projectController.RaiseOutlineChangedEvent();
				SelectedArticleId = dragNode.Data.Id;
			}
			UpdateOutlineButtons();
		}

		private void expandAllToolStripMenuItem_Click(object sender, EventArgs e)
		{
			ExpandAll();
		}

		private void collapseAllToolStripMenuItem_Click(object sender, EventArgs e)
		{
			CollapseAll();
		}

		/// <summary>
		/// Asks the host for a new child of the selected article; no index is sent.
		/// </summary>
		private void addSubArticleToolStripMenuItem_Click(object sender, EventArgs e)
		{
			if (AddArticle != null && SelectedArticleNode != null)
			{
				var node = SelectedArticleNode;
				AddArticle(this, new ArticleEventArgs { ParentId = node.Data.Id });
			}
		}

		private void addArticleBeforeToolStripMenuItem_Click(object sender, EventArgs e)
		{
			if (HasSingleSelectedItem)
			{
				// Before uses the selected node's own index and After uses index + 1. Example: a
				// node at index 3 gives index 3 for before and 4 for after, within the same
				// parent.
				int index = outlineTree.SelectedNode.Index;
				AddArticleAtIndex(index);
			}
		}

		private void AddArticleAtIndex(int index)
		{
			string parentId = null;
			if (SelectedParentNode != null)
			{
				parentId = SelectedParentNode.Data.Id;
			}
			AddArticle(this, new ArticleEventArgs { ParentId = parentId, Index = index });
		}

		private void outlineTree_AfterNodeSelect(object sender, AdvTreeNodeEventArgs e)
		{
			// Only mouse selections auto-expand the clicked node; selections made in code pass
			// eTreeAction.Code and leave expansion alone.
			if (e.Action == eTreeAction.Mouse && e.Node != null &&
				!e.Node.Expanded)
			{
				e.Node.Expand(eTreeAction.Code);
			}
		}

		private void addArticleAfterToolStripMenuItem_Click(object sender, EventArgs e)
		{
			if (HasSingleSelectedItem)
			{
				int index = outlineTree.SelectedNode.Index + 1;
				AddArticleAtIndex(index);
			}
		}

		private void outlineTree_AfterCellEdit(object sender, CellEditEventArgs e)
		{
		}

		#region TreeView Path

		public string PathSeparator
		{
			get { return outlineTree.PathSeparator; }
			set { outlineTree.PathSeparator = value; }
		}

		[Browsable(false), ReadOnly(true)]
		public string SelectedPath
		{
			// Builds the DataKeyString path of the single selected node from root to leaf, such as
			// "A;B;C", using the same separator as GetNodePath. Returns null unless exactly one
			// node is selected.
			get
			{
				if (HasSingleSelectedItem)
				{
					Node node = outlineTree.SelectedNode;
					var list = new List<string>();
					while (node != null)
					{
						list.Add(node.DataKeyString);
						node = node.Parent;
					}
					var sb = new StringBuilder();
					bool first = true;
					for (int i = list.Count - 1; i >= 0; i--)
					{
						if (!first)
						{
							sb.Append(PathSeparator);
						}
						else
						{
							first = false;
						}
						sb.Append(list[i]);
					}
					return sb.ToString();
				}
				return null;
			}
		}

		/// <summary>
		/// Descends one level per path segment, matching only direct children through GetNodeById.
		/// If a segment is missing the walk stops and nothing is selected. An empty path or the
		/// current path does nothing. AfterNodeSelect is detached during the assignment so
		/// restoring a path does not auto-expand the node.
		/// </summary>
		public void SetSelectedPath(string fullPath, string selectedArticleId)
		{
			if (!string.IsNullOrEmpty(fullPath) && fullPath != SelectedPath)
			{
				var paths = fullPath.Split(new string[] { PathSeparator }, StringSplitOptions.None);
				Node node = null;
				foreach (string s in paths)
				{
					if (node == null)
					{
						node = GetNodeById(s, outlineTree.Nodes);
					}
					else
					{
						node = GetNodeById(s, node.Nodes);
					}

					if (node == null)
					{
						break;
					}
				}

				if (node != null)
				{
					outlineTree.AfterNodeSelect -= outlineTree_AfterNodeSelect;
					outlineTree.SelectedNode = node;
					outlineTree.AfterNodeSelect += outlineTree_AfterNodeSelect;
				}
			}
		}

		/// <summary>
		/// Linear scan of one level only, comparing DataKeyString; a null collection or a missing
		/// id gives null.
		/// </summary>
		private Node GetNodeById(string id, NodeCollection nodes)
		{
			if (nodes == null)
				return null;

			foreach (Node node in nodes)
			{
				if (node.DataKeyString == id)
				{
					return node;
				}
			}
			return null;
		}

		#endregion

		private void outlineTree_NodeDoubleClick(object sender, TreeNodeMouseEventArgs e)
		{
			OnEditArticle();
		}

		private void outlineTree_BeforeCellEdit(object sender, CellEditEventArgs e)
		{
			// Inline editing is refused when the user lacks edit rights or the control is
			// read-only.
			e.Cancel = !projectController.UserCanEditArticle || IsReadOnly;
		}

		private void outlineTree_NodeMouseDown(object sender, TreeNodeMouseEventArgs e)
		{
		}

		public void UpdateColorTable()
		{
			if (firstTimeRefreshDone)
			{
				Refresh(true);
			}
		}

		/// <summary>
		/// Drives auto-expand while dragging. Hovering a new collapsed node whose expand button is
		/// Auto restarts a 500 ms timer aimed at that node. Moving to another node or off every
		/// node stops it, so only a hover lasting the full interval expands. The timer is created
		/// on first use and then reused.
		/// </summary>
		private void outlineTree_DragOver(object sender, DragEventArgs e)
		{
			Point point = outlineTree.PointToClient(new Point(e.X, e.Y));
			Node hoverNode = outlineTree.GetNodeAt(point.X, point.Y, true);
			if (hoverNode != null)
			{
				if (hoverNode != lastDragOverNode)
				{
					if (autoExpandTimer != null)
					{
						autoExpandTimer.Stop();
					}
					log.DebugFormat("NEW Hover {0} exp: {1}", hoverNode.Text, hoverNode.ExpandVisibility);

					if (hoverNode.ExpandVisibility == eNodeExpandVisibility.Auto && !hoverNode.Expanded)
					{
						log.Debug("Running new auto expand timer...");

						if (autoExpandTimer == null)
						{
							autoExpandTimer = new Timer();
							autoExpandTimer.Interval = 500;
							autoExpandTimer.Tick += autoExpandTimer_Tick;
						}
						autoExpandTimer.Tag = hoverNode;
						autoExpandTimer.Start();
					}

				}
			}
			else
			{
				if (autoExpandTimer != null)
				{
					autoExpandTimer.Stop();
				}
			}
			lastDragOverNode = hoverNode;
		}

		/// <summary>
		/// Acts as a one-shot timer: it expands the node stored in Tag, then stops until DragOver
		/// starts it again.
		/// </summary>
		void autoExpandTimer_Tick(object sender, System.EventArgs a)
		{
			log.Debug("autoExpandTimer_Tick");
			var node = autoExpandTimer.Tag as Node;
			if (node != null)
			{
				node.Expand();
			}
			autoExpandTimer.Stop();
		}

		/// <summary>
		/// The node under the cursor at the previous DragOver, used to tell a new hover from the
		/// same one.
		/// </summary>
		private Node lastDragOverNode = null;

		private Timer autoExpandTimer;

		private void outlineTree_AfterNodeInsert(object sender, TreeNodeCollectionEventArgs e)
		{
		}

		private void outlineTree_BeforeNodeRemove(object sender, TreeNodeCollectionEventArgs e)
		{
		}

		private void reloadWarningBox_OptionsClick(object sender, EventArgs e)
		{

		}

		private void outlineTree_BeforeNodeInsert(object sender, TreeNodeCollectionEventArgs e)
		{
		}
	}
}

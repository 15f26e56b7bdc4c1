/*
 * Shows a project's articles either as a tree grouped under first-character header nodes or as a
 * virtual-mode table, and ViewMode picks which one is visible. Both views share the controller,
 * the articleIds list that maps table rows to article ids, and two flags, gridNeedsRefresh and
 * treeNeedsRefresh, that mark a view for rebuilding. Controller events patch a single tree node in
 * tree mode or rebuild the id list in table mode, after EnsureUiThread has moved the work onto the
 * UI thread. A full tree rebuild builds header subtrees on a BackgroundWorker and attaches them on
 * the UI thread. Menu entries, double-clicks, Enter and the filter box only raise the public
 * article events or change what is shown; this class never changes articles itself.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using SortOrder = System.Windows.Forms.SortOrder;
using DevComponents.AdvTree;
using DevComponents.DotNetBar;
using lormeZo.Service.Contracts.Data;
using log4net;
using Lormezo.Core;
using Lormezo.Utilities;
using Lormezo.Core.Utilities;
using lormeZo.Infrastructure;
using System.Linq;
using Lormezo.CommonControls.Properties;
using Lormezo.CommonControls.resources;

namespace Lormezo.CommonControls.Controls {
	/// <summary>
	/// Zeigt eine Liste aller Artikel in einem Projekt an.
	/// </summary>
	public partial class IndexGrid : BaseGrid {

		#region Events
		/// <summary>
		/// Tritt auf, wenn der selektierte Artikel gewechselt hat.
		/// </summary>
		public event ArticleEventHandler SelectionChanged;

		/// <summary>
		/// Tritt auf, wenn ein neuer Artikellink eingefügt werden soll.
		/// </summary>
		public event ArticleEventHandler InsertArticleLink;

		/// <summary>
		/// Tritt auf, wenn der selektierte Artikel geändert werden soll.
		/// </summary>
		public event ArticleEventHandler EditArticle;

		/// <summary>
		/// Tritt auf, wenn der Artikel hinzugefügt werden soll.
		/// </summary>
		public event ArticleEventHandler AddArticle;

		/// <summary>
		/// Tritt auf, wenn der selektierte Artikel gelöscht werden soll.
		/// </summary>
		public event ArticleEventHandler DeleteArticle;

		/// <summary>
		/// Tritt auf, wenn der selektierte Artikel kopiert werden soll.
		/// </summary>
		public event ArticleEventHandler CopyArticle;

		/// <summary>
		/// Tritt auf, wenn der selektierte Artikel zum Hauptartikel (Homepage) gemacht werden soll.
		/// </summary>
		public event ArticleEventHandler SetHomeArticle;

		/// <summary>
		/// Raised by OnViewChanged once the newly shown view has been refreshed.
		/// </summary>
		public event EventHandler ViewChanged;
		#endregion Events

		private static readonly ILog log = LogManager.GetLogger(typeof(IndexGrid));

		/// <summary>
		/// Once FocusFilter has set this, each completed background tree rebuild moves focus back
		/// to the filter box.
		/// </summary>
		private bool focusFilter = false;

		/// <summary>
		/// Read by indexDataGridView_SelectionChanged: while non-null, the next grid selection
		/// change is replaced by selecting this article, and the field is then cleared.
		/// </summary>
		private string editArticleId;

		/// <summary>
		/// Initialisiert eine neue Instanz der IndexGrid-Klasse.
		/// </summary>
		public IndexGrid() {
			// InitializeComponent builds the designer's sample tree nodes and menus; everything
			// after it adjusts those controls for live data.
			InitializeComponent();
			// Bold copy of the grid font, used for the home article in tree nodes, in CreateRow
			// and in CellFormatting.
			homeArticleFont = new Font(indexDataGridView.Font, FontStyle.Bold);
			// Removes the sample nodes built in InitializeComponent, so the tree holds only header
			// and article nodes created from data.
			indexTree.Nodes.Clear();
			indexDataGridView.Visible = true;

			// In virtual mode the grid stores no values: RowCount comes from articleIds.Count and
			// every visible cell is fetched through CellValueNeeded, so rebuilding articleIds and
			// setting RowCount is all a table refresh needs.
			indexDataGridView.VirtualMode = true;
			indexDataGridView.CellValueNeeded += new DataGridViewCellValueEventHandler(indexDataGridView_CellValueNeeded);
			indexDataGridView.CellValuePushed += new DataGridViewCellValueEventHandler(indexDataGridView_CellValuePushed);
			// Column 1 is the title column; with the ascending sortOrder set by the field
			// initializer, the table starts sorted by title and the glyph shows that.
			this.sortColumnIndex = 1;
			this.indexDataGridView.Columns[sortColumnIndex].HeaderCell.SortGlyphDirection = this.sortOrder;

			// On disposal the handler detaches from the controller so its events no longer reach
			// this control.
			this.Disposed += new EventHandler(IndexGrid_Disposed);
			this.UpdateColorTable();
		}

		void IndexGrid_Disposed(object sender, EventArgs e) {
			this.Disposed -= new EventHandler(IndexGrid_Disposed);
			// Setting ProjectController to null goes through the setter, which unsubscribes again
			// without harm and then calls Reset to clear both views.
			if (projectController != null) {
				UnsubscribeControllerEvents();
				articleIds = null;
				ProjectController = null;
			}
		}

		#region Properties
		[System.ComponentModel.Browsable(false)]
		[System.ComponentModel.ReadOnly(true)]
		public IProjectController ProjectController {
			get {
				return projectController;
			}
			// Assigning a new controller unsubscribes from the previous one and subscribes to the
			// new one. Null clears the view through Reset.
			set {
				// The equality check keeps the handlers from being attached twice when the same
				// controller is assigned again.
				if (projectController != value) {
					UnsubscribeControllerEvents();
					projectController = value;

					if (projectController != null) {
						SubscribeControllerEvents();
					} else {
						Reset();
					}
				}
			}
		}

		/// <summary>
		/// Expects projectController to be non-null. Each call attaches one more copy of every
		/// handler, so calling it twice makes each event run its handler twice.
		/// </summary>
		public void SubscribeControllerEvents() {
			projectController.ArticleAdded += new ArticleEventHandler(projectController_ArticleAdded);
			projectController.ArticleDeleted += new ArticleEventHandler(projectController_ArticleDeleted);
			projectController.ArticleRenamed += new EventHandler<ArticleRenamedEventArgs>(projectController_ArticleRenamed);
			projectController.ArticleChanged += new EventHandler<ArticleChangedEventArgs>(projectController_ArticleChanged);
			projectController.HomeArticleChanged += new ArticleEventHandler(projectController_HomeArticleChanged);
			projectController.OnConnectionLost += new EventHandler(projectController_OnConnectionLost);
		}

		/// <summary>
		/// Removing with new delegate instances works because delegates compare equal when they
		/// share target and method; a null controller makes this a no-op.
		/// </summary>
		public void UnsubscribeControllerEvents() {
			if (projectController != null) {
				projectController.ArticleAdded -= new ArticleEventHandler(projectController_ArticleAdded);
				projectController.ArticleDeleted -= new ArticleEventHandler(projectController_ArticleDeleted);
				projectController.ArticleRenamed -= new EventHandler<ArticleRenamedEventArgs>(projectController_ArticleRenamed);
				projectController.ArticleChanged -= new EventHandler<ArticleChangedEventArgs>(projectController_ArticleChanged);
				projectController.HomeArticleChanged -= new ArticleEventHandler(projectController_HomeArticleChanged);
				projectController.OnConnectionLost -= new EventHandler(projectController_OnConnectionLost);
			}
		}

		/// <summary>
		/// Both views stay disabled until Reset or a completed OnSelectionChanged with
		/// DisableControlsWhileLoading enables them again.
		/// </summary>
		private void projectController_OnConnectionLost(object sender, EventArgs e) {
			log.Debug("projectController_OnConnectionLost");
			EnsureUiThread(() => {
				indexTree.Enabled = indexDataGridView.Enabled = false;
			});
		}

		/// <summary>
		/// The bold home style can move between two articles, so the whole index is rebuilt instead
		/// of patching nodes; RefreshIndex does its own UI-thread marshalling.
		/// </summary>
		private void projectController_HomeArticleChanged(object sender, ArticleEventArgs args) {
			log.Debug("projectController_HomeArticleChanged");
			this.RefreshIndex(true);
		}

		/// <summary>
		/// Both flags are set even though only the active view is updated, so switching views later
		/// makes RefreshIndex rebuild the other view from current data.
		/// </summary>
		private void projectController_ArticleChanged(object sender, ArticleChangedEventArgs args) {
			log.Debug("projectController_ArticleChanged");
			EnsureUiThread(() => {
				gridNeedsRefresh = true;
				this.treeNeedsRefresh = true;
				if (ViewMode == IndexViewMode.Tree) {
					RefreshNode(args.Id);
				} else {
					RefreshGrid(true);
				}
			});
		}

		/// <summary>
		/// Deleting and re-adding recomputes title, colour, home style and header placement in one
		/// path. The selection is recorded first because removing the node drops it, and
		/// eTreeAction.Code marks the reselection as programmatic; SelectionChanged is not raised.
		/// </summary>
		private void RefreshNode(string articleId) {
			bool isNodeSelected = SelectedArticleId == articleId;
			DeleteNode(articleId);
			Node node = AddNode(articleId);
			if (isNodeSelected) {
				indexTree.SelectNode(node, eTreeAction.Code);
			}
		}

		private void projectController_ArticleDeleted(object sender, ArticleEventArgs args) {
			log.Debug("projectController_ArticleDeleted");
			EnsureUiThread(() => {
				gridNeedsRefresh = true;
				this.treeNeedsRefresh = true;
				if (ViewMode == IndexViewMode.Tree) {
					DeleteNode(args.Id);
				} else {
					RefreshGrid(true);
				}
			});
		}

		/// <summary>
		/// Article nodes are found by DataKeyString, which CreateTermEntryNode sets to the article
		/// id.
		/// </summary>
		private void DeleteNode(string articleId) {
			Node node = indexTree.FindNodeByDataKey(articleId);
			if (node != null) {
				Node parent = node.Parent;
				if (parent != null) {
					parent.Nodes.Remove(node);
					//check if parent node is empty, then delete it
					if (parent.Nodes.Count == 0) {
						indexTree.Nodes.Remove(parent);
					}
				} else {
					indexTree.Nodes.Remove(node);
				}
			}
		}

		/// <summary>
		/// After the view is updated the new article is selected through SelectedArticleId, which
		/// selects without raising SelectionChanged. Exceptions are logged instead of propagating
		/// back into the controller's event.
		/// </summary>
		private void projectController_ArticleAdded(object sender, ArticleEventArgs args) {
			log.Debug("projectController_ArticleAdded");
			EnsureUiThread(() => {
				try {
					gridNeedsRefresh = true;
					this.treeNeedsRefresh = true;
					if (ViewMode == IndexViewMode.Tree) {
						AddNode(args.Id);
					} else {
						RefreshGrid(true);
					}
					this.SelectedArticleId = args.Id;
				} catch (Exception ex) {
					log.Error("Exception in projectController_ArticleAdded:", ex);
				}
			});
		}

		/// <summary>
		/// The entry is fetched again from the controller, so the node shows current data. Sorting
		/// the header's children keeps the new node in title order among its siblings.
		/// </summary>
		private Node AddNode(string articleId) {
			ArticleEntry termEntry = this.projectController.GetArticleEntryById(articleId);
			Node articleNode = CreateTermEntryNode(termEntry);
			// get the parent node
			Node headerNode = GetOrCreateHeaderNode(termEntry);
			headerNode.Nodes.Add(articleNode);
			headerNode.Nodes.Sort();
			return articleNode;
		}

		/// <summary>
		/// Header nodes use their own text as DataKeyString, so the same character always finds the
		/// same header and a missing one is created and added to the root.
		/// </summary>
		private Node GetOrCreateHeaderNode(ArticleEntry termEntry) {
			string headerText = Helper.GetFirstIndexCharacter(termEntry.Title);
			Node headerNode = indexTree.FindNodeByDataKey(headerText);
			if (headerNode == null) {
				headerNode = CreateHeaderNode(headerText);
				indexTree.Nodes.Add(headerNode);
			}
			return headerNode;
		}


		/// <summary>
		/// In tree mode a rename whose title still maps to the same header only changes the text
		/// and resorts that header's children; a rename that moves to another header rebuilds the
		/// node through RefreshNode. The header is computed from the entry in the node's Tag. In
		/// table mode the rebuilt list may move the article to another row, so it is reselected by
		/// id.
		/// </summary>
		private void projectController_ArticleRenamed(object sender, ArticleRenamedEventArgs args) {
			log.Debug("projectController_ArticleRenamed");
			EnsureUiThread(() => {
				gridNeedsRefresh = true;
				this.treeNeedsRefresh = true;
				if (ViewMode == IndexViewMode.Tree) {
					Node node = indexTree.FindNodeByDataKey(args.Id);
					if (node != null && node.Text != args.Title) {
						ArticleEntry termEntry = node.Tag as ArticleEntry;
						Node headerNode = GetOrCreateHeaderNode(termEntry);
						if (node.Parent != headerNode) {
							RefreshNode(args.Id);
						} else {
							node.Text = args.Title;
							headerNode.Nodes.Sort();
						}
					}
				} else {
					RefreshGrid(true);
					SelectGridViewArticle(args.Id);
				}
			});
		}



		/// <summary>
		/// Headers cannot be selected or edited and are always expanded with the expand button
		/// hidden, so users cannot collapse them. IndexTreeKeyDown skips them through CanSelect.
		/// </summary>
		private Node CreateHeaderNode(string text) {
			Node headerNode = new Node(text);
			headerNode.Selectable = false;
			headerNode.Editable = false;
			headerNode.Expanded = true;
			headerNode.ExpandVisibility = eNodeExpandVisibility.Hidden;
			headerNode.FullRowBackground = true;
			headerNode.Style = headElementStyle;
			headerNode.DataKeyString = text;
			return headerNode;
		}

		/// <summary>
		/// Builds the index only once per controller: firstTimeRefreshDone blocks later calls until
		/// Refresh(true) clears it. base.Refresh is not called, so this override does not repaint
		/// the control itself.
		/// </summary>
		public override void Refresh() {
			EnsureUiThread(() => {
				if (projectController != null && !firstTimeRefreshDone) {
					RefreshIndex(true);
					firstTimeRefreshDone = true;
				}
			});
		}

		/// <summary>
		/// forceRefresh only clears firstTimeRefreshDone, so the next Refresh rebuilds the active
		/// view.
		/// </summary>
		public void Refresh(bool forceRefresh) {
			if (forceRefresh) {
				firstTimeRefreshDone = false;
			}

			Refresh();
		}

		/// <summary>
		/// Clears both views and the filter, and enables both controls again, which also undoes the
		/// disabling done on connection loss.
		/// </summary>
		public override void Reset() {
			articleIds = null;
			filterTextBox.Text = "";
			indexTree.Nodes.Clear();
			indexDataGridView.RowCount = 0;
			indexDataGridView.Invalidate();
			indexTree.Enabled = indexDataGridView.Enabled = true;
			base.Reset();
		}

		/// <summary>
		/// Row order of the table: row i shows the article whose id is articleIds[i]. It is null
		/// before the first table refresh and after Reset, and GetArticleForRowIndex and
		/// SelectGridViewArticle both depend on it.
		/// </summary>
		private List<string> articleIds;

		/// <summary>
		/// Set when controller events change data; cleared only by RefreshGrid.
		/// </summary>
		private bool gridNeedsRefresh = false;

		/// <summary>
		/// Set by controller events and forced refreshes; cleared when the background tree build
		/// completes.
		/// </summary>
		private bool treeNeedsRefresh = false;

		/// <summary>
		/// In tree mode a running build is cancelled, and the DoEvents loop keeps the message queue
		/// moving until the worker stops. Its queued ProgressChanged and RunWorkerCompleted
		/// callbacks therefore run before the tree is cleared, and the old headers are removed with
		/// it. In table mode RefreshGrid also rebuilds when gridNeedsRefresh is set without a
		/// forced refresh.
		/// </summary>
		private void RefreshIndex(bool forceRefresh) {
			EnsureUiThread(() => {
				log.Debug("RefreshIndex start");
				if (forceRefresh) {
					this.gridNeedsRefresh = true;
					this.treeNeedsRefresh = true;
				}

				if (ViewMode == IndexViewMode.Tree) {
					if (this.treeNeedsRefresh) {
						if (this.treeRefreshBackgroundWorker.IsBusy) {
							log.Debug("indexRefreshBackgroundWorker.IsBusy");
							this.treeRefreshBackgroundWorker.CancelAsync();
							while (this.treeRefreshBackgroundWorker.IsBusy) {
								Application.DoEvents();
							}
						}
						indexTree.Nodes.Clear(); //important! every single node will wait till the tree is ready to be refreshed
						Application.DoEvents();
						if (!this.treeRefreshBackgroundWorker.IsBusy) {
							// Filtering walks the tree's nodes, so the filter box stays disabled
							// while headers are still arriving; RunWorkerCompleted enables it
							// again.
							this.filterTextBox.Enabled = false;
							RefreshTreeAsynch();
						}
					}
				} else {
					RefreshGrid(forceRefresh);
				}
				log.Debug("RefreshIndex end!");
			});
		}

		/// <summary>
		/// BeginUpdate and SuspendLayout are paired with ResumeLayout and EndUpdate in
		/// RunWorkerCompleted, so the tree does not repaint once per attached header.
		/// </summary>
		private void RefreshTreeAsynch() {
			indexTree.BeginUpdate();
			this.indexTree.SuspendLayout();
			this.treeRefreshBackgroundWorker.RunWorkerAsync();
		}

		/// <summary>
		/// Runs on the worker thread, and CreateTermEntryNode and the controller calls run there
		/// too. Entries are sorted by title and a header ends whenever the header text changes. For
		/// example, if the helper gave "A", "A", "B" for three sorted titles, header A is built
		/// with two children and reported when the third title starts, and header B is reported
		/// after the loop.
		/// </summary>
		private void indexRefreshBackgroundWorker_DoWork(object sender, DoWorkEventArgs e) {
			string previousHeaderText = null;
			Node headerNode = null;
			foreach (ArticleEntry termEntry in this.projectController.ArticleEntries.OrderBy(t => t.Title)) {
				string headerText = Helper.GetFirstIndexCharacter(termEntry.Title);
				if (previousHeaderText == null || headerText != previousHeaderText) {
					// A header is handed to the UI thread through ProgressChanged only after all
					// its children are added, so this thread never changes a node in the tree.
					if (headerNode != null) {
						treeRefreshBackgroundWorker.ReportProgress(0, headerNode);
					}
					headerNode = CreateHeaderNode(headerText);
					previousHeaderText = headerText;
				}
				Node childNode = CreateTermEntryNode(termEntry);
				headerNode.Nodes.Add(childNode);
			}
			if (headerNode != null) {
				treeRefreshBackgroundWorker.ReportProgress(0, headerNode);
			}
		}

		/// <summary>
		/// BackgroundWorker raises ProgressChanged on the thread that started it, so each finished
		/// header subtree is attached to the tree on the UI thread.
		/// </summary>
		private void indexRefreshBackgroundWorker_ProgressChanged(object sender, ProgressChangedEventArgs e) {
			Node headerNode = e.UserState as Node;
			this.indexTree.Nodes.Add(headerNode);
		}

		/// <summary>
		/// Ends the batch update started in RefreshTreeAsynch and marks the tree as current.
		/// </summary>
		private void indexRefreshBackgroundWorker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e) {
			this.indexTree.ResumeLayout();
			this.indexTree.EndUpdate();
			this.filterTextBox.Enabled = true;
			this.treeNeedsRefresh = false;

			if (focusFilter) {
				FocusFilter();
			}
		}

		/// <summary>
		/// Builds the same grouping as the background worker, but adds each header to the tree at
		/// once on the calling thread, between BeginUpdate and EndUpdate.
		/// </summary>
		private void RefreshTreeSync() {
			log.Debug("RefreshSync start");
			indexTree.BeginUpdate();
			this.indexTree.SuspendLayout();
			string previousHeaderText = null;
			Node headerNode = null;
			foreach (ArticleEntry termEntry in this.projectController.ArticleEntries.OrderBy(t => t.Title)) {
				string headerText = Helper.GetFirstIndexCharacter(termEntry.Title);
				if (previousHeaderText == null || headerText != previousHeaderText) {
					headerNode = CreateHeaderNode(headerText);
					indexTree.Nodes.Add(headerNode);
					previousHeaderText = headerText;
				}
				Node childNode = CreateTermEntryNode(termEntry);
				headerNode.Nodes.Add(childNode);
			}
			this.indexTree.ResumeLayout();
			indexTree.EndUpdate();
			this.filterTextBox.Enabled = true;
			log.Debug("RefreshSync end");
		}

		/// <summary>
		/// The displayed text comes from GetUserArticleTitle, while grouping, sorting and filtering
		/// use termEntry.Title. Tag holds the entry for the selection properties, and DataKeyString
		/// holds the id for FindNodeByDataKey.
		/// </summary>
		private Node CreateTermEntryNode(ArticleEntry termEntry) {
			Node articleNode = new Node();
			articleNode.Text = projectController.GetUserArticleTitle(termEntry);
			articleNode.Style = elementStyle1;
			articleNode.Tag = termEntry;
			articleNode.DataKeyString = termEntry.Id;

			// set color
			SetColor(articleNode, termEntry.HexColor, elementStyle1);

			// process home article
			if (projectController.Project.HomeArticleId == termEntry.Id) {
				SetHomeArticleNode(articleNode, elementStyle1);
			}

			return articleNode;
		}

		/// <summary>
		/// A new style is created per node, so setting the bold font does not change the shared
		/// elementStyle1 that all other nodes copy.
		/// </summary>
		private void SetHomeArticleNode(Node node, ElementStyle nodeStyle) {
			//create element style
			ElementStyle style = new ElementStyle();
			style.ApplyStyle(nodeStyle);
			style.Font = homeArticleFont;
			node.Style = style;
		}

		/// <summary>
		/// The colour is a hex value such as "#FF0000" or a known colour name such as "Red". An
		/// unknown value gives a colour with no RGB value. Empty or null keeps the base style's text colour.
		/// </summary>
		private void SetColor(Node node, string color, ElementStyle nodeStyle) {
			// Copying into a new style keeps the colour from reaching elementStyle1, which every
			// article node is built from.
			ElementStyle style = new ElementStyle();
			style.ApplyStyle(nodeStyle);
			if(!string.IsNullOrEmpty(color)) {
				style.TextColor = color.GetColorFromHex();
			}
			node.Style = style;
		}

		/// <summary>
		/// A plain selection change opens the article in the current tab.
		/// </summary>
		protected override void OnSelectionChanged() {
			this.OnSelectionChanged(false);
		}

		/// <summary>
		/// Reads the selected article from the active view, mirrors it into the other view so both
		/// agree, and raises SelectionChanged. With no single selection the event still fires, with
		/// a null article. If a handler throws, the exception is logged and the cursor and enabled
		/// state stay as set above.
		/// </summary>
		protected void OnSelectionChanged(bool newTab) {
			try {
				if (SelectionChanged != null && projectController != null) {
					ArticleEntry selectedArticle = null;
					//set wait cursor while opening the article
					this.Cursor = Cursors.WaitCursor;
					if (projectController.DisableControlsWhileLoading) {
						//disable controls while opening the article
						indexTree.Enabled = indexDataGridView.Enabled = false;
					}
					if (ViewMode == IndexViewMode.Tree) {
						if (this.indexTree.SelectedNode != null) {
							selectedArticle = this.indexTree.SelectedNode.Tag as ArticleEntry;
							SelectGridViewArticle(selectedArticle.Id);
							indexTree.Focus();
						}
						
					} else {
						if (this.indexDataGridView.SelectedRows.Count == 1) { //current cell == selected, but not vice versa
							selectedArticle = GetArticleForRowIndex(indexDataGridView.SelectedRows[0].Index);
							SelectTreeViewArticle(selectedArticle.Id);
							indexDataGridView.Focus();
						}
					}
					ArticleEventArgs args = new ArticleEventArgs(selectedArticle);
					args.OpenInNewWindow = newTab;
					SelectionChanged(this, args);
					//reset default cursor
					this.Cursor = Cursors.Default;
					if (projectController.DisableControlsWhileLoading) {
						//reenable controls
						indexTree.Enabled = indexDataGridView.Enabled = true;
					}
				}
			} catch (Exception e) {
				log.Error("Exception in OnSelectionChanged: ", e);
			}
		}

		/// <summary>
		/// RefreshIndex(false) rebuilds the newly shown view only when its flag says it is out of
		/// date.
		/// </summary>
		private void OnViewChanged() {
			this.RefreshIndex(false);
			if (this.ViewChanged != null) {
				this.ViewChanged(this, EventArgs.Empty);
			}
		}

		/// <summary>
		/// Gibt den Bezeichner des aktuell selektierten Artikels zurück oder legt diesen fest.
		/// </summary>
		[System.ComponentModel.Browsable(false)]
		[System.ComponentModel.ReadOnly(true)]
		public string SelectedArticleId {
			// Null unless exactly one item is selected in the active view.
			get {
				if (SelectedTermEntry != null) {
					return SelectedTermEntry.Id;
				} else {
					return null;
				}
			}
			// A null value is ignored, so the selection cannot be cleared through this setter.
			// Only the active view is changed and SelectionChanged is not raised.
			set {
				if (SelectedArticleId != value) {
					if (value == null) { return; }
					if (this.ViewMode == IndexViewMode.Tree) {
						SelectTreeViewArticle(value);
					} else {
						SelectGridViewArticle(value);
					}
				}
			}
		}

		/// <summary>
		/// An id with no node leaves the current selection unchanged.
		/// </summary>
		private void SelectTreeViewArticle(string value) {
			Node node = indexTree.FindNodeByDataKey(value);
			if (node != null) {
				indexTree.SelectedNode = node;
			}
		}

		/// <summary>
		/// The selection is cleared first, so an unknown id leaves no row selected. The title cell
		/// becomes current, and the row is scrolled to the top of the grid.
		/// </summary>
		private void SelectGridViewArticle(string articleId) {
			this.indexDataGridView.ClearSelection();
			if(articleIds != null && articleIds.Count > 0) {
				int index = articleIds.IndexOf(articleId);
				if (index >= 0) {
					try {
						this.indexDataGridView.Rows[index].Selected = true;
						this.indexDataGridView.CurrentCell = this.indexDataGridView.Rows[index].Cells[1];
						this.indexDataGridView.FirstDisplayedScrollingRowIndex = index;
					} catch (Exception) {
						//for whatever reason we can't set the selection.
					}
				}
			}
		}

		/// <summary>
		/// Gibt den aktuell selektierten Linkeintrag zurück.
		/// </summary>
		[System.ComponentModel.Browsable(false)]
		[System.ComponentModel.ReadOnly(true)]
		public ArticleEntry SelectedTermEntry {
			// In table mode the entry is looked up from the selected row's index through
			// articleIds.
			get {
				if (HasSingleSelectedItem) {
					if (this.ViewMode == IndexViewMode.Tree) {
						return this.indexTree.SelectedNode.Tag as ArticleEntry;
					} else {
						return this.GetArticleForRowIndex(indexDataGridView.SelectedRows[0].Index);
					}
				} else {
					return null;
				}
			}
		}

		[System.ComponentModel.Browsable(false)]
		[System.ComponentModel.ReadOnly(true)]
		public List<ArticleEntry> SelectedTermEntries {
			// Returns an empty list, never null, when nothing is selected.
			get {
				List<ArticleEntry> articles = new List<ArticleEntry>();
				if (HasSelectedItems) {
					if (this.ViewMode == IndexViewMode.Tree) {
						foreach (Node node in this.indexTree.SelectedNodes) {
							articles.Add(node.Tag as ArticleEntry);
						}
					} else {
						foreach (DataGridViewRow row in this.indexDataGridView.SelectedRows) {
							articles.Add(this.GetArticleForRowIndex(row.Index));
						}
					}
				}
				return articles;
			}
		}


		/// <summary>
		/// Prüft ob genau ein Artikel selektiert ist
		/// </summary>
		[System.ComponentModel.Browsable(false)]
		[System.ComponentModel.ReadOnly(true)]
		public bool HasSingleSelectedItem {
			get {
				if (this.ViewMode == IndexViewMode.Tree) {
					return (this.indexTree.SelectedNodes != null && indexTree.SelectedNodes.Count == 1);
				} else {
					return (this.indexDataGridView.SelectedRows != null && this.indexDataGridView.SelectedRows.Count == 1);
				}
			}
		}

		[System.ComponentModel.Browsable(false)]
		[System.ComponentModel.ReadOnly(true)]
		public bool HasSelectedItems {
			get {
				if (this.ViewMode == IndexViewMode.Tree) {
					return (this.indexTree.SelectedNodes != null && indexTree.SelectedNodes.Count > 0);
				} else {
					return (this.indexDataGridView.SelectedRows != null && this.indexDataGridView.SelectedRows.Count > 0);
				}
			}
		}
		#endregion Properties



		#region methods

		/// <summary>
		/// Both open entries go through OnSelectionChanged; the flag asks subscribers to open the
		/// article in a new tab.
		/// </summary>
		private void openMenuItem_Activate(object sender, EventArgs e) {
			this.OnSelectionChanged(false);
		}

		private void openNewMenuItem_Activate(object sender, EventArgs e) {
			this.OnSelectionChanged(true);
		}

		/// <summary>
		/// Only logs a warning; the rename menu entry ends here.
		/// </summary>
		[Obsolete]
		public void RenameArticle() {
			log.Warn("Renaming not supported anymore.");
		}

		private void renameMenuButtonItem_Activate(object sender, EventArgs e) {
			RenameArticle();
		}

		/// <summary>
		/// This and the following menu handlers only raise their event, and do nothing without a
		/// subscriber or a single selected article.
		/// </summary>
		private void copyArticleMenuButtonItem2_Activate(object sender, EventArgs e) {
			if (CopyArticle != null && SelectedTermEntry != null) {
				CopyArticle(this, new ArticleEventArgs(SelectedTermEntry));
			}
		}

		private void deleteTermMenuItem_Activate(object sender, EventArgs e) {
			if (DeleteArticle != null && SelectedTermEntry != null) {
				DeleteArticle(this, new ArticleEventArgs(SelectedTermEntry));
			}
		}

		private void editTermMenuItem_Activate(object sender, EventArgs e) {
			if (EditArticle != null && SelectedTermEntry != null) {
				EditArticle(this, new ArticleEventArgs(SelectedTermEntry));
			}
		}

		/// <summary>
		/// Raises AddArticle with empty arguments, so no selected article is passed along.
		/// </summary>
		private void addArticleMenuItem_Activate(object sender, EventArgs e) {
			if (AddArticle != null) {
				AddArticle(this, new ArticleEventArgs());
			}
		}

		/// <summary>
		/// Unlike the add entry above, passes the selected article along with AddArticle.
		/// </summary>
		private void addSubArticleMenuButtonItem_Activate(object sender, EventArgs e) {
			if (AddArticle != null && SelectedTermEntry != null) {
				AddArticle(this, new ArticleEventArgs(SelectedTermEntry));
			}
		}

		private void setAsHomeMenuButtonItem_Activate(object sender, EventArgs e) {
			if (SetHomeArticle != null && SelectedTermEntry != null) {
				SetHomeArticle(this, new ArticleEventArgs(SelectedTermEntry));
			}
		}

		#endregion methods

		/// <summary>
		/// Filtering touches the controls, so it is moved onto the UI thread.
		/// </summary>
		private void filterTextBox_FilterTextChanged(object sender, EventArgs e) {
			EnsureUiThread(() => {
				FilterRows();
			});
		}


		/// <summary>
		/// In tree mode nodes are hidden instead of rebuilt, and a header is hidden when none of
		/// its articles match. If exactly one article matches, it is selected and opened, and focus
		/// returns to the filter with the caret at the end so typing can continue. With more
		/// matches the selection only moves to the first visible article when the current one is
		/// hidden, without raising SelectionChanged. In table mode the id list is rebuilt with the
		/// filter applied.
		/// </summary>
		private void FilterRows() {
			log.Debug("FilterRows() START. Filter: " + this.filterTextBox.Text);
			if (this.ViewMode == IndexViewMode.Tree) {
				Node firstVisibleNode = null;
				this.indexTree.BeginUpdate();
				int visibleCount = 0;
				foreach (Node headerNode in this.indexTree.Nodes) {
					int visibleChildCount = 0;
					foreach (Node articleNode in headerNode.Nodes) {
						articleNode.Visible = !IsFilteredOut(articleNode.Tag as ArticleEntry);
						if (articleNode.Visible) {
							if (firstVisibleNode == null) {
								firstVisibleNode = articleNode;
							}
							visibleCount++;
							visibleChildCount++;
						}
					}
					headerNode.Visible = (visibleChildCount > 0);
				}
				indexTree.EndUpdate();

				if (firstVisibleNode != null) {
					if (visibleCount == 1) {
						//if only one article is visible
						indexTree.SelectNode(firstVisibleNode, eTreeAction.Code);
						this.OnSelectionChanged();

						//re-select filter textbox and jump to the end
						this.filterTextBox.Focus();
						filterTextBox.SelectionStart = this.filterTextBox.Text.Length;
						filterTextBox.SelectionLength= 0;
					} else {
						if (this.indexTree.SelectedNode == null || !this.indexTree.SelectedNode.Visible) {
							//select first visible node if no previous selection is visible
							indexTree.SelectNode(firstVisibleNode, eTreeAction.Code);
						}
					}
				}
			} else {
				this.RefreshGrid(true);
				//re-select filter textbox and jump to the end
				this.filterTextBox.Focus();
				filterTextBox.SelectionStart = this.filterTextBox.Text.Length;
				filterTextBox.SelectionLength = 0;
				if (this.indexDataGridView.RowCount == 1) {
					// With exactly one row left, articleIds[0] is that row's article, and it is
					// opened as in tree mode.
					this.SelectGridViewArticle(this.articleIds[0]);
					this.OnSelectionChanged();
				}
			}
			log.Debug("FilterRows() DONE");
		}

		/// <summary>
		/// Three modes. A filter ending in two spaces, such as "Foo  ", needs an exact
		/// case-insensitive title match with "Foo". Several words, such as "ab cd", need every word
		/// in the lowercased title. A single word is searched untrimmed, so "ab " with one trailing
		/// space must match "ab " with its space. Inner double spaces give empty parts, which every
		/// title contains.
		/// </summary>
		protected bool IsFilteredOut(ArticleEntry termEntry) {
			bool isFilteredOut = false;

			if (filterTextBox.Text.Length > 0) {
				string text = termEntry.Title.ToLower();
				if (filterTextBox.Text.EndsWith("  ")) {
					isFilteredOut = (String.Compare(text, filterTextBox.Text.Trim(), true) != 0);
				} else {
					string[] parts = filterTextBox.Text.Trim().ToLower().Split(' ');
					if (parts.Length == 1) {
						isFilteredOut = !text.Contains(filterTextBox.Text.ToLower());
					} else {
						foreach (string part in parts) {
							isFilteredOut = !text.Contains(part);
							if (isFilteredOut) { break; }
						}
					}
				}
			}
			return isFilteredOut;
		}

		private void deleteFilterButton_Click(object sender, EventArgs e) {
			ClearFilter();
		}

		public void ClearFilter() {
			filterTextBox.Text = "";
		}



		/// <summary>
		/// Up and Down move the selection in the active view while focus stays in the filter box,
		/// without opening anything. Enter opens a single selected article and keeps focus in the
		/// filter. Escape clears the filter. Handled keeps the text box from processing these keys
		/// itself.
		/// </summary>
		private void filterTextBox_KeyDown(object sender, KeyEventArgs e) {
			if (e.KeyCode == Keys.Down || e.KeyCode == Keys.Up) {
				if (this.ViewMode == IndexViewMode.Tree) {
					IndexTreeKeyDown(e);
				} else {
					IndexGridKeyDown(e);
				}
				e.Handled = true;
			} else if (e.KeyCode == Keys.Return && HasSingleSelectedItem) {
				OnSelectionChanged();
				this.OnDoubleClickOrEnter();
				this.filterTextBox.Focus();
				e.Handled = true;
			} else if (e.KeyCode == Keys.Escape) {
				// The handler ignores its arguments, so null is passed.
				this.deleteFilterButton_Click(sender, null);
				e.Handled = true;
			}
		}

		/// <summary>
		/// Moves the single selected row up or down, skipping hidden rows. For example, with row 2
		/// selected Down goes to row 3, or to row 4 when row 3 is hidden. With nothing selected,
		/// both Down and Up start at row 0 and select it. If no visible row is found, the previous
		/// index is kept.
		/// </summary>
		private void IndexGridKeyDown(KeyEventArgs e) {
			if (indexDataGridView.Rows.Count == 0) {
				return;
			}
			int index = 0;
			int currentIndex = 0;
			DataGridViewRow currentRow = null;
			if (indexDataGridView.SelectedRows.Count == 1) {
				currentRow = indexDataGridView.SelectedRows[0];
			}
			if (currentRow != null && currentRow.Visible) {
				currentIndex = index = indexDataGridView.Rows.IndexOf(currentRow);
			}
			if (e.KeyCode == Keys.Down) {
				//find next visible row
				if (currentRow != null && currentRow.Visible && index < indexDataGridView.Rows.Count - 1) {
					index++;
				}
				while (index < indexDataGridView.Rows.Count - 1 && !indexDataGridView.Rows[index].Visible) {
					index++;
				}
			} else {
				//find previous visible row
				if (currentRow != null && index > 0) {
					index--;
				}
				while (index >= 0 && !indexDataGridView.Rows[index].Visible) {
					index--;
				}
			}
			//not able to change selection
			if (!indexDataGridView.Rows[index].Visible) {
				index = currentIndex;
			}
			indexDataGridView.ClearSelection();
			// Scrolls so the newly selected row becomes the first displayed row.
			indexDataGridView.FirstDisplayedScrollingRowIndex = index;

			//https://stackoverflow.com/questions/1022527/datagridview-surprises-when-scrolling-and-displaying-backcolor
			this.indexDataGridView.Refresh(); //fix drawing issue with new colors when changing selected frow and scrolling

			// Setting the current cell to the mark column before selecting keeps the current cell
			// and the selected row on the same row.
			this.indexDataGridView.CurrentCell = this.indexDataGridView.Rows[index].Cells[0];
			this.indexDataGridView.Rows[index].Selected = true;
		}

		/// <summary>
		/// Steps through visible nodes and skips the header nodes through CanSelect. With nothing
		/// selected, Down starts at the first header and walks forward to the first article, and Up
		/// starts at the last header and walks backward.
		/// </summary>
		private void IndexTreeKeyDown(KeyEventArgs e) {
			Node currentNode = indexTree.SelectedNode;
			Node nextNode = null;
			if (currentNode != null) {
				if (e.KeyCode == Keys.Down) {
					//find next visible row
					nextNode = currentNode.NextVisibleNode;
					while (nextNode != null && !nextNode.CanSelect) {
						nextNode = nextNode.NextVisibleNode;
					}
				} else if (e.KeyCode == Keys.Up) {
					//find previous visible row
					nextNode = currentNode.PrevVisibleNode;
					while (nextNode != null && !nextNode.CanSelect) {
						nextNode = nextNode.PrevVisibleNode;
					}
				}
			} else if (indexTree.Nodes.Count > 0) {
				//pick first or last if nothing is currently selected
				if (e.KeyCode == Keys.Down) {
					nextNode = indexTree.Nodes[0];
					while (nextNode != null && !nextNode.CanSelect) {
						nextNode = nextNode.NextVisibleNode;
					}
				} else if (e.KeyCode == Keys.Up) {
					nextNode = indexTree.Nodes[indexTree.Nodes.Count - 1];
					while (nextNode != null && !nextNode.CanSelect) {
						nextNode = nextNode.PrevVisibleNode;
					}
				}
			}
			if (nextNode != null) {
				// Clearing the selection first makes SelectNode replace the selection instead of
				// adding to it when MultiSelect is on.
				indexTree.SelectedNode = null;
				indexTree.SelectNode(nextNode, eTreeAction.Code);
			}
		}

		/// <summary>
		/// After confirmation the index is recreated inside a progress dialog and then rebuilt
		/// through Refresh(true), which marshals onto the UI thread. The cast requires the
		/// controller to be a FileProjectController. The success message reports the project's
		/// article count.
		/// </summary>
		private void recreateIndexMenuButtonItem_Activate(object sender, EventArgs e) {

			DialogResult result = DevComponents.DotNetBar.MessageBoxEx.Show(this, CommonControlsStrings.RecreateIndexMessage,
				CommonControlsStrings.RecreateIndexTitle, MessageBoxButtons.YesNo, MessageBoxIcon.Warning);
			if (result == DialogResult.Yes) {
				CirculaProgressMessageBox dialog = new CirculaProgressMessageBox(CommonControlsStrings.RecreateIndexTitle, CommonControlsStrings.RecreatingIndex, () => {
					((FileProjectController)projectController).RecreateIndex();
					this.Refresh(true);
				});
				dialog.ShowDialog();

				DevComponents.DotNetBar.MessageBoxEx.Show(this, string.Format(CommonControlsStrings.RecreateIndexSuccess, projectController.Project.Articles.Count),
				CommonControlsStrings.RecreateIndexTitle, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
			}
		}

		/// <summary>
		/// Pair with Resume, which resumes layout in the reverse order.
		/// </summary>
		public void Suspend() {
			this.SuspendLayout();
			this.indexTree.SuspendLayout();
		}

		public void Resume() {
			this.indexTree.ResumeLayout();
			this.ResumeLayout();
		}

		/// <summary>
		/// The getter reads the tree only; the setter keeps both views the same.
		/// </summary>
		public bool MultiSelect {
			get {
				return this.indexTree.MultiSelect;
			}
			set {
				this.indexTree.MultiSelect = this.indexDataGridView.MultiSelect = value;
			}
		}

		/// <summary>
		/// Only the tree's context menu is switched; the grid keeps the menu assigned in
		/// InitializeComponent.
		/// </summary>
		public bool ShowContextMenu {
			get {
				return this.indexTree.ContextMenuStrip != null;
			}
			set {
				if (value) {
					this.indexTree.ContextMenuStrip = this.contextMenuStrip1;
				} else {
					this.indexTree.ContextMenuStrip = null;
				}
			}
		}

		private void indexTree_SelectionChanged(object sender, EventArgs e) {
		}

		/// <summary>
		/// A left click opens the selection unless Alt alone is held; Alt+Shift is not equal to
		/// Keys.Alt, so it still opens.
		/// </summary>
		private void indexTree_MouseUp(object sender, MouseEventArgs e) {
			if (e.Button == MouseButtons.Left) {
				if (ModifierKeys != Keys.Alt) {
					OnSelectionChanged();
				}
			}
		}

		/// <summary>
		/// The tree accepts drops, but every node drop is cancelled, so articles cannot be
		/// reordered or moved between headers by dragging.
		/// </summary>
		private void indexTree_BeforeNodeDrop(object sender, TreeDragDropEventArgs e) {
			e.Cancel = true;
		}

		/// <summary>
		/// In-place editing is allowed only when the controller lets the user edit and this control
		/// is not read-only.
		/// </summary>
		private void indexTree_BeforeCellEdit(object sender, CellEditEventArgs e) {
			e.Cancel = (!projectController.UserCanEditArticle || IsReadOnly);
		}

		private void indexTree_AfterCellEdit(object sender, CellEditEventArgs e) {
		}

		/// <summary>
		/// showFullMenu is true when this control or the controller is read-only; the editing
		/// entries, their separators and the recreate entry are then hidden. The open entries need
		/// exactly one selected item.
		/// </summary>
		private void contextMenuStrip1_Opening(object sender, System.ComponentModel.CancelEventArgs e) {
			var isHomeArticleSelected = false;

			string articleId = this.SelectedArticleId;
			openNewTabToolStripMenuItem.Visible = true;

			openToolStripMenuItem.Enabled = openNewTabToolStripMenuItem.Enabled = this.HasSingleSelectedItem;

			bool showFullMenu = IsReadOnly || projectController.IsReadOnly;
			addToolStripMenuItem.Visible = duplicateToolStripMenuItem.Visible = deleteToolStripMenuItem.Visible = editToolStripMenuItem.Visible =
				setAsHomeToolStripMenuItem.Visible = toolStripSeparator1.Visible = toolStripSeparator2.Visible = (!showFullMenu);

			bool canEditItem = projectController.UserCanEditArticle && !IsReadOnly;
			if (articleId != null) {
				// Narrows the general edit permission down to the selected article.
				canEditItem &= projectController.CanEditArticle(articleId);
			}

			addToolStripMenuItem.Enabled = projectController.UserCanAddArticle;
			duplicateToolStripMenuItem.Enabled = this.HasSingleSelectedItem && projectController.UserCanAddArticle && !IsReadOnly;
			deleteToolStripMenuItem.Enabled = this.HasSingleSelectedItem && !isHomeArticleSelected && projectController.UserCanDeleteArticle &&
				projectController.CanDeleteArticle(articleId) && !IsReadOnly;
			editToolStripMenuItem.Enabled = (HasSingleSelectedItem) ? canEditItem : false;
			// Setting the home article needs a selected article that is not already home, no
			// read-only state and outline edit rights.
			setAsHomeToolStripMenuItem.Enabled = (articleId != null && projectController.Project.HomeArticleId != articleId) && 
				!projectController.IsReadOnly && !IsReadOnly
				&& projectController.UserCanEditOutline;

			recreateToolStripMenuItem.Visible = recreateToolStripSeparator.Visible = !showFullMenu;
		}

		private void indexTree_NodeDoubleClick(object sender, TreeNodeMouseEventArgs e) {
			OnDoubleClick();
		}

		/// <summary>
		/// A double-click raises EditArticle, while Enter raises SelectionChanged; both then go on
		/// to OnDoubleClickOrEnter.
		/// </summary>
		private void OnDoubleClick() {
			if (HasSingleSelectedItem) {
				//open selected item
				if (EditArticle != null) {
					this.EditArticle(this, new ArticleEventArgs(this.SelectedTermEntry));
				}
				this.OnDoubleClickOrEnter();
			}
		}

		private void indexTree_ColumnHeaderMouseDown(object sender, MouseEventArgs e) {

		}

		private void indexTree_ColumnHeaderMouseUp(object sender, MouseEventArgs e) {
		}

		/// <summary>
		/// Read by the context menu and the cell-edit check; changing it has no other effect here.
		/// </summary>
		private bool isReadOnly = false;
		public bool IsReadOnly {
			get {
				return isReadOnly;
			}
			set {
				if (isReadOnly != value) {
					isReadOnly = value;
				}
			}
		}

		private void indexTree_KeyDown(object sender, KeyEventArgs e) {
			if (e.KeyCode == Keys.Return && HasSingleSelectedItem) {
				//open selected item
				OnSelectionChanged();
				this.OnDoubleClickOrEnter();
				e.Handled = true;
			}
		}

		/// <summary>
		/// Saves the title column width to the user settings whenever the column is resized.
		/// </summary>
		private void indexTree_ColumnResized(object sender, EventArgs e) {
			//persist the width of the title column
			Lormezo.Core.Settings.Default.IndexTitleColumnWidth = this.titleColumnHeader.Width.Absolute;
		}

		/// <summary>
		/// The flag also makes later background tree rebuilds return focus to the filter once they
		/// complete.
		/// </summary>
		public void FocusFilter() {
			focusFilter = true;
			this.filterTextBox.Focus();
		}

		private void indexTree_MouseDown(object sender, MouseEventArgs e) {
		}

		/// <summary>
		/// Rebuilds articleIds by sorting and then filtering the controller's entries; the lazy
		/// query is evaluated once by ToList. RowCount follows the new count, and Invalidate makes
		/// the grid ask CellValueNeeded again even when the count is unchanged. Without a
		/// controller or entries the list becomes empty, and GetArticleForRowIndex then returns
		/// null.
		/// </summary>
		private void RefreshGrid(bool forceRefresh) {
			if (this.gridNeedsRefresh || forceRefresh) {
				this.articleIds = new List<string>();
				if (projectController != null && projectController.ArticleEntries != null) {
					var query = (from article in projectController.ArticleEntries
								 select article);

					query = SortArticles(query);

					query = FilterArticles(query);

					this.articleIds = (from f in query select f.Id).ToList();

					this.indexDataGridView.RowCount = articleIds.Count;
				}
				this.indexDataGridView.Invalidate();
				this.gridNeedsRefresh = false;
			}
		}

		/// <summary>
		/// Applies the same two-trailing-spaces exact-match rule as IsFilteredOut; otherwise the
		/// lowercased words are passed as an array to the title's Contains.
		/// </summary>
		private IEnumerable<ArticleEntry> FilterArticles(IEnumerable<ArticleEntry> query) {
			if (!string.IsNullOrEmpty(filterTextBox.Text)) {
				//check for trailing spaces
				if (filterTextBox.Text.EndsWith("  ")) {
					query = query.Where(f => String.Compare(f.Title, filterTextBox.Text.Trim(), true) == 0);
				} else {
					string[] parts = filterTextBox.Text.Trim().ToLower().Split(' ');
					query = query.Where(f => f.Title.Contains(parts));
				}
			}
			return query;
		}

		/// <summary>
		/// The sorted column index selects the key. Where keeps the order set here, so filtering
		/// after sorting preserves it. SortOrder.None leaves the controller's order.
		/// </summary>
		private IEnumerable<ArticleEntry> SortArticles(IEnumerable<ArticleEntry> query) {
			if (this.sortOrder != SortOrder.None) {
				if (this.sortOrder == SortOrder.Ascending) {
					//sort ascending
					if (sortColumnIndex == 0) {
						query = query.OrderBy(f => GetMarkPriorityForColor(f.HexColor));
					} else if (sortColumnIndex == 1) {
						query = query.OrderBy(f => f.Title);
					} else if (sortColumnIndex == 2) {
						query = query.OrderBy(f => f.ModifyDate);
					} else if (sortColumnIndex == 3) {
						query = query.OrderBy(f => f.ModifyUser);
					} else if (sortColumnIndex == 4) {
						query = query.OrderBy(f => f.CreateDate);
					} else if (sortColumnIndex == 5) {
						query = query.OrderBy(f => f.CreateUser);
					}
				} else {
					//sort descending
					if (sortColumnIndex == 0) {
						query = query.OrderByDescending(f => GetMarkPriorityForColor(f.HexColor));
					} else if (sortColumnIndex == 1) {
						query = query.OrderByDescending(f => f.Title);
					} else if (sortColumnIndex == 2) {
						query = query.OrderByDescending(f => f.ModifyDate);
					} else if (sortColumnIndex == 3) {
						query = query.OrderByDescending(f => f.ModifyUser);
					} else if (sortColumnIndex == 4) {
						query = query.OrderByDescending(f => f.CreateDate);
					} else if (sortColumnIndex == 5) {
						query = query.OrderByDescending(f => f.CreateUser);
					}
				}
			}
			return query;
		}

		private void indexDataGridView_CellValuePushed(object sender, DataGridViewCellValueEventArgs e) {
		}

		/// <summary>
		/// Column 0 shows a pin image for the six known mark colour names; any other value,
		/// including hex strings, shows the empty image. Dates use the "g" format of the current
		/// culture, and user columns show names looked up by id.
		/// </summary>
		private void indexDataGridView_CellValueNeeded(object sender, DataGridViewCellValueEventArgs e) {
			ArticleEntry entry = GetArticleForRowIndex(e.RowIndex);
			if (entry != null) {
				if(e.ColumnIndex == 0) {
					e.Value = Lormezo.CommonControls.Properties.Resources.empty;
					if(!string.IsNullOrEmpty(entry.HexColor)) {
						switch(entry.HexColor) {
							case "Red":
								e.Value = Lormezo.CommonControls.Properties.Resources.pin_red;
								break;
							case "Blue":
								e.Value = Lormezo.CommonControls.Properties.Resources.pin_blue;
								break;
							case "Gold":
								e.Value = Lormezo.CommonControls.Properties.Resources.pin_yellow;
								break;
							case "Green":
								e.Value = Lormezo.CommonControls.Properties.Resources.pin_green;
								break;
							case "Orange":
								e.Value = Lormezo.CommonControls.Properties.Resources.pin_orange;
								break;
							case "Purple":
								e.Value = Lormezo.CommonControls.Properties.Resources.pin_purple;
								break;
						}
					}
				} else if (e.ColumnIndex == 1) {
					e.Value = projectController.GetUserArticleTitle(entry);
				} else if (e.ColumnIndex == 2) {
					e.Value = string.Format("{0:g}", entry.ModifyDate);
				} else if (e.ColumnIndex == 3) {
					e.Value = projectController.GetUsernameById(entry.ModifyUser);
				} else if (e.ColumnIndex == 4) {
					e.Value = string.Format("{0:g}", entry.CreateDate);
				} else if (e.ColumnIndex == 5) {
					e.Value = projectController.GetUsernameById(entry.CreateUser);
				}
			}
		}

		/// <summary>
		/// Builds a full non-virtual row with the same values as CellValueNeeded, plus the bold
		/// home font and the text colour on the title cell; Tag holds the entry.
		/// </summary>
		private DataGridViewRow CreateRow(ArticleEntry entry) {
			DataGridViewRow row = new DataGridViewRow();
			DataGridViewImageCell imageCell = new DataGridViewImageCell();
			imageCell.ImageLayout = DataGridViewImageCellLayout.Normal;
			imageCell.Value = Lormezo.CommonControls.Properties.Resources.empty; // blank image until a known mark colour replaces it, so no null placeholder shows
			if (!string.IsNullOrEmpty(entry.HexColor)) {
				switch (entry.HexColor) {
					case "Red":
						imageCell.Value = Lormezo.CommonControls.Properties.Resources.pin_red;
						break;
					case "Blue":
						imageCell.Value = Lormezo.CommonControls.Properties.Resources.pin_blue;
						break;
					case "Gold":
						imageCell.Value = Lormezo.CommonControls.Properties.Resources.pin_yellow;
						break;
					case "Green":
						imageCell.Value = Lormezo.CommonControls.Properties.Resources.pin_green;
						break;
					case "Orange":
						imageCell.Value = Lormezo.CommonControls.Properties.Resources.pin_orange;
						break;
					case "Purple":
						imageCell.Value = Lormezo.CommonControls.Properties.Resources.pin_purple;
						break;
				}
			}

			row.Cells.Add(imageCell);

			DataGridViewTextBoxCell textCell = new DataGridViewTextBoxCell();
			textCell.Value = entry.Title;
			//	http://stackoverflow.com/questions/244405/custom-style-formatting-in-a-datagridview
			if (entry.Id == projectController.Project.HomeArticleId) {
				// Set this cell to use the new style.
				textCell.Style.Font = homeArticleFont;
			}
			if (!string.IsNullOrEmpty(entry.HexColor)) {
				textCell.Style.ForeColor = entry.HexColor.GetColorFromHex();
			}
			row.Cells.Add(textCell);

			textCell = new DataGridViewTextBoxCell();
			textCell.Value = string.Format("{0:g}", entry.ModifyDate);
			row.Cells.Add(textCell);

			textCell = new DataGridViewTextBoxCell();
			textCell.Value = projectController.GetUsernameById(entry.ModifyUser);
			row.Cells.Add(textCell);

			textCell = new DataGridViewTextBoxCell();
			textCell.Value = string.Format("{0:g}", entry.CreateDate);
			row.Cells.Add(textCell);

			textCell = new DataGridViewTextBoxCell();
			textCell.Value = projectController.GetUsernameById(entry.CreateUser);
			row.Cells.Add(textCell);

			row.Tag = entry;

			return row;
		}

		/// <summary>
		/// Sort key for the mark column. Ascending puts articles without a colour first (-1), then
		/// unknown names (0), then Purple 1 up to Red 6.
		/// </summary>
		private static int GetMarkPriorityForColor(string color) {
			if (string.IsNullOrEmpty(color)) {
				return -1;
			} else {
				switch (color) {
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
		}

		/// <summary>
		/// Where the left button went down, compared in CellMouseMove to tell a drag from a click.
		/// </summary>
		private Point mouseDownCoordinates = new Point();
		protected SortOrder sortOrder = SortOrder.Ascending;
		protected int sortColumnIndex = 1;


		/// <summary>
		/// A right click selects the row under the cursor first, so the context menu acts on that
		/// row. RowIndex -1 is the header row.
		/// </summary>
		private void indexDataGridView_CellMouseDown(object sender, DataGridViewCellMouseEventArgs e) {
			mouseDownCoordinates = new Point(e.X, e.Y);
			if (e.RowIndex >= 0) {
				if ((e.Button & MouseButtons.Right) == MouseButtons.Right) {
					indexDataGridView.ClearSelection();
					indexDataGridView.Rows[e.RowIndex].Selected = true;
				}
			}
		}

		/// <summary>
		/// A left click on a cell opens the article. Any button released on a column header changes
		/// the sort and rebuilds the view.
		/// </summary>
		private void indexDataGridView_CellMouseUp(object sender, DataGridViewCellMouseEventArgs e) {
			if (e.RowIndex >= 0) {
				if (e.ColumnIndex >= 0 && !indexDataGridView.Rows[e.RowIndex].Cells[e.ColumnIndex].IsInEditMode) {
					if ((e.Button & System.Windows.Forms.MouseButtons.Left) == System.Windows.Forms.MouseButtons.Left) {
						OnSelectionChanged();
					}
				}
			} else {
				//sorting should be done by this method
				OnHeaderCellMouseUp(e);
				RefreshIndex(true);
			}
		}

		/// <summary>
		/// The direction flips on every header click, whichever column was sorted before. For
		/// example, with the title sorted ascending, clicking the modify date column sorts it
		/// descending.
		/// </summary>
		protected void OnHeaderCellMouseUp(DataGridViewCellMouseEventArgs e) {
			if (sortColumnIndex >= 0) {
				this.indexDataGridView.Columns[sortColumnIndex].HeaderCell.SortGlyphDirection = SortOrder.None;
			}
			sortColumnIndex = e.ColumnIndex;
			if (this.sortOrder == SortOrder.None || this.sortOrder == SortOrder.Descending) {
				this.sortOrder = SortOrder.Ascending;
			} else {
				this.sortOrder = SortOrder.Descending;
			}
			this.indexDataGridView.Columns[sortColumnIndex].HeaderCell.SortGlyphDirection = this.sortOrder;
		}

		/// <summary>
		/// Clicks on the header row are ignored.
		/// </summary>
		private void indexDataGridView_CellMouseDoubleClick(object sender, DataGridViewCellMouseEventArgs e) {
			if (e.RowIndex >= 0) {
				this.OnDoubleClick();
			}
		}

		/// <summary>
		/// Enter opens the single selected row.
		/// </summary>
		private void indexDataGridView_KeyDown(object sender, KeyEventArgs e) {
			if (e.KeyCode == Keys.Return && this.HasSingleSelectedItem) {
				//open selected item
				OnSelectionChanged();
				this.OnDoubleClickOrEnter();
				e.Handled = true;
			}
		}

		/// <summary>
		/// Moving more than 3 pixels on either axis with the left button down starts a link drag
		/// that carries the ArticleEntry. For example, a press at (10,10) and a move to (14,10)
		/// gives moveX 4 and starts the drag.
		/// </summary>
		private void indexDataGridView_CellMouseMove(object sender, DataGridViewCellMouseEventArgs e) {
			if ((e.Button & MouseButtons.Left) == MouseButtons.Left) {
				int moveX = Math.Abs(mouseDownCoordinates.X - e.X);
				int moveY = Math.Abs(mouseDownCoordinates.Y - e.Y);
				if (moveX > 3 || moveY > 3) {
					if (e.RowIndex >= 0) {
						ArticleEntry articleEntry = GetArticleForRowIndex(e.RowIndex);
						if (articleEntry != null) {
							indexDataGridView.DoDragDrop(articleEntry, DragDropEffects.Link);
						}
					}
				}
			}
		}


		/// <summary>
		/// Ticks the entry for the view that is currently shown.
		/// </summary>
		private void viewToolStripMenuItem_DropDownOpening(object sender, EventArgs e) {
			this.gridViewToolStripMenuItem.Checked = (this.ViewMode == IndexViewMode.Table);
			this.treeViewToolStripMenuItem.Checked = (this.ViewMode == IndexViewMode.Tree);
		}


		private void gridViewToolStripMenuItem_Click(object sender, EventArgs e) {
			this.ViewMode = IndexViewMode.Table;
		}

		private void treeViewToolStripMenuItem_Click(object sender, EventArgs e) {
			this.ViewMode = IndexViewMode.Tree;
		}

		/// <summary>
		/// Looks the entry up through the controller on every call, so cells show current data. The
		/// index must be within articleIds when the list is not empty.
		/// </summary>
		private ArticleEntry GetArticleForRowIndex(int index) {
			if (articleIds == null || articleIds.Count == 0) {
				return null;
			} else {
				string articleId = articleIds[index];
				ArticleEntry termEntry = projectController.GetArticleEntryById(articleId);
				return termEntry;
			}
		}


		private IndexViewMode viewMode;

		private Font homeArticleFont;

		/// <summary>
		/// The handler detaches itself while it reselects, so its own selection change does not
		/// re-enter it.
		/// </summary>
		private void indexDataGridView_SelectionChanged(object sender, EventArgs e) {
			if (editArticleId != null) {
				indexDataGridView.SelectionChanged -= indexDataGridView_SelectionChanged;
				SelectGridViewArticle(editArticleId);
				editArticleId = null;
				indexDataGridView.SelectionChanged += indexDataGridView_SelectionChanged;
			}
		}

		/// <summary>
		/// The virtual grid formats the title cell as it is painted, so a change of home article
		/// only needs a repaint.
		/// </summary>
		private void indexDataGridView_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e) {
			if (e.RowIndex >= 0 && e.ColumnIndex == 1) {
				ArticleEntry entry = GetArticleForRowIndex(e.RowIndex);
				if (entry != null) {
					// http://stackoverflow.com/questions/244405/custom-style-formatting-in-a-datagridview
					if (entry.Id == projectController.Project.HomeArticleId) {
						// Set this cell to use the new style.
						e.CellStyle.Font = homeArticleFont;
					}
				}
			}
		}

		public void UpdateColorTable() {
			this.indexDataGridView.UpdateGridColorTable();
		}

		/// <summary>
		/// Gibt die Sichtweise dieses Index-Grids zurück oder legt diese fest.
		/// </summary>
		public IndexViewMode ViewMode {
			get {
				return viewMode;
			}
			// selectedId is read after viewMode changes, so it holds the selection the newly shown
			// view had before it was refreshed. OnSelectionChanged keeps both views in step, so
			// this is usually the last opened article. The refresh may clear that selection, which
			// is why it is set again afterwards.
			set {
				if (viewMode != value) {
					this.viewMode = value;
					string selectedId = this.SelectedArticleId;
					this.indexTree.Visible = (this.ViewMode == IndexViewMode.Tree);
					this.indexDataGridView.Visible = (this.ViewMode == IndexViewMode.Table);
					if (this.ViewMode == IndexViewMode.Tree) {
						this.indexTree.Focus();
					} else {
						this.indexDataGridView.Focus();
					}

					OnViewChanged();

					if (this.SelectedArticleId != selectedId) {
						this.SelectedArticleId = selectedId;
					}
				}
			}
		}
	}
}

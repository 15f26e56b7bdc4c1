using System;
using System.IO;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

using Gui = Lormezo;
using Lormezo.Core;
using Lormezo.Core.Generic;
using Lormezo.Utilities;
using Lormezo.PluginInterfaces;
using Divelements.SandGrid;

namespace Lormezo
{
	/// <summary>
	/// Provides the one and only main application form
	/// </summary>
	public partial class MainForm : Form, IPluginHost
	{
		public static readonly int LIGHTVERSION_MAXTERMS = 30;

		private static TD.SandBar.Office2007Renderer office2007Renderer = null;

		private void searchAndReplaceMenuButtonItem_Activate(object sender, System.EventArgs e)
		{
			// A single find-and-replace dialog is created lazily and reused. Its event handler is
			// attached once, at creation, so it never fires twice.
			if (findAndReplaceDialog == null)
			{
				findAndReplaceDialog = new FindAndReplace(false);
				findAndReplaceDialog.OnFindAndReplace += new FindAndReplaceEventHandler(findAndReplaceDialog_OnFindAndReplace);
			}
			// The same dialog serves plain find as well, so replace mode is switched on every time
			// it is opened from here.
			findAndReplaceDialog.Replace = true;
			if (!findAndReplaceDialog.Visible)
			{
				findAndReplaceDialog.Show();
			}
		}

		private void indexSandGrid_ColumnHeaderClick(object sender, Divelements.SandGrid.GridColumnEventArgs e)
		{
			// The grid layout is saved on each header click so that a sort or column change made
			// here is restored from Settings.Default.
			Settings.Default.IndexSandGridState = indexSandGrid.SerializeState();
		}


		/// <summary>
		/// Refreshes the recent domain files when the button is clicked. 
		/// </summary>
		/// <param name="sender">Object that triggered the event</param>
		/// <param name="e">Arguments</param>
		private void recentDomainsToolStripDropDownButton_DropDownOpening(object sender, EventArgs e)
		{
			// The recent-file list is rebuilt just before the drop-down appears, so it reflects
			// files opened since the last time it was shown.
			RefreshRecentDomainFiles(true);
		}

		/// <summary>
		/// Title.CompareTo uses culture-sensitive comparison, and a null Title on the left-hand
		/// entry throws.
		/// </summary>
		private void sortAlphaAscMenuButtonItem_Activate(object sender, System.EventArgs e)
		{
			SortOutlineTreeNode(
				delegate(TermEntry x, TermEntry y) { return x.Title.CompareTo(y.Title); }
			);
		}

		private void sortAlphaDescMenuButtonItem_Activate(object sender, System.EventArgs e)
		{
			// Negating the comparison reverses the order, so two equal titles still return zero.
			SortOutlineTreeNode(
				delegate(TermEntry x, TermEntry y) { return -x.Title.CompareTo(y.Title); }
			);
		}

		/// <summary>
		/// Moves the selected node's direct children into the order given by comparison, carrying
		/// each child's whole subtree with it. Nothing happens when no outline node is selected.
		/// </summary>
		private void SortOutlineTreeNode(Comparison<TermEntry> comparison)
		{
			if (outlineTreeSelectedNode != null)
			{
				INode<TermEntry> node = outlineTreeSelectedNode.Tag as INode<TermEntry>;

				List<TermEntry> children = new List<TermEntry>();
				List<ITree<TermEntry>> childrenTrees = new List<ITree<TermEntry>>();

				// Each Cut detaches the current first child, so the loop ends when
				// DirectChildCount reaches zero. Every subtree is kept in childrenTrees so it can
				// be reattached.
				while (node.DirectChildCount > 0)
				{
					INode<TermEntry> child = node.Child;
					children.Add(child.Data);
					// Cut returns a tree whose root wraps the detached node, which is why the
					// match below compares against Child of that tree rather than the tree itself.
					childrenTrees.Add(child.Cut());
				}

				TermEntry[] childEntries = children.ToArray();
				// Array.Sort is not stable, so entries that compare equal may end up in any order
				// relative to each other.
				Array.Sort(childEntries, comparison);

				List<TermEntry> sortedChildren = new List<TermEntry>(childEntries);
				// Subtrees are matched back to sorted entries by Id. Two children sharing an Id
				// would reattach the first matching subtree twice and drop the other. Each
				// AddChild appends, so insertion order becomes the new child order.
				foreach (TermEntry sortedEntry in sortedChildren)
				{
					foreach (ITree<TermEntry> childTree in childrenTrees)
					{
						if (((INode<TermEntry>)childTree).Child.Data.Id == sortedEntry.Id)
						{
							node.AddChild(childTree);
							break;
						}
					}
				}
				// The tree view is rebuilt from the model only after all children have been
				// reattached.
				RefreshOutline();
			}
		}

		private void sortModifyAscMenuButtonItem_Activate(object sender, System.EventArgs e)
		{
			// The casts to DateTime throw when a child's ModifyDate holds null, so every child
			// needs a modify date for this sort.
			SortOutlineTreeNode(
				delegate(TermEntry x, TermEntry y) { return DateTime.Compare((DateTime)x.ModifyDate, (DateTime)y.ModifyDate); }
			);
		}

		private void sortModifyDescMenuButtonItem_Activate(object sender, System.EventArgs e)
		{
			SortOutlineTreeNode(
				delegate(TermEntry x, TermEntry y) { return -DateTime.Compare((DateTime)x.ModifyDate, (DateTime)y.ModifyDate); }
			);
		}

		/// <summary>
		/// Invokes inserting a attachment link to the currently opened article editor
		/// </summary>
		/// <param name="sender">Object that triggered the event</param>
		/// <param name="args">Arguments of this event</param>
		private void newAttachmentLinkMenuButtonItem_Activate(object sender, System.EventArgs e)
		{
			this.GetCurrentBrowser().InsertNewAttachmentLink();
		}

		/// <summary>
		/// Invokes inserting a reference link to the currently opened article editor
		/// </summary>
		/// <param name="sender">Object that triggered the event</param>
		/// <param name="args">Arguments of this event</param>
		private void newReferenceLinkMenuButtonItem_Activate(object sender, System.EventArgs e)
		{
			this.GetCurrentBrowser().InsertNewReferenceLink();
		}


		/// <summary>
		/// Dynamically builds the reference link submenu
		/// </summary>
		/// <param name="sender">Object that triggered the event</param>
		/// <param name="args">Arguments of this event</param>
		private void referenceLinkMenuButtonItem_BeforePopup(object sender, TD.SandBar.MenuPopupEventArgs e)
		{
			// delete previous added items 
			while (this.referenceLinkMenuButtonItem.Items.Count > 2)
			{
				this.referenceLinkMenuButtonItem.Items.RemoveAt(this.referenceLinkMenuButtonItem.Items.Count - 1);
			}

			TermBrowser currentBrowser = this.GetCurrentBrowser();
			if (currentBrowser != null && currentBrowser.CurrentArticle != null)
			{
				if ((currentBrowser.CurrentReferenceIds != null) && (currentBrowser.CurrentReferenceIds.Count > 0))
				{
					// Only the first added reference gets BeginGroup, which draws one separator
					// between the fixed items and the dynamic list.
					bool first = true;
					// loop reference
					foreach (string referenceId in currentBrowser.CurrentReferenceIds)
					{
						Reference reference = ReferenceManager.GetInstance().GetReferenceById(referenceId);
						// Ids whose reference can no longer be resolved are skipped instead of
						// producing an empty menu entry.
						if (reference != null)
						{
							TD.SandBar.MenuButtonItem refMenu = new TD.SandBar.MenuButtonItem();
							refMenu.Text = reference.Tag + " - " + Helper.ShortenString(ReferenceManager.GetInstance().GetReferenceString(referenceId, false, true));
							refMenu.Activate += new EventHandler(insertReferenceLinkMenuItem_Activate);
							// The Reference object is stored on the item so the click handler can
							// read its Id without another lookup.
							refMenu.Tag = reference;

							if (first)
							{
								first = false;
								refMenu.BeginGroup = true;
							}

							this.referenceLinkMenuButtonItem.Items.Add(refMenu);
						}
					}
				}
			}
		}

		/// <summary>
		/// Invokes the insertion of a specific reference within the currently opened article editor
		/// </summary>
		/// <param name="sender">Object that triggered the event (BimMenuItem clicked)</param>
		/// <param name="args">Arguments of this event, usually empty</param>
		private void insertReferenceLinkMenuItem_Activate(object sender, EventArgs args)
		{
			Reference reference = ((sender as TD.SandBar.MenuButtonItem).Tag as Reference);
			if (reference != null)
			{
				this.GetCurrentBrowser().AddReferenceLink(reference.Id);
			}
		}

		/// <summary>
		/// Dynamically builds the attachment link sub menu.
		/// </summary>
		/// <param name="sender">Object that triggered the event</param>
		/// <param name="args">Arguments of this event</param>
		private void attachmentLinkMenuButtonItem_BeforePopup(object sender, TD.SandBar.MenuPopupEventArgs e)
		{
			// delete previous added items
			while (this.attachmentLinkMenuButtonItem.Items.Count > 1)
			{
				this.attachmentLinkMenuButtonItem.Items.RemoveAt(this.attachmentLinkMenuButtonItem.Items.Count - 1);
			}
			// add new items
			TermBrowser currentBrowser = this.GetCurrentBrowser();
			if (currentBrowser != null && currentBrowser.CurrentArticle != null)
			{
				// get attachments from article
				ArrayList attachments = currentBrowser.CurrentArticle.Attachments;
				// check if there are attachments at all
				if (attachments != null && attachments.Count > 0)
				{
					bool first = true;
					// loop the attachment and add according items to the reference menu
					foreach (string attachment in attachments)
					{
						string attachmentString = attachment;
						string root = Path.GetPathRoot(attachment);
						// A rooted path is shown only by its file name to keep the menu short. A
						// relative attachment name is shown as stored, while Tag keeps the full
						// value for insertion.
						if (root.Length > 0)
						{
							// get only the filename, cut of the rest
							attachmentString = Path.GetFileName(attachment);
						}

						TD.SandBar.MenuButtonItem attachMenuItem = new TD.SandBar.MenuButtonItem();

						attachMenuItem.Text = attachmentString;
						attachMenuItem.Tag = attachment;
						attachMenuItem.Activate += new EventHandler(insertAttachmentLinkMenuItem_Activate);

						// The icon is looked up by extension in the domain's images folder as "~"
						// + extension + ".gif". When no file exists, the item simply has no image.
						string icon = Path.Combine(domainController.BaseDirectory + "\\images", "~" + HTMLRenderer.GetExtension(attachment) + ".gif");

						if (File.Exists(icon))
						{
							try
							{
								attachMenuItem.Image = Image.FromFile(icon);
							}
							catch
							{
							}
						}

						if (first)
						{
							first = false;
							attachMenuItem.BeginGroup = true;
						}
						this.attachmentLinkMenuButtonItem.Items.Add(attachMenuItem);
					}
				}
			}
		}

		/// <summary>
		/// Invokes the insertion of a specific attachment within the currently opened article editor
		/// </summary>
		/// <param name="sender">Object that triggered the event (BimMenuItem clicked)</param>
		/// <param name="args">Arguments of this event, usually empty</param>
		private void insertAttachmentLinkMenuItem_Activate(object sender, EventArgs args)
		{
			// Tag holds the unshortened attachment string set when the submenu was built, not the
			// display text.
			string attachment = (sender as TD.SandBar.MenuButtonItem).Tag.ToString();
			this.GetCurrentBrowser().AddAttachmentLink(attachment);
		}

		/// <summary>
		/// Assures that the focus is set to the currently opened article when the 
		/// main form gets activated
		/// </summary>
		/// <param name="sender">Object that triggered the event</param>
		/// <param name="e">Arguments of this event</param>
		private void MainForm_Activated(object sender, System.EventArgs e)
		{
			// Keyboard focus goes back to the open article whenever the main window is activated,
			// so typing continues in the editor.
			if (this.GetCurrentBrowser() != null)
			{
				this.GetCurrentBrowser().Focus();
			}
			// A visible find-and-replace dialog is kept in front so it does not disappear behind
			// the main window after the main window regains focus.
			if (findAndReplaceDialog != null && findAndReplaceDialog.Visible)
			{
				findAndReplaceDialog.BringToFront();
			}
		}

		private void sandDockManager_DockControlRemoved(object sender, TD.SandDock.DockControlEventArgs e)
		{
			// Closing a docked tab changes which browser is current, so back and forward buttons
			// are re-evaluated.
			this.UpdateNavigationButtons();
		}

		/// <summary>
		/// Wrapper for TermBrowser.TableInsertRowAbove()
		/// </summary>
		/// <param name="sender">Object that triggered the event</param>
		/// <param name="e">Arguments</param>
		private void tableInsertRowAboveMenuButtonItem_Activate(object sender, System.EventArgs e)
		{
			this.GetCurrentBrowser().TableInsertRowAbove();
		}

		/// <summary>
		/// Wrapper for TermBrowser.TableInsertRowBelow()
		/// </summary>
		/// <param name="sender">Object that triggered the event</param>
		/// <param name="e">Arguments</param>
		private void tableInsertRowBelowMenuItem_Activate(object sender, System.EventArgs e)
		{
			this.GetCurrentBrowser().TableInsertRowBelow();
		}

		/// <summary>
		/// Wrapper for TermBrowser.TableDeleteRow()
		/// </summary>
		/// <param name="sender">Object that triggered the event</param>
		/// <param name="e">Arguments</param>
		private void tableDeleteRowMenuItem4_Activate(object sender, System.EventArgs e)
		{
			this.GetCurrentBrowser().TableDeleteRow();
		}

		/// <summary>
		/// Wrapper for TermBrowser.TableInsertColumnLeft()
		/// </summary>
		/// <param name="sender">Object that triggered the event</param>
		/// <param name="e">Arguments</param>
		private void tableInsertColLeftMenuButtonItem_Activate(object sender, System.EventArgs e)
		{
			this.GetCurrentBrowser().TableInsertColumnLeft();
		}

		/// <summary>
		/// Wrapper for TermBrowser.TableInsertColumnRight()
		/// </summary>
		/// <param name="sender">Object that triggered the event</param>
		/// <param name="e">Arguments</param>
		private void tableInsertColRightMenuButtonItem_Activate(object sender, System.EventArgs e)
		{
			this.GetCurrentBrowser().TableInsertColumnRight();
		}

		/// <summary>
		/// Wrapper for TermBrowser.TableDeleteColumn()
		/// </summary>
		/// <param name="sender">Object that triggered the event</param>
		/// <param name="e">Arguments</param>
		private void tableDeleteColumnMenuButtonItem_Activate(object sender, System.EventArgs e)
		{
			this.GetCurrentBrowser().TableDeleteColumn();
		}

		/// <summary>
		/// Wrapper for TermBrowser.TableProperties()
		/// </summary>
		/// <param name="sender">Object that triggered the event</param>
		/// <param name="e">Arguments</param>
		private void tablePropsMenuItem_Activate(object sender, System.EventArgs e)
		{
			this.GetCurrentBrowser().TableProperties();
		}

		/// <summary>
		/// Wrapper for TermBrowser.TableCellProperties()
		/// </summary>
		/// <param name="sender">Object that triggered the event</param>
		/// <param name="e">Arguments</param>
		private void cellPropsMenuButtonItem_Activate(object sender, System.EventArgs e)
		{
			this.GetCurrentBrowser().TableCellProperties();
		}

		private void existingReferenceLinkMenuButtonItem_Activate(object sender, System.EventArgs e)
		{
			this.GetCurrentBrowser().InsertExistingReferenceLink();
		}

		#region IPluginHost Members

		/// <summary>
		/// Plugins reach the domain controller only through this explicit interface member, not
		/// through a public property of the form.
		/// </summary>
		DomainController IPluginHost.DomainController
		{
			get { return domainController; }
		}

		/// <summary>
		/// The main window works on a domain, not on a project, so project plug-ins get none.
		/// </summary>
		IProjectController IPluginHost.ProjectController
		{
			get { return null; }
		}

		event EventHandler IPluginHost.ProjectControllerChanged
		{
			add { }
			remove { }
		}

		void IPluginHost.SuspendViews()
		{
		}

		void IPluginHost.ResumeViews()
		{
		}

		void IPluginHost.OpenArticle(string id, bool openEditMode)
		{
			OpenTerm(id);
		}

		#endregion

		private void htlpContentsMenuButtonItem_Activate(object sender, System.EventArgs e)
		{
			Help.ShowHelp(this, this.helpProvider.HelpNamespace);
		}

		private void helpIndexMenuButtonItem_Activate(object sender, System.EventArgs e)
		{
			Help.ShowHelpIndex(this, this.helpProvider.HelpNamespace);
		}

		private void helpSearchMenuButtonItem_Activate(object sender, System.EventArgs e)
		{
			// An empty keyword opens the help viewer's search page without running a search.
			Help.ShowHelp(this, this.helpProvider.HelpNamespace, HelpNavigator.Find, "");
		}

		private void headerControl_Click(object sender, EventArgs e)
		{
		}

		private void justifiedMenuButtonItem_Activate(object sender, System.EventArgs e)
		{
			GetCurrentBrowser().HtmlEditor.TextFormatting.SetAlignment(Comzept.Genesis.NetRix.Alignment.Justify);
            // The menu state is refreshed right after changing alignment so the justification
            // button reflects the new state before focus returns to the editor.
            UpdateMenuItems(GetCurrentBrowser().HtmlEditor);
			GetCurrentBrowser().HtmlEditor.Focus();
		}

		/// <summary>
		/// These delegate types let UI updates be marshalled onto the form's thread through Invoke
		/// from other threads.
		/// </summary>
		private delegate void AddExpandedTreeNodeDelegate(TreeNode node, ArrayList list);

		private delegate void AddTreeNodeDelegate(TreeNodeCollection nodes, TreeNode node, bool clear);

		private delegate void EmptyDelegate();

		private delegate void ImagesSandGridRowDelegate(GridRow row);

		private delegate void OpenTermDelegate(string termId, bool openNewTab);

		private delegate void SandGridDelegate(SandGrid sandGrid);

		private delegate void SandGridRowDelegate(SandGrid sandGrid, GridRow row);

		private delegate void WikiImportHandler(WikiImport.WikiImportInfo info);
	}
}

/*
 * Manages one domain kept in a base directory. The domain holds a DomainArticle with its list of
 * TermEntry records, one serialized TermArticle file (.lml) per term, one HTML page per term,
 * attachment and image folders, and an in-memory outline tree of TermEntry nodes. Term articles
 * are read through GetTermArticleById, which caches them and tries XML, then binary, then SOAP
 * formats; term writes go through SaveTermArticle as XML. Adding, renaming, moving and deleting a
 * term updates the domain list, the outline tree, the Parents/Children lists inside the articles
 * and the files on disk together, then raises the matching event. Tree operations dereference the
 * outline directly, so InitOutline, GenerateOutline or one of the Open*Outline methods must run
 * first.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;
using System.Runtime.Serialization.Formatters.Soap;
using System.Text;
using System.Text.RegularExpressions;
using System.Xml.Serialization;

using Lormezo.Core.Caching;
using Lormezo.Core.Generic;
using Lormezo.Core.Utilities;


namespace Lormezo.Core
{
	public class DomainController
	{
		#region Fields

		/// <summary>
		/// Instance generator shared by GenerateId and GenerateTermId.
		/// </summary>
		private Random rnd = new Random();

		/// <summary>
		/// Held for the whole cache lookup and disk read in GetTermArticleById.
		/// </summary>
		private object lockobject = "lock";


		public delegate void ArticleEventHandler(object sender, ArticleEventArgs args);

		/// <summary>
		/// Backing delegates for the events below; each On* method checks for null before invoking.
		/// </summary>
		private ArticleEventHandler termDeletedHandler;
		private ArticleEventHandler termAddedHandler;
		private ArticleEventHandler articleChangedHandler;
		private ArticleEventHandler articleRenamedHandler;
		private ArticleEventHandler imagesChangedHandler;
		private ArticleEventHandler attachmentsChangedHandler;

		/// <summary>
		/// Its Terms list is the list of known terms that lookups, title checks and id generation
		/// search; UpdateDomain writes it to index.lex.
		/// </summary>
		private DomainArticle domain;
		/// <summary>
		/// Root folder for all domain files; some methods read it through the BaseDirectory
		/// property, others directly, but both refer to this field.
		/// </summary>
		private string baseDirectory;

		/// <summary>
		/// Stays null until InitOutline, GenerateOutline or an Open*Outline method assigns it.
		/// </summary>
		private ITree<TermEntry> outline;
		/// <summary>
		/// Static and created lazily by GenerateDomainId, separately from the instance generator
		/// above.
		/// </summary>
		private static Random random;
		
		/// <summary>
		/// Created on first access through the Cache property.
		/// </summary>
		private Cache _cache;
		#endregion


		#region Events

		public event ArticleEventHandler TermDeleted
		{
			// The Synchronized attribute makes the accessor lock on the controller instance, so
			// concurrent subscribe and unsubscribe calls cannot lose a delegate.
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			add
			{
				termDeletedHandler+=value;
			}
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			remove
			{
				termDeletedHandler-=value;
			}
		}

		public event ArticleEventHandler TermAdded
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			add
			{
				termAddedHandler+=value;
			}
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			remove
			{
				termAddedHandler-=value;
			}
		}

		public event ArticleEventHandler ArticleChanged
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			add
			{
				articleChangedHandler+=value;
			}
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			remove
			{
				articleChangedHandler-=value;
			}
		}

		public event ArticleEventHandler ArticleRenamed
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			add
			{
				articleRenamedHandler+=value;
			}
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			remove
			{
				articleRenamedHandler-=value;
			}
		}

		public event ArticleEventHandler ImagesChanged
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			add
			{
				imagesChangedHandler+=value;
			}
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			remove
			{
				imagesChangedHandler-=value;
			}
		}

		public event ArticleEventHandler AttachmentsChanged
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			add
			{
				attachmentsChangedHandler+=value;
			}
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			remove
			{
				attachmentsChangedHandler-=value;
			}
		}

		#endregion


		#region Constructors

		/// <summary>
		/// Loads nothing; the outline is not built here.
		/// </summary>
		public DomainController(DomainArticle domainArticle, string baseDirectory)
		{
			domain = domainArticle;
			this.baseDirectory = baseDirectory;
		}

		#endregion


		#region Deletion & Move

		/// <summary>
		/// Deletes a term and everything tied to it. The article is loaded before the cache entry
		/// is dropped, so its Children list is still available for child handling. Links to the
		/// term are then removed from every other term page, and the entry is taken out of
		/// domain.Terms. Next the children are handled, the term is removed from the outline and
		/// its parents' Children lists, its folders and files are deleted, and TermDeleted is
		/// raised. A null id returns without doing anything.
		/// </summary>
		public void DeleteTerm(string termId, bool moveChildrenToParent, string newParentId, bool cascadeDeleteChildren)
		{
			if (termId == null)
			{
				return;
			}

			
			// Get actual term
			TermArticle termToDelete = GetTermArticleById(termId);

			// Remove from cache
			Cache.RemoveItem(termId);

			// Delete preview image
			if (termToDelete != null)
			{
				// The preview is only deleted when the article could be loaded, since the file
				// name comes from the article's Id.
				DeleteArticlePreview(termToDelete);
			}

			// Remove from domain terms
			TermEntry termEntry = null;
			// The single pass both finds the entry to remove and scrubs links from every other
			// term's page.
			foreach (TermEntry term in domain.Terms)
			{
				if (term.Id == termId)
				{
					termEntry = term;
				}
				else
				{
					// Errors on one page are swallowed, so an unreadable file does not stop the
					// scrubbing of the rest.
					try 
					{
						// Remove links to article
						string currentFile = Path.Combine(BaseDirectory, term.Id + ".html");
						if (File.Exists(currentFile))
						{
							string html = File.ReadAllText(currentFile, Encoding.UTF8);
							// GetTermLinks acts as a cheap check, so only pages that really link
							// to the term are rewritten.
							ArrayList termLinkIds = GetTermLinks(html);

							if (termLinkIds.Contains(termId))
							{
								// Matches a whole anchor whose href is TERM_PROTOCOL followed by
								// this id, with optional quotes. The anchor text is captured as
								// "link". For example, an anchor to this id with text "Foo"
								// becomes plain "Foo".
								string pattern = @"(<a[^>]*href\s*=\s*[\""\']?" + Constants.TERM_PROTOCOL + termId + @"[\""\']?[^>]*>(?<link>[^<]+|.*?)?<\/a>)";
								Regex rgx = new Regex(pattern, RegexOptions.IgnoreCase | RegexOptions.Multiline | RegexOptions.Compiled | RegexOptions.Singleline);

								html = rgx.Replace(html, "${link}");

								File.WriteAllText(currentFile, html, Encoding.UTF8);
							}
						}       	
					}
					catch (Exception ex) 
					{
					}
				}
			}
			// The link scrubbing above has already run even when the id is not in domain.Terms;
			// the outline, articles and files are left as they are.
			if (termEntry == null)
			{
				// nothing to delete
				return;
			}
			domain.Terms.Remove(termEntry);


			// Children-Handling
			if (termToDelete != null && termToDelete.Children != null && termToDelete.Children.Count > 0)
			{
				// Cascade takes precedence over moving. The recursive call passes cascade true, so
				// the whole subtree is deleted.
				if (cascadeDeleteChildren)
				{
					// delete child-terms recursively
					foreach (string child in termToDelete.Children)
					{
						// delete child-term
						DeleteTerm(child, false, null, true);
					}
				}
				else if (moveChildrenToParent)
				{
					// move child-terms
					foreach (string child in termToDelete.Children)
					{
						// move child-term
						MoveTermToParent(child, termId, newParentId);
					}
				}
				else
				{
					// error
					throw new InvalidOperationException("Invalid or missing specification for deletion of term with children");
				}
			}


			// Remove from outline 
			RemoveTermFromOutline(termId);


			// Delete Attachments
			string path = Path.Combine(baseDirectory, "attachments\\" + termId);
			// Only the top-level files are deleted before the directory is removed. Any error is
			// swallowed, so the remaining cleanup still runs.
			if (Directory.Exists(path))
			{
				try
				{
					string[] files = Directory.GetFiles(path);
					foreach (string file in files)
					{
						File.Delete(file);
					}
					Directory.Delete(path);
				}
				catch (Exception ex) 
				{
				}
			}

			// Delete Images
			path = Path.Combine(baseDirectory, "images\\" + termId);
			// The images folder is handled the same way as attachments.
			if (Directory.Exists(path))
			{
				try
				{
					string[] files = Directory.GetFiles(path);
					foreach (string file in files)
					{
						File.Delete(file);
					}
					Directory.Delete(path);
				}
				catch (Exception ex) 
				{
				}
			}

			// Delete description file
			string articleFile = Path.Combine(baseDirectory, string.Format("{0}.lml", termId));
			// Unlike the folders, these deletions are not wrapped, so an IO error here stops the
			// method before the event is raised.
			if (File.Exists(articleFile))
			{
				File.Delete(articleFile);
			}
			
			// Delete html
			string htmlFile = Path.Combine(baseDirectory, string.Format("{0}.html", termId));
			if (File.Exists(htmlFile))
			{
				File.Delete(htmlFile);
			}

			// Raise event
			if (termToDelete == null)
			{
				// When no article could be loaded, a placeholder that carries only the id is
				// raised instead, so handlers always receive an article.
				termToDelete = new TermArticle();
				termToDelete.Id = termId;
			}
			OnTermDelete(termToDelete);
		}

		/// <summary>
		/// Renames a term in the domain list, in every outline node, in the page's title block and
		/// in the article file, then raises ArticleRenamed with the old title. oldTitle stays null
		/// when no domain entry has the id.
		/// </summary>
		public void RenameTerm(string termId, string newTitle)
		{
			string oldTitle = null;

			foreach (TermEntry term in domain.Terms)
			{
				if (term.Id == termId)
				{
					oldTitle = term.Title;
					term.Title = newTitle;
					break;
				}
			}

			// Update Tree
			foreach (INode<TermEntry> node in outline.Root.AllChildren.Nodes)
			{
				// All matching nodes are updated because the same term can appear under several
				// parents.
				if (node.Data.Id == termId)
				{
					node.Data.Title = newTitle;
				}
			}

			string htmlFile = System.IO.Path.Combine(BaseDirectory, termId + ".html");
			if (File.Exists(htmlFile))
			{
				string html = File.ReadAllText(htmlFile, Encoding.UTF8);
				// A lazy, Singleline match from the title start tag to the end tag, so the title
				// block may span lines. Only the first block is replaced.
				string pattern = string.Format(@"{0}.*?{1}", HTMLRenderer.TITLE_STARTTAG, HTMLRenderer.TITLE_ENDTAG);
				Regex rgx = new Regex(pattern, RegexOptions.IgnoreCase | RegexOptions.Multiline  | RegexOptions.Singleline );
				if (rgx.Match(html).Success)
				{
					html = rgx.Replace(html, string.Format("{0}<h1>{1}</h1>{2}", HTMLRenderer.TITLE_STARTTAG, newTitle, HTMLRenderer.TITLE_ENDTAG), 1);
				}
				else
				{
					// Fallback for pages without title markers. The first H1 line is replaced and
					// wrapped in the markers, so the next rename takes the first branch.
					pattern = @"<H1>.*</H1>";
					rgx = new Regex(pattern, RegexOptions.IgnoreCase | RegexOptions.Compiled);
					html = rgx.Replace(html, string.Format("{0}<h1>{1}</h1>{2}", HTMLRenderer.TITLE_STARTTAG, newTitle, HTMLRenderer.TITLE_ENDTAG), 1);
				}
				File.WriteAllText(htmlFile, html, Encoding.UTF8); 
			}

			// Save description file and raise event hook
			TermArticle termToEdit = GetTermArticleById(termId);
			// Edits the loaded article, then saves it so the .lml file holds the new title and
			// modify info.
			termToEdit.ModifyDate = DateTime.Now;
			termToEdit.ModifyUser = Environment.UserName;
			termToEdit.Title = newTitle;
			SaveTermArticle(termToEdit);
			OnArticleRename(termToEdit, oldTitle);
		}

		/// <summary>
		/// Tag carries the previous title, so handlers can tell what was renamed.
		/// </summary>
		protected virtual void OnArticleRename(Article article, string oldTitle)
		{
			if (articleRenamedHandler != null)
			{
				ArticleEventArgs args = new ArticleEventArgs(article);
				args.Tag = oldTitle;
				articleRenamedHandler(this, args);
			}
		}

		/// <summary>
		/// Moves a term from currentParentId to newParentId, or to the top level when newParentId
		/// is null, in the tree and then in the articles. The tree can change during enumeration,
		/// so each handled node breaks out and the scan restarts; it ends when a pass finds no
		/// occurrence of the term under currentParentId.
		/// </summary>
		public void MoveTermToParent(string termId, string currentParentId, string newParentId)
		{

			bool removed = false;
			do 
			{
				removed = false;
				foreach (INode<TermEntry> node in outline.Root.AllChildren.Nodes)
				{
					// Top-level occurrences are skipped; only nodes with a real parent can be
					// under currentParentId.
					if (node.Data.Id == termId && node.Parent.IsRoot == false)
					{
						TermEntry pTerm = node.Parent.Data;
						if (pTerm.Id == currentParentId)
						{
							bool moveNode = false;
							// When the grandparent is a real node and is the target, the node only
							// needs to move up one level. For example, with A > B > T,
							// MoveTermToParent(T, B, A) leaves moveNode false and lifts T under A.
							if (node.Parent.Parent.IsRoot == false)
							{
								TermEntry ppNode = node.Parent.Parent.Data;
								moveNode = (ppNode.Id != newParentId);
							}
							else if (newParentId == null)
							{
								// move the term only, if the term has more than one parents
								TermArticle termArticle = this.GetTermArticleById(termId);
								// This decides between lifting the node to the top level and
								// cutting it as a copy, based on how many parents the article
								// lists.
								if (termArticle.Parents != null && termArticle.Parents.Count > 0)
								{
									if (termArticle.Parents.Count == 1 && termArticle.Parents.Contains(currentParentId))
									{
										// old parent has only this term in parents, so just move the node onto the root			
										moveNode = false;
									}
									else
									{
										// old parent has more than this term in parents collection, therefore we
										// want to move the term copy
										moveNode = true;
									}
								}
								else
								{
									// Term has no other parents, just move
									moveNode = false;
								}
							}
							else
							{
								// The grandparent is the root but a specific new parent was given,
								// so the node has to be cut and re-added there.
								moveNode = true;
							}

							if (moveNode == false)
							{
								// Check for duplicates
								bool duplicateExists = false;
								// Lifting would put a second entry for the term under the
								// grandparent. If one already exists, the node takes the cut path
								// instead, where a duplicate check keeps it from being added
								// again.
								foreach (INode<TermEntry> gpnode in node.Parent.Parent.DirectChildren.Nodes)
								{
									if (gpnode.Data.Id == termId)
									{
										duplicateExists = true;
										break;
									}
								}
								if (!duplicateExists)
								{
									node.MoveToParent();
								}
								else
								{
									// Duplicate
									moveNode = true;
								}
							}

							// Cut detaches the subtree. It is only re-attached where no entry for
							// the term already exists, so a duplicate leaves the term with one
							// fewer position in the tree.
							if (moveNode)
							{
								// Create copy
								ITree<TermEntry> copy = node.Cut();
								if (newParentId == null)
								{
									// Move Node to root
									// First check for duplicates

									bool duplicateExists = false;
									// This scans the whole tree, not just the top level. If the
									// term still appears under another parent, the cut copy is not
									// added at the top level.
									foreach (INode<TermEntry> root in outline.Root.AllChildren.Nodes)
									{
										if (root.Data.Id == termId)
										{
											duplicateExists = true;
											break;
										}
									}
									if (!duplicateExists)
									{
										outline.Root.AddChild(copy);
									}
								}
								else
								{
									// Move Node to new parent
									foreach (INode<TermEntry> np in outline.Root.AllChildren.Nodes)
									{
										// Only the first node with the new parent's id receives
										// the copy.
										if (np.Data.Id == newParentId)
										{
											bool duplicateFound = false;
											foreach (TermEntry child in np.DirectChildren.Values)
											{
												if (child.Id == termId)
												{
													duplicateFound = true;
													break;
												}
											}
											if (!duplicateFound)
											{
												np.AddChild(copy);
											}
											break;
										}
									}
								}
							}
							// Restarts the outer scan after any handled occurrence, because the
							// tree was changed.
							removed = true;
							break;
						}
					}
				}
			} 
			while (removed);
		
			// Update collections within descriptions
			TermArticle currentTerm = GetTermArticleById(termId);
			TermArticle currentParent = GetTermArticleById(currentParentId);
			TermArticle newParent = null;
			if (newParentId != null)
			{
				newParent = GetTermArticleById(newParentId);
			}

			// remove current term from children collection
			ArrayList cpArray = currentParent.Children;
			// The old parent's Children list loses the term and is saved before the term's own
			// lists change.
			cpArray.Remove(termId);
			SaveTermArticle(currentParent);

			// replace parent with new parent
			ArrayList tParentArray = currentTerm.Parents;
			if (tParentArray != null && tParentArray.Count > 0)
			{
				// When moving to the top level, no parent is added. GenerateOutline then treats
				// the term as top-level if its Parents list ends up empty.
				tParentArray.Remove(currentParentId);
			}

			if (newParentId != null)
			{
				tParentArray.Add(newParentId);

				// add current term to new parent
				ArrayList npArray = newParent.Children;
				npArray.Add(termId);
				SaveTermArticle(newParent);
			}

			// save modified files
			SaveTermArticle(currentTerm);
		}


		/// <summary>
		/// Moves a term under newParentId, taking it from currentParentId, or from the top level
		/// when currentParentId is null. The node at the matching position is cut; other
		/// occurrences only overwrite removedNode with a copy. After the final pass, removedNode
		/// holds the cut subtree if no other occurrence remains, otherwise a copy of the last other
		/// occurrence visited.
		/// </summary>
		public void MoveTermToChild(string termId, string currentParentId, string newParentId)
		{
			// Change tree

			// Remove from Tree
			bool removed = false;
			ITree<TermEntry> removedNode = null;
			do 
			{
				removed = false;
				foreach (INode<TermEntry> node in outline.Root.AllChildren.Nodes)
				{
					if (node.Data.Id == termId)
					{
						bool moveNode = false;
						// A match needs both the right parent id and a non-root parent. With a
						// null currentParentId, only top-level nodes match.
						if (currentParentId != null && !node.Parent.IsRoot)
						{
							TermEntry pTerm = node.Parent.Data;
							moveNode = (pTerm.Id == currentParentId);
						}
						else if (currentParentId == null && node.Parent.IsRoot) // toplevel term
						{
							moveNode = true;
						}
						if (moveNode)
						{
							// Create copy
							removedNode = node.Cut();
							removed = true;
							break;
						}
						else
						{
							removedNode = node.Copy();
						}
					}
				}
			} 
			while (removed);

			// The term is not in the tree at all, so the articles are left untouched too.
			if (removedNode == null)
			{
				// Node not found 
				return;
			}


			// Add to new parent
			bool added = false;
			// After each insertion the scan restarts. Parent nodes that already hold the term are
			// skipped, so every occurrence of the new parent in the tree receives the term once,
			// and the loop ends when a pass adds nothing.
			do 
			{
				added = false;
				foreach (INode<TermEntry> node in outline.Root.AllChildren.Nodes)
				{
					if (node.Data.Id == newParentId)
					{
						// check for duplicates
						bool duplicateFound = false;
						foreach (TermEntry child in node.DirectChildren.Values)
						{
							if (child.Id == termId)
							{
								duplicateFound = true;
								break;
							}
						}
						if (!duplicateFound)
						{
							node.AddChild(removedNode);
							added = true;
							break;
						}
					}
				}
			} 
			while (added);


			TermArticle currentTerm = GetTermArticleById(termId);
			TermArticle newParent = GetTermArticleById(newParentId);
			TermArticle currentParent = null;
			if (currentParentId != null)
			{
				currentParent = GetTermArticleById(currentParentId);
			}

			ArrayList tParentArray = currentTerm.Parents;
			// Only a real old parent loses the term from its Children; terms coming from the top
			// level have no parent article to update.
			if (currentParentId != null) // otherwise nodes from root
			{
				// remove current term from children collection
				ArrayList cpArray = currentParent.Children;
				cpArray.Remove(termId);
				SaveTermArticle(currentParent);

				// replace parent with new parent
				tParentArray.Remove(currentParentId);
			}
			// The Contains checks keep both lists free of repeated ids when the link already
			// exists.
			if (tParentArray != null && !tParentArray.Contains(newParentId))
			{
				tParentArray.Add(newParentId);
			}

			// add current term to new parent
			ArrayList npArray = newParent.Children;
			if (npArray != null && !npArray.Contains(termId))
			{
				npArray.Add(termId);
			}
			SaveTermArticle(newParent);

			// save modified files
			SaveTermArticle(currentTerm);
		}

		/// <summary>
		/// Removes every occurrence of the term from the tree, restarting the scan after each
		/// removal. It then removes the term from the Children list of each parent the article
		/// names and saves those parents. The term's own Parents list is not changed.
		/// </summary>
		public void RemoveTermFromOutline(string termId)
		{
			bool removed = false;
			do 
			{
				removed = false;
				foreach (INode<TermEntry> node in outline.Root.AllChildren.Nodes)
				{
					if (node.Data.Id == termId)
					{
						node.Remove();
						removed = true;
						break;
					}
				}
			} 
			while (removed);

			// Update Domain
			TermArticle termArticle = GetTermArticleById(termId);
			if (termArticle != null && termArticle.Parents != null && termArticle.Parents.Count > 0)
			{
				foreach (string parentId in termArticle.Parents)
				{
					TermArticle parentArticle = GetTermArticleById(parentId);
					if (parentArticle != null)
					{
						ArrayList children = parentArticle.Children;
						if (children != null && children.Contains(termId))
						{
							children.Remove(termId);
						}
						// Writes the list back even when the id was absent, then saves the parent.
						parentArticle.Children = children;
						SaveTermArticle(parentArticle);
					}
				}
			}
		}

		#endregion


		#region Handle Domain & Generic

		/// <summary>
		/// Resolves to baseDirectory\css\theme.css.
		/// </summary>
		public string GetCSSFilename()
		{
			return Path.Combine(baseDirectory + "\\css", "theme.css");
		}

		/// <summary>
		/// Overwrites the term page as UTF-8.
		/// </summary>
		protected void SaveHTMLForTerm(string content, string termId)
		{
			string filename = System.IO.Path.Combine(BaseDirectory, termId + ".html");
			File.WriteAllText(filename, content, Encoding.UTF8);
		}

		/// <summary>
		/// The article is serialized into memory first, so the existing .lml file is only truncated
		/// by FileMode.Create after serialization has succeeded.
		/// </summary>
		public void SaveTermArticle(TermArticle term)
		{
			Stream stream = null;
			try
			{
				string filename = Path.Combine(baseDirectory, term.Id + ".lml");

				XmlSerializer serializer = new XmlSerializer(typeof(TermArticle));
				MemoryStream buffer = new MemoryStream();
				serializer.Serialize(buffer, term);

				stream = File.Open(filename, FileMode.Create);
				buffer.WriteTo(stream);
			}
			catch (Exception ex)
			{
				// The bare throw passes the exception to the caller with its original stack; the
				// finally block still closes the file.
				throw;
			}
			finally
			{
				if (stream != null)
				{
					stream.Close();
				}
			}
		}

		/// <summary>
		/// Returns the id from every anchor whose href starts with TERM_PROTOCOL. The id runs up to
		/// the first quote or '&gt;'. Ids appear in page order and repeats are kept. For example,
		/// two links to the same term yield that id twice.
		/// </summary>
		protected ArrayList GetTermLinks(string content)
		{
			ArrayList termIds = new ArrayList();
			Regex rgx = new Regex(@"(?<HTML><a[^>]*href\s*=\s*[\""\']?" + Constants.TERM_PROTOCOL + @"(?<HRef>[^""'>]*)[\""\']?[^>]*>)", RegexOptions.IgnoreCase | RegexOptions.Multiline | RegexOptions.Compiled | RegexOptions.Singleline);

			for (Match m = rgx.Match(content); m.Success; m = m.NextMatch())
			{
				string link = m.Result("${HTML}");
				string hRef = m.Result("${HRef}");
				termIds.Add(hRef);
			}

			return termIds;
		}

		/// <summary>
		/// Keeps all other domain fields; the stored ModifyUser is written again as the user.
		/// </summary>
		public void UpdateDomain(string title)
		{
			UpdateDomain(title, domain.Theme, domain.Description, domain.Separator, domain.SeparatorNewLine, domain.ModifyUser);
		}

		/// <summary>
		/// Writes index.lex first. index.html is patched, and ArticleRenamed raised, only when the
		/// title changed and the page exists. The preview is always rebuilt and ArticleChanged is
		/// always raised.
		/// </summary>
		public void UpdateDomain(string title, string theme, string description, string separator, bool separatorNewline, string user)
		{
			string oldTitle = domain.Title;

			// Lormezo-File
			string filename = Path.Combine(BaseDirectory, "index.lex");	
			// FileMode.Create truncates index.lex before the domain is serialized into it.
			Stream stream = File.Open(filename, FileMode.Create);
			XmlSerializer serializer = new XmlSerializer(typeof(DomainArticle));
			
			domain.Title = title;
			domain.ModifyDate = DateTime.Now;
			domain.ModifyUser = user;
			domain.Theme = theme;
			domain.Description = description;
			domain.Separator = separator;
			domain.SeparatorNewLine = separatorNewline;
			serializer.Serialize(stream, domain);
			stream.Close();

			// Index-File
			filename = Path.Combine(BaseDirectory, "index.html");	
			if (oldTitle != title && File.Exists(filename))
			{
				string html = File.ReadAllText(filename, Encoding.UTF8);
				string pattern = string.Format(@"{0}.*?{1}", HTMLRenderer.TITLE_STARTTAG, HTMLRenderer.TITLE_ENDTAG);
				Regex rgx = new Regex(pattern, RegexOptions.IgnoreCase | RegexOptions.Multiline  | RegexOptions.Singleline );
				if (rgx.Match(html).Success)
				{
					html = rgx.Replace(html, string.Format("{0}<h1>{1}</h1>{2}", HTMLRenderer.TITLE_STARTTAG, title, HTMLRenderer.TITLE_ENDTAG), 1);
				}
				else
				{
					// Same fallback as in RenameTerm: the first H1 line is wrapped in title
					// markers.
					pattern = @"<H1>.*</H1>";
					rgx = new Regex(pattern, RegexOptions.IgnoreCase | RegexOptions.Compiled);
					html = rgx.Replace(html, string.Format("{0}<h1>{1}</h1>{2}", HTMLRenderer.TITLE_STARTTAG, title, HTMLRenderer.TITLE_ENDTAG), 1);
				}
				File.WriteAllText(filename, html, Encoding.UTF8);

				// Fire event
				OnArticleRename(domain, oldTitle);
			}

			// Refresh Preview
			CreateArticlePreview(domain);

			// throw event
			OnArticleChanged(domain);
		}

		protected virtual void OnArticleChanged(Article article)
		{
			if (articleChangedHandler != null)
			{
				articleChangedHandler(this, new ArticleEventArgs(article));
			}
		}
		#endregion


        #region Attachments

        /// <summary>
        /// An absolute attachment path is returned unchanged. A relative name is resolved under the
        /// base directory. For example, "doc.pdf" for article X gives baseDir\attachments\X\doc.pdf
        /// if that file exists, otherwise baseDir\attachments\doc.pdf.
        /// </summary>
        public string GetAttachmentFilename(Article article, string attachment)
		{
			string root = System.IO.Path.GetPathRoot(attachment);
			string path = GetRelativeAttachmentFilename(article.Id, baseDirectory, attachment);
			if (root.Length == 0)
			{
				return System.IO.Path.Combine(baseDirectory, path);
			}
			return attachment;
		}

		/// <summary>
		/// Returns the path relative to baseDirectory, preferring the article's own attachment
		/// folder.
		/// </summary>
		public static string GetRelativeAttachmentFilename(string articleId, string baseDirectory, string attachment)
		{
			string root = System.IO.Path.GetPathRoot(attachment);
			if (root.Length == 0)
			{
				string path = @"attachments\" + articleId;
				string baseDir = System.IO.Path.Combine(baseDirectory, path);
				string absPath = System.IO.Path.Combine(baseDir, attachment);
				// Falls back to the shared attachments folder without checking that the file
				// exists there.
				if (!File.Exists(absPath))
				{
					path = @"attachments\";
				}
				return System.IO.Path.Combine(path, attachment);
			}
			return attachment;
		}
		#endregion


		#region Outline


		public ITree<TermEntry> Outline
		{
			get
			{
				return outline;
			}
		}

		/// <summary>
		/// The existing tree instance is reused and cleared, so callers holding the Outline
		/// reference see it emptied rather than replaced.
		/// </summary>
		public void InitOutline()
		{
			if (outline == null)
			{
				outline = NodeTree<TermEntry>.NewTree();
			}
			outline.Clear();
		}

		/// <summary>
		/// Rebuilds the tree from the articles. Parentless terms, sorted by TermEntryComparer, form
		/// the top level, and children are added depth-first. A term with several parents appears
		/// once under each of them.
		/// </summary>
		public void GenerateOutline()
		{
			InitOutline();

			List<TermEntry> termsWithoutParents = getTermsWithoutParents();
			TermArticle term;
			INode<TermEntry> node;
			foreach (TermEntry rootEntry in termsWithoutParents)
			{
				// Never null here, because getTermsWithoutParents only keeps entries whose article
				// could be loaded.
				term = GetTermArticleById(rootEntry.Id);
				node = outline.Root.AddChild(new TermEntry(term.Id, term.Title, term.MarkColorString, term.ModifyDate));
				AddChildrenToNodeForTerm(node, term);
			}
		}

		/// <summary>
		/// Children whose article cannot be loaded are skipped together with their whole subtree.
		/// </summary>
		private void AddChildrenToNodeForTerm(INode<TermEntry> node, TermArticle term)
		{
			// No children
			if (term.Children == null || term.Children.Count == 0)
			{
				return;
			}

			TermArticle child;
			INode<TermEntry> childNode;
			foreach (string id in term.Children)
			{
				child = GetTermArticleById(id);
				if (child != null)
				{
					// add child
					childNode = node.AddChild(new TermEntry(child.Id, child.Title, child.MarkColorString, child.ModifyDate));
					AddChildrenToNodeForTerm(childNode, child);
				}
			}
		}

		/// <summary>
		/// Returns null when domain.Terms is null, and otherwise the sorted top-level entries.
		/// </summary>
		private List<TermEntry> getTermsWithoutParents()
		{
			List<TermEntry> termsWithoutParents = new List<TermEntry>();

			if (domain.Terms != null)
			{
				TermArticle article;
				foreach (TermEntry entry in domain.Terms)
				{
					article = GetTermArticleById(entry.Id);
					if (article != null)
					{
						if (article.Parents == null || article.Parents.Count == 0)
						{
							termsWithoutParents.Add(entry);
						}
					}
				}

				termsWithoutParents.Sort(new Lormezo.Core.Utilities.TermEntryComparer());

				return termsWithoutParents;
			}

			return null;
		}
		#endregion


		#region Domain related functionality

		/// <summary>
		/// Uses an exact, case-sensitive title match and returns the first hit's id, or null.
		/// </summary>
		public string GetTermIdForName(string name)
		{
			TermEntry[] terms = domain.Terms.ToArray();
			TermEntry term = Array.Find(terms, delegate(TermEntry t)
			{
				return t.Title == name;
			});
			if (term != null)
			{
				return term.Id;
			}
			return null;
		}

		/// <summary>
		/// Returns the first entry with exactly this id, or null.
		/// </summary>
		public TermEntry GetTermEntryForId(string termId)
		{
			TermEntry[] terms = domain.Terms.ToArray();
			TermEntry term = Array.Find(terms, delegate(TermEntry t)
			{
				return t.Id == termId;
			}
			);
			return term;
		}

		/// <summary>
		/// A title is legal only when it is non-empty and no existing term has exactly the same,
		/// case-sensitive title.
		/// </summary>
		public bool IsLegalTermTitle(string title)
		{
			if ((title == null) || (title == string.Empty))
			{
				return false;
			}

			TermEntry[] terms = domain.Terms.ToArray();
			bool exists = Array.Exists(terms, delegate(TermEntry t) 
			{ 
				return t.Title == title; 
			});
			
			return !exists;
		}

		/// <summary>
		/// An empty title is replaced by the fixed default. A taken title gets the first free
		/// number. For example, if "Foo" and "Foo (1)" both exist, the result is "Foo (2)".
		/// </summary>
		public string GetLegalTermTitle(string title)
		{
			if ((title == null) || (title == string.Empty))
			{
				title = "Neuer Begriff";
			}

			TermEntry[] terms = domain.Terms.ToArray();
			bool exists = Array.Exists(terms, 
				delegate(TermEntry t) 
				{ 	return t.Title == title; });

			if (!exists)
			{
				return title;
			}

			string checkTitle = title;
			exists = false;
			int titleNumber = 1;
			do
			{
				checkTitle = string.Format("{0} ({1})", title, titleNumber++);
				exists = Array.Exists(terms, delegate(TermEntry t) { return t.Title == checkTitle; });
			} 
			while (exists);

			return checkTitle;
		}

		/// <summary>
		/// Builds five characters, each from Next(65, 90), whose upper bound is exclusive, so each
		/// character is 'A' through 'Y'. The seed is the current tick count divided by 100000.
		/// </summary>
		public static string GenerateDomainId()
		{
			if (random == null)
			{
				random = new Random((int)(DateTime.Now.Ticks / 100000));
			}
			string domainName = "";
			for (int i = 0; i < 5; i++)
			{
				char c = (char)random.Next(65, 90);
				domainName += c;
			}	
			return domainName;
		}

		/// <summary>
		/// For each position, a coin flip chooses lowercase ('a' through 'y') or uppercase ('A'
		/// through 'Y').
		/// </summary>
		public string GenerateId(int length)
		{
			string reference = "";
			for (int i = 0; i < length; i++)
			{
				int case_c = rnd.Next(2);
				char c = 'x';
				if (case_c == 0)
				{
					c = (char)rnd.Next(97, 122);
				}
				else
				{
					c = (char)rnd.Next(65, 90);
				}
				reference += c;
			}	
			return reference;
		}

		/// <summary>
		/// The id is the domain id, then random lowercase letters, then the current term count,
		/// padded so the suffix is 8 characters. For example, 42 terms give 6 random letters
		/// followed by "42".
		/// </summary>
		public string GenerateTermId()
		{
			string generatedId = domain.Terms.Count.ToString();
			string reference = "";
			for (int i = 0; i < 8 - generatedId.Length; i++)
			{
				char c = (char)rnd.Next(97, 122);
				reference += c;
			}	
			string id = Domain.Id + reference + generatedId;
			return id;
		}

		private Cache Cache 
		{
			get
			{
				if (_cache == null)
				{
					_cache = new Cache(1, 0);
				}
				return _cache;
			}
		}

		/// <summary>
		/// Returns the cached article, or loads it under the lock by trying XML, then binary, then
		/// SOAP. An article read in a non-XML format is re-saved as XML, so later loads take the
		/// XML path. Any failure, including a missing file, returns null, and nothing is cached in
		/// that case.
		/// </summary>
		public TermArticle GetTermArticleById(string id)
		{
			lock (lockobject)
			{
				// cached term?
				TermArticle termCached = (TermArticle) Cache.Get(id);
				if (termCached != null)
				{
					return termCached;
				}

				// get from disk
				string filename = Path.Combine(baseDirectory, id + ".lml");

				TermArticle term = new TermArticle();
				try
				{
					Stream stream = File.Open(filename, FileMode.Open, FileAccess.Read, FileShare.Read);
					try
					{
						bool updateTerm = false;
						try
						{
							XmlSerializer serializer = new XmlSerializer(typeof(TermArticle));
							term = (TermArticle)serializer.Deserialize(stream);
							updateTerm = true;
						}
						catch (Exception ex)
						{
							try
							{
								// The failed attempt has consumed part of the stream, so it is
								// rewound before each fallback format.
								stream.Seek(0, SeekOrigin.Begin);
								BinaryFormatter formatter = new BinaryFormatter { Binder = new Serialization.KnownTypesBinder() };
								term = (TermArticle)formatter.Deserialize(stream);
							} 
							catch (Exception ex2)
							{
								stream.Seek(0, SeekOrigin.Begin);
								SoapFormatter formatter = new SoapFormatter { Binder = new Serialization.KnownTypesBinder() };
								term = (TermArticle)formatter.Deserialize(stream);
							}
						}
						stream.Close();

						// updateTerm is only true after an XML read, so only binary or SOAP loads
						// are rewritten.
						if (term != null && !updateTerm)
						{
							SaveTermArticle(term);
						}

						Cache.AddItem(id, term);
						return term;

					}
					catch (Exception ex)
					{
						return null;
					}
				}
				catch (Exception ex)
				{
					return null;
				}
			}
		}


		/// <summary>
		/// Uses the same three-format chain as GetTermArticleById, but for any path, with no
		/// caching and no re-save. A missing file returns null; read failures reach the caller.
		/// </summary>
		public TermArticle OpenTermFile(string filename)
		{
			if (File.Exists(filename))
			{
				TermArticle term = new TermArticle();
				Stream stream = null;
				try
				{
					stream = File.Open(filename, FileMode.Open, FileAccess.Read, FileShare.Read);
					try
					{
						XmlSerializer serializer = new XmlSerializer(typeof(TermArticle));
						term = (TermArticle)serializer.Deserialize(stream);
					}
					catch (Exception ex)
					{
						try
						{
							stream.Seek(0, SeekOrigin.Begin);
							BinaryFormatter formatter = new BinaryFormatter { Binder = new Serialization.KnownTypesBinder() };
							term = (TermArticle)formatter.Deserialize(stream);
						} 
						catch (Exception ex2)
						{
							stream.Seek(0, SeekOrigin.Begin);
							SoapFormatter formatter = new SoapFormatter { Binder = new Serialization.KnownTypesBinder() };
							term = (TermArticle)formatter.Deserialize(stream);
						}
					}
					stream.Close();
					return term;
				}
				catch (Exception ex)
				{
					throw ex;
				}
				finally
				{
					if (stream != null)
					{
						stream.Close();
					}
				}

			}
			return null;
		}

		/// <summary>
		/// Compares ids case-insensitively through ToUpper; returns null for no match.
		/// </summary>
		public string GetTermNameById(string termId)
		{
			foreach (TermEntry t in domain.Terms)
			{
				if (t.Id.ToUpper() == termId.ToUpper())
				{
					return t.Title;
				}
			}
			return null;
		}

		public void AddTerm(TermArticle term, bool openEditMode)
		{
			AddTerm(term, null, openEditMode);
		}

		/// <summary>
		/// The domain list and the tree get separate TermEntry objects; the tree entry has an empty
		/// mark colour and the current time. The node is placed at the top level first, and
		/// MoveTermToChild then moves it under the parent, which needs the .lml file to exist
		/// already. TermAdded carries openEditMode in Tag.
		/// </summary>
		public void AddTerm(TermArticle term, string parentId, bool openEditMode)
		{
			// Add to Domain
			domain.Terms.Add(new TermEntry(term.Id,term.Title, term.MarkColorString));
			TermEntry termEntry = new TermEntry(term.Id, term.Title, Color.Empty.ToKnownColor().ToString(), DateTime.Now);

			// Add to Tree
			outline.Root.AddChild(termEntry);
			if (parentId != null)
			{
				MoveTermToChild(term.Id, null, parentId);
			}

			// throw event
			OnTermAdd(term, openEditMode);
		}

		/// <summary>
		/// The cache entry is evicted so the next lookup reads the saved file. The domain entry's
		/// colour and date are refreshed, or a new entry is added. The cast means only TermArticle
		/// instances are accepted.
		/// </summary>
		public void UpdateTermArticle(Article term)
		{
			Cache.RemoveItem(term.Id);
			TermEntry articleEntry = GetTermEntryForId(term.Id);
			if (articleEntry != null)
			{
				articleEntry.MarkColor = ((TermArticle)term).MarkColorString;
				articleEntry.ModifyDate = term.ModifyDate;
			}
			else
			{
				articleEntry = new TermEntry(term.Id, term.Title, ((TermArticle)term).MarkColorString, term.ModifyDate);
				domain.Terms.Add(articleEntry);
			}
			CreateArticlePreview(term);

			// throw event
			OnArticleChanged(term);
		}

		public void CreateDomainPreview()
		{
			CreateArticlePreview(domain);
		}


		/// <summary>
		/// Renders the article at 800x600, then saves a 320x240 JPEG thumbnail. Terms are skipped,
		/// and any rendering or save error is swallowed.
		/// </summary>
		public void CreateArticlePreview(Article article)
		{
			if (article.Type == ArticleType.Term)
			{
				// No preview for terms
				return;
			}

			try
			{
				ArticleBitmap bitmap = new ArticleBitmap(this, article, 800, 600, false);
				bitmap.Fetch();
				
				string filename = GetArticlePreviewFilename(article);
				Bitmap thumbnail = bitmap.GetBitmap(320, 240);

				thumbnail.Save(filename, ImageFormat.Jpeg);
			}
			catch (Exception ex)
			{
			}
		}

		public string GetArticlePreviewFilename(Article article)
		{
			return Path.Combine(GetArticlePreviewDirectory(), article.Id + ".jpg");
		}

		public string GetDomainPreviewFilename()
		{
			return GetArticlePreviewFilename(domain);
		}

		private void DeleteArticlePreview(Article article)
		{
			string filename = GetArticlePreviewFilename(article);
			try
			{
				if (File.Exists(filename))
				{
					File.Delete(filename);
				}
			}
			catch(Exception ex)
			{
			}
		}
		
		/// <summary>
		/// Creates the preview folder on demand, so even DeleteArticlePreview may create it.
		/// </summary>
		private string GetArticlePreviewDirectory()
		{
			string directory = Path.Combine(baseDirectory, "images\\preview");
			if (!Directory.Exists(directory))
			{
				Directory.CreateDirectory(directory);
			}
			return directory;
		}

		/// <summary>
		/// Order matters here: the article file is saved before AddTerm, because MoveTermToChild
		/// loads it when a parent is given. The skeleton page places the title in a "title" div
		/// with an H1.
		/// </summary>
		public string AddEmptyTerm(string termTitle, string parentId, bool openEditMode)
		{
			// Check for legal Title
			termTitle = GetLegalTermTitle(termTitle);

			// Create HTML-File
			string htmlFile = null;
			string termId = GenerateTermId();
			htmlFile = termId + ".html";		
			string absFile = Path.Combine(BaseDirectory, htmlFile);

			// create Article
			TermArticle term = new TermArticle();
			term.Id = termId;
			term.Title = termTitle;
			term.CreateDate = term.ModifyDate = DateTime.Now;
			term.CreateUser = term.ModifyUser = Environment.UserName;
			SaveTermArticle(term);

			// create html-file
			StreamWriter sw = new StreamWriter(absFile, false);
			sw.WriteLine("<body>");
			sw.WriteLine("<div id=\"title\"><h1>" + termTitle + "</h1></div>");
			sw.WriteLine("<div id=\"content\">");
			sw.WriteLine("<p></p>");
			sw.WriteLine("</div>");
			sw.WriteLine("</body></html>");
			sw.Close();

			AddTerm(term, parentId, openEditMode);
			return termId;
		}

		/// <summary>
		/// Re-saves the article as currently loaded or cached.
		/// </summary>
		public void SaveTermArticle(string termId)
		{
			SaveTermArticle(GetTermArticleById(termId));
		}

		#endregion


		#region Serialize & Deserialize
		/// <summary>
		/// Tries XML, then reopens the file and tries binary. There is no SOAP step, and a second
		/// failure propagates.
		/// </summary>
		public static TermArticle FromFile(string filename)
		{
			Stream stream = File.Open(filename, FileMode.Open);
			TermArticle article = null;
			try
			{
				XmlSerializer serializer = new XmlSerializer(typeof(TermArticle));
				article = (TermArticle)serializer.Deserialize(stream);
				stream.Close();
			} 
			catch (Exception ex)
			{
				stream.Close();
				stream = File.Open(filename, FileMode.Open);
				BinaryFormatter formatter = new BinaryFormatter { Binder = new Serialization.KnownTypesBinder() };
				article = (TermArticle)formatter.Deserialize(stream);
				stream.Close();
			}
			return article;
		}


		public void SaveOutline(string filename)
		{
			if (outline != null)
			{
				// Locking on the tree serializes concurrent saves of the same outline.
				lock (outline)
				{
					using (Stream stream = File.Open(filename, FileMode.Create, FileAccess.Write))
					{
						IFormatter formatter = new BinaryFormatter();

						// Copy tree to make sure that no
						// additional elements are added on
						// serialization
						ITree<TermEntry> copy = outline.Copy();

						formatter.Serialize(stream, copy);
					}
				}
			}
		}

		/// <summary>
		/// Reads an outline in the non-generic format, either a NodeTree or a TreeXmlAdapter, and
		/// converts it. Conversion also writes outline.lcf in the generic format. Any failure
		/// leaves an empty outline.
		/// </summary>
		public void OpenOutline(string filename)
		{
			System.IO.Stream stream = System.IO.File.Open(filename, System.IO.FileMode.Open, System.IO.FileAccess.Read);
			BinaryFormatter formatter = new BinaryFormatter { Binder = new Serialization.KnownTypesBinder() };
			ITree tree = null;
			try
			{
				object objectTree = formatter.Deserialize(stream);
				// new version
				if (!(objectTree is TreeXmlAdapter))
				{
					// Anything that is not a NodeTree becomes null here; the conversion then fails
					// and the catch empties the outline.
					NodeTree oldTree = objectTree as NodeTree;
					tree = oldTree;
					ConvertTreeToGeneric(tree);
				}
				else
				{
					DateTime start = DateTime.Now;
					TreeXmlAdapter xmlTree = objectTree as TreeXmlAdapter;
					ITree newTree = xmlTree.CreateTree();
					tree = newTree;
					DateTime end = DateTime.Now;
					TimeSpan needed = end.Subtract(start);
					
					ConvertTreeToGeneric(tree);
				}
			}
			catch (Exception ex)
			{
				InitOutline();
			}
			finally
			{
				stream.Close();
			}
		}

		/// <summary>
		/// Replaces the outline with the deserialized generic tree; errors propagate and leave the
		/// previous outline in place.
		/// </summary>
		public void OpenGenericOutline(string filename)
		{
			DateTime start = DateTime.Now;
			using (Stream stream = File.Open(filename, FileMode.Open, FileAccess.Read))
			{
				IFormatter formatter = new BinaryFormatter { Binder = new Serialization.KnownTypesBinder() };
				outline = (ITree<TermEntry>) formatter.Deserialize(stream);
			}
			DateTime end = DateTime.Now;
			TimeSpan diff = end.Subtract(start);
		}

		/// <summary>
		/// Builds a new generic tree and saves it to outline.lcf, so the converted form is written
		/// to disk.
		/// </summary>
		private void ConvertTreeToGeneric(ITree tree)
		{
			outline = NodeTree<TermEntry>.NewTree();
			foreach (INode node in tree.Nodes)
			{
				ConvertNodeToGeneric(node, outline.Root);
			}

			SaveOutline(Path.Combine(baseDirectory, "outline.lcf"));
		}

		/// <summary>
		/// Titles, colours and dates come from the current articles, not from the stored element. A
		/// node with null data is skipped together with its children.
		/// </summary>
		private void ConvertNodeToGeneric(INode node, INode<TermEntry> gnode)
		{
			Element element = (Element) node.Data;
			INode<TermEntry> dNode = null;
			if (element != null)
			{
				TermArticle article = GetTermArticleById(element.Id);
				TermEntry entry = new TermEntry(article.Id, article.Title, article.MarkColorString, article.ModifyDate);
				dNode = gnode.AddChild(entry);
			}			

			if (node.HasChild && dNode != null)
			{
				foreach (INode child in node.DirectChildren)
				{
					ConvertNodeToGeneric(child, dNode);
				}
			}
		}
		
		/// <summary>
		/// The XML counterpart of OpenOutline: it deserializes a TreeXmlAdapter, converts it, and
		/// on any failure leaves an empty outline.
		/// </summary>
		public void OpenXmlOutline(string filename)
		{
			DateTime start = DateTime.Now;
			Stream stream = File.Open(filename, FileMode.Open, FileAccess.Read);
			XmlSerializer serializer = new XmlSerializer(typeof(TreeXmlAdapter));
			ITree tree = null;
			try
			{
				object objectTree = serializer.Deserialize(stream);
				if (!(objectTree is TreeXmlAdapter))
				{
					NodeTree oldTree = objectTree as NodeTree;
					tree = oldTree;
				}
				else
				{
					TreeXmlAdapter xmlTree = objectTree as TreeXmlAdapter;
					ITree newTree = xmlTree.CreateTree();
					tree = newTree;
				}
				ConvertTreeToGeneric(tree);
			}
			catch (Exception ex)
			{
				InitOutline();
			}
			finally
			{
				stream.Close();
			}
			DateTime end = DateTime.Now;
			TimeSpan needed = end.Subtract(start);
		}
		#endregion


		public DomainArticle Domain
		{
			get
			{
				return domain;
			}
		}

		public string BaseDirectory
		{
			get
			{
				return baseDirectory;
			}
			// Changing the directory moves no files and does not clear the cache, which is keyed
			// by id only.
			set
			{
				baseDirectory = value;
			}
		}

		protected virtual void OnTermDelete(Article article)
		{
			if (termDeletedHandler != null)
			{
				termDeletedHandler(this, new ArticleEventArgs(article));
			}
		}

		/// <summary>
		/// Tag carries openEditMode, so handlers can decide whether to open the term for editing.
		/// </summary>
		protected virtual void OnTermAdd(Article article, bool openEditMode)
		{
			if (termAddedHandler != null)
			{
				ArticleEventArgs args = new ArticleEventArgs(article);
				args.Tag = openEditMode;
				termAddedHandler(this, args);
			}
		}
	}
}

using System;
using System.Resources;
using System.Reflection;
using System.Data;
using System.IO;
using System.Text;
using System.Collections;
using System.Text.RegularExpressions;
using System.Drawing;
using System.Drawing.Imaging;
using System.Runtime.InteropServices;
using Lormezo.Core.Utilities;

namespace Lormezo.Core
{
	/// <summary>
	/// Summary description for HTMLRenderer.
	/// </summary>
	public class HTMLRenderer
	{

		#region Public Functions

		/// <summary>
		/// Builds a full HTML page for a term or the domain. View mode appends a generated footer,
		/// while edit mode strips the title into the out parameter and returns only the inner
		/// content. When the article file is missing, only the header and empty body tags are
		/// emitted and title stays null.
		/// </summary>
		public static string GenerateHtmlForArticle(Article article, DomainController domainController, bool editMode, out string title) {

			title = null;

			string documentFilePath = null;
			// Terms are stored as "<Id>.html" in the base directory and the domain as
			// "index.html", so a term whose Id is "index" would share the domain's file.
			if(article.Type == ArticleType.Term) {
				documentFilePath = Path.Combine(domainController.BaseDirectory, article.Id + ".html");
			} else {
				// Handle Domain
				documentFilePath = Path.Combine(domainController.BaseDirectory, "index.html");
			}

			string htmlContent = null;

			StringBuilder sb = new StringBuilder();

			// 
			//-	HTML Header			-//
			//

			// Open HTML Tag
			sb.Append("<html>");

			// Include the standard Lormezo Header
			sb.Append(GetStandardHeader());

			// Open Body tag
			if(!editMode) {
				sb.Append("<body>");
			} else {
				sb.Append("<body id=\"editbody\">");
			}

			if(File.Exists(documentFilePath)){
				// Read the file itself

				htmlContent = File.ReadAllText(documentFilePath, Encoding.UTF8);

				// Scripts are stripped before the body is extracted so that a script containing
				// "</body>" cannot cut the body short.
				htmlContent = CleanUpScriptTags(htmlContent);

				// Cleanup body tags
				if(bodyRegex == null) {
					// TITLE_STARTTAG and TITLE_ENDTAG are passed to Format but the pattern has no
					// placeholders, so they have no effect. The lazy ".*?" stops at the first
					// closing body tag.
					string bodyExpression = string.Format("(<body).*?>(?<innerBody>.*?)</body\\s*>", TITLE_STARTTAG, TITLE_ENDTAG);
					bodyRegex = new Regex(bodyExpression, RegexOptions.IgnoreCase | RegexOptions.Compiled | RegexOptions.Singleline);
				}

				Match bodyMatch = bodyRegex.Match(htmlContent);
				if(bodyMatch.Success) {
					// If no body element is found, the whole file content is used as it stands.
					htmlContent = bodyMatch.Result("${innerBody}");
				}


				// Determined if there is a title & content element in the file
				if(divTitleRegex == null) {
					// The lazy match ends at the first "</div>", so a title div that contains a
					// nested div is cut short.
					string divTitleExpression = "(?<divtitle><div id=\"?title\"?>.*?</div>)";
					divTitleRegex = new Regex(divTitleExpression, RegexOptions.IgnoreCase | RegexOptions.Compiled | RegexOptions.Singleline);
				}

				if(!editMode) {


					if(contentRegex == null) {
						// This only tests for presence; the ".*$" tail keeps everything from the
						// content div to the end of the text.
						contentRegex = new Regex("<div id=\"?content\"?>.*$", RegexOptions.IgnoreCase | RegexOptions.Compiled | RegexOptions.Singleline);
					}

					// view mode
					if(!contentRegex.Match(htmlContent).Success) {

						Match titleMatch = divTitleRegex.Match(htmlContent);
						if(titleMatch.Success) {
							string titleResult = titleMatch.Result("${divtitle}");
							// IndexOf finds the first occurrence of the matched text, which is the
							// same place the regex matched because both scan from the start.
							int index = htmlContent.IndexOf(titleResult);
							// Wraps everything after the title div in a content div; the closing
							// tag goes at the very end, so any trailing markup ends up inside it.
							htmlContent = htmlContent.Insert(index + titleResult.Length, CONTENT_STARTTAG);
							htmlContent += CONTENT_ENDTAG;
						}


					}
					sb.Append(htmlContent);

					// Footer
					// In view-mode, append a footer automatically - this doesn't actually get stored into the file.
					string footerHtml = null;
					if(article.Type == ArticleType.Term) {
						// The footer is only added to the rendered output, never to the stored
						// file, so edit mode below leaves it out.
						footerHtml = GetHtmlFooterForTerm(article.Id, domainController, false);
					} else {
						// handle the domain
						footerHtml = GetHtmlFooterForDomain(domainController, false);
					}

					sb.Append(footerHtml);
				} else {

					// Without Singleline, a heading that spans several lines is not matched. The
					// greedy ".+" runs to the last "</H1>" on that line.
					if(titleRegex == null) {
						// edit mode
						titleRegex = new Regex("<H1>(?<title>.+)</H1>",
							RegexOptions.IgnoreCase | RegexOptions.Compiled);
					}

					if(divTitleRegex.Match(htmlContent).Success){
						string divTitle = divTitleRegex.Match(htmlContent).Result("${divtitle}");
						if(titleRegex.Match(divTitle).Success) {
							title = titleRegex.Match(divTitle).Result("${title}");
						}
						// Replace removes every title div, not just the first one.
						htmlContent = divTitleRegex.Replace(htmlContent, string.Empty);
					} else {
						if(titleRegex.Match(htmlContent).Success) {
							title = titleRegex.Match(htmlContent).Result("${title}");
						}
						// Only the first H1 is removed; any later headings stay in the content.
						htmlContent = titleRegex.Replace(htmlContent, string.Empty, 1);
					}

					// Pull out the content
					if(divContentRegex == null) {
						// Greedy to the end, so the captured text includes the content div's own
						// closing tag and anything after it.
						string divContentExpression = "<div id=\"?content\"?>(?<content>.*)$";
						divContentRegex = new Regex(divContentExpression, RegexOptions.IgnoreCase | RegexOptions.Compiled | RegexOptions.Singleline);
					}
					Match match = divContentRegex.Match(htmlContent);
					if(match.Success) {
						htmlContent = match.Result("${content}");

						// As a last-ditch make sure there aren't extra closing div tags
						int divCloseIndex = htmlContent.LastIndexOf("</div>");
						// The last "</div>" is cut off to drop the content div's closing tag. An
						// index of 0 is skipped, which leaves content that begins with "</div>"
						// untouched.
						if(divCloseIndex > 0) {
							htmlContent = htmlContent.Substring(0, divCloseIndex);
						}
					}
					sb.Append(htmlContent);
				}
			}

			//
			//-	END: HTML Footer	-//
			//     

			// Close Body Tag
			sb.Append("</body>");

			// Close HTML Tag
			sb.Append("</html>");

			return sb.ToString();
		}


		/// <summary>
		/// Every generated page links the same relative stylesheet, so "css/theme.css" must be
		/// reachable from the page's base location.
		/// </summary>
		/// <summary>
		/// The stored HTML of a project article (format Html).
		/// </summary>
		public static string GenerateHtmlForArticle(Article article, IProjectController projectController) {
			string file = ((FileProjectController)projectController).GetArticleContentFullname(article);
			return File.Exists(file) ? File.ReadAllText(file, Encoding.UTF8) : string.Empty;
		}

		public static string GetStandardHeader() {
			StringBuilder sb = new StringBuilder();
			sb.Append("<head>");
			sb.Append("<link href=\"css/theme.css\" type=\"text/css\" rel=\"stylesheet\">");
			sb.Append("</head>");
			return sb.ToString();
		}
		#endregion

		#region Private Functions
		/// <summary>
		/// These are public despite sitting in the private region, and the three end tags are the
		/// same plain "&lt;/div&gt;".
		/// </summary>
		public static readonly string FOOTER_STARTTAG = "<div id=\"footer\">";
		public static readonly string FOOTER_ENDTAG = "</div>";
		public static readonly string TITLE_STARTTAG = "<div id=\"title\">";
		public static readonly string TITLE_ENDTAG = "</div>";
		public static readonly string CONTENT_STARTTAG = "<div id=\"content\">";
		public static readonly string CONTENT_ENDTAG = "</div>";

		/// <summary>
		/// Regexes are built lazily on first use and then cached. Without a lock, two threads may
		/// both build one, and the last assignment wins.
		/// </summary>
		private static Regex scriptRegex = null;
		private static Regex bodyRegex = null;
		private static Regex contentRegex = null;
		private static Regex divTitleRegex = null;
		private static Regex titleRegex = null;
		private static Regex divContentRegex = null;

		/// <summary>
		/// Ids with no known reference are skipped, yet the section header is still written
		/// whenever the list is non-empty. The exportMode flag is not used here.
		/// </summary>
		private static void AppendReferences(StringBuilder sb, ArrayList references, DomainController domainController, bool exportMode, ResourceManager resourceManager) {
			if(references != null && references.Count > 0) {
				sb.Append("<div id=\"references\">");
				sb.Append("<br>");
				sb.Append("<h2>" + resourceManager.GetString("Sources") + "</h2>");
				Reference reference;
				foreach(string id in references) {
					reference = ReferenceManager.GetInstance().GetReferenceById(id);
					if(reference != null) {
						// The reference tag becomes a named anchor so that in-text citations can
						// link to it.
						sb.Append(string.Format("<a name=\"{0}\">{0}</a>&nbsp;", reference.Tag));
						sb.Append(ReferenceManager.GetInstance().GetReferenceString(id, true));
						sb.Append("<BR>");
					}
				}
				sb.Append("</div>");
			}
		}

		// Consolidates / unifies the use of Attachments.
		private static void AppendAttachments(string id, StringBuilder sb, ArrayList attachments, DomainController domainController, bool exportMode, ResourceManager resourceManager) {

			if(attachments != null && attachments.Count > 0) {
				sb.Append("<div id=\"attachments\">");
				sb.Append("<br>");
				sb.Append("<h2>" + resourceManager.GetString("Attachments") + "</h2>");
				string pathStart; bool isFile;
				string filePath; string subDir;
				string extension;
				foreach(string attachmentPath in attachments) {
					// is this a file or a link?
					pathStart = Path.GetPathRoot(attachmentPath);
					// A path with a root is treated as an absolute file. For a relative path, the
					// per-article folder "attachments\<id>" is tried first, then "attachments"
					// itself.
					isFile = (pathStart.Length > 0);
					filePath = null;
					subDir = string.Empty;

					// If not a file, then just output the link - otherwise, compute the file path,
					// generate the icon if neccessary, and then output the html
					if(isFile) {  // Direct Path to a File
						filePath = attachmentPath;
					} else { // Relative Path to a File

						// See if the attachment is under a sub-directory of the article id
						subDir = "attachments\\" + id;
						filePath = Path.Combine(domainController.BaseDirectory + "\\" + subDir, attachmentPath);
						if(!File.Exists(filePath)) {
							// If not, then see if it is just a reference up a directory
							// revert the subDir back to the default
							subDir = "attachments";
							// If the file is missing in both folders, the existence check below
							// silently drops the attachment.
							filePath = Path.Combine(domainController.BaseDirectory + "\\" + subDir, attachmentPath);
						}
					}

					// Only process it if the file exists...
					if(File.Exists(filePath)) {
						// Get the icon for the extension...
						extension = GetExtension(filePath);

						// Generate the icon, and output the html for this attachment					
						GenerateIconFile(domainController.BaseDirectory, filePath);

						if(exportMode) {
							// This needs to be contained into a single .lormezo file
							sb.Append("<img src=\"images/~" + extension + ".gif\" border=0>");
							sb.Append("&nbsp;");
							if(!isFile) {
								// Backslashes are turned into forward slashes so the relative link
								// works as a URL inside an exported page.
								subDir = subDir.Replace("\\", "/");
								string path = subDir + "/" + attachmentPath;
								sb.Append("<a href=\"" + path + "\" target=\"_blank\">" + attachmentPath + "</a>");
							} else {
								sb.Append("<a href=\"file://" + filePath + "\" target=\"_blank\">" + Path.GetFileName(filePath) + "</a>");
							}
							sb.Append("<BR>");
						} else {
							// Output a normal non-export version, relying on the paths to be correct
							// for it to pull out the correct document
							if(!isFile) {
								string path = string.Format("{0}/{1}", subDir, attachmentPath);
								sb.Append("<img src=\"images/~" + extension + ".gif\" border=0>");
								sb.Append("&nbsp;");
								sb.Append("<a href=\"" + path + "\">" + attachmentPath + "</a>");
							} else {
								sb.Append("<img src=\"images/~" + extension + ".gif\" border=0>");
								sb.Append("&nbsp;");
								sb.Append("<a href=\"" + attachmentPath + "\">" + Path.GetFileName(attachmentPath) + "</a>");
							}
							sb.Append("<BR>");
						}

					}
				}
				sb.Append("</div>");
			}
		}

		/// <summary>
		/// Returns an empty string when the term id is not found. The parent and child lists are
		/// sorted in place, so the stored order on the article changes.
		/// </summary>
		public static string GetHtmlFooterForTerm(string termId, DomainController domainController, bool exportMode) {
			TermArticle termArticle = domainController.GetTermArticleById(termId);
			ResourceManager resourceManager = new ResourceManager("Lormezo.Core.resources.HTMLRenderer", Assembly.GetExecutingAssembly());

			if(termArticle != null) {

				StringBuilder strBuilder = new StringBuilder();
				// Footer tag includes div, hopefully we've cleaned up the ill-formed div tags elsewhere
				// so we should be safe here.
				strBuilder.Append(FOOTER_STARTTAG);

				// clear table float table replaced attachments and references
				strBuilder.Append("<p style=\"clear: all;\">&nbsp;</p>");

				// References
				AppendReferences(strBuilder, termArticle.References, domainController, exportMode, resourceManager);

				// Attachments
				AppendAttachments(termId, strBuilder, termArticle.Attachments, domainController, exportMode, resourceManager);

				// Parents
				if(termArticle.Parents != null && termArticle.Parents.Count > 0) {
					termArticle.Parents.Sort(new Lormezo.Core.Utilities.TermNameComparer(domainController));
					bool firstTerm = true;
					bool foundParent = false;

					StringBuilder parentHtml = new StringBuilder();
					foreach(string parentId in termArticle.Parents) {
					    // For parents, the separator is written before the name is looked up, so a
					    // parent whose name is null still leaves a separator behind. Children
					    // check the name first.
					    if(parentId != null) {
					        if (!firstTerm) {
					            if (domainController.Domain.SeparatorNewLine) {
                                    parentHtml.Append("<br/>");
                                } else {
                                    parentHtml.Append(domainController.Domain.Separator);
                                }					            
					        } else
					            firstTerm = false;

					        string parentName = domainController.GetTermNameById(parentId);
					        if(parentName != null) {
					            parentHtml.Append("<a href=\"term://" + parentId + "\">" + parentName + "</a>");
					            foundParent = true;
					        }
					    }
					}

					if(foundParent) {
						strBuilder.Append("<div id=\"parents\">");
						strBuilder.Append("<br>");
						strBuilder.Append("<h2>" + resourceManager.GetString("ParentTerms") + "</h2>");
						strBuilder.Append(parentHtml.ToString());
						strBuilder.Append("</div>");
					}
				}

				// Children
				if(termArticle.Children != null && termArticle.Children.Count > 0) {
					termArticle.Children.Sort(new Lormezo.Core.Utilities.TermNameComparer(domainController));
					bool firstTerm = true;
					bool foundChild = false;

					StringBuilder childHtml = new StringBuilder();
					foreach(string childId in termArticle.Children) {
					    if(childId != null) {
					        string childName = domainController.GetTermNameById(childId);
					        // Children with a null or empty name are skipped entirely, including
					        // their separator.
					        if(childName != null && childName != string.Empty) {
					            if (!firstTerm) {
					                if (domainController.Domain.SeparatorNewLine) {
                                        childHtml.Append("<br/>");
                                    } else {
                                        childHtml.Append(domainController.Domain.Separator);
                                    }					                
					            } else
					                firstTerm = false;

					            // Normal output
					            if (childName != null) {
					                childHtml.Append("<a href=\"term://" + childId + "\">" + childName + "</a>");
					                foundChild = true;
					            }
					        }
					    }
					}

					if(foundChild) {
						// create the child view and paint them in order!
						strBuilder.Append("<div id=\"children\">");
						strBuilder.Append("<br>");
						strBuilder.Append("<h2>" + resourceManager.GetString("ChildTerms") + "</h2>");
						strBuilder.Append(childHtml.ToString());
						strBuilder.Append("</div>");
					}
				}
				// Append the modification stamp
				strBuilder.Append(string.Format("<br><br><p align=right><small>{0}:<br>{1}</small></p>", resourceManager.GetString("LastModified"), termArticle.ModifyDate.ToString("f")));

				// End the footer tag
				strBuilder.Append(FOOTER_ENDTAG);

				return strBuilder.ToString();
			}
			return string.Empty;
		}
		
		/// <summary>
		/// Looks in "images\&lt;article Id&gt;" first and falls back to "images". With a null
		/// article, path is null, File.Exists returns false, and the fallback is used.
		/// </summary>
		public static string GetHtmlForImage(DomainController domainController, Article article, string filename) {

			ResourceManager resourceManager = new ResourceManager("Lormezo.Core.resources.HTMLRenderer", Assembly.GetExecutingAssembly());

			// Strip off the path and use it as the title
			string path = null;

			// Check for an image directory within the article directory

			//<domain>/article.Id/images/filename

			if(article != null) {
				path = Path.Combine(domainController.BaseDirectory, "images\\" + article.Id);
				path = Path.Combine(path, filename);
			}

			if(!File.Exists(path)) {
				path = Path.Combine(domainController.BaseDirectory, "images");
				path = Path.Combine(path, filename);
			}


			StringBuilder strBuilder = new StringBuilder();
			strBuilder.Append("<html>");
			strBuilder.Append(GetStandardHeader());
			strBuilder.Append("<body>");
			strBuilder.Append(string.Format("<h1>{0} <i>{1}</i></h1>", resourceManager.GetString("Image"), Path.GetFileName(filename)));
			strBuilder.Append(string.Format("<img src=\"file:///{0}\"/>", path));
			strBuilder.Append("</body>");
			strBuilder.Append("</html>");
			return strBuilder.ToString();
		}

		public static string GetHtmlFooterForDomain(DomainController domainController, bool exportMode) {

			ResourceManager resourceManager = new ResourceManager("Lormezo.Core.resources.HTMLRenderer", Assembly.GetExecutingAssembly());

			if(domainController.Domain != null) {

				StringBuilder strBuilder = new StringBuilder();
				// Footer tag includes div, hopefully we've cleaned up the ill-formed div tags elsewhere
				// so we should be safe here.
				strBuilder.Append(FOOTER_STARTTAG);

				// clear table float table replaced attachments and references
				strBuilder.Append("<p style=\"clear: all;\">&nbsp;</p>");

				// References
				AppendReferences(strBuilder, domainController.Domain.References, domainController, exportMode, resourceManager);

				// Attachments
				AppendAttachments(domainController.Domain.Id, strBuilder, domainController.Domain.Attachments, domainController, exportMode, resourceManager);

				// Append the modification stamp
				strBuilder.Append(string.Format("<br><br><p align=right><small>{0}:<br>{1}</small></p>", resourceManager.GetString("LastModified"), domainController.Domain.ModifyDate.ToString("f")));

				// End the footer tag
				strBuilder.Append(FOOTER_ENDTAG);

				return strBuilder.ToString();
			}
			return string.Empty;
		}

		/// <summary>
		/// "report.pdf" gives "pdf", while "README" gives "unknown", which still names the icon
		/// file "~unknown.gif".
		/// </summary>
		public static string GetExtension(string filename) {
			string extension = Path.GetExtension(filename);
			if(extension != string.Empty && extension.StartsWith(".")) {
				extension = extension.Substring(1);
			} else {
				extension = "unknown";
			}
			return extension;
		}

		public static void GenerateIconFile(string baseDirectory, string filename) {
			string extension = GetExtension(filename);
			string imageDirectory = baseDirectory + "\\images";
			if(!Directory.Exists(imageDirectory)) {
				Directory.CreateDirectory(imageDirectory);
			}
			// The leading "~" is what GetImagesForHTMLContent relies on to tell generated icons
			// apart from article images.
			string targetImageFile = Path.Combine(imageDirectory, "~" + extension + ".gif");
			if(!File.Exists(targetImageFile)) {
				// Get the content type from the registry and generate an image
				Icon icon = FileInfoHelper.GetSmallIcon(filename);

				if(icon != null) {
					// Apparently for some reason the icons are capable of having transparencies, so first
					// get the size...
					try {

						Bitmap bitmap = new Bitmap(icon.Width, icon.Height);

						// Create a graphics object and fill it with the background color
						Graphics graphics = Graphics.FromImage(bitmap);
						// The background is filled with white before drawing because GIF has no
						// alpha channel, so transparent pixels would otherwise render poorly.
						graphics.Clear(Color.White);

						// Get the Image from the handle of the icon, and draw the icon
						// we've just created.
						Image iconImage = Bitmap.FromHicon(icon.Handle);
						graphics.DrawImage(iconImage, 0, 0);

						// Any failure while drawing or saving is swallowed, so the icon file may
						// not exist afterwards.
						bitmap.Save(targetImageFile, ImageFormat.Gif);
						bitmap.Dispose();
					} catch(Exception) {
						// Oooops!		
					}
				}

			}

		}

		/// <summary>
		/// Any I/O or parse error gives an empty list instead of an exception.
		/// </summary>
		public static ArrayList GetImagesForArticle(Article article, string baseDirectory) {

			try {

				string documentFilePath = null;
				if(article.Type == ArticleType.Term) {
					documentFilePath = Path.Combine(baseDirectory, article.Id + ".html");
				} else {
					// Handle Domain
					documentFilePath = Path.Combine(baseDirectory, "index.html");
				}

				if(File.Exists(documentFilePath)) {
					// Read the file itself

					string htmlContent = File.ReadAllText(documentFilePath, Encoding.UTF8);
					return GetImagesForHTMLContent(htmlContent);
				}
			} catch(Exception) {
			}
			return new ArrayList();
		}


		public static ArrayList GetImagesForHTMLContent(string content) {
			ArrayList list = new ArrayList();

			// Only img tags whose src contains "images" are collected, and the captured href
			// starts at "images", so any prefix before it is dropped.
			string matchImages = "(?<HTML><img[^>]*src\\s*=\\s*[\\\"\\']?[^\"'>]*(?<HRef>images[^\"'>]*)[\\\"\\']?[^>]*>)";
			Regex linkRegex = new Regex(matchImages, RegexOptions.IgnoreCase | RegexOptions.Multiline | RegexOptions.Compiled | RegexOptions.Singleline);
			for(Match match = linkRegex.Match(content); match.Success; match = match.NextMatch()) {

				string image = match.Result("${HRef}");

				// Generated file-type icons are excluded. The dot in the pattern is unescaped and
				// matches any character.
				Regex iconRegex = new Regex("images/~(.*).gif", RegexOptions.Compiled);

				if(!iconRegex.IsMatch(image)) {
					list.Add(image);
				}
			}
			return list;
		}

		/// <summary>
		/// Removes script elements with their bodies. A script with no closing tag is left in
		/// place.
		/// </summary>
		public static string CleanUpScriptTags(string content) {
			if(scriptRegex == null) {
				string scriptExpression = "<script\\b[^>]*>(.*?)<\\/script>";
				scriptRegex = new Regex(scriptExpression, RegexOptions.IgnoreCase | RegexOptions.Multiline | RegexOptions.Compiled | RegexOptions.Singleline);
			}

			Match match = scriptRegex.Match(content);
			if(match.Success) {
				content = scriptRegex.Replace(content, string.Empty);
			}
			return content;

		}

		/// <summary>
		/// Writes every character outside ASCII as a numeric entity, so the HTML reads the same
		/// whatever encoding the reader assumes.
		/// </summary>
		public static string ConvertSpecialCharacters(string html) {
			StringBuilder sb = new StringBuilder(html.Length);
			foreach(char c in html) {
				if(c > 127)
					sb.Append("&#").Append((int)c).Append(';');
				else
					sb.Append(c);
			}
			return sb.ToString();
		}
		#endregion
	}
}

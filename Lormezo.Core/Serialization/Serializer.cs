/*
 * Converts the program's articles, projects, references, tags, images, file records, article index
 * and per-user project settings between in-memory objects and files on disk. Most pairs work the
 * same way: a Save method builds a LINQ to XML tree from the object's properties, writing optional
 * strings only when they are non-empty, and saves it with a UTF-8 declaration. The matching Load
 * method reads the same element names back and leaves a property unassigned when its optional
 * element is absent. Several loaders try a second, differently named layout when the first one
 * yields nothing. The outline tree uses BinaryFormatter and user settings use XmlSerializer
 * instead, and every member is static with no shared state.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Runtime.Serialization.Formatters.Binary;
using System.Text;
using System.Xml.Linq;
using System.Xml.Serialization;
using System.Xml;
using Lormezo.Core.Generic;

namespace Lormezo.Core.Serialization {

	/// <summary>
	/// Methods and utils for serializing/deserializing Lormezo and Lexico files to/from disk
	/// </summary>
	public class Serializer {

		/// <summary>
		/// Save a lormezo article to file
		/// </summary>
		/// <param name="article"></param>
		/// <param name="filename"></param>
		public static void SaveArticle(Article article, String filename) {

			// The Id element is written unconditionally because LoadArticle reads Id without a
			// null check; every other element can be found by name, so the order of the Add calls
			// below does not matter to the loader.
			XElement root = new XElement("Article"
				, new XElement("Id", article.Id)
			);
			// Optional strings are skipped when null or empty, so on reload such a property is
			// simply not assigned and keeps whatever value a new Article starts with.
			if (!String.IsNullOrEmpty(article.Title)) {
				root.Add(new XElement("Title", article.Title));
			}
			// XElement formats a DateTime in the round-trip ISO 8601 form, which DateTime.TryParse
			// in LoadArticle accepts, so both dates survive a save and load.
			root.Add(new XElement("ModifyDate", article.ModifyDate));
			root.Add(new XElement("CreateDate", article.CreateDate));
			// The enum is stored by member name so LoadArticle can turn it back with Enum.Parse;
			// renaming an ArticleFormat member would make files holding the old name throw when
			// loaded.
			root.Add(new XElement("Format", article.Format.ToString()));
			if (!String.IsNullOrEmpty(article.ModifyUser)) {
				root.Add(new XElement("ModifyUser", article.ModifyUser));
			}
			if (!String.IsNullOrEmpty(article.CreateUser)) {
				root.Add(new XElement("CreateUser", article.CreateUser));
			}
			if (!String.IsNullOrEmpty(article.Version)) {
				root.Add(new XElement("Version", article.Version));
			}

			if (!String.IsNullOrEmpty(article.Notes)) {
				root.Add(new XElement("Notes", article.Notes));
			}
			// HexColor takes priority. When it is empty, MarkColorString is converted through
			// Utilities.ArticleColor.GetHexColor and written under the same Color element, so
			// after one save the file only ever carries a hex colour, the same conversion
			// LoadArticle applies when it meets a MarkColorString element.
			if (!String.IsNullOrEmpty(article.HexColor)) {
				root.Add(new XElement("Color", article.HexColor));
			} else if (!String.IsNullOrEmpty(article.MarkColorString)) {
				// Set the article's Color if only its MarkColorString is set
				String hex = Utilities.ArticleColor.GetHexColor(article.MarkColorString);
				// If the conversion yields nothing, no Color element is written at all rather than
				// an empty one.
				if (!String.IsNullOrEmpty(hex))
					root.Add(new XElement("Color", hex));
			}

			// Relation lists are written only when the article's Has flag is true. LoadArticle
			// reads every non-empty child of these containers without checking the child's name,
			// so the Id child names here are only a convention.
			if (article.HasChildren) {
				var children = new XElement("Children");
				foreach (String child in article.Children) {
					children.Add(new XElement("Id", child));
				}
				root.Add(children);
			}
			if (article.HasParents) {
				var parents = new XElement("Parents");
				foreach (String parent in article.Parents) {
					parents.Add(new XElement("Id", parent));
				}
				root.Add(parents);
			}
			// Tags use the short child name t, unlike the other lists, which the loader tolerates
			// because it ignores child names.
			if (article.HasTags) {
				var tags = new XElement("Tags");
				foreach (String tag in article.Tags)
					tags.Add(new XElement("t", tag));
				root.Add(tags);
			}
			if (article.HasReferences) {
				var references = new XElement("References");
				foreach (String reference in article.References)
					references.Add(new XElement("Id", reference));
				root.Add(references);
			}
			// FileIds has no Has flag, so null and zero count are tested directly; either way no
			// FileIds element is written.
			if (article.FileIds != null && article.FileIds.Count > 0) {
				var files = new XElement("FileIds");
				foreach (String file in article.FileIds)
					files.Add(new XElement("FileId", file));
				root.Add(files);
			}

			// Save creates or overwrites the target file; the standalone flag only affects the
			// declaration line.
			var doc = new XDocument(new XDeclaration("1.0", "utf-8", "yes"), root);
			doc.Save(filename);
		}

		/// <summary>
		/// Save a Lexico project
		/// </summary>
		/// <param name="project"></param>
		/// <param name="filename"></param>
		public static void SaveProject(DomainArticle project, String filename) {

			// Builds the project file in the same style as SaveArticle, under a Project root; Id,
			// both dates and ProjectFormat are always present, which LoadProject relies on.
			XElement root = new XElement("Project"
				, new XElement("Id", project.Id)
			);
			if (!String.IsNullOrEmpty(project.Title))
				root.Add(new XElement("Title", project.Title));

			root.Add(new XElement("ModifyDate", project.ModifyDate));
			root.Add(new XElement("CreateDate", project.CreateDate));
			// Stored by enum name so that LoadProject's Enum.Parse can restore it.
			root.Add(new XElement("ProjectFormat", project.ProjectFormat.ToString()));
			if (!String.IsNullOrEmpty(project.ModifyUser))
				root.Add(new XElement("ModifyUser", project.ModifyUser));
			if (!String.IsNullOrEmpty(project.CreateUser))
				root.Add(new XElement("CreateUser", project.CreateUser));

			if (!String.IsNullOrEmpty(project.Version))
				root.Add(new XElement("Version", project.Version));

			if (!String.IsNullOrEmpty(project.Description))
				root.Add(new XElement("Description", project.Description));

			if (!String.IsNullOrEmpty(project.DictionaryLanguage))
				root.Add(new XElement("DictionaryLanguage", project.DictionaryLanguage));

			if (!String.IsNullOrEmpty(project.HomeArticleId))
				root.Add(new XElement("HomeArticleId", project.HomeArticleId));

			if (!String.IsNullOrEmpty(project.BackgroundColor))
				root.Add(new XElement("BackgroundColor", project.BackgroundColor));

			if (!String.IsNullOrEmpty(project.Theme))
				root.Add(new XElement("Theme", project.Theme));

			if (!String.IsNullOrEmpty(project.FormatStyleTitle))
				root.Add(new XElement("FormatStyleTitle", project.FormatStyleTitle));

			// Both flags are always written, as the lowercase words true or false, which
			// bool.Parse in LoadProject accepts.
			root.Add(new XElement("SpellAsYouType", project.SpellAsYouType));
			root.Add(new XElement("EnableLocking", project.EnableLocking));

			var doc = new XDocument(new XDeclaration("1.0", "utf-8", "yes"), root);
			doc.Save(filename);
		}

		/// <summary>
		/// Load a domain article from an XML file
		/// </summary>
		/// <param name="filename"></param>
		/// <returns></returns>
		public static DomainArticle LoadProject(String filename) {
			// A missing file gives null instead of an exception; a file that exists but is not
			// well-formed XML makes XElement.Load throw to the caller.
			if (System.IO.File.Exists(filename)) {
				DomainArticle article = new DomainArticle();
				XElement root = XElement.Load(filename);

				// Id, ModifyDate and CreateDate are read without null checks, so the file must
				// contain all three; when an element is missing, Element returns null and reading
				// Value from it throws. SaveProject always writes them.
				article.Id = root.Element("Id").Value;
				if (root.Element("Title") != null) {
					article.Title = root.Element("Title").Value;
				}

				if (root.Element("ModifyUser") != null) {
					article.ModifyUser = root.Element("ModifyUser").Value;
				}
				DateTime date;
				// A date that fails to parse is skipped silently and the property keeps its
				// initial value.
				if (DateTime.TryParse(root.Element("ModifyDate").Value, out date)) {
					article.ModifyDate = date;
				}

				if (root.Element("CreateUser") != null) {
					article.CreateUser = root.Element("CreateUser").Value;
				}

				if (DateTime.TryParse(root.Element("CreateDate").Value, out date)) {
					article.CreateDate = date;
				}

				if (root.Element("Version") != null) {
					article.Version = root.Element("Version").Value;
				}

				if (root.Element("Description") != null) {
					article.Description = root.Element("Description").Value;
				}

				// Enum.Parse compares names case-sensitively here and throws ArgumentException for
				// a name that is not a ProjectFormat member.
				if (root.Element("ProjectFormat") != null)
					article.ProjectFormat = (Core.ProjectFormat)Enum.Parse(typeof(ProjectFormat), root.Element("ProjectFormat").Value);

				if (root.Element("DictionaryLanguage") != null)
					article.DictionaryLanguage = root.Element("DictionaryLanguage").Value;

				if (root.Element("HomeArticleId") != null)
					article.HomeArticleId = root.Element("HomeArticleId").Value;

				if (root.Element("BackgroundColor") != null)
					article.BackgroundColor = root.Element("BackgroundColor").Value;

				if (root.Element("Theme") != null)
					article.Theme = root.Element("Theme").Value;

				if (root.Element("FormatStyleTitle") != null)
					article.FormatStyleTitle = root.Element("FormatStyleTitle").Value;

				// bool.Parse accepts true or false in any letter case but throws FormatException
				// on anything else, such as an empty element.
				if (root.Element("SpellAsYouType") != null)
					article.SpellAsYouType = bool.Parse(root.Element("SpellAsYouType").Value);

				if (root.Element("EnableLocking") != null)
					article.EnableLocking = bool.Parse(root.Element("EnableLocking").Value);

				return article;
			}
			return null;
		}

		/// <summary>
		/// Load a lormezo article from file
		/// </summary>
		/// <param name="filename"></param>
		/// <returns></returns>
		public static Article LoadArticle(String filename) {
			// Same missing-file rule as LoadProject. Unlike it, both dates here are null-checked
			// before parsing, so only Id is required.
			if (System.IO.File.Exists(filename)) {
				Article article = new Article();
				XElement root = XElement.Load(filename);

				article.Id = root.Element("Id").Value;
				if (root.Element("Title") != null) {
					article.Title = root.Element("Title").Value;
				}

				if (root.Element("ModifyUser") != null) {
					article.ModifyUser = root.Element("ModifyUser").Value;
				}
				DateTime date;
				if (root.Element("ModifyDate") != null && DateTime.TryParse(root.Element("ModifyDate").Value, out date)) {
					article.ModifyDate = date;
				}

				if (root.Element("CreateUser") != null) {
					article.CreateUser = root.Element("CreateUser").Value;
				}

				if (root.Element("CreateDate") != null && DateTime.TryParse(root.Element("CreateDate").Value, out date)) {
					article.CreateDate = date;
				}

				if (root.Element("Version") != null) {
					article.Version = root.Element("Version").Value;
				}

				if (root.Element("Notes") != null) {
					article.Notes = root.Element("Notes").Value;
				}

				// Throws ArgumentException when the stored name is not an ArticleFormat member.
				if (root.Element("Format") != null)
					article.Format = (ArticleFormat)Enum.Parse(typeof(ArticleFormat), root.Element("Format").Value);

				// A Color element wins. Otherwise a MarkColorString element is converted to hex
				// with the same helper SaveArticle uses, so both kinds of file end up filling
				// HexColor.
				if (root.Element("Color") != null) {
					article.HexColor = root.Element("Color").Value;
				} else if (root.Element("MarkColorString") != null) {
					// Handle legacy MarkColorString
					article.HexColor = Utilities.ArticleColor.GetHexColor(root.Element("MarkColorString").Value);
				}

				// HasElements guards against a container with only text. The IsEmpty filter drops
				// self-closing children such as <Id/>, so they never become empty ids in the list.
				if (root.Element("Children") != null && root.Element("Children").HasElements) {
					var query = from e in root.Element("Children").Elements()
								where !e.IsEmpty
								select e.Value;
					article.Children = query.ToList();
				}

				if (root.Element("Parents") != null && root.Element("Parents").HasElements) {
					var query = from e in root.Element("Parents").Elements()
								where !e.IsEmpty
								select e.Value;
					article.Parents = query.ToList();
				}

				if (root.Element("Tags") != null && root.Element("Tags").HasElements) {
					var query = from e in root.Element("Tags").Elements()
								where !e.IsEmpty
								select e.Value;
					article.Tags = query.ToList();
				}

				// With child elements, References is read like Children. Without them, the text of
				// every References element directly under the root becomes one entry, which covers
				// files that store each reference as its own top-level element.
				if (root.Element("References") != null) {
					if (root.Element("References").HasElements) {
						var query = from e in root.Element("References").Elements()
									where !e.IsEmpty
									select e.Value;
						// References is kept as an untyped ArrayList, unlike Children, Parents and
						// Tags, which are List<string>.
						article.References = new ArrayList(query.ToList());
					} else { //deprecated
						var query = from e in root.Elements("References")
									select e.Value;
						article.References = new ArrayList(query.ToList());
					}
				}

				// No IsEmpty filter here, so a self-closing FileId child contributes an empty
				// string to the list.
				if (root.Element("FileIds") != null && root.Element("FileIds").HasElements) {
					var query = from e in root.Element("FileIds").Elements()
								select e.Value;
					article.FileIds = query.ToList();
				}

				// Elements returns a possibly empty sequence rather than null, so Images is
				// assigned on every load and is an empty ArrayList when the file has no top-level
				// Images element.
				if (root.Elements("Images") != null) {
					var query = from e in root.Elements("Images")
								select e.Value;
					article.Images = new ArrayList(query.ToList());
				}

				// Assigned only when at least one Attachments element exists; each non-empty
				// top-level Attachments element contributes its text.
				if (root.Element("Attachments") != null) {
					var query = from e in root.Elements("Attachments")
								where !e.IsEmpty
								select e.Value;
					article.Attachments = new ArrayList(query.ToList());
				}

				return article;
			}
			return null;
		}

		/// <summary>
		/// Write a string to a file
		/// </summary>
		/// <param name="filename"></param>
		/// <param name="content"></param>
		public static void WriteAllText(String filename, String content) {
			// Creates or overwrites the file. Encoding.UTF8 writes a byte order mark before the
			// text.
			System.IO.File.WriteAllText(filename, content, System.Text.Encoding.UTF8);
		}

		/// <summary>
		/// Reads all text from a file
		/// </summary>
		/// <param name="filename"></param>
		/// <returns></returns>
		public static String ReadAllText(String filename) {
			// A byte order mark in the file overrides the UTF-8 default, so files written by
			// WriteAllText read back unchanged.
			return System.IO.File.ReadAllText(filename, System.Text.Encoding.UTF8);
		}

		/// <summary>
		/// Save an article graph to a serialized binary dat file
		/// We use this method to save the outline between instances of the program just in case an error occurs that
		/// causes a crash and outline data is not persisted to disk like it should be.
		/// </summary>
		/// <param name="filename"></param>
		/// <param name="outline"></param>
		public static void SaveOutline(String filename, ITree<TermEntry> outline) {
			// Every object reachable from the copied tree must be serializable, or Serialize
			// throws SerializationException.
			BinaryFormatter bf = new BinaryFormatter();

			// BinaryFormatter doesn't serialize the controller
			// So create a copy of the tree
			ITree<TermEntry> copy = outline.Copy();

			// FileMode.Create truncates an existing file, and FileShare.None keeps other handles
			// from opening it until the write completes and the using block closes it.
			using (Stream fStream = System.IO.File.Open(filename, FileMode.Create, FileAccess.Write, FileShare.None)) {
				bf.Serialize(fStream, copy);
			}
		}

		/// <summary>
		/// Open an article graph from a serialized binary dat file
		/// </summary>
		/// <param name="filename"></param>
		/// <param name="domainController"></param>
		public static void OpenOutline(String filename, IProjectController domainController) {
			// The Binder passes every type name found in the stream to KnownTypesBinder, which
			// resolves the type to create.
			BinaryFormatter bf = new BinaryFormatter { Binder = new KnownTypesBinder() };

			using (Stream fStream = System.IO.File.Open(filename, FileMode.Open, FileAccess.Read, FileShare.Read)) {
				// The controller's Outline is replaced only after deserialization succeeds. A
				// stream error or a root object that is not an ITree<TermEntry> throws, and the
				// current outline stays as it was.
				domainController.Outline = (ITree<TermEntry>)bf.Deserialize(fStream);
			}
		}

		/// <summary>
		/// Uses ten retries, so a file that stays locked or missing returns false after roughly
		/// five seconds.
		/// </summary>
		public static bool WaitForFile(string fullPath) {
			return WaitForFile(fullPath, 10);
		}

		/// <summary>
		/// Blocks until the file is not locked any more.
		/// </summary>
		/// <param name="fullPath"></param>
		/// <param name="maxTries"></param>
		/// <returns></returns>
		public static bool WaitForFile(String fullPath, Int32 maxTries) {
			// Each pass tries to open the file for exclusive read and write access; any exception,
			// including a missing file, counts as one failed try. With maxTries 10, tries 1 to 10
			// each fail and sleep 500 ms, and try 11 returns false, which gives 11 attempts and
			// about 5 seconds of waiting.
			Int32 tries = 0;
			while (true) {
				tries++;
				try {
					using (FileStream fs = new FileStream(fullPath, FileMode.Open, FileAccess.ReadWrite, FileShare.None, 100)) {
						// On an empty file ReadByte returns -1 rather than throwing, so an empty
						// but unlocked file still counts as available.
						fs.ReadByte();
						// Breaking out of the using block disposes the stream first, so the
						// exclusive handle is released before true is returned.
						break;
					}
				} catch (Exception) {
					if (tries > maxTries)
						return false;
					System.Threading.Thread.Sleep(500);
				}
			}
			return true;
		}

		/// <summary>
		/// Returns an empty list, never null, when the file is missing or holds no recognisable
		/// entries.
		/// </summary>
		public static List<Reference> LoadReferences(String filename) {
			List<Reference> references = new List<Reference>();
			if (System.IO.File.Exists(filename)) {
				// Reads the Reference children that SaveReferences writes.
				var elements = from c in XElement.Load(filename).Elements("Reference")
							   select c;
				references = GetReferencesFromElements(elements);

				// When the first layout finds nothing, the same file is loaded again and its
				// anyType children are read with the same per-field element names.
				if (references.Count == 0) {
					elements = from c in XElement.Load(filename).Elements("anyType")
							   select c;
					references = GetReferencesFromElements(elements);
				}
			}
			return references;
		}

		/// <summary>
		/// Builds one Reference per element. Id is required, since it is read without a null check.
		/// Scalar fields are copied only when their element exists, and an empty element gives an
		/// empty string, not null.
		/// </summary>
		private static List<Reference> GetReferencesFromElements(IEnumerable<XElement> elements) {
			List<Reference> references = new List<Reference>();
			DateTime time;
			foreach (XElement element in elements) {
				Reference reference = new Reference();
				reference.Id = element.Element("Id").Value;
				// Author names are taken from every child of Authors regardless of child name;
				// Tags is read the same way.
				if (element.Element("Authors") != null && element.Element("Authors").HasElements) {
					var query = from e in element.Element("Authors").Elements()
								select e.Value;
					reference.Authors = new ArrayList(query.ToList());
				}
				if (element.Element("Tags") != null && element.Element("Tags").HasElements) {
					var query = from e in element.Element("Tags").Elements()
								select e.Value;
					reference.Tags = query.ToList();
				}

				// Only Entity children count. Each needs both Id and Type, and Type must be an
				// EntityType member name, or the query throws when ToList runs it.
				if (element.Element("Entities") != null && element.Element("Entities").HasElements) {
					var query = from e in element.Element("Entities").Elements("Entity")
								select new Entity {
									Id = e.Element("Id").Value,
									Type = (EntityType)Enum.Parse(typeof(EntityType), e.Element("Type").Value)
								};
					reference.Entities = query.ToList();
				}

				if (element.Element("FileIds") != null && element.Element("FileIds").HasElements) {
					var query = from e in element.Element("FileIds").Elements()
								select e.Value;
					reference.FileIds = query.ToList();
				}

				if (element.Element("Abstract") != null)
					reference.Abstract = element.Element("Abstract").Value;
				if (element.Element("AccessionNumber") != null)
					reference.AccessionNumber = element.Element("AccessionNumber").Value;
				if (element.Element("AlternateTitle") != null)
					reference.AlternateTitle = element.Element("AlternateTitle").Value;
				if (element.Element("CallNumber") != null)
					reference.CallNumber = element.Element("CallNumber").Value;
				if (element.Element("Caption") != null)
					reference.Caption = element.Element("Caption").Value;
				if (element.Element("CreateUser") != null)
					reference.CreateUser = element.Element("CreateUser").Value;
				if (element.Element("Custom1") != null)
					reference.Custom1 = element.Element("Custom1").Value;
				if (element.Element("Custom2") != null)
					reference.Custom2 = element.Element("Custom2").Value;
				if (element.Element("Custom3") != null)
					reference.Custom3 = element.Element("Custom3").Value;
				if (element.Element("Custom4") != null)
					reference.Custom4 = element.Element("Custom4").Value;
				if (element.Element("Custom5") != null)
					reference.Custom5 = element.Element("Custom5").Value;
				if (element.Element("Custom6") != null)
					reference.Custom6 = element.Element("Custom6").Value;
				if (element.Element("Database") != null)
					reference.Database = element.Element("Database").Value;
				if (element.Element("DatabaseProvider") != null)
					reference.DatabaseProvider = element.Element("DatabaseProvider").Value;
				if (element.Element("Edition") != null)
					reference.Edition = element.Element("Edition").Value;
				if (element.Element("ElectronicResource") != null)
					reference.ElectronicResource = element.Element("ElectronicResource").Value;
				if (element.Element("ISBN_ISSN") != null)
					reference.ISBN_ISSN = element.Element("ISBN_ISSN").Value;
				if (element.Element("Keywords") != null)
					reference.Keywords = element.Element("Keywords").Value;
				if (element.Element("Label") != null)
					reference.Label = element.Element("Label").Value;
				if (element.Element("Language") != null)
					reference.Language = element.Element("Language").Value;
				if (element.Element("ModifyUser") != null)
					reference.ModifyUser = element.Element("ModifyUser").Value;
				if (element.Element("Notes") != null)
					reference.Notes = element.Element("Notes").Value;
				if (element.Element("NumbeOfVolumes") != null)
					reference.NumbeOfVolumes = element.Element("NumbeOfVolumes").Value;
				if (element.Element("Number") != null)
					reference.Number = element.Element("Number").Value;
				if (element.Element("OriginalPublication") != null)
					reference.OriginalPublication = element.Element("OriginalPublication").Value;
				if (element.Element("Pages") != null)
					reference.Pages = element.Element("Pages").Value;
				if (element.Element("PDFLink") != null)
					reference.PDFLink = element.Element("PDFLink").Value;
				if (element.Element("PlacePublished") != null)
					reference.PlacePublished = element.Element("PlacePublished").Value;
				if (element.Element("Publisher") != null)
					reference.Publisher = element.Element("Publisher").Value;
				// SaveReferences always writes ReferenceType as the enum member name; an unknown
				// name throws ArgumentException.
				if (element.Element("ReferenceType") != null)
					reference.ReferenceType = (ReferenceType)Enum.Parse(typeof(ReferenceType), element.Element("ReferenceType").Value);
				if (element.Element("ReprintEdition") != null)
					reference.ReprintEdition = element.Element("ReprintEdition").Value;
				if (element.Element("ResearchNotes") != null)
					reference.ResearchNotes = element.Element("ResearchNotes").Value;
				if (element.Element("ReviewedItem") != null)
					reference.ReviewedItem = element.Element("ReviewedItem").Value;
				if (element.Element("SecondaryAuthor") != null)
					reference.SecondaryAuthor = element.Element("SecondaryAuthor").Value;
				if (element.Element("SecondaryTitle") != null)
					reference.SecondaryTitle = element.Element("SecondaryTitle").Value;
				if (element.Element("Section") != null)
					reference.Section = element.Element("Section").Value;
				// Element looks only at direct children, so this scalar Tag is not confused with
				// the Tag children that SaveReferences puts inside the Tags container.
				if (element.Element("Tag") != null)
					reference.Tag = element.Element("Tag").Value;
				if (element.Element("TertiaryTitle") != null)
					reference.TertiaryTitle = element.Element("TertiaryTitle").Value;
				if (element.Element("Title") != null)
					reference.Title = element.Element("Title").Value;
				if (element.Element("TranslatedAuthor") != null)
					reference.TranslatedAuthor = element.Element("TranslatedAuthor").Value;
				if (element.Element("TranslatedTitle") != null)
					reference.TranslatedTitle = element.Element("TranslatedTitle").Value;
				if (element.Element("TypeOfWork") != null)
					reference.TypeOfWork = element.Element("TypeOfWork").Value;
				if (element.Element("URL") != null)
					reference.URL = element.Element("URL").Value;
				if (element.Element("Volume") != null)
					reference.Volume = element.Element("Volume").Value;
				if (element.Element("Year") != null)
					reference.Year = element.Element("Year").Value;
				// Each date is assigned only when its element exists and parses, so a bad value
				// leaves the property unchanged instead of failing the whole load.
				if (element.Element("AccessDate") != null && DateTime.TryParse(element.Element("AccessDate").Value, out time)) {
					reference.AccessDate = time;
				}
				if (element.Element("CreateDate") != null && DateTime.TryParse(element.Element("CreateDate").Value, out time)) {
					reference.CreateDate = time;
				}
				if (element.Element("Date") != null && DateTime.TryParse(element.Element("Date").Value, out time)) {
					reference.Date = time;
				}
				if (element.Element("LastModifiedDate") != null && DateTime.TryParse(element.Element("LastModifiedDate").Value, out time)) {
					reference.LastModifiedDate = time;
				}
				if (element.Element("ModifyDate") != null && DateTime.TryParse(element.Element("ModifyDate").Value, out time)) {
					reference.ModifyDate = time;
				}

				references.Add(reference);
			}

			return references;
		}

		/// <summary>
		/// Save references to a file
		/// </summary>
		/// <param name="references"></param>
		/// <param name="filename"></param>
		public static void SaveReferences(List<Reference> references, String filename) {
			// Produces a References root with one Reference child per item, the first layout
			// LoadReferences looks for. An empty list saves a file whose root has no children.
			XElement root = new XElement("References");
			foreach (var reference in references) {
				XElement element = new XElement("Reference");

				element.Add(new XElement("Id", reference.Id));
				if (!String.IsNullOrEmpty(reference.Abstract))
					element.Add(new XElement("Abstract", reference.Abstract));
				if (!String.IsNullOrEmpty(reference.AccessionNumber))
					element.Add(new XElement("AccessionNumber", reference.AccessionNumber));
				if (!String.IsNullOrEmpty(reference.AlternateTitle))
					element.Add(new XElement("AlternateTitle", reference.AlternateTitle));
				if (!String.IsNullOrEmpty(reference.CallNumber))
					element.Add(new XElement("CallNumber", reference.CallNumber));
				if (!String.IsNullOrEmpty(reference.Caption))
					element.Add(new XElement("Caption", reference.Caption));
				if (!String.IsNullOrEmpty(reference.CreateUser))
					element.Add(new XElement("CreateUser", reference.CreateUser));
				if (!String.IsNullOrEmpty(reference.Custom1))
					element.Add(new XElement("Custom1", reference.Custom1));
				if (!String.IsNullOrEmpty(reference.Custom2))
					element.Add(new XElement("Custom2", reference.Custom2));
				if (!String.IsNullOrEmpty(reference.Custom3))
					element.Add(new XElement("Custom3", reference.Custom3));
				if (!String.IsNullOrEmpty(reference.Custom4))
					element.Add(new XElement("Custom4", reference.Custom4));
				if (!String.IsNullOrEmpty(reference.Custom5))
					element.Add(new XElement("Custom5", reference.Custom5));
				if (!String.IsNullOrEmpty(reference.Custom6))
					element.Add(new XElement("Custom6", reference.Custom6));
				if (!String.IsNullOrEmpty(reference.Database))
					element.Add(new XElement("Database", reference.Database));
				if (!String.IsNullOrEmpty(reference.DatabaseProvider))
					element.Add(new XElement("DatabaseProvider", reference.DatabaseProvider));
				if (!String.IsNullOrEmpty(reference.Edition))
					element.Add(new XElement("Edition", reference.Edition));
				if (!String.IsNullOrEmpty(reference.ElectronicResource))
					element.Add(new XElement("ElectronicResource", reference.ElectronicResource));
				if (!String.IsNullOrEmpty(reference.ISBN_ISSN))
					element.Add(new XElement("ISBN_ISSN", reference.ISBN_ISSN));
				if (!String.IsNullOrEmpty(reference.Keywords))
					element.Add(new XElement("Keywords", reference.Keywords));
				if (!String.IsNullOrEmpty(reference.Label))
					element.Add(new XElement("Label", reference.Label));
				if (!String.IsNullOrEmpty(reference.Language))
					element.Add(new XElement("Language", reference.Language));
				if (!String.IsNullOrEmpty(reference.ModifyUser))
					element.Add(new XElement("ModifyUser", reference.ModifyUser));
				if (!String.IsNullOrEmpty(reference.Notes))
					element.Add(new XElement("Notes", reference.Notes));
				if (!String.IsNullOrEmpty(reference.NumbeOfVolumes))
					element.Add(new XElement("NumbeOfVolumes", reference.NumbeOfVolumes));
				if (!String.IsNullOrEmpty(reference.Number))
					element.Add(new XElement("Number", reference.Number));
				if (!String.IsNullOrEmpty(reference.OriginalPublication))
					element.Add(new XElement("OriginalPublication", reference.OriginalPublication));
				if (!String.IsNullOrEmpty(reference.Pages))
					element.Add(new XElement("Pages", reference.Pages));
				if (!String.IsNullOrEmpty(reference.PDFLink))
					element.Add(new XElement("PDFLink", reference.PDFLink));
				if (!String.IsNullOrEmpty(reference.PlacePublished))
					element.Add(new XElement("PlacePublished", reference.PlacePublished));
				if (!String.IsNullOrEmpty(reference.Publisher))
					element.Add(new XElement("Publisher", reference.Publisher));
				// Written for every reference; XElement stores the enum through ToString, which
				// gives the member name that the loader's Enum.Parse expects.
				element.Add(new XElement("ReferenceType", reference.ReferenceType));
				if (!String.IsNullOrEmpty(reference.ReprintEdition))
					element.Add(new XElement("ReprintEdition", reference.ReprintEdition));
				if (!String.IsNullOrEmpty(reference.ResearchNotes))
					element.Add(new XElement("ResearchNotes", reference.ResearchNotes));
				if (!String.IsNullOrEmpty(reference.ReviewedItem))
					element.Add(new XElement("ReviewedItem", reference.ReviewedItem));
				if (!String.IsNullOrEmpty(reference.SecondaryAuthor))
					element.Add(new XElement("SecondaryAuthor", reference.SecondaryAuthor));
				if (!String.IsNullOrEmpty(reference.SecondaryTitle))
					element.Add(new XElement("SecondaryTitle", reference.SecondaryTitle));
				if (!String.IsNullOrEmpty(reference.Section))
					element.Add(new XElement("Section", reference.Section));
				if (!String.IsNullOrEmpty(reference.Tag))
					element.Add(new XElement("Tag", reference.Tag));
				if (!String.IsNullOrEmpty(reference.TertiaryTitle))
					element.Add(new XElement("TertiaryTitle", reference.TertiaryTitle));
				if (!String.IsNullOrEmpty(reference.Title))
					element.Add(new XElement("Title", reference.Title));
				if (!String.IsNullOrEmpty(reference.TranslatedAuthor))
					element.Add(new XElement("TranslatedAuthor", reference.TranslatedAuthor));
				if (!String.IsNullOrEmpty(reference.TranslatedTitle))
					element.Add(new XElement("TranslatedTitle", reference.TranslatedTitle));
				if (!String.IsNullOrEmpty(reference.TypeOfWork))
					element.Add(new XElement("TypeOfWork", reference.TypeOfWork));
				if (!String.IsNullOrEmpty(reference.URL))
					element.Add(new XElement("URL", reference.URL));
				if (!String.IsNullOrEmpty(reference.Volume))
					element.Add(new XElement("Volume", reference.Volume));
				if (!String.IsNullOrEmpty(reference.Year))
					element.Add(new XElement("Year", reference.Year));
				// These three dates are nullable and are written only when set, so an unset date
				// stays unset after reload.
				if (reference.AccessDate.HasValue)
					element.Add(new XElement("AccessDate", reference.AccessDate));
				if (reference.Date.HasValue)
					element.Add(new XElement("Date", reference.Date));
				if (reference.LastModifiedDate.HasValue)
					element.Add(new XElement("LastModifiedDate", reference.LastModifiedDate));

				// Written for every reference, like Id and ReferenceType.
				element.Add(new XElement("ModifyDate", reference.ModifyDate));
				element.Add(new XElement("CreateDate", reference.CreateDate));

				// Authors go under Author children; the loader ignores child names, so only the
				// container name matters.
				if (reference.Authors != null && reference.Authors.Count > 0) {
					var authors = new XElement("Authors");
					foreach (String author in reference.Authors)
						authors.Add(new XElement("Author", author));
					element.Add(authors);
				}
				if (reference.Tags != null && reference.Tags.Count > 0) {
					var tags = new XElement("Tags");
					foreach (String tag in reference.Tags)
						tags.Add(new XElement("Tag", tag));
					element.Add(tags);
				}
				if (reference.FileIds != null && reference.FileIds.Count > 0) {
					var filesElement = new XElement("FileIds");
					foreach (String fileId in reference.FileIds)
						filesElement.Add(new XElement("FileId", fileId));
					element.Add(filesElement);
				}

				// Type is written before Id, but the loader finds both by name, so their order
				// does not matter.
				if (reference.Entities != null && reference.Entities.Count > 0) {
					var entsElement = new XElement("Entities");
					foreach (Entity e in reference.Entities) {
						var entElement = new XElement("Entity");
						entElement.Add(new XElement("Type", e.Type.ToString()));
						entElement.Add(new XElement("Id", e.Id));
						entsElement.Add(entElement);
					}
					element.Add(entsElement);
				}
				// Each Reference element is attached only after all its fields are added.
				root.Add(element);
			}

			var doc = new XDocument(new XDeclaration("1.0", "utf-8", "yes"), root);
			doc.Save(filename);
		}

		/// <summary>
		/// Load tags from a file
		/// </summary>
		/// <param name="tagsFile"></param>
		/// <returns></returns>
		public static List<Tag> LoadTags(String tagsFile) {
			// Returns an empty list when the file is missing or neither layout matches.
			var tags = new List<Tag>();
			if (System.IO.File.Exists(tagsFile)) {
				// The first layout is a t element per tag, with the title in attribute n and the
				// count in attribute c. A missing attribute throws NullReferenceException, and a
				// non-numeric count makes int.Parse throw.
				IEnumerable<Tag> query = from c in XElement.Load(tagsFile).Elements("t")
										 select new Tag {
											 Title = c.Attribute("n").Value,
											 Count = int.Parse(c.Attribute("c").Value)
										 };
				tags = query.ToList();
				// When no t elements are found, the same file is read again as anyType elements
				// carrying Title and Count child elements.
				if (tags.Count == 0) { //try deprecated model
					query = from c in XElement.Load(tagsFile).Elements("anyType")
							select new Tag {
								Title = c.Element("Title").Value,
								Count = int.Parse(c.Element("Count").Value)
							};
					tags = query.ToList();
				}
			}
			return tags;
		}

		/// <summary>
		/// Save tags to a file
		/// </summary>
		/// <param name="tags"></param>
		/// <param name="filename"></param>
		public static void SaveTags(List<Tag> tags, String filename) {
			// Writes the layout LoadTags reads first, for example <t n="draft" c="3"/> for a tag
			// titled draft used three times. XAttribute rejects a null value with
			// ArgumentNullException, so each Title must be non-null.
			var doc = new XDocument(new XDeclaration("1.0", "utf-8", "yes"),
				new XElement("tags", from tag in tags
									 select new XElement("t", new XAttribute("n", tag.Title), new XAttribute("c", tag.Count))));
			doc.Save(filename);
		}

		/// <summary>
		/// Save images
		/// </summary>
		/// <param name="imagesDictionary"></param>
		/// <param name="filename"></param>
		public static void SaveImages(
			Dictionary<String, List<Image>> imagesDictionary,
			String filename) {
			// Writes one a element per dictionary key, with the key in its id attribute and one f
			// child per image filename. Each Image's ArticleId is not written, because LoadImages
			// restores it from the id attribute.
			var doc = new XDocument(new XDeclaration("1.0", "utf-8", "yes")
				, new XElement("images", from imageKey in imagesDictionary.Keys
										 select new XElement("a",
											 new XAttribute("id", imageKey),
											 from image in imagesDictionary[imageKey]
											 select new XElement("f", image.Filename))));
			doc.Save(filename);
		}

		/// <summary>
		/// Load images
		/// </summary>
		/// <param name="filename"></param>
		/// <returns></returns>
		public static Dictionary<String, List<Image>> LoadImages(String filename) {
			// Returns an empty dictionary when the file is missing.
			var loadedImages = new Dictionary<String, List<Image>>();
			if (System.IO.File.Exists(filename)) {
				var articlesQuery = from c in XElement.Load(filename).Elements("a")
									select c;
				foreach (XElement article in articlesQuery) {
					String id = article.Attribute("id").Value;
					var images = new List<Image>();
					var imagesQuery = from f in article.Elements("f")
									  select f;
					foreach (var image in imagesQuery) {
						images.Add(new Image { ArticleId = id, Filename = image.Value });
					}
					// Dictionary.Add throws ArgumentException if two a elements share the same id
					// attribute.
					loadedImages.Add(id, images);
				}

				// When no a elements are found, the file is read again as anyType elements, each
				// holding one Filename and ArticleId. These are grouped into one list per
				// ArticleId in file order, so two entries for article 7 give one key with two
				// images.
				if (loadedImages.Count == 0) { //deprecated
					var query = from c in XElement.Load(filename).Elements("anyType")
								select c;

					foreach (XElement image in query) {
						Image img = new Image();
						img.Filename = image.Element("Filename").Value;
						img.ArticleId = image.Element("ArticleId").Value;
						if (!loadedImages.ContainsKey(img.ArticleId)) {
							var newList = new List<Image>();
							newList.Add(img);
							loadedImages.Add(img.ArticleId, newList);
						} else {
							var images = loadedImages[img.ArticleId];
							images.Add(img);
						}
					}
				}
			}
			return loadedImages;
		}

		/// <summary>
		/// Save files
		/// </summary>
		/// <param name="files"></param>
		/// <param name="filename"></param>
		public static void SaveFiles(List<File> files, String filename) {
			// Each file record is written with its id as an attribute, and short lowercase child
			// names for the fields. exists, ref, size and both dates are always written; text
			// fields only when non-empty.
			XElement root = new XElement("files");
			foreach (var file in files) {
				XElement element = new XElement("file");
				element.Add(new XAttribute("id", file.Id));

				if (!String.IsNullOrEmpty(file.Description))
					element.Add(new XElement("desc", file.Description));
				// bool.ToString gives True or False, which bool.Parse in LoadFiles accepts.
				element.Add(new XElement("exists", file.Exists.ToString()));
				if (!String.IsNullOrEmpty(file.Filename))
					element.Add(new XElement("name", file.Filename));
				if (!String.IsNullOrEmpty(file.FileType))
					element.Add(new XElement("type", file.FileType));
				if (!String.IsNullOrEmpty(file.Url))
					element.Add(new XElement("url", file.Url));
				element.Add(new XElement("ref", file.IsReference.ToString()));
				element.Add(new XElement("size", file.Size.ToString()));
				element.Add(new XElement("modified", file.ModifyDate));
				element.Add(new XElement("created", file.CreateDate));

				// The lowercase entities, entity, type and id names differ from the capitalized
				// names SaveReferences uses, and LoadFiles reads each layout with its own names.
				if (file.Entities != null && file.Entities.Count > 0) {
					var entities = new XElement("entities");
					foreach (Entity entity in file.Entities) {
						var entityElem = new XElement("entity");
						entityElem.Add(new XElement("type", entity.Type.ToString()));
						entityElem.Add(new XElement("id", entity.Id));
						entities.Add(entityElem);
					}
					element.Add(entities);
				}

				if (file.Tags != null && file.Tags.Count > 0) {
					var tags = new XElement("tags");
					foreach (String tag in file.Tags)
						tags.Add(new XElement("tag", tag));
					element.Add(tags);
				}

				root.Add(element);
			}
			var doc = new XDocument(new XDeclaration("1.0", "utf-8", "yes"), root);
			doc.Save(filename);
		}

		/// <summary>
		/// Load files
		/// </summary>
		/// <param name="filename"></param>
		public static List<File> LoadFiles(String filename) {
			// Returns an empty list, never null, when the file is missing or no entries match.
			List<File> files = new List<File>();
			if (System.IO.File.Exists(filename)) {
				DateTime time;

				var query = from c in XElement.Load(filename).Elements("file")
							select c;

				foreach (XElement element in query) {
					File file = new File();
					// The id attribute is required; a record without it throws.
					file.Id = element.Attribute("id").Value;

					if (element.Element("desc") != null) {
						file.Description = element.Element("desc").Value;
					}

					if (element.Element("exists") != null) {
						file.Exists = bool.Parse(element.Element("exists").Value);
					}

					if (element.Element("name") != null) {
						file.Filename = element.Element("name").Value;
					}

					if (element.Element("type") != null) {
						file.FileType = element.Element("type").Value;
					}

					if (element.Element("ref") != null) {
						file.IsReference = bool.Parse(element.Element("ref").Value);
					}

					if (element.Element("url") != null) {
						file.Url = element.Element("url").Value;
					}

					if (element.Element("size") != null) {
						long size;
						// long.TryParse sets size to 0 on failure, and it is still assigned, so a
						// bad size value becomes 0.
						long.TryParse(element.Element("size").Value, out size);
						file.Size = size;
					}
					// modified and created are read without null checks, so each record must
					// contain both; SaveFiles always writes them.
					if (DateTime.TryParse(element.Element("modified").Value, out time)) {
						file.ModifyDate = time;
					}
					if (DateTime.TryParse(element.Element("created").Value, out time)) {
						file.CreateDate = time;
					}

					if (element.Element("tags") != null && element.Element("tags").HasElements) {
						var q = from e in element.Element("tags").Elements()
								select e.Value;
						file.Tags = q.ToList();
					}
					// Each entity needs id and type children, and type must be an EntityType
					// member name, or the query throws when ToList runs it.
					if (element.Element("entities") != null && element.Element("entities").HasElements) {
						var q = from e in element.Element("entities").Elements("entity")
								select	new Entity {
									Id = e.Element("id").Value,
									Type = (EntityType)Enum.Parse(typeof(EntityType), e.Element("type").Value)
								};
						file.Entities = q.ToList();
					}

					files.Add(file);
				}

				// When no file elements are found, the same file is read again as File elements
				// with capitalized child names. The same required fields apply: Id, ModifyDate and
				// CreateDate.
				if (files.Count == 0) { //deprecated
					query = from c in XElement.Load(filename).Elements("File")
							select c;

					foreach (XElement element in query) {
						File file = new File();
						file.Id = element.Element("Id").Value;
						if (element.Element("Description") != null) {
							file.Description = element.Element("Description").Value;
						}

						if (element.Element("Exists") != null) {
							file.Exists = bool.Parse(element.Element("Exists").Value);
						}

						if (element.Element("Filename") != null) {
							file.Filename = element.Element("Filename").Value;
						}

						if (element.Element("FileType") != null) {
							file.FileType = element.Element("FileType").Value;
						}

						if (element.Element("IsReference") != null) {
							file.IsReference = bool.Parse(element.Element("IsReference").Value);
						}

						if (element.Element("Url") != null) {
							file.Url = element.Element("Url").Value;
						}

						if (element.Element("Size") != null) {
							long size;
							long.TryParse(element.Element("Size").Value, out size);
							file.Size = size;
						}
						if (DateTime.TryParse(element.Element("ModifyDate").Value, out time)) {
							file.ModifyDate = time;
						}
						if (DateTime.TryParse(element.Element("CreateDate").Value, out time)) {
							file.CreateDate = time;
						}

						if (element.Element("Tags") != null && element.Element("Tags").HasElements) {
							var q = from e in element.Element("Tags").Elements()
									select e.Value;
							file.Tags = q.ToList();
						}
						if (element.Element("Entities") != null && element.Element("Entities").HasElements) {
							var q = from e in element.Element("Entities").Elements("Entity")
									select new Entity {
										Id = e.Element("Id").Value,
										Type = (EntityType)Enum.Parse(typeof(EntityType), e.Element("Type").Value)
									};
							file.Entities = q.ToList();
						}

						files.Add(file);
					}
				}
			}
			return files;
		}

		/// <summary>
		/// Save a list of articles (making up the "index")
		/// </summary>
		/// <param name="articles"></param>
		/// <param name="filename"></param>
		public static void SaveIndex(List<Core.TermEntry> articles, String filename) {
			// Each index entry becomes an a element with the id as an attribute and short child
			// names. A null string such as a missing ModifyUser produces an empty element, which
			// LoadIndex reads back as an empty string.
			var doc = new XDocument(new XDeclaration("1.0", "utf-8", "yes")
				, new XElement("articles",
					from article in articles
					select new XElement("a",
						new XAttribute("id", article.Id),
						new XElement("t", article.Title),
						new XElement("mu", article.ModifyUser),
						new XElement("cu", article.CreateUser),
						new XElement("md", article.ModifyDate),
						new XElement("cd", article.CreateDate),
						!String.IsNullOrEmpty(article.Color) ? new XElement("c", article.Color) : null
						)));
			doc.Save(filename);
		}

		/// <summary>
		/// Load a list of articles (making up the "index") from an XML file
		/// </summary>
		/// <param name="filename"></param>
		/// <returns></returns>
		public static List<Core.TermEntry> LoadIndex(String filename) {
			// Returns an empty list when the file is missing or neither layout matches.
			List<Core.TermEntry> articles = new List<TermEntry>();
			if (System.IO.File.Exists(filename)) {
				var query = from c in XElement.Load(filename).Elements("a")
							select c;
				DateTime time;
				foreach (XElement article in query) {
					TermEntry entry = new TermEntry();
					entry.Id = article.Attribute("id").Value;
					// t, mu, cu, md and cd are read without null checks, so each a element must
					// contain all five; SaveIndex always writes them.
					entry.Title = article.Element("t").Value;
					entry.ModifyUser = article.Element("mu").Value;
					entry.CreateUser = article.Element("cu").Value;
					if (DateTime.TryParse(article.Element("md").Value, out time)) {
						entry.ModifyDate = time;
					}
					if (DateTime.TryParse(article.Element("cd").Value, out time)) {
						entry.CreateDate = time;
					}
					if (article.Element("c") != null) {
						entry.Color = article.Element("c").Value;
					}
					articles.Add(entry);
				}

				// When no a elements are found, the file is read again as anyType elements with
				// full field names. Missing values are filled in from other fields instead of left
				// empty.
				if (articles.Count == 0) { //deprecated code
					query = from c in XElement.Load(filename).Elements("anyType")
							select c;

					foreach (XElement element in query) {
						TermEntry entry = new TermEntry();
						entry.Id = element.Element("Id").Value;

						if (element.Element("Title") != null) {
							entry.Title = element.Element("Title").Value;
						} else {
							// If there is no title, display Untitled in the rare chance that the user taps the index
							entry.Title = Lormezo.Core.resources.CoreStrings.UnknownTitle;
						}

						if (element.Element("ModifyUser") != null) {
							entry.ModifyUser = element.Element("ModifyUser").Value;
						}
						if (element.Element("ModifyDate") != null && DateTime.TryParse(element.Element("ModifyDate").Value, out time)) {
							entry.ModifyDate = time;
						}

						if (element.Element("CreateUser") != null) {
							entry.CreateUser = element.Element("CreateUser").Value;
						} else {
							// A missing CreateUser copies ModifyUser, which has already been read
							// above, possibly still unset.
							entry.CreateUser = entry.ModifyUser;
						}
						if (element.Element("CreateDate") != null && DateTime.TryParse(element.Element("CreateDate").Value, out time)) {
							entry.CreateDate = time;
						} else {
							// A missing or unparsable CreateDate copies ModifyDate, so ModifyDate
							// must be handled first; if ModifyDate also failed, both keep the
							// entry's initial date.
							entry.CreateDate = entry.ModifyDate;
						}

						if (element.Element("MarkColor") != null) {
							entry.Color = element.Element("MarkColor").Value;
						}

						articles.Add(entry);
					}
				}
			}
			return articles;
		}

		/// <summary>
		/// Get the full filename of the file containing the user's project settings.
		/// </summary>
		/// <param name="projectId"></param>
		/// <returns></returns>
		private static String GetUserProjectSettingsFilename(String projectId) {
			// Builds <SettingsPath>\projects\<projectId>.xml; for projectId abc the result is
			// SettingsPath\projects\abc.xml. The projects directory is created on demand, so both
			// the save and the load path can rely on it.
			String directory = Path.Combine(Settings.SettingsPath, "projects");
			if (!Directory.Exists(directory))
				Directory.CreateDirectory(directory);

			String filename = Path.Combine(directory, String.Format("{0}.xml", projectId));
			return filename;
		}

		/// <summary>
		/// Serialize a UserProjectSettings object to local storage.
		/// </summary>
		/// <param name="settings"></param>
		/// <param name="projectId"></param>
		public static void SerializeUserProjectSettings(UserProjectSettings settings, String projectId) {
			// Uses the same filename helper as the loader, so settings saved here are found again
			// for the same projectId.
			String filename = GetUserProjectSettingsFilename(projectId);
			// FileMode.Create overwrites earlier settings for the project completely.
			using (Stream stream = System.IO.File.Open(filename, FileMode.Create)) {
				// The serializer is built for the runtime type of settings, so a null settings
				// throws NullReferenceException here.
				var serializer = new XmlSerializer(settings.GetType());
				serializer.Serialize(stream, settings);
			}
		}

		/// <summary>
		/// Fetch the user's project settings from local storage.
		/// Return new, default settings if no previous settings are found
		/// </summary>
		/// <param name="projectId"></param>
		/// <returns></returns>
		public static UserProjectSettings GetExistingOrDefaultUserProjectSettings(String projectId) {
			// Any failure is swallowed, including a missing file, malformed XML or a directory
			// that cannot be created. The caller then gets fresh settings for the project, and
			// nothing is written to disk until SerializeUserProjectSettings is called.
			try {
				String filename = GetUserProjectSettingsFilename(projectId);
				return DeserializeUserProjectSettings(filename);
			} catch (Exception) { }

			return new UserProjectSettings(projectId);
		}

		/// <summary>
		/// Deserialize UserProjectSettings given a filename
		/// </summary>
		/// <param name="filename"></param>
		/// <returns></returns>
		private static UserProjectSettings DeserializeUserProjectSettings(String filename) {
			// FileMode.Open throws FileNotFoundException when no settings file exists yet, which
			// GetExistingOrDefaultUserProjectSettings turns into default settings.
			using (Stream stream = System.IO.File.Open(filename, FileMode.Open, FileAccess.Read)) {
				var serializer = new XmlSerializer(typeof(UserProjectSettings));
				XmlReader reader = XmlReader.Create(stream);
				return (UserProjectSettings)serializer.Deserialize(reader);
			}
		}

		/// <summary>
		/// Read a stream and write it to another stream
		/// </summary>
		/// <param name="readStream"></param>
		/// <param name="writeStream"></param>
		public static void ReadWriteStream(Stream readStream, Stream writeStream) {
			// Copies in 256-byte chunks until Read returns 0 at end of stream; a 600-byte source
			// is read as 256, 256 and 88 bytes, then 0 ends the loop.
			int Length = 256;
			Byte[] buffer = new Byte[Length];
			int bytesRead = readStream.Read(buffer, 0, Length);

			// write the required bytes
			while (bytesRead > 0) {
				// Only bytesRead bytes are written, because the last chunk usually fills only part
				// of the buffer.
				writeStream.Write(buffer, 0, bytesRead);
				bytesRead = readStream.Read(buffer, 0, Length);
			}
			// Both streams are closed after the copy, so callers cannot use either stream
			// afterwards.
			readStream.Close();
			writeStream.Close();
		}

		/// <summary>
		/// Given a full filename, return the last subdirectory in the file name.
		/// e.g. u:/test/1/project.lexicox returns "1"
		/// </summary>
		/// <param name="projectFilename"></param>
		public static String GetLastDirectoryName(String projectFilename) {
			// For C:\data\1\p.xml, GetDirectoryName gives C:\data\1, the last separator is at
			// index 7, and Substring(8) returns 1. A path whose directory part is null, such as a
			// bare root, makes LastIndexOf throw.
			String directory = Path.GetDirectoryName(projectFilename);
			int index = directory.LastIndexOf(Path.DirectorySeparatorChar);
			// The result is null when the directory has no separator (index -1) or its only
			// separator is the first character (index 0).
			if (index > 0)
				return directory.Substring(index + 1);
			else
				return null;
		}
	}
}

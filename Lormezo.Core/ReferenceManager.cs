/*
 * Keeps one process-wide set of bibliographic references for the currently opened domain, loads
 * and saves it as XML, and turns entries into display strings. InitDomain must run first, because
 * it sets the domain controller and container that saving, tag generation and lookups read;
 * CloseDomain clears both again. Loading prefers references.xml and otherwise converts a legacy
 * sources.xml through a DataSet, and that conversion saves the new file. Each added reference gets
 * a short tag built from author or title plus a two-digit year and made unique within the
 * container, and the formatting methods build book, web page and magazine strings.
 */
using System;
using System.Data;
using System.Xml;
using System.Xml.Serialization;
using System.Collections;
using System.Resources;
using System.Text;
using System.IO;
using System.Reflection;

namespace Lormezo.Core
{
	/// <summary>
	/// References.
	/// </summary>
	public class ReferenceManager
	{
		private DomainController _domainController;

		/// <summary>
		/// Shared instance, created on the first GetInstance call; the constructor is private, so
		/// that call is the only way to obtain one.
		/// </summary>
		private static ReferenceManager _instance = null;
		/// <summary>
		/// Supplies the localized format strings for volume, pages, the ISBN link and the web
		/// access date label.
		/// </summary>
		private ResourceManager resourceManager = new ResourceManager("Lormezo.Core.resources.ReferenceManager", 
			System.Reflection.Assembly.GetExecutingAssembly());

		private ReferenceContainer _referenceContainer;
		/// <summary>
		/// Random source used by GenerateId below.
		/// </summary>
		private Random rnd = new System.Random();

		private ReferenceManager()
		{
		}

		public static ReferenceManager GetInstance()
		{
			if ( _instance == null )
			{
				_instance = new ReferenceManager();
			}
			return _instance;
		}
		/// <summary>
		/// After this, References returns null, and saving or searching by Id needs another
		/// InitDomain call.
		/// </summary>
		public void CloseDomain()
		{
			_domainController = null;
			_referenceContainer = null;
		}
		public ReferenceContainer References
		{
			get
			{
				return _referenceContainer;
			}
		}

		/// <summary>
		/// Starts from an empty container, so a domain with neither file ends up with zero
		/// references instead of the previous domain's.
		/// </summary>
		public void InitDomain(DomainController domainController)
		{
			_domainController = domainController;
			_referenceContainer = new ReferenceContainer();
			
			// first check the new format
			string filenameRef = System.IO.Path.Combine(_domainController.BaseDirectory, "references.xml");
			if ( ! System.IO.File.Exists(filenameRef) )
			{
				// perhaps the old one?
				string filenameOld = System.IO.Path.Combine(_domainController.BaseDirectory, "sources.xml");
				if ( ! System.IO.File.Exists(filenameOld) )
				{
					// no, no references available
					return;
				}
				
				// use the old and convert it
				try
				{
					// ConvertSources ends with Save, so once it returns references.xml exists; the
					// old file is then copied to .bak and removed, which keeps the conversion from
					// running again on the next load.
					ConvertSources();
					// and rename the old one
					System.IO.File.Copy(filenameOld, filenameOld +".bak");
					System.IO.File.Delete(filenameOld);
				}
				catch (Exception)
				{
					// the conversion itself failed and nothing was written
					if ( ! System.IO.File.Exists(filenameRef) )
					{
						// The error is passed on, with the container emptied, only when
						// references.xml was not written. If the new file was saved and only the
						// backup step failed, the error is dropped and the new file is read below.
						_referenceContainer = new ReferenceContainer();
						throw;
					}
				}
			}

			// if the file exists, read it
			if ( System.IO.File.Exists(filenameRef) )
			{
				// Whether the file already existed or was just produced by conversion, its
				// contents replace the container built so far; the stream is closed on both the
				// success and error paths.
				System.IO.Stream stream = System.IO.File.Open(filenameRef, System.IO.FileMode.Open, System.IO.FileAccess.Read);
				try
				{
					XmlSerializer serializer = new XmlSerializer(typeof(ReferenceContainer));
					XmlReader xmlReader = XmlReader.Create(stream);
					_referenceContainer = (ReferenceContainer) (serializer.Deserialize(xmlReader));
					stream.Close();
				}
				catch (Exception)
				{
					stream.Close();
					throw;
				}
			}
		}

		protected void ConvertSources()
		{
			// Reads the legacy sources.xml into a DataSet and maps each row of its first table
			// onto a Reference according to its type column. Each reference is tagged, and the
			// result replaces the current container and is saved as references.xml.
			DataSet ds = new DataSet();
			// Any read error ends the conversion without touching the container or writing a file.
			try
			{
				ds.ReadXml(System.IO.Path.Combine(_domainController.BaseDirectory, "sources.xml"));
			}
			catch (Exception)
			{
				// if the file does not exist
				return;
			}

			// An empty file yields no tables. Loading sources_schema.xml from beside the assembly
			// creates the expected empty table, so Tables[0] exists below and the result is an
			// empty but saved container.
			if ( ds.Tables.Count == 0 )
			{
				// read the schema file
				string executingAssemblyFilename = Assembly.GetExecutingAssembly().Location;
				string folder = Path.GetDirectoryName(executingAssemblyFilename);
				string schemaFilename = System.IO.Path.Combine(folder, "sources_schema.xml");
				ds.ReadXmlSchema(schemaFilename);
			}
			// add publisher to distinguish between book and press
			if ( ! ds.Tables[0].Columns.Contains("publisher") )
			{
				// Older files may lack these columns; adding them lets the row indexer below read
				// publisher and isbn without failing on an unknown column.
				DataColumn dataColumnPub = new DataColumn("publisher", System.Type.GetType("System.String"));
				ds.Tables[0].Columns.Add(dataColumnPub);
			}
			// add isbn
			if ( ! ds.Tables[0].Columns.Contains("isbn") )
			{
				DataColumn dataColumnIsbn = new DataColumn("isbn", System.Type.GetType("System.String"));
				ds.Tables[0].Columns.Add(dataColumnIsbn);
			}

			_referenceContainer = new ReferenceContainer();

			// convert every row
			foreach ( DataRow dataRow in ds.Tables[0].Rows )
			{
				Reference reference = new Reference();
				
				// map the fields
				reference.Id = dataRow["Id"].ToString();
				// Rows are matched on the exact type strings Book, Internet and Magazine; a row of
				// any other type keeps only its Id and tag.
				if ( dataRow["type"].ToString() == "Book" )
				{
					reference.ReferenceType = ReferenceType.Book;

					if ( dataRow["lastname"] != null )
					{
						ArrayList authors = new ArrayList();
						authors.Add(dataRow["lastname"].ToString());
						reference.Authors = authors;
					}
					if ( dataRow["title"] != null )
					{
						reference.Title = dataRow["title"].ToString();
					}
					if ( dataRow["subtitle"] != null )
					{
						reference.SecondaryTitle = dataRow["subtitle"].ToString();
					}
					if ( dataRow["publisher"] != null )
					{
						reference.Publisher = dataRow["publisher"].ToString();
					}
					if ( dataRow["volume"] != null )
					{
						reference.Volume = dataRow["volume"].ToString();
					}
					if ( dataRow["city"] != null )
					{
						reference.PlacePublished = dataRow["city"].ToString();
					}
					if ( dataRow["edition"] != null )
					{
						// The legacy edition column is stored as Number, page as Section and city
						// as PlacePublished.
						reference.Number = dataRow["edition"].ToString();
					}
					if ( dataRow["year"] != null )
					{
						reference.Year = dataRow["year"].ToString();
					}
					if ( dataRow["page"] != null )
					{
						reference.Section = dataRow["page"].ToString();
					}
					if ( dataRow["isbn"] != null )
					{
						reference.ISBN_ISSN = dataRow["isbn"].ToString();
					}
				}
				else if ( dataRow["type"].ToString() == "Internet" )
				{
					reference.ReferenceType = ReferenceType.WebPage;

					if ( dataRow["url"] != null )
					{
						reference.URL = dataRow["url"].ToString();
					}
					if ( dataRow["title"] != null )
					{
						reference.Title = dataRow["title"].ToString();
					}
					// Skipping DBNull avoids an invalid cast when the date cell is empty.
					if ( dataRow["date"] != null && dataRow["date"] != System.DBNull.Value )
					{
						reference.AccessDate = (DateTime) dataRow["date"];
					}
				}
				else if ( dataRow["type"].ToString() == "Magazine" )
				{
					reference.ReferenceType = ReferenceType.MagazineArticle;

					if ( dataRow["lastname"] != null )
					{
						ArrayList authors = new ArrayList();
						authors.Add(dataRow["lastname"].ToString());
						reference.Authors = authors;
					}
					if ( dataRow["title"] != null )
					{
						reference.Title = dataRow["title"].ToString();
					}
					if ( dataRow["subtitle"] != null )
					{
						reference.SecondaryTitle = dataRow["subtitle"].ToString();
					}
					if ( dataRow["edition"] != null )
					{
						reference.Number = dataRow["edition"].ToString();
					}
					if ( dataRow["page"] != null )
					{
						reference.Section = dataRow["page"].ToString();
					}
					if ( dataRow["date"] != null && dataRow["date"] != System.DBNull.Value )
					{
						reference.Date = (DateTime) dataRow["date"];
						// The magazine year is derived from the date, e.g. 3 May 2004 gives
						// "2004".
						reference.Year = reference.Date.Value.Year.ToString();
					}
				}

				// generate a tag
				reference.Tag = GenerateTag(reference);

				// add to collection
				_referenceContainer.Add(reference);
			}

			Save();
		}

		/// <summary>
		/// Builds a random string of the given length, each character picked with equal chance from
		/// lowercase or uppercase. Next excludes its upper bound, so letters run from 'a' to 'y'
		/// and from 'A' to 'Y'. Length 0 gives an empty string.
		/// </summary>
		public string GenerateId(int length)
		{
			string id = "";

			for ( int n = 0; n < length; ++n )
			{
				int caseIndex = rnd.Next(2);
				char letter = 'x';
				if ( caseIndex == 0 )
				{
					letter = Convert.ToChar(rnd.Next(97, 122));
				}
				else
				{
					letter = Convert.ToChar(rnd.Next(65, 90));
				}
				id += letter.ToString();
			}

			return id;
		}

		/// <summary>
		/// Passes the joined author names, which are an empty string when there are no authors, so
		/// in that case the title becomes the tag base.
		/// </summary>
		public string GenerateTag(Reference reference)
		{
			return GenerateTag(GetAuthorsString(reference), reference.Title, reference.SecondaryTitle, reference.Year, reference.Date, reference.AccessDate);
		}

		/// <summary>
		/// Builds a base plus a two-digit year, then appends a counter if that tag is already
		/// taken. Example: author "Miller" with year "2004" gives "Mil04"; if "Mil04" exists,
		/// "Mil041", "Mil042" and so on are tried until one is free.
		/// </summary>
		public string GenerateTag(string author, string title, string secondaryTitle, string year, DateTime? date, DateTime? accessDate)
		{
			// take 3 letters from the name
			string part1 = null;
			if ( author != null && author.Length > 0 )
			{
				part1 = author;
			}
			// this is not interesting
			if ( part1 == "Wikipedia" && title != null )
			{
				// Wikipedia as author gives way only when a title is present; otherwise it stays
				// and yields "Wik".
				part1 = null;
			}
			if ( part1 == null && title != null )
			{
				part1 = title;
			}
			if ( part1 == null && secondaryTitle != null )
			{
				part1 = secondaryTitle;
			}
			if ( part1 == null || part1.Length == 0 )
			{
				// With no author or titles, three characters from the domain controller's
				// GenerateId form the base.
				part1 = _domainController.GenerateId(3);
			}
			// Trimming after the cut to three characters drops edge spaces, so "Al Smith" gives
			// "Al" and this part can be shorter than three.
			part1 = part1.Substring(0, Math.Min(part1.Length, 3)).Trim();
		
			// three the year
			string year2 = null;
			if ( year != null )
			{
				year2 = year;
			}
			if ( year2 == null && date != null )
			{
				year2 = ((DateTime) date).Year.ToString();
			}
			if ( year2 == null && accessDate != null )
			{
				year2 = ((DateTime) accessDate).Year.ToString();
			}
			// this is the last fallback
			if ( year2 == null )
			{
				year2 = DateTime.Now.Year.ToString();
			}
			// Keeps the last two characters, so "2004" becomes "04"; a shorter year is used
			// unchanged.
			if ( year2.Length >= 2 )
			{
				year2 = year2.Substring(year2.Length - 2, 2);
			}

			// combine
			string possibleTag = part1 + year2;

			// make it unique
			if ( GetReferenceByTag(possibleTag) != null )
			{
				// Uniqueness is checked only against the container in memory; the counter starts
				// at 1 and is appended to the whole tag.
				int n = 1;
				string newpossibleTag = null;
				do
				{
					newpossibleTag = string.Format("{0}{1}", possibleTag, n++);
				}
				while ( GetReferenceByTag(newpossibleTag) != null );
				possibleTag = newpossibleTag;
			}

			return possibleTag;
		}

		/// <summary>
		/// A null Id or tag is filled in before the reference joins the container, while an empty
		/// string counts as set. Every addition is written to disk at once through Save.
		/// </summary>
		public void AddReference(Reference reference)
		{
			if ( reference.Id == null )
			{
				// make Id
				reference.Id = _domainController.GenerateId(6);
			}
			if ( reference.Tag == null )
			{
				reference.Tag = GenerateTag(reference);
			}
			_referenceContainer.Add(reference);

			// save
			Save();
		}

		/// <summary>
		/// Serializes the whole container as UTF-16 XML into a .tmp file and only then copies it
		/// over references.xml, so a serialization error leaves the previous references.xml
		/// unchanged.
		/// </summary>
		public void Save()
		{
			string filename = System.IO.Path.Combine(_domainController.BaseDirectory, "references.xml");
			string tempFilename = filename + ".tmp";
			// save to new file
			System.IO.Stream stream = System.IO.File.Open(tempFilename, System.IO.FileMode.Create);
			try
			{
				XmlSerializer serializer = new XmlSerializer(typeof(ReferenceContainer));
				XmlWriter xmlWriter = new XmlTextWriter(stream, Encoding.Unicode);
				serializer.Serialize(xmlWriter, _referenceContainer);
				stream.Close();
				System.IO.File.Copy(tempFilename, filename, true);
				System.IO.File.Delete(tempFilename);
			}
			catch (Exception)
			{
				stream.Close();
				throw;
			}
		}

		/// <summary>
		/// Linear search that returns the first match. Unlike GetReferenceByTag it does not check
		/// for a missing container, so InitDomain must have run.
		/// </summary>
		public Reference GetReferenceById(string id)
		{
			foreach ( Reference reference in _referenceContainer )
			{
				if ( reference.Id == id )
				{
					return reference;
				}
			}
			return null;
		}

		public Reference GetReferenceByTag(string tag)
		{
			if ( _referenceContainer != null )
			{
				foreach ( Reference reference in _referenceContainer )
				{
					if ( reference.Tag == tag )
					{
						return reference;
					}
				}
			}
			return null;
		}

		public string GetReferenceString(string referenceId, bool includeHtmlTags)
		{
			return GetReferenceString(referenceId, includeHtmlTags, false);
		}

		/// <summary>
		/// Dispatches on the reference type; an unknown Id or any other type yields "-". Magazine
		/// strings never contain HTML, because includeHtmlTags is not passed on.
		/// </summary>
		public string GetReferenceString(string referenceId, bool includeHtmlTags,
			bool shortFormat)
		{
			Reference reference = GetReferenceById(referenceId);
			if ( reference != null )
			{
				if ( reference.ReferenceType == ReferenceType.Book )
				{
					return GetBookString(reference, includeHtmlTags, shortFormat);
				}
				if ( reference.ReferenceType == ReferenceType.WebPage )
				{
					return GetInternetString(reference, includeHtmlTags, shortFormat);
				}
				if ( reference.ReferenceType == ReferenceType.MagazineArticle )
				{
					return GetMagazineString(reference, shortFormat);
				}
			}

			return "-";
		}

		/// <summary>
		/// Appends the present fields in a fixed order. With HTML and a long format this gives e.g.
		/// "Miller: &lt;I&gt;Title&lt;/I&gt; Sub, Publisher 2004, Berlin, S.12"; the short format
		/// drops place, edition and ISBN.
		/// </summary>
		protected string GetBookString(Reference reference, bool includeHtmlTags, 
			bool shortFormat)
		{
			StringBuilder stringBuilder = new StringBuilder();
			if ( reference.Authors != null && reference.Authors.Count > 0 )
			{
				stringBuilder.Append(GetAuthorsString(reference));
				stringBuilder.Append(": ");
			}
			if ( reference.Title != null && reference.Title.Length > 0 )
			{
				if ( includeHtmlTags )
				{
					stringBuilder.Append("<I>" + reference.Title + "</I>");
				}
				else
				{
					stringBuilder.Append(reference.Title);
				}
			}
			if ( reference.SecondaryTitle != null && reference.SecondaryTitle.Length > 0 )
			{
				stringBuilder.Append(" " + reference.SecondaryTitle);
			}
			if ( reference.Publisher != null && reference.Publisher.Length > 0 )
			{
				stringBuilder.Append(", " + reference.Publisher);
			}
			if ( reference.Year != null && reference.Year.Length > 0 )
			{
				stringBuilder.Append(" " + reference.Year);
			}
			if ( ! shortFormat )
			{
				if ( reference.PlacePublished != null && reference.PlacePublished.Length > 0 )
				{
					stringBuilder.Append(", " + reference.PlacePublished);
				}
				if ( reference.Edition != null && reference.Edition.Length > 0 )
				{
					stringBuilder.Append(", " + reference.Edition);
				}
			}
			if ( reference.Volume != null && reference.Volume.Length > 0 )
			{
				stringBuilder.Append(", ");
				// String.Format fills any {0} in the localized text with the volume.
				stringBuilder.Append(String.Format(resourceManager.GetString("Volume"),
					reference.Volume));
			}
			if ( reference.Pages != null && reference.Pages.Length > 0 )
			{
				stringBuilder.Append(", ");
				stringBuilder.Append(String.Format(resourceManager.GetString("Pages"),
					reference.Pages));
			}
			if ( reference.Section != null && reference.Section.Length > 0 )
			{
				stringBuilder.Append(", S." + reference.Section);
			}
			if ( ! shortFormat && reference.ISBN_ISSN != null && reference.ISBN_ISSN.Length > 0 )
			{
				if ( includeHtmlTags )
				{
					// remove spaces and dashes
					string isbnWithoutSeparators = reference.ISBN_ISSN.Replace(" ", String.Empty).Replace("-", String.Empty);
					stringBuilder.Append(string.Format
						(", ISBN <a href=\"" + resourceManager.GetString("AmazonUrl") + 
						"\" title=\"{1}\" target=\"_blank\">{2}</a>", isbnWithoutSeparators,
						resourceManager.GetString("AmazonTitle"), reference.ISBN_ISSN));
				}
				else
				{
					stringBuilder.Append(", ISBN " + reference.ISBN_ISSN);
				}
			}

			return stringBuilder.ToString();
		}

		protected string GetInternetString(Reference reference, bool includeHtmlTags,
			bool shortFormat)
		{
			// Collects title, URL and access date in three slots and joins the non-empty ones with
			// commas; missing values stay null and are skipped.
			string[] parts = new string[3];
			if ( reference.Title != null )
			{
				parts[0] = reference.Title;
			}
			if ( reference.URL != null )
			{
				if ( includeHtmlTags )
				{
					// In the short format only the link text is shortened; the href keeps the full
					// URL.
					parts[1] = string.Format("<a href=\"{0}\" target=\"_blank\">{1}</a>", reference.URL,
						shortFormat ? GetShortString(reference.URL) : reference.URL);
				}
				else
				{
					parts[1] = reference.URL;
				}
			}
			if ( reference.AccessDate != null )
			{
				if ( ! shortFormat )
				{
					// The long format puts the localized date label first and uses the full date
					// with short time (f); the short format uses the general pattern (g).
					parts[2] = String.Format("({0} {1:f})", resourceManager.GetString("InternetDate"),
						reference.AccessDate);
				}
				else
				{
					parts[2] = String.Format("({0:g})", reference.AccessDate);
				}
			}
			if ( shortFormat )
			{
				//Truncate the title and url to 30 characters if too long
				parts[0] = GetShortString(parts[0]);
				if ( ! includeHtmlTags )
				{
					// With HTML the anchor markup is already built, and shortening it here would
					// cut through the tag.
					parts[1] = GetShortString(parts[1]);
				}
			}
			return MakeCommaSeparated(parts);
		}

		/// <summary>
		/// Joins authors with ", ", e.g. ["Miller", "Smith"] gives "Miller, Smith"; no authors
		/// gives an empty string.
		/// </summary>
		public static string GetAuthorsString(Reference reference)
		{
			if ( reference.Authors != null && reference.Authors.Count > 0 )
			{
				string authors = string.Empty;
				bool first = true;
				foreach ( string author in reference.Authors )
				{
					if ( ! first )
					{
						authors += ", ";
					}
					else
					{
						first = false;
					}
					authors += author;
				}
				return authors;
			}
			return "";
		}

		/// <summary>
		/// Splits on ';' without trimming, so "Miller; Smith" yields "Miller" and " Smith". Null or
		/// empty input returns null, not an empty list.
		/// </summary>
		public static ArrayList GetAuthorsFromString(string authors)
		{
			if ( authors == null || authors.Length == 0 )
			{
				return null;
			}

			string[] authorsList = authors.Split(';');
			ArrayList list = new ArrayList();
			foreach ( string author in authorsList )
			{
				list.Add(author);
			}
			return list;
		}

		/// <summary>
		/// Fills slots in order and skips missing fields by not advancing the index, so at most
		/// seven of the nine slots are used. The author slot is always set, and MakeCommaSeparated
		/// drops it when it is empty.
		/// </summary>
		protected string GetMagazineString(Reference reference, bool shortFormat)
		{
			string[] parts = new string[9];

			int index = 0;

			parts[index++] = GetAuthorsString(reference);
			if ( reference.Title != null )
			{
				parts[index++] = reference.Title;
			}
			if ( reference.SecondaryTitle != null )
			{
				parts[index++] = reference.SecondaryTitle;
			}
			if ( reference.Edition != null )
			{
				parts[index++] = reference.Edition;
			}
			if ( reference.Year != null )
			{
				parts[index++] = reference.Year;
			}
			if ( reference.Date != null )
			{
				parts[index++] = ((DateTime) reference.Date).ToShortDateString();
			}
			if ( reference.Section != null )
			{
				parts[index++] = reference.Section;
			}

			return MakeCommaSeparated(parts);
		}

		/// <summary>
		/// Joins entries with ", " and ignores null and empty ones, so {"A", null, "B"} gives "A,
		/// B".
		/// </summary>
		protected string MakeCommaSeparated(string[] array)
		{
			StringBuilder stringBuilder = new StringBuilder();

			bool first = true;
			foreach ( string entry in array )
			{
				if ( entry != null && entry != String.Empty )
				{
					if ( ! first )
					{
						stringBuilder.Append(", ");
					}
					else
					{
						first = false;
					}
					stringBuilder.Append(entry);
				}
			}

			return stringBuilder.ToString();
		}

		/// <summary>
		/// Strings longer than 30 characters are cut to 30 and get "...", giving 33 characters;
		/// null is returned unchanged.
		/// </summary>
		private string GetShortString(string s)
		{
			if ( s == null )
			{
				return s;
			}
			int length = s.Length;
			if ( length > 30 )
			{
				return s.Substring(0, 30) + "...";
			}
			else
			{
				return s;
			}
		}
	}
}

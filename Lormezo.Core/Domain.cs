/*
 * Manages one dictionary stored as files in BaseDirectory. Its header fields are SOAP-serialized
 * to index.lex, each term lives in an <id>.lml file that is loaded on demand and cached, each
 * term's page sits in <id>.html, and the sources are kept in sources.xml and read through a
 * DataSet. TermList holds TermEntry id/title pairs, and name lookups, tree queries and attachment
 * listing walk it before loading full Term objects through GetTermById. BaseDirectory is not
 * serialized, so it has to be set after construction or deserialization before any method that
 * touches files. Update rewrites index.lex, and also index.html when the title changes, then
 * raises DomainChanged.
 */
using System;
using System.Collections;
using System.Data;
using System.Reflection;
using System.Xml;
using System.IO;
using System.Text.RegularExpressions;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Soap;
using System.Runtime.Serialization.Formatters.Binary;

namespace Lormezo.Core
{
	/// <summary>
	/// Serialization is custom: GetObjectData writes named values and the (SerializationInfo,
	/// StreamingContext) constructor reads them back key by key, so the key names in both places
	/// must stay identical.
	/// </summary>
	[Serializable]
    [Obsolete]
        public class Domain : ISerializable
	{
		#region definitionen für events
		public delegate void TermEventHandler(Object sender, TermEventArgs args);
		/// <summary>
		/// Wird aufgerufen, wenn ein Begriff gelöscht wird.
		/// </summary>
		public event TermEventHandler TermDeleted = null;
		/// <summary>
		/// Wird aufgerufen, wenn ein Begriff umgenannt wird.
		/// </summary>
		public event TermEventHandler TermRenamed = null;
		/// <summary>
		/// Wird aufgerufen, wenn ein Begriff hinzugefügt wird.
		/// </summary>
		public event TermEventHandler TermAdded = null;
		/// <summary>
		/// Wird aufgerufen, wenn sich ein Begriff verändert hat.
		/// </summary>
		public event TermEventHandler TermChanged = null;

		public delegate void DomainChangeEventHandler(Object sender, EventArgs args);
		public event DomainChangeEventHandler DomainChanged = null;
		#endregion

		#region instanzvariablen
		/// <summary>
		/// Excluded from serialization, so a Domain loaded from index.lex has no directory until
		/// the caller sets one, and every file path built here is combined with it.
		/// </summary>
		[NonSerialized] 
		public string BaseDirectory;
		public String Title;
		public String Author;
		public String Description;
		public String Theme;
		/// <summary>
		/// Created empty by the default constructor; after deserialization it stays null when the
		/// stored data lacks the key.
		/// </summary>
		public ArrayList References;
		public ArrayList Attachments;

		public string Notes;
		/// <summary>
		/// Unsortierte Liste der Begriffe, die im Wörterbuch enthalten sind. Die Liste ist nach dem einlesen sortiert.
		/// </summary>
		public ArrayList TermList;
		public string CreateUser;
		public DateTime CreateDate;
		public string ModifyUser;
		public DateTime ModifyDate;
		/// <summary>
		/// Five upper-case letters from GenerateDomainId for new instances; it prefixes every id
		/// from GenerateTermId and names the domain's own attachment folder.
		/// </summary>
		private string id;
		/// <summary>
		/// Field initializers also run in the deserialization constructor, so rnd and lockobject
		/// exist on loaded instances too.
		/// </summary>
		private Random rnd = new Random();
		#endregion

		#region initialization
		/// <summary>
		/// TermList stays null here, and GetTermIdForName, GetTermNameById and GenerateTermId
		/// dereference it, so a list must be assigned before those are used.
		/// </summary>
		public Domain()
		{
			this.id = this.GenerateDomainId();
			this.References = new ArrayList();
			this.Attachments = new ArrayList();
		}
		/// <summary>
		/// Reading Cache creates an empty cache if none exists, so the Clear call never meets null;
		/// afterwards the lists are null and lookups through TermList no longer work.
		/// </summary>
		public void Dispose()
		{
			if (this.References != null) this.References.Clear();
			if (this.Attachments != null) this.Attachments.Clear();
			if (this.TermList != null) this.TermList.Clear();
			this.Cache.Clear();

			this.References = null;
			this.Attachments = null;
			this.TermList = null;
			this._cache = null;
		}
		#endregion

		#region Termtreeverwaltung
		/// <summary>
		/// Returns the titles of root terms (null or empty Parents), sorted with the default
		/// comparer. Each entry loads its Term through GetTermById, so terms whose .lml file cannot
		/// be read are left out. Returns null, not an empty list, when TermList is null.
		/// </summary>
		private ArrayList _getTermsWithoutParents()
		{
			ArrayList tList=new ArrayList();
			if (TermList!=null)
			{
				Term term;
				foreach (TermEntry entry in TermList)
				{
					term=this.GetTermById(entry.Id);
					if (term!=null)
					{
						if ((term.Parents==null)||(term.Parents.Count==0)) tList.Add(term.Title);
					}
				}
				
				Array tmpList=tList.ToArray();
				Array.Sort(tmpList);
				return new ArrayList(tmpList);
				
			}
			return null;
		}
		/// <summary>
		/// Parents holds ids, so the parent's title is first resolved to an id, and the titles of
		/// terms listing that id come back sorted. Unlike _getTermsWithoutParents, a null TermList
		/// yields an empty list.
		/// </summary>
		private ArrayList _getTermsWithParent(string parent)
		{
			ArrayList tList=new ArrayList();
			if (TermList!=null)
			{
				string parentId=this.GetTermIdForName(parent);
				Term term;
				foreach (TermEntry entry in TermList)
				{
					term=this.GetTermById(entry.Id);
					if (term!=null)
					{
						if ((term.Parents!=null)&&(term.Parents.Count>0)&&(term.Parents.Contains(parentId))) tList.Add(term.Title);
					}
				}
				
				Array tmpList=tList.ToArray();
				Array.Sort(tmpList);
				return new ArrayList(tmpList);
				
			}
			return tList;
		}

		/// <summary>
		/// Flattens every term's Attachments into TermFileEntry items carrying the TermList entry's
		/// id and title; a term with three attachment names yields three entries. Returns an empty
		/// list when there are no terms.
		/// </summary>
		public ArrayList GetAllAttachments()
		{
			ArrayList attList=new ArrayList();
			if ((TermList!=null)&&(TermList.Count>0)) 
			{
				// für alle Begriffe
				foreach(TermEntry entry in TermList)
				{
					Term t=this.GetTermById(entry.Id);
					if ((t!=null)&&(t.Attachments!=null)&&(t.Attachments.Count>0))
					{
						foreach (string att in t.Attachments)
						{
							TermFileEntry fileEntry=new TermFileEntry(entry.Id,entry.Title,att);
							attList.Add(fileEntry);
						}
					}
				}
			}
			return attList;
		}

		/// <summary>
		/// For each img tag, collects the part of its src value that starts at "images"
		/// (case-insensitive); src="../images/a.png" yields images/a.png. Tags whose src lacks that
		/// text do not match.
		/// </summary>
		protected ArrayList GetImages(string content)
		{
			ArrayList ret=new ArrayList();
			Regex regex = new Regex(@"(?<HTML><img[^>]*src\s*=\s*[\""\']?[^""'>]*(?<HRef>images[^""'>]*)[\""\']?[^>]*>)", RegexOptions.Compiled | RegexOptions.IgnoreCase | RegexOptions.Singleline | RegexOptions.Multiline);
			Match m;
			for (m = regex.Match(content); m.Success; m = m.NextMatch())
			{
				string html;
				html = m.Result("${HTML}");
				String href = m.Result("${HRef}");
				ret.Add(href);
			}
			return ret;
		}

		/// <summary>
		/// Collects the targets of anchor tags whose href begins with Constants.TERM_PROTOCOL,
		/// returning the text after that prefix up to the closing quote or '&gt;'.
		/// </summary>
		protected ArrayList GetTermLinks(string content)
		{
			ArrayList ret=new ArrayList();
			Regex regex = new Regex("(?<HTML><a[^>]*href\\s*=\\s*[\\\"\\']?" + Constants.TERM_PROTOCOL + "(?<HRef>[^\"\'>]*)[\\\"\\']?[^>]*>)",RegexOptions.Compiled | RegexOptions.IgnoreCase | RegexOptions.Singleline | RegexOptions.Multiline);
			Match m;
			for (m = regex.Match(content); m.Success; m = m.NextMatch())
			{
				string html;
				html = m.Result("${HTML}");
				String href = m.Result("${HRef}");
				ret.Add(href);
			}
			return ret;
		}
		#endregion

		public string Id
		{
			get 
			{
				return id;
			}
		}

		/// <summary>
		/// Overwrites &lt;termId&gt;.html in BaseDirectory as UTF-8.
		/// </summary>
		protected void SaveHTMLForTerm(string content, string termId)
		{
			string fileName=Path.Combine(this.BaseDirectory,termId+".html");
			try
			{
				StreamWriter sw=new StreamWriter(fileName,false,System.Text.Encoding.UTF8);
				sw.Write(content);
				sw.Close();
			}
			catch (Exception e)
			{
			}
		}

		#region Allgemeine Funktionen
		/// <summary>
		/// Aktualisiert das Wörterbuch
		/// </summary>
		/// <param name="title">der neue Titel.</param>
		public void Update(string title)
		{
			// Keeps every other field as it is, including ModifyUser, so the change is recorded
			// under the previous modifying user.
			this.Update(title,this.Author,this.Theme,this.Description,this.ModifyUser);
		}
		/// <summary>
		/// Aktualisiert das Wörterbuch
		/// </summary>
		/// <param name="title">der neue Titel</param>
		/// <param name="author">der Author des Wörterbuches</param>
		/// <param name="theme">das Thema des Wörterbuches</param>
		/// <param name="description">eine Beschreibung des Wörterbuches</param>
		/// <param name="user">Der Benutzer, von dem aus diese Änderung ausgeht.</param>
		public void Update(string title, string author,string theme,string description,string user)
		{
			// The old title is kept so the code can decide afterwards whether index.html needs
			// rewriting.
			string oldTitle= Title;

			// index.lex aktualisieren
			string pfad = Path.Combine(this.BaseDirectory,"index.lex");
			// FileMode.Create truncates index.lex before the new values are assigned, so the file
			// holds only what is serialized below.
			Stream aFile = File.Open(pfad, FileMode.Create);
            SoapFormatter binFormatter = new SoapFormatter();

			Title=title;
			Author=author;
			ModifyDate=System.DateTime.Now;
			ModifyUser=user;
			Theme=theme;
			Description=description;

			// trage ein
			binFormatter.Serialize(aFile,this);
			aFile.Close();

			// wenn neuer Name, dann .html umschreiben
			if (oldTitle!=title)
			{
				// Only the first <H1> and the first <title> element are replaced; for a new title
				// "Botanik" both become that text. GenerateHTML throws when index.html is missing.
				string content=this.GenerateHTML();
				Regex regex = new Regex("<H1>(?<title>.+)</H1>",RegexOptions.Compiled | RegexOptions.IgnoreCase);
				content=regex.Replace(content,String.Format("<H1>{0}</H1>",title),1);
				regex = new Regex("<title>(?<title>.+)</title>",RegexOptions.Compiled | RegexOptions.IgnoreCase);
				content=regex.Replace(content,String.Format("<title>{0}</title>",title),1);
				pfad= Path.Combine(this.BaseDirectory,"index.html");
				StreamWriter sw=new StreamWriter(pfad,false,System.Text.Encoding.UTF8);
				sw.Write(content);
				sw.Close();

			}
			// Raised on every call, whether or not the title changed.
			OnDomainChanged(new EventArgs());
		}

		/// <summary>
		/// Returns termId and all its ancestors; making any of them a child of termId would close a
		/// cycle in the term tree.
		/// </summary>
		public ArrayList GetForbiddenChildrenForTerm(string termId)
		{
			ArrayList ret=new ArrayList();
			AddParentsRecursive(ret,termId);
			return ret;
		}

		/// <summary>
		/// Adds the id even when no term file exists for it, then descends into each parent id; an
		/// id already in the list is not added twice, but its parents are still visited.
		/// </summary>
		protected void AddParentsRecursive(ArrayList ret, string parentId)
		{
			if (ret.Contains(parentId)==false) ret.Add(parentId);
			Term t=this.GetTermById(parentId);
			if ((t==null)||(t.Parents==null)||(t.Parents.Count==0)) return;
			foreach (string s in t.Parents)
			{
				AddParentsRecursive(ret,s);
			}
		}

		/// <summary>
		/// Mirror of GetForbiddenChildrenForTerm: returns termId and all its descendants, none of
		/// which can become its parent without forming a cycle.
		/// </summary>
		public ArrayList GetForbiddenParentsForTerm(string termId)
		{
			ArrayList ret=new ArrayList();
			AddChildrenRecursive(ret,termId);
			return ret;
		}

		protected void AddChildrenRecursive(ArrayList ret, string childId)
		{
			if (ret.Contains(childId)==false) ret.Add(childId);
			Term t=this.GetTermById(childId);
			if ((t==null)||(t.Children==null)||(t.Children.Count==0)) return;
			foreach (string s in t.Children)
			{
				AddChildrenRecursive(ret,s);
			}
		}
		#endregion

		/// <summary>
		/// Each key is read in its own try block, so an index.lex lacking one value leaves that
		/// field at its default and still loads the rest. A missing Id falls back to a fixed
		/// placeholder, and a missing TermList becomes null.
		/// </summary>
		public Domain(SerializationInfo info, StreamingContext context)
		{
			// deserialisieren
			try
			{
				this.id=info.GetString("Id");
			}
			catch (Exception)
			{
				this.id="SNAFU";
			}
			try
			{
				this.Title=info.GetString("Title");
			}
			catch (Exception)
			{
			}
			try
			{
				this.Author=info.GetString("Author");
			}
			catch (Exception)
			{
			}
			try
			{
				this.Description=info.GetString("Description");
			}
			catch (Exception)
			{
			}
			try
			{
				this.Theme=info.GetString("Theme");
			}
			catch (Exception)
			{
			}
			try
			{
				this.CreateUser=info.GetString("CreateUser");
			}
			catch (Exception)
			{
			}
			try
			{
				this.CreateDate=info.GetDateTime("CreateDate");
			}
			catch (Exception)
			{
			}
			try
			{
				this.ModifyUser=info.GetString("ModifyUser");
			}
			catch (Exception)
			{
			}
			try
			{
				this.ModifyDate=info.GetDateTime("ModifyDate");
			}
			catch (Exception)
			{
			}
			try
			{
				this.TermList=(ArrayList)info.GetValue("TermList",typeof(ArrayList));
			}
			catch (Exception)
			{
				this.TermList=null;
			}
			// Unlike in the default constructor, References and Attachments stay null here if
			// their keys are absent.
			try
			{
                this.References = (ArrayList)info.GetValue("References", typeof(ArrayList));
			}
			catch (Exception)
			{
			}
			try
			{
				this.Notes=info.GetString("Notes");
			}
			catch (Exception)
			{
			}
			try
			{
                this.Attachments = (ArrayList)info.GetValue("Attachments", typeof(ArrayList));
			}
			catch (Exception)
			{
			}
		}

        /// <summary>
        /// Writes the keys that the deserialization constructor reads; BaseDirectory, the events
        /// and the cache are not written.
        /// </summary>
        public void GetObjectData(SerializationInfo info, StreamingContext context)
		{
			info.AddValue("Id",this.id);
			info.AddValue("Title",this.Title);
			info.AddValue("Author",this.Author);
			info.AddValue("Description",this.Description);
			info.AddValue("CreateUser",this.CreateUser);
			info.AddValue("CreateDate",this.CreateDate);
			info.AddValue("ModifyUser",this.ModifyUser);
			info.AddValue("ModifyDate",this.ModifyDate);
			info.AddValue("Theme",this.Theme);
			
			// Listen
			info.AddValue("TermList",this.TermList);
			info.AddValue("Notes",this.Notes);
			info.AddValue("Attachments",this.Attachments);
			info.AddValue("References",this.References);
			
		}

        private object lockobject = "lock";

        /// <summary>
        /// Created lazily by the Cache property; it holds Term objects keyed by id, as loaded by
        /// GetTermById.
        /// </summary>
        private Caching.Cache _cache;
        private Caching.Cache Cache
        {
            get
            {
                if (this._cache == null)
                    this._cache = new Caching.Cache(1, 0);
                return this._cache;
            }
        }

		#region Zugriffsfunktionen auf Lexikoneinträge
		/// <summary>
		/// Gibt den Begriff mit der per Id gegebenen Id zurück.
		/// </summary>
		/// <param name="id">die zu suchende Id</param>
		/// <returns>ein wörterbuchbegriff</returns>
		public Term GetTermById(string id)
		{
            // The lock makes cache lookup, file read and cache insert one step, so only one call
            // at a time reads a .lml file or updates the cache.
            lock (lockobject)
            {
                Term term = (Term)this.Cache.Get(id);
                if (term != null)
                    return (Term)term;

                // Terms are stored as <id>.lml beside the index; a missing file or a failed read
                // ends in the null return below.
                string fileName = Path.Combine(this.BaseDirectory, id + ".lml");
                Term ret = null;
                try
                {
                    System.IO.Stream aFile = File.Open(fileName, FileMode.Open, FileAccess.Read, FileShare.Read);

                    try
                    {
                        BinaryFormatter binFormatter = new BinaryFormatter { Binder = new Serialization.KnownTypesBinder() };
                        ret = (Term)binFormatter.Deserialize(aFile);
                    }
                    catch (Exception)
                    {
                        // Rewinding is needed because the failed binary attempt has already
                        // consumed part of the stream; the same file is then parsed as SOAP, so
                        // both encodings load.
                        aFile.Seek(0, SeekOrigin.Begin);
                        SoapFormatter soapFormatter = new SoapFormatter { Binder = new Serialization.KnownTypesBinder() };
                        ret = (Term)soapFormatter.Deserialize(aFile);
                    }

                    aFile.Close();
                    // Only terms that were read successfully are cached, so a failed id is tried
                    // against the file again on the next call.
                    this.Cache.AddItem(id, ret);
                    return (Term)ret;
                }
                catch (Exception) { }
            }
            return null;
		}

		/// <summary>
		/// Gibt den Lexikoneintrag mit dem Titel name zurück
		/// </summary>
		/// <param name="name">der zu suchende Lexikoneintragstitel</param>
		/// <returns>Lexikoneintrag</returns>
		public Term GetTermForName(string name)
		{
			// Returns null when the title is not in TermList, without touching the file system.
			string id = this.GetTermIdForName(name);
			if (id!=null) return this.GetTermById(id);

			return null;
		}

		/// <summary>
		/// A title is legal when it is non-empty and not already used by a TermList entry; if the
		/// lookup throws, for example because TermList is null, the title is accepted.
		/// </summary>
		public bool IsLegalTermTitle(string title)
		{
			if ((title==null)||(title==String.Empty)) return false;
			try
			{
				string id = this.GetTermIdForName(title);
				return (id==null);
			}
			catch (Exception) {}
			return true;
		}

		/// <summary>
		/// Gibt die Id des Lexikonbegriffes für den gegebenen Titel zurück
		/// </summary>
		/// <param name="name">der zu suchende Lexikoneintragstitel</param>
		/// <returns>die Id des Lexikoneintrags oder null</returns>
		public string GetTermIdForName(string name)
		{
			// Titles are compared exactly and case-sensitively; when titles repeat, the first
			// matching entry wins. Throws if TermList is null.
			foreach (TermEntry term in this.TermList)
			{
				if (term.Title==name) return term.Id;
			}
			return null;
		}

		/// <summary>
		/// Gibt den Titel des Lexikonbegriffes für die übergebene Id zurück.
		/// </summary>
		/// <param name="termId">die gesuchte Lexikonbegriffs-Id</param>
		/// <returns>den Titel des Lexikonbegriffes</returns>
		public string GetTermNameById(string termId)
		{
			foreach (TermEntry term in this.TermList)
			{
				// Ids compare case-insensitively here, so "ABCDEab12" and "abcdeAB12" find the
				// same entry, while titles passed to GetTermIdForName must match exactly.
				if (term.Id.ToUpper()==termId.ToUpper()) return term.Title;
			}
			return null;
		}

		#endregion

		#region funktionen zur Generierung von Schlüsseln
		private string GenerateDomainId()
		{
			string ret="";
			for (int i=0; i<5;i++)
			{
				// Random.Next excludes its upper bound, so each character is an upper-case letter
				// from A to Y.
				char c=(char)rnd.Next(65,90);
				ret+=c.ToString();
			}
			return ret;
		}

		private string GenerateId(int length)
		{
			string ret="";
			for (int i=0; i<length;i++)
			{
				// A coin flip picks lower case (a to y) or upper case (A to Y) for each of the
				// length characters.
				int r=rnd.Next(2);
				char c='x';
				if (r==0) c=(char)rnd.Next(97,122);
				else c=(char)rnd.Next(65,90);
				ret+=c.ToString();
			}
			return ret;
		}

		public string GenerateTermId()
		{
			// The id is the domain Id, then random lower-case letters padding to eight characters,
			// then the current TermList count. With Id "QWERT" and 42 terms it is QWERT, six
			// letters, then 42, thirteen characters in all. Once the count has eight or more
			// digits, no letters are added.
			string size=this.TermList.Count.ToString();
			string randomPart="";
			int c;
			for (c=0;c<8-size.Length;c++)
			{
				char letter=(char)rnd.Next(97,122);
				randomPart+=letter.ToString();
			}
			return this.Id+randomPart+size;
		}
		#endregion

		#region html für einen Begriff generieren
		public string GenerateHTMLForTermByName(string termName)
		{
			string termId=this.GetTermIdForName(termName);
			return GenerateHTMLForTermById(termId);
		}

		public string GenerateHTMLForTermById(string termId)
		{
			string ret=String.Empty;

			string filename=Path.Combine(this.BaseDirectory,termId+".html");
			// Reads the stored page rather than building one; throws when <termId>.html is absent.
			if (!File.Exists(filename)) throw new Exception("HTML file for term "+termId+" not found!");
			using (StreamReader sr=new StreamReader(filename,System.Text.Encoding.UTF8))
			{
				ret=sr.ReadToEnd();
			}
			return ret;
		}

		public string GenerateHTML()
		{
			string ret=String.Empty;
			string filename=System.IO.Path.Combine(this.BaseDirectory,"index.html");
			// Same for the domain page index.html; Update relies on this to get the text it
			// rewrites.
			if (!File.Exists(filename)) throw new Exception("HTML file for domain "+this.Title+" not found!");
			using (StreamReader sr=new StreamReader(filename,System.Text.Encoding.UTF8))
			{
				ret=sr.ReadToEnd();
			}
			return ret;
		}
		#endregion
		#region Wörterbuchattachments
		public string GetAttachmentFilename(string termId, string attachment)
		{
			// Looks first in attachments/<termId>, then falls back to the shared attachments
			// folder; the fallback path is returned even if that file does not exist either.
			string folder=System.IO.Path.Combine(BaseDirectory,"attachments\\"+termId);
			string filename=Path.Combine(folder,attachment);
			if (!File.Exists(filename)) filename=System.IO.Path.Combine(this.BaseDirectory+"\\attachments",attachment);
			return filename;
		}

		public string GetAttachmentFilename(string attachment)
		{
			// Same lookup for attachments of the domain itself, whose folder is named after the
			// domain Id.
			string folder=System.IO.Path.Combine(BaseDirectory,"attachments\\"+this.Id);
			string filename=Path.Combine(folder,attachment);
			if (!File.Exists(filename)) filename=System.IO.Path.Combine(this.BaseDirectory+"\\attachments",attachment);
			return filename;
		}
		#endregion

		#region css
		public string GetCSSFilename()
		{
			// Path of the theme stylesheet under css; its existence is not checked.
			return System.IO.Path.Combine(this.BaseDirectory+"\\css","theme.css");
		}
		#endregion

		#region Zugriffsfunktionen auf Quellen

		/// <summary>
		/// Initialisiert die Quellenliste über einen Dataset.
		/// </summary>
		/// <returns>einen Dataset mit den Quellen.</returns>
		public DataSet InitSources()
		{
			// Any failure reading sources.xml, including a missing file, leaves the DataSet
			// without tables, and the structure then comes from sources_schema.xml beside the
			// executing assembly.
			DataSet ds=new DataSet();
			try
			{
				XmlReaderSettings settings=new XmlReaderSettings();
				// DTD processing is prohibited and no resolver is set, so the reader fetches no
				// external resources while parsing.
				settings.DtdProcessing=DtdProcessing.Prohibit;
				settings.XmlResolver=null;
				using (XmlReader reader=XmlReader.Create(System.IO.Path.Combine(BaseDirectory, "sources.xml"),settings))
				{
					ds.ReadXml(reader);
				}
			}
			catch (Exception exp)
			{
			}
			if (ds.Tables.Count==0)
			{
				string assemblyPath=Assembly.GetExecutingAssembly().Location;
				string assemblyDir=Path.GetDirectoryName(assemblyPath);
				string schemaPath=Path.Combine(assemblyDir,"sources_schema.xml");

				ds.ReadXmlSchema(schemaPath);
			}
			// add publisher column
			if (ds.Tables[0].Columns.Contains("publisher")==false)
			{
				// Both columns are added when the loaded table lacks them, because UpdateDataRow
				// writes publisher and isbn for books and indexing a missing column would throw.
				DataColumn dc=new DataColumn("publisher",Type.GetType("System.String"));
				ds.Tables[0].Columns.Add(dc);
			}

			// add isbn column
			if (ds.Tables[0].Columns.Contains("isbn")==false)
			{
				DataColumn dc=new DataColumn("isbn",Type.GetType("System.String"));
				ds.Tables[0].Columns.Add(dc);
			}
			return ds;
		}

		/// <summary>
		/// Fügt eine Quelle zur Liste der Quellen hinzu
		/// </summary>
		/// <param name="source">eine Quelle</param>
		public void AddSource(Source source)
		{
			// Each call reloads sources.xml, so the file is the only store; the new source always
			// gets a fresh six-letter id that replaces whatever Id it carried.
			DataSet ds=InitSources();
			DataRow dr=null;
			source.Id=GenerateId(6);
			// die Quelle war wohl noch nicht vorhanden
			dr=UpdateDataRow(source,ds);
			ds.Tables[0].Rows.Add(dr);
			ds.Tables[0].AcceptChanges();
            // The schema is written with the data so that the next InitSources reads the same
            // columns and types.
            ds.WriteXml(System.IO.Path.Combine(BaseDirectory, "sources.xml"), XmlWriteMode.WriteSchema);
		}
		/// <summary>
		/// aktualisiert die Quellenangabe
		/// </summary>
		/// <param name="source">die zu aktualisierende Quelle.</param>
		public void UpdateSource(Source source)
		{
			DataSet ds=InitSources();
			DataRow dr=null;
			// finde alten Eintrag heraus
			DataColumn[] dca = new DataColumn[1];
			dca[0] = ds.Tables[0].Columns["id"];
			// The id column becomes the primary key so that Rows.Find can locate the row; a source
			// whose id is not found is ignored and nothing is written.
			ds.Tables[0].PrimaryKey=dca;
			dr=ds.Tables[0].Rows.Find(source.Id);
			if (dr!=null)
			{
				// The old row is removed and a new one added rather than edited, so the updated
				// source moves to the end of the table.
				ds.Tables[0].Rows.Remove(dr);
				dr=UpdateDataRow(source,ds);
				ds.Tables[0].Rows.Add(dr);
				ds.Tables[0].AcceptChanges();
                ds.WriteXml(System.IO.Path.Combine(BaseDirectory, "sources.xml"), XmlWriteMode.WriteSchema);
			}
		}

		/// <summary>
		/// Builds a detached row from the source; which columns are set depends on Type, and a type
		/// other than Book, Internet or Magazine gets only id and type. Columns that are not set
		/// keep their defaults.
		/// </summary>
		private DataRow UpdateDataRow(Source source, DataSet ds)
		{
			DataRow dr=ds.Tables[0].NewRow();
			dr["id"]=source.Id;
			dr["type"]=source.Type.ToString();
			if (source.Type==SourceType.Book)
			{
				// Book authors go into lastname as one value, while firstname is left empty.
				dr["lastname"]=source.Authors;
				dr["firstname"]=String.Empty;
				dr["title"]=source.Title;
				dr["subtitle"]=source.Subtitle;
				dr["publisher"]=source.Publisher;
				dr["volume"]=source.Volume;
				dr["city"]=source.City;
				dr["edition"]=source.Edition;
				dr["year"]=source.Year;
				dr["page"]=source.Page;
				dr["isbn"]=source.Isbn;
			}
			else if (source.Type==SourceType.Internet)
			{
				dr["url"]=source.Url;
				dr["title"]=source.Title;
				DateTime dt=source.Date;
				// DateTime.MinValue marks an unset date and is stored as DBNull.
				if (dt.CompareTo(DateTime.MinValue)!=0)
				{
					dr["date"]=source.Date;
				}
				else
				{
					dr["date"]=DBNull.Value;
				}
			}
			else if (source.Type==SourceType.Magazine)
			{
				dr["lastname"]=source.Authors;
				dr["firstname"]=String.Empty;
				dr["title"]=source.Title;
				dr["subtitle"]=source.Subtitle;

				dr["edition"]=source.Edition;
				dr["page"]=source.Page;
				// For magazines the year is stored only together with a date; without one, both
				// become DBNull even if Year is set.
				if (source.Date.CompareTo(DateTime.MinValue)!=0)
				{
					dr["date"]=source.Date;
					dr["year"]=source.Year;
				}
				else
				{
					dr["date"]=DBNull.Value;
					dr["year"]=DBNull.Value;
				}
			}

			return dr;
		}
		#endregion

		#region Eventfunktionen
		/// <summary>
		/// Aufruf aller Delegaten, wenn ein Wörterbucheintrag gelöscht wurde.
		/// </summary>
		/// <param name="e">die Eventargumente</param>
		protected virtual void OnTermDelete(TermEventArgs e)
		{
			if (TermDeleted!=null) TermDeleted(this,e);
		}
		/// <summary>
		/// Aufruf aller Delegaten, wenn ein Wörterbucheintrag umbenannt wurde.
		/// </summary>
		/// <param name="e">die Eventargumente</param>
		protected virtual void OnTermRename(TermEventArgs e)
		{
			if (TermRenamed!=null) TermRenamed(this,e);
		}

		/// <summary>
		/// Aufruf aller Delegaten, wenn ein Wörterbucheintrag hinzugefügt wurde.
		/// </summary>
		/// <param name="e">die Eventargumente</param>
		protected virtual void OnTermAdd(TermEventArgs e)
		{
			if (TermAdded!=null) TermAdded(this,e);
		}
		/// <summary>
		/// Aufruf aller Delegaten, wenn ein Wörterbucheintrag geändert wurde.
		/// </summary>
		/// <param name="e">die Eventargumente</param>
		protected virtual void OnTermChanged(TermEventArgs e)
		{
			if (TermChanged!=null) TermChanged(this,e);
		}

		/// <summary>
		/// Aufruf aller Delegaten, wenn das Wörterbuch geändert wurde.
		/// </summary>
		/// <param name="e">die Eventargumente</param>
		protected virtual void OnDomainChanged(EventArgs e)
		{
			// Update raises this after saving; because the On methods are virtual, subclasses can
			// override them to act before the handlers or in their place.
			if (DomainChanged!=null) DomainChanged(this,e);
		}
		#endregion
	}
}

// Stand-in for the Word host program that 001 WordController starts by CreateObject("Word.Application").
// A document is an HTML file: linked pictures are its <img> tags, embedding one writes it as a data URI,
// and spelling is checked against the word list named by the WORD_DICTIONARY variable (default /usr/share/dict/words).
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using System.Text.RegularExpressions;

namespace WordApplication
{
	[ProgId("Word.Application")]
	public class Application
	{
		static HashSet<string> words;
		static string wordsFile;

		/// <summary>
		/// Only stored in this stub; Word shows or hides its window by it.
		/// </summary>
		public bool Visible { get; set; }
		public Documents Documents { get; private set; }
		public Selection Selection { get; private set; }

		public Application()
		{
			Documents = new Documents(this);
			Selection = new Selection();
		}

		internal static HashSet<string> Words
		{
			get
			{
				string file = Environment.GetEnvironmentVariable("WORD_DICTIONARY") ?? "/usr/share/dict/words";
				if (words == null || file != wordsFile)
				{
					wordsFile = file;
					words = new HashSet<string>(File.Exists(file) ? File.ReadAllLines(file).Select(w => w.Trim()).Where(w => w.Length > 0) : new string[0]);
				}
				return words;
			}
		}

		/// <summary>
		/// customDictionary is ignored here, so only the WORD_DICTIONARY list counts. Word also
		/// accepts the words of the custom dictionary it names.
		/// </summary>
		public bool CheckSpelling(string word, [Optional] object customDictionary, [Optional] object ignoreUppercase)
		{
			if (!(ignoreUppercase is bool) || (bool)ignoreUppercase)
				if (word.Length > 0 && word == word.ToUpperInvariant())
					return true;
			return Words.Contains(word) || Words.Contains(word.ToLowerInvariant());
		}

		public IEnumerable GetSpellingSuggestions(string word)
		{
			return Words.Where(w => Distance(w.ToLowerInvariant(), word.ToLowerInvariant()) <= 2)
				.OrderBy(w => Distance(w.ToLowerInvariant(), word.ToLowerInvariant())).ThenBy(w => w, StringComparer.Ordinal)
				.Take(10).Select(w => new SpellingSuggestion { Name = w }).ToList();
		}

		static int Distance(string a, string b)
		{
			int[,] d = new int[a.Length + 1, b.Length + 1];
			for (int i = 0; i <= a.Length; i++) d[i, 0] = i;
			for (int j = 0; j <= b.Length; j++) d[0, j] = j;
			for (int i = 1; i <= a.Length; i++)
				for (int j = 1; j <= b.Length; j++)
					d[i, j] = Math.Min(Math.Min(d[i - 1, j] + 1, d[i, j - 1] + 1), d[i - 1, j - 1] + (a[i - 1] == b[j - 1] ? 0 : 1));
			return d[a.Length, b.Length];
		}

		/// <summary>
		/// Does nothing in this stub, while Word ends the application.
		/// </summary>
		public void Quit()
		{
		}
	}

	public class SpellingSuggestion
	{
		public string Name { get; set; }
	}

	public class Documents
	{
		readonly Application application;

		internal Documents(Application application)
		{
			this.application = application;
		}

		public Document Open(string filename)
		{
			return new Document(application, Path.GetFullPath(filename), File.ReadAllText(filename));
		}

		public Document Add()
		{
			return new Document(application, null, string.Empty);
		}
	}

	public class Document
	{
		static readonly Regex imageTag = new Regex("<img\\b[^>]*>", RegexOptions.IgnoreCase);
		static readonly Regex word = new Regex("\\w+");
		readonly Application application;
		readonly string folder;
		internal string Html;

		internal Document(Application application, string fullName, string html)
		{
			this.application = application;
			FullName = fullName;
			folder = fullName == null ? null : Path.GetDirectoryName(fullName);
			Html = html;
		}

		public string FullName { get; private set; }

		public Range Range()
		{
			return new Range(this);
		}

		public IList Fields
		{
			get { return imageTag.Matches(Html).Cast<Match>().Select(m => (object)new Field(this, m.Value)).ToList(); }
		}

		public IList SpellingErrors
		{
			get
			{
				return word.Matches(Regex.Replace(Html, "<[^>]*>", " ")).Cast<Match>()
					.Where(m => !application.CheckSpelling(m.Value)).Select(m => (object)new Range(this) { text = m.Value }).ToList();
			}
		}

		internal string Resolve(string source)
		{
			source = Uri.UnescapeDataString(source);
			return folder == null || Path.IsPathRooted(source) || source.Contains(":") ? source : Path.GetFullPath(Path.Combine(folder, source));
		}

		internal Application Application { get { return application; } }

		/// <summary>
		/// fileFormat is ignored, so the HTML text is always written. Word saves in the format it
		/// names.
		/// </summary>
		public void SaveAs(string fileName, object fileFormat)
		{
			FullName = fileName;
			Save();
		}

		public void Save()
		{
			File.WriteAllText(FullName, Html);
		}

		/// <summary>
		/// Does nothing in this stub, and saveChanges is ignored. Word closes the document and, as
		/// saveChanges asks, saves it first.
		/// </summary>
		public void Close(object saveChanges)
		{
		}
	}

	public class Range
	{
		readonly Document document;
		internal string text;

		internal Range(Document document)
		{
			this.document = document;
		}

		public string Text
		{
			get { return text ?? document.Html; }
			set { document.Html = value; }
		}

		public void Delete()
		{
			document.Html = string.Empty;
		}
	}

	public class Field
	{
		static readonly Regex source = new Regex("\\bsrc\\s*=\\s*[\"']?([^\"' >]*)", RegexOptions.IgnoreCase);
		readonly Document document;
		internal string Tag;

		internal Field(Document document, string tag)
		{
			this.document = document;
			Tag = tag;
		}

		/// <summary>67: a picture linked to a file.</summary>
		public int Type
		{
			get { return source.Match(Tag).Groups[1].Value.StartsWith("data:") ? 0 : 67; }
		}

		public LinkFormat LinkFormat
		{
			get { return new LinkFormat { SourceFullName = document.Resolve(source.Match(Tag).Groups[1].Value) }; }
		}

		public InlineShape InlineShape
		{
			get { return new InlineShape(this, LinkFormat.SourceFullName); }
		}

		public void Select()
		{
			document.Application.Selection.Field = this;
			document.Application.Selection.Document = document;
		}

		internal void Replace(string tag)
		{
			int index = document.Html.IndexOf(Tag, StringComparison.Ordinal);
			if (index >= 0)
				document.Html = document.Html.Substring(0, index) + tag + document.Html.Substring(index + Tag.Length);
			Tag = tag;
		}
	}

	public class LinkFormat
	{
		public string SourceFullName { get; set; }
	}

	public class Selection
	{
		internal Field Field;
		internal Document Document;

		public InlineShapes InlineShapes
		{
			get { return new InlineShapes(this); }
		}
	}

	public class InlineShapes
	{
		readonly Selection selection;

		internal InlineShapes(Selection selection)
		{
			this.selection = selection;
		}

		public InlineShape AddPicture(string filename, object LinkToFile, object SaveWithDocument)
		{
			string src = filename;
			if (!(LinkToFile is bool && (bool)LinkToFile))
			{
				string type = Path.GetExtension(filename).TrimStart('.').ToLowerInvariant();
				src = "data:image/" + (type == "jpg" ? "jpeg" : type) + ";base64," + Convert.ToBase64String(File.ReadAllBytes(filename));
			}
			string tag = "<img src=\"" + src + "\">";
			if (selection.Field != null)
				selection.Field.Replace(tag);
			else if (selection.Document != null)
				selection.Document.Html += tag;
			return new InlineShape(selection.Field, filename);
		}
	}

	public class InlineShape
	{
		static readonly Regex size = new Regex("\\b(width|height)\\s*=\\s*[\"']?(\\d+)[^\\s>]*", RegexOptions.IgnoreCase);
		readonly Field field;
		readonly string file;

		internal InlineShape(Field field, string file)
		{
			this.field = field;
			this.file = file;
		}

		public int Width
		{
			get { return Get("width", 0); }
			set { Set("width", value); }
		}

		public int Height
		{
			get { return Get("height", 1); }
			set { Set("height", value); }
		}

		int Get(string name, int dimension)
		{
			Match m = size.Matches(field.Tag).Cast<Match>().FirstOrDefault(x => x.Groups[1].Value.ToLowerInvariant() == name);
			if (m != null)
				return int.Parse(m.Groups[2].Value);
			if (!File.Exists(file))
				return 0;
			using (var image = System.Drawing.Image.FromFile(file))
				return dimension == 0 ? image.Width : image.Height;
		}

		void Set(string name, int value)
		{
			string tag = Regex.Replace(field.Tag, "\\s" + name + "\\s*=\\s*[\"']?\\d+[^\\s>]*", string.Empty, RegexOptions.IgnoreCase);
			field.Replace(tag.Substring(0, tag.Length - 1).TrimEnd('/', ' ') + " " + name + "=\"" + value + "\">");
		}
	}
}

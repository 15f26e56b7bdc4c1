/*
 * Keeps a project's references in a list loaded once from the project controller when the object
 * is built. It offers lookup by id or tag, creation of random ids and short citation tags, and
 * rendering of a reference as a citation string. AddReference fills in a missing id and tag,
 * appends the reference, then asks the project controller to save. Tag uniqueness checks scan the
 * same in-memory list as the lookups. GetReferenceString picks a formatter by ReferenceType, and
 * the web page and magazine formatters both join their parts through MakeCommaSeparated.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Lormezo.Core.Serialization;
using System.Text;

namespace Lormezo.Core
{
    /// <summary>
    /// Holds the project's references in memory; only AddReference saves them, and deleting one
    /// does not persist.
    /// </summary>
    public class ReferenceController
    {
        /// <summary>
        /// Source of the initial list and target of every save; LoadReferences is called only in
        /// the constructor, so the list is not reloaded later.
        /// </summary>
        private IProjectController projectController;


        /// <summary>
        /// The list returned by LoadReferences, kept as is. References exposes this same object, so
        /// changes made through it skip id and tag generation and saving.
        /// </summary>
        private List<Reference> references;

        public ReferenceController(IProjectController projectController)
        {
            this.projectController = projectController;
            this.references = projectController.LoadReferences();
        }

        /// <summary>
        /// Returns the live list rather than a copy, so callers see additions and deletions at
        /// once.
        /// </summary>
        public List<Reference> References
        {
            get { return references; }
        }

        public void DeleteReference(string referenceId)
        {
            // Removes only the first reference with a matching id. An unknown id is ignored
            // without error.
            Reference reference = GetReferenceById(referenceId);
            if (reference != null)
            {
                references.Remove(reference);
            }
        }

        /// <summary>
        /// One static generator shared by all instances. Both ids and random tag prefixes draw from
        /// it.
        /// </summary>
        private static Random rnd = new Random();

        /// <summary>
        /// Builds a random string of letters. Random.Next excludes its upper bound, so 'z' and 'Z'
        /// never appear.
        /// </summary>
        public static string GenerateId(int length)
        {
            // Each pass adds one letter: a coin flip picks lower or upper case, then a letter is
            // drawn from that range. A length of 0 or below skips the loop and returns an empty
            // string.
            string ret = "";
            for (int n = 0; n < length; n++)
            {
                int case_ = rnd.Next(2);
                // The initial 'x' is always overwritten by one of the two branches.
                char c = 'x';
                if (case_ == 0)
                {
                    c = (char)rnd.Next('a', 'z');
                }
                else
                {
                    c = (char)rnd.Next('A', 'Z');
                }
                ret += c.ToString();
            }
            return ret;
        }

        #region reference tags

        public string GenerateTag(Reference reference)
        {
            // Passes AuthorsString as the author, so the prefix comes from the start of that
            // joined string.
            return GenerateTag(reference.AuthorsString, reference.Title, reference.SecondaryTitle, reference.Year, reference.Date, reference.AccessDate);
        }

        /// <summary>
        /// Tag is up to three letters of author, title or secondary title, then two year digits,
        /// e.g. "Smith", 2014 gives "Smi14"; if taken, a counter is added: "Smi141", "Smi142".
        /// </summary>
        public string GenerateTag(string author, string title, string secondaryTitle, string year, DateTime? date, DateTime? accessDate)
        {
            string nickname = null;
            // An empty author string is treated like a missing one, so the title fallback applies.
            if (author != null && author.Length > 0)
            {
                nickname = author;
            }
            // The author "Wikipedia" would give every such entry the same prefix, so the title is
            // used instead.
            if (nickname == "Wikipedia" && title != null)
            {
                // In case of Wikipedia use the title as nickname.
                nickname = null;
            }
            // Title and secondary title are checked only for null. With an empty title, nickname
            // becomes "" and the secondary title is skipped. The empty check below then replaces
            // it with a random id.
            if (nickname == null && title != null)
            {
                nickname = title;
            }
            if (nickname == null && secondaryTitle != null)
            {
                nickname = secondaryTitle;
            }

            // No nickname found? Simply generate a random 3 letter nickname.
            if (nickname == null || nickname.Length == 0)
            {
                // Random prefix; for example, "kQa" with year 2014 gives the tag "kQa14".
                nickname = GenerateId(3);
            }

            // truncate nickname to 3 letters
            nickname = nickname.Substring(0, Math.Min(nickname.Length, 3)).Trim();

            // Find year
            string yearString = null;
            // The nickname cut above trims after truncating, so the author "Al Smith" yields the
            // two-letter prefix "Al". The year falls back from the year field to the date's year,
            // then the access date's year, then the current year. An empty year string is not
            // null, so it is kept, and the tag is then the prefix alone.
            if (year != null)
            {
                yearString = year;
            }
            if (yearString == null && date.HasValue)
            {
                yearString = date.Value.Year.ToString();
            }
            if (yearString == null && accessDate.HasValue)
            {
                yearString = accessDate.Value.Year.ToString();
            }
            if (yearString == null)
            {
                // if no year was found, use the current year.
                yearString = DateTime.Now.Year.ToString();
            }

            // Reduce to last two digits (16xx is not a good year to write)
            if (yearString.Length >= 2)
            {
                // Keeps the last two characters whatever they are: "2014" gives "14", and a
                // free-text year "2014a" gives "4a". A one-character year is used whole.
                yearString = yearString.Substring(yearString.Length - 2, 2);
            }

            string tag = nickname + yearString;
            // Uniqueness is checked only against references already in the list. When called from
            // AddReference, the reference being tagged is not in it yet, so it cannot collide with
            // itself.
            if (GetReferenceByTag(tag) != null)
            {
                int counter = 1;
                string newTag = null;
                do
                {
                    // The counter goes after the year digits, so a tenth clash on "Smi14" produces
                    // "Smi1410".
                    newTag = string.Format("{0}{1}", tag, counter++);
                }
                while (GetReferenceByTag(newTag) != null);
                tag = newTag;
            }
            return tag;
        }
        #endregion

        /// <summary>
        /// A missing id or tag is filled in before adding; the full list is saved after every add.
        /// </summary>
        public void AddReference(Reference reference)
        {
            // A supplied id is kept as given; only a null id is replaced with six random letters.
            if (reference.Id == null)
            {
                reference.Id = GenerateId(6);
            }
            if (reference.Tag == null)
            {
                // The tag is built before the add, so the uniqueness check compares it only
                // against the existing references.
                reference.Tag = GenerateTag(reference);
            }

            references.Add(reference);
            // SaveReferences takes no argument; what gets written is decided by the project
            // controller.
            projectController.SaveReferences();
        }

        public Reference GetReferenceById(string id)
        {
            // Returns the first reference whose Id equals the argument, or null if none does.
            return references.FirstOrDefault(r => r.Id == id);
        }

        public Reference GetReferenceByTag(string tag)
        {
            // Uses ordinal, case-sensitive string equality, so "smi14" and "Smi14" count as
            // different tags.
            return references.FirstOrDefault(r => r.Tag == tag);
        }

        /// <summary>
        /// Unknown ids give "-" rather than null, so callers can insert the result directly.
        /// </summary>
        public string GetReferenceString(string referenceId, bool includeHtmlTags)
        {
            // Uses the long format.
            return GetReferenceString(referenceId, includeHtmlTags, false);
        }

        public string GetReferenceString(string referenceId, bool includeHtmlTags, bool shortFormat)
        {
            Reference reference = GetReferenceById(referenceId);
            if (reference != null)
            {
                switch (reference.ReferenceType)
                {
                    case ReferenceType.Book:
                        return GetBookString(reference, includeHtmlTags, shortFormat);
                    case ReferenceType.WebPage:
                        return GetInternetString(reference, includeHtmlTags, shortFormat);
                    case ReferenceType.MagazineArticle:
                        return GetMagazineString(reference, shortFormat);
                    // Only book and web page formats use includeHtmlTags; magazine and other types
                    // always return plain text.
                    default:
                        return GetGenericString(reference, shortFormat);
                }
            }
            else
            {
                return "-";
            }
        }

        /// <summary>
        /// Joins authors, title, secondary title and year; the long format also adds Custom1 and
        /// Custom2. For example, authors "Smith", title "Notes" and year "2014" give "Smith: Notes
        /// 2014".
        /// </summary>
        private string GetGenericString(Reference reference, bool shortFormat)
        {
            StringBuilder sb = new StringBuilder();

            // The test looks at the Authors list, while the text written comes from AuthorsString.
            if (reference.Authors != null && reference.Authors.Count > 0)
            {
                sb.Append(reference.AuthorsString);
                sb.Append(": ");
            }

            if (reference.Title != null && reference.Title.Length > 0)
            {
                sb.Append(reference.Title);
            }

            if (reference.SecondaryTitle != null && reference.SecondaryTitle.Length > 0)
            {
                sb.Append(", " + reference.SecondaryTitle);
            }

            if (reference.Year != null && reference.Year.Length > 0)
            {
                sb.Append(" " + reference.Year);
            }

            if (!shortFormat)
            {
                if (reference.Custom1 != null && reference.Custom1.Length > 0)
                {
                    sb.Append(", " + reference.Custom1);
                }
                if (reference.Custom2 != null && reference.Custom2.Length > 0)
                {
                    sb.Append(", " + reference.Custom2);
                }
            }

            return sb.ToString();
        }

        /// <summary>
        /// Book layout: authors, title (wrapped in &lt;I&gt; tags when HTML is requested),
        /// secondary title, publisher and year. For example, "Smith: &lt;I&gt;Notes&lt;/I&gt;,
        /// Press 2014". Volume and pages are written through localized format strings.
        /// </summary>
        protected string GetBookString(Reference reference, bool includeHtmlTags, bool shortFormat)
        {
            System.Text.StringBuilder sb = new StringBuilder();

            if (reference.Authors != null && reference.Authors.Count > 0)
            {
                sb.Append(reference.AuthorsString);
                sb.Append(": ");
            }

            if (reference.Title != null && reference.Title.Length > 0)
            {
                if (includeHtmlTags)
                {
                    sb.Append("<I>" + reference.Title + "</I>");
                }
                else
                {
                    sb.Append(reference.Title);
                }
            }

            if (reference.SecondaryTitle != null && reference.SecondaryTitle.Length > 0)
            {
                sb.Append(", " + reference.SecondaryTitle);
            }

            if (reference.Publisher != null && reference.Publisher.Length > 0)
            {
                sb.Append(", " + reference.Publisher);
            }

            if (reference.Year != null && reference.Year.Length > 0)
            {
                sb.Append(" " + reference.Year);
            }

            if (!shortFormat)
            {
                if (reference.PlacePublished != null && reference.PlacePublished.Length > 0)
                {
                    sb.Append(", " + reference.PlacePublished);
                }
                if (reference.Edition != null && reference.Edition.Length > 0)
                {
                    sb.Append(", " + reference.Edition);
                }
            }

            if (reference.Volume != null && reference.Volume.Length > 0)
            {
                sb.Append(", ");
                // The resource string decides the wording placed around the volume value.
                sb.Append(string.Format(resources.ReferenceStrings.Volume, reference.Volume));
            }

            if (reference.Pages != null && reference.Pages.Length > 0)
            {
                sb.Append(", ");
                sb.Append(string.Format(resources.ReferenceStrings.Pages, reference.Pages));
            }

            if (reference.Section != null && reference.Section.Length > 0)
            {
                sb.Append(", S." + reference.Section);
            }

            // The ISBN is left out of the short format, while volume, pages and section appear in
            // both formats.
            if (!shortFormat && reference.ISBN_ISSN != null && reference.ISBN_ISSN.Length > 0)
            {
                sb.Append(", ISBN " + reference.ISBN_ISSN);
            }

            // Attachments!
            if (includeHtmlTags && !shortFormat)
            {
                // The link is written only when PDFLink names an existing file, and the file name
                // is used as the link text. File.Exists resolves a relative path against the
                // process's current directory.
                if (reference.PDFLink != null && System.IO.File.Exists(reference.PDFLink))
                {
                    sb.Append(".&nbsp;&nbsp;");
                    sb.Append("<a href=\"" + reference.PDFLink + "\">" + System.IO.Path.GetFileName(reference.PDFLink) + "</a>");
                }
            }

            return sb.ToString();
        }

        /// <summary>
        /// Joins title, URL and access date, leaving out missing parts; the short format cuts title
        /// and URL to 30 characters.
        /// </summary>
        protected string GetInternetString(Reference reference, bool includeHtmlTags, bool shortFormat)
        {
            // Slot 0 holds the title, slot 1 the URL and slot 2 the access date. Unset slots stay
            // null and are skipped when joined.
            string[] arr = new string[3];
            // 1. Title
            if (reference.Title != null)
            {
                arr[0] = reference.Title;
            }
            // 2. URL
            if (reference.URL != null)
            {
                if (includeHtmlTags)
                {
                    // In the short HTML form, only the visible link text is cut; the href keeps
                    // the full URL.
                    arr[1] = string.Format("<a href=\"{0}\" target=\"_blank\">{1}</a>", reference.URL, shortFormat ? GetShortString(reference.URL) : reference.URL);
                }
                else
                {
                    arr[1] = reference.URL;
                }
            }
            // 3. Access Date
            if (reference.AccessDate.HasValue)
            {
                // The long form uses the localized "last accessed" text. The short form writes the
                // date in parentheses using the current culture's short date pattern.
                if (!shortFormat)
                {
                    arr[2] = string.Format(resources.ReferenceStrings.LastAccessed, reference.AccessDate);
                }
                else
                {
                    arr[2] = string.Format("({0:d})", reference.AccessDate);
                }
            }
            if (shortFormat)
            {
                // The title is shortened here, after it was set. The URL is shortened here only
                // for plain text, because the HTML branch already shortened its link text.
                arr[0] = GetShortString(arr[0]);
                if (!includeHtmlTags)
                {
                    arr[1] = GetShortString(arr[1]);
                }
            }
            return MakeCommaSeparated(arr);
        }

        /// <summary>
        /// Parts are packed from index 0 without gaps; nine slots leave spare room for the seven
        /// possible fields.
        /// </summary>
        protected string GetMagazineString(Reference reference, bool shortFormat)
        {
            // Authors always take the first slot, even when null or empty; MakeCommaSeparated then
            // drops an empty value.
            string[] arr = new string[9];
            int pos = 0;
            // 1. Authors
            arr[pos++] = reference.AuthorsString;
            // 2. Title
            if (reference.Title != null)
            {
                arr[pos++] = reference.Title;
            }
            // 3. Magazine Title
            if (reference.SecondaryTitle != null)
            {
                arr[pos++] = reference.SecondaryTitle;
            }
            // 4. Part (Edition)
            if (reference.Edition != null)
            {
                arr[pos++] = reference.Edition;
            }
            // 5. Year
            if (reference.Year != null)
            {
                arr[pos++] = reference.Year;
            }
            // 6. Date
            if (reference.Date.HasValue)
            {
                // Written in the current culture's short date pattern.
                arr[pos++] = reference.Date.Value.ToShortDateString();
            }
            // 7. Section/Pages
            if (reference.Section != null)
            {
                arr[pos++] = reference.Section;
            }
            // For example, authors "Smith", title "Notes", magazine "Weekly" and year "2014" give
            // "Smith, Notes, Weekly, 2014".
            return MakeCommaSeparated(arr);
        }

        /// <summary>
        /// Null and empty entries are skipped, so no doubled or leading ", " appears.
        /// </summary>
        protected string MakeCommaSeparated(string[] array)
        {
            // For example, {null, "A", "", "B"} gives "A, B", and an array with no kept entries
            // gives an empty string.
            StringBuilder sb = new StringBuilder();
            // Tracks whether anything has been written yet, so the separator goes only between
            // kept entries.
            bool first = true;
            foreach (string s in array)
            {
                if (s != null && s != string.Empty)
                {
                    if (!first)
                    {
                        sb.Append(", ");
                    }
                    else
                    {
                        first = false;
                    }
                    sb.Append(s);
                }
            }
            return sb.ToString();
        }
        /// <summary>
        /// Strings over 30 characters are cut to 30 plus "...", e.g. 40 characters become 33; null
        /// passes through.
        /// </summary>
        private string GetShortString(string s)
        {
            // A string of exactly 30 characters is returned unchanged.
            int len = s != null ? s.Length : 0;
            if (len > 30)
            {
                return s.Substring(0, 30) + "...";
            }
            return s;
        }
    }
}

/*
 * Holds the root article of a domain, together with the term index and the project model: tags,
 * files, images by article id and project settings. The project members are XmlIgnore, so the
 * domain's XML file leaves them out. The constructor gives each new instance a fresh domain id and
 * the Domain type. Dispose empties the shared collections in place.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace Lormezo.Core
{
    [Serializable]
    public class DomainArticle : Article
    {
        /// <summary>
        /// Skipped by binary serialization, so a binary-loaded domain has Terms null until it is
        /// assigned; XML still writes it, because it has no XmlIgnore.
        /// </summary>
        [NonSerialized]
        public List<TermEntry> Terms;
        public string Theme;
        public string Separator;
        public bool SeparatorNewLine;

        // Project model: the project file (Serializer.SaveProject) and its lists
        [XmlIgnore] public new List<Tag> Tags = new List<Tag>();
        [XmlIgnore] public List<Serialization.File> Files = new List<Serialization.File>();
        /// <summary>
        /// The images of all articles by article id; not named Images, which the domain file
        /// holds for the domain's own article.
        /// </summary>
        [XmlIgnore] public Dictionary<string, List<Serialization.Image>> ImageIndex = new Dictionary<string, List<Serialization.Image>>();
        [XmlIgnore] public ProjectFormat ProjectFormat;
        [XmlIgnore] public string HomeArticleId;
        [XmlIgnore] public string BackgroundColor;
        [XmlIgnore] public string DictionaryLanguage;
        [XmlIgnore] public string FormatStyleTitle;
        [XmlIgnore] public string FormatStyleStandard;
        [XmlIgnore] public bool SpellAsYouType;
        [XmlIgnore] public bool EnableLocking;
        [XmlIgnore] public bool IsSystem;
        [XmlIgnore] public bool HideSystemWarning;
        [XmlIgnore] public bool IsVersioningEnabled;
        [XmlIgnore] public bool CreateMajorAndMinorVersionsOnEdit;
        [XmlIgnore] public bool CreateMajorVersionsOnEdit;

        /// <summary>
        /// The folder of the spelling dictionaries ("&lt;culture&gt;.dict") beside the program.
        /// </summary>
        public static string GetDictionaryPath()
        {
            return System.IO.Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "dictionaries");
        }

        /// <summary>
        /// The project's spelling language, else the language the user works in.
        /// </summary>
        public string GetDictionaryLanguage()
        {
            return string.IsNullOrEmpty(DictionaryLanguage) ? System.Globalization.CultureInfo.CurrentUICulture.Name : DictionaryLanguage;
        }

        /// <summary>
        /// The project model's name for the index of terms.
        /// </summary>
        [XmlIgnore]
        public List<TermEntry> Articles
        {
            get { return Terms; }
            set { Terms = value; }
        }

        /// <summary>
        /// Clears the lists rather than replacing them, so any other holder of the same list
        /// objects sees them empty too; Terms must not be null at this point.
        /// </summary>
        public void Dispose()
        {
            Terms.Clear();
            Tags.Clear();
            Files.Clear();
            ImageIndex.Clear();
        }

        public DomainArticle()
        {
            // XmlSerializer runs this constructor and then overwrites Id with the saved value, so
            // a fresh id is only kept for new domains.
            Id = DomainController.GenerateDomainId();
            Terms = new List<TermEntry>();
            Type = ArticleType.Domain;
            Separator = string.Empty;
            SeparatorNewLine = true;
        }
    }
}

/*
 * Discovers export themes once per process. The first read of Current scans each subdirectory of
 * the themes folder beside the executable, parses its theme.xml into a Theme and caches the list.
 * Folders without a theme.xml, or whose file fails to load or parse, are silently skipped.
 * DefaultScheme then picks the theme titled "(Standard)", else the first one found, else null.
 */
using System;
using System.Collections.Generic;
using System.Xml.Linq;
using System.IO;
using System.Windows.Forms;

namespace Lormezo.Plugins.HtmlExport
{
    public class ThemeManager
    {
        /// <summary>
        /// Created on the first read of Current and reused afterwards.
        /// </summary>
        static ThemeManager instance;
        List<Theme> themes;

        /// <summary>
        /// Protected, so code outside subclasses gets the instance through Current.
        /// </summary>
        protected ThemeManager()
        {
            string themes_path = Path.Combine(Application.StartupPath, "themes");
            themes = new List<Theme>();

            if (Directory.Exists(themes_path))
            {
                //each subdirectory of the theme directory is a theme
                string[] theme_dirs = Directory.GetDirectories(themes_path);

                foreach (string theme_dir in theme_dirs)
                {
                    string meta_path = Path.Combine(theme_dir, "theme.xml");
                    if (File.Exists(meta_path))
                    {
                        try
                        {
                            XElement theme_element = XElement.Load(meta_path);
                            // Title is required: if it is absent, Element returns null, .Value
                            // throws, and the catch below drops this theme.
                            if (theme_element != null && theme_element.HasElements)
                            {
                                //read theme metadata
                                string title = theme_element.Element("Title").Value;
                                string preview = null;
                                bool bg_image = false;

                                if (theme_element.Element("Preview") != null)
                                    preview = theme_element.Element("Preview").Value;
                                // bool.Parse accepts only "true" or "false", ignoring case; any
                                // other text throws and skips the whole theme.
                                if (theme_element.Element("HasBackgroundImage") != null)
                                    bg_image = bool.Parse(theme_element.Element("HasBackgroundImage").Value);

                                // Path holds the theme's directory, not the path of theme.xml.
                                Theme theme = new Theme() { Title = title, Preview = preview, HasBackgroundImage = bg_image, Path = theme_dir };
                                if (theme_element.Element("Author") != null)
                                    theme.Author = theme_element.Element("Author").Value;
                                if (theme_element.Element("Url") != null)
                                    theme.Url = theme_element.Element("Url").Value;
                                themes.Add(theme);
                            }
                        }
                        catch (Exception)
                        { }
                    }
                }
            }
        }

        public static ThemeManager Current
        {
            get
            {
                if (instance == null)
                    instance = new ThemeManager();

                return instance;
            }
        }

        /// <summary>
        /// Returns the cached list itself, so a caller's changes are seen by every later user of
        /// Current.
        /// </summary>
        public List<Theme> AvailableThemes
        {
            get
            {
                return themes;
            }
        }

        public Theme DefaultScheme
        {
            get
            {
                if (themes.Count > 0)
                {
                    foreach (Theme t in themes)
                    {
                        // Exact, case-sensitive match; if several themes share the title, the
                        // first in scan order wins.
                        if (t.Title == "(Standard)")
                            return t;
                    }

                    //standard not found, return first scheme
                    return themes[0];
                }

                // Reached when no theme loaded, for example when the themes folder is missing.
                return null;
            }
        }

    }
}

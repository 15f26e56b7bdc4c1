/*
 * Template styles are captured by loading the project's template bytes into the same control that
 * will later show content, collecting its style objects and then clearing it. The caller then
 * loads an article or file into the emptied control and copies the saved styles back onto it by
 * name, so loading styles must come before loading content. The same file also maps file
 * extensions, article formats and stream types to one another, turns cifs URLs into backslash
 * paths and copies a paragraph style's character attributes onto the selection. The style and
 * loading routines come in pairs, one for TextControl and one for ServerTextControl, with
 * identical logic.
 */
using System;
using System.Linq;
using Lormezo.Core;
using TXTextControl;
using log4net;
using lormeZo.Service.Contracts.Data;

namespace Lormezo.TextControlUtilities
{
    public static class TextControlHelper
    {
        /// <summary>
        /// Used to log failures while copying inline styles and to trace the selection in
        /// ApplyParagraphStyleToSelection.
        /// </summary>
        static readonly ILog log = LogManager.GetLogger(typeof(TextControlHelper));

        /// <summary>
        /// Replaces the control's content with the template, adds each paragraph and inline style
        /// object from its collections to a new TemplateStyles, then clears the control. Any
        /// exception during loading or enumeration is swallowed, so the result may hold none or
        /// only some of the styles.
        /// </summary>
        public static TemplateStyles LoadTemplateStyles(TextControl textControl, IProjectController projectController)
        {
            TemplateStyles styles = new TemplateStyles();
            // Read outside the try, so an exception from the controller propagates and the Clear
            // below is skipped.
            byte[] bTemplate = projectController.GetTemplateContent();
            try
            {
                textControl.Load(bTemplate, BinaryStreamType.InternalUnicodeFormat);
                foreach (ParagraphStyle original in textControl.ParagraphStyles)
                {
                    styles.ParagraphStyles.Add(original);
                }

                foreach (InlineStyle original in textControl.InlineStyles)
                {
                    styles.InlineStyles.Add(original);
                }
            }
            catch (Exception ex)
            {
                //can fail if there is an empty template doc - don't worry
            }
            // Runs after both success and a swallowed failure, so the caller always gets an empty
            // control back, whatever it held before.
            textControl.Clear();

            return styles;
        }

        /// <summary>
        /// ServerTextControl twin of the TextControl overload above, with the same swallowing of
        /// load errors and the same final Clear.
        /// </summary>
        public static TemplateStyles LoadTemplateStyles(ServerTextControl serverTextControl, IProjectController projectController)
        {
            TemplateStyles styles = new TemplateStyles();
            byte[] bTemplate = projectController.GetTemplateContent();
            try
            {
                serverTextControl.Load(bTemplate, BinaryStreamType.InternalUnicodeFormat);
                foreach (ParagraphStyle original in serverTextControl.ParagraphStyles)
                {
                    styles.ParagraphStyles.Add(original);
                }

                foreach (InlineStyle original in serverTextControl.InlineStyles)
                {
                    styles.InlineStyles.Add(original);
                }
            }
            catch (Exception ex)
            {
                //can fail if there is an empty template doc - don't worry
            }
            serverTextControl.Clear();

            return styles;
        }

        /// <summary>
        /// For each saved style, looks up a style of the same name in the control; an existing one
        /// is overwritten, and a missing one is created, added and then filled. Apply is called on
        /// each one so that its attributes take effect. If the list holds a name twice, the second
        /// lookup finds the style made for the first, and the later values win.
        /// </summary>
        public static void CloneTemplateStyles(TextControl textControl, TemplateStyles styles)
        {
            foreach (ParagraphStyle original in styles.ParagraphStyles)
            {
                ParagraphStyle existing = textControl.ParagraphStyles.GetItem(original.Name);
                if (existing != null)
                {
                    CloneParagraphStyle(original, existing);
                    existing.Apply();
                }
                else
                {
                    // The new style is added to the collection before its attributes are copied
                    // and before Apply is called on it.
                    ParagraphStyle t = new ParagraphStyle(original.Name);

                    textControl.ParagraphStyles.Add(t);
                    CloneParagraphStyle(original, t);
                    t.Apply();
                }
            }
            // Only the inline loop is guarded: the first failure is logged and the remaining
            // inline styles are skipped. An exception in the paragraph loop above still reaches
            // the caller.
            try
            {
                foreach (InlineStyle original in styles.InlineStyles)
                {
                    // The count check keeps GetItem from running on an empty collection; GetItem
                    // then runs a second time to fetch the match.
                    if (textControl.InlineStyles.Count > 0 &&
                        textControl.InlineStyles.GetItem(original.Name) != null)
                    {
                        InlineStyle existing = textControl.InlineStyles.GetItem(original.Name);
                        CloneInlineStyle(original, existing);
                        existing.Apply();
                    }
                    else
                    {
                        InlineStyle t = new InlineStyle(original.Name);

                        textControl.InlineStyles.Add(t);
                        CloneInlineStyle(original, t);
                        t.Apply();
                    }
                }
            }
            catch (Exception ex)
            {
                log.Error("Exception copying inline styles.", ex);
            }
        }

        /// <summary>
        /// LoadTemplateStyles clears the control, so this drops whatever the control held and
        /// leaves an empty document carrying the template's styles.
        /// </summary>
        public static void ApplyTemplateStyles(TextControl textControl, IProjectController projectController)
        {
            CloneTemplateStyles(textControl, LoadTemplateStyles(textControl, projectController));
        }

        /// <summary>
        /// ServerTextControl twin of the TextControl overload, with the same create-or-update logic
        /// and the same logged inline failures.
        /// </summary>
        public static void CloneTemplateStyles(ServerTextControl serverTextControl, TemplateStyles styles)
        {
            foreach (ParagraphStyle original in styles.ParagraphStyles)
            {
                ParagraphStyle existing = serverTextControl.ParagraphStyles.GetItem(original.Name);
                if (existing != null)
                {
                    CloneParagraphStyle(original, existing);
                    existing.Apply();
                }
                else
                {
                    ParagraphStyle t = new ParagraphStyle(original.Name);

                    serverTextControl.ParagraphStyles.Add(t);
                    CloneParagraphStyle(original, t);
                    t.Apply();
                }
            }
            try
            {
                foreach (InlineStyle original in styles.InlineStyles)
                {
                    if (serverTextControl.InlineStyles.Count > 0 &&
                        serverTextControl.InlineStyles.GetItem(original.Name) != null)
                    {
                        InlineStyle existing = serverTextControl.InlineStyles.GetItem(original.Name);
                        CloneInlineStyle(original, existing);
                        existing.Apply();
                    }
                    else
                    {
                        InlineStyle t = new InlineStyle(original.Name);

                        serverTextControl.InlineStyles.Add(t);
                        CloneInlineStyle(original, t);
                        t.Apply();
                    }
                }
            }
            catch (Exception ex)
            {
                log.Error("Exception copying inline styles.", ex);
            }
        }

        /// <summary>
        /// Copies nine character attributes; paragraph-level settings are left alone because inline
        /// styles only apply to characters.
        /// </summary>
        private static void CloneInlineStyle(InlineStyle source, InlineStyle target)
        {
            target.Baseline            = source.Baseline;
            target.Bold                = source.Bold;
            target.FontName            = source.FontName;
            target.FontSize            = source.FontSize;
            target.ForeColor           = source.ForeColor;
            target.Italic              = source.Italic;
            target.Strikeout           = source.Strikeout;
            target.TextBackColor       = source.TextBackColor;
            target.Underline           = source.Underline;
        }

        /// <summary>
        /// Copies the character attributes and FollowingStyle, then assigns the whole
        /// ParagraphFormat and ListFormat objects. Each of their sub-properties is then set again
        /// through the target's format object, so the target ends up with the source's values
        /// whether or not the whole-object assignment carried them over.
        /// </summary>
        private static void CloneParagraphStyle(ParagraphStyle source, ParagraphStyle target)
        {
            target.Baseline            = source.Baseline;
            target.Bold                = source.Bold;
            target.FollowingStyle      = source.FollowingStyle;
            target.FontName            = source.FontName;
            target.FontSize            = source.FontSize;
            target.ForeColor           = source.ForeColor;
            target.Italic              = source.Italic;
            target.ParagraphFormat     = source.ParagraphFormat;
            target.Strikeout           = source.Strikeout;
            target.TextBackColor       = source.TextBackColor;
            target.Underline           = source.Underline;
            // Member-by-member copy of the paragraph format: alignment, spacing, frame, indents,
            // tabs and page-flow settings.
            target.ParagraphFormat.Alignment         = source.ParagraphFormat.Alignment;
            target.ParagraphFormat.BottomDistance    = source.ParagraphFormat.BottomDistance;
            target.ParagraphFormat.Frame             = source.ParagraphFormat.Frame;
            target.ParagraphFormat.FrameDistance     = source.ParagraphFormat.FrameDistance;
            target.ParagraphFormat.FrameLineWidth    = source.ParagraphFormat.FrameLineWidth;
            target.ParagraphFormat.FrameStyle        = source.ParagraphFormat.FrameStyle;
            target.ParagraphFormat.HangingIndent     = source.ParagraphFormat.HangingIndent;
            target.ParagraphFormat.KeepLinesTogether = source.ParagraphFormat.KeepLinesTogether;
            target.ParagraphFormat.KeepWithNext      = source.ParagraphFormat.KeepWithNext;
            target.ParagraphFormat.LeftIndent        = source.ParagraphFormat.LeftIndent;
            target.ParagraphFormat.LineSpacing       = source.ParagraphFormat.LineSpacing;
            target.ParagraphFormat.PageBreakBefore   = source.ParagraphFormat.PageBreakBefore;
            target.ParagraphFormat.RightIndent       = source.ParagraphFormat.RightIndent;
            target.ParagraphFormat.TabPositions      = source.ParagraphFormat.TabPositions;
            target.ParagraphFormat.TabTypes          = source.ParagraphFormat.TabTypes;
            target.ParagraphFormat.TopDistance       = source.ParagraphFormat.TopDistance;
            target.ParagraphFormat.WidowOrphanLines  = source.ParagraphFormat.WidowOrphanLines;
            // Same pattern for the list format: whole-object assignment first, then each bullet
            // and numbering setting.
            target.ListFormat              = source.ListFormat;
            target.ListFormat.BulletCharacter    = source.ListFormat.BulletCharacter;
            target.ListFormat.BulletSize         = source.ListFormat.BulletSize;
            target.ListFormat.CharAfterNumber    = source.ListFormat.CharAfterNumber;
            target.ListFormat.CharBeforeNumber   = source.ListFormat.CharBeforeNumber;
            target.ListFormat.FirstNumber        = source.ListFormat.FirstNumber;
            target.ListFormat.FormatCharacter    = source.ListFormat.FormatCharacter;
            target.ListFormat.HangingIndent      = source.ListFormat.HangingIndent;
            target.ListFormat.LeftIndent         = source.ListFormat.LeftIndent;
            target.ListFormat.Level              = source.ListFormat.Level;
            target.ListFormat.NumberFormat       = source.ListFormat.NumberFormat;
            target.ListFormat.RestartNumbering   = source.ListFormat.RestartNumbering;
            target.ListFormat.TextAfterNumber    = source.ListFormat.TextAfterNumber;
            target.ListFormat.TextBeforeNumber   = source.ListFormat.TextBeforeNumber;
            target.ListFormat.Type               = source.ListFormat.Type;
        }

        /// <summary>
        /// Linear scan of the document targets in collection order; the first target whose name is
        /// an exact, case-sensitive match is returned, and null is returned if none matches.
        /// </summary>
        public static DocumentTarget GetTargetByName(TextControl textControl, string targetName)
        {
            foreach (DocumentTarget target in textControl.DocumentTargets)
            {
                if (target.TargetName == targetName)
                {
                    return target;
                }
            }
            return null;
        }

        /// <summary>
        /// Same scan as GetTargetByName, but it returns the matching target's ID and 0 when no name
        /// matches.
        /// </summary>
        public static int GetTargetID(TextControl textControl, string targetName)
        {
            int id = 0;
            foreach (DocumentTarget target in textControl.DocumentTargets)
            {
                if (target.TargetName == targetName)
                {
                    id = target.ID;
                    break;
                }
            }

            return id;
        }

        /// <summary>
        /// Saves the template styles, which empties the control, then fetches the article content.
        /// It loads the bytes only when they are non-empty and the article format is RTF. For any
        /// other format, or for empty content, the control stays empty and receives only the
        /// template styles.
        /// </summary>
        public static void LoadArticle(TextControl textControl, Article article, IProjectController projectController)
        {
            TemplateStyles styles = LoadTemplateStyles(textControl, projectController);
            byte[] rtf = projectController.GetArticleContent(article.Id, article.Format);

            if (rtf != null && rtf.Length > 0 && article.Format == ArticleFormat.RTF)
            {
                textControl.Load(rtf, TXTextControl.BinaryStreamType.RichTextFormat);
            }

            CloneTemplateStyles(textControl, styles);
        }

        /// <summary>
        /// ServerTextControl twin: saves the template styles, loads RTF content only, then
        /// reapplies the styles.
        /// </summary>
        public static void LoadArticle(ServerTextControl serverTextControl, Article article, IProjectController projectController)
        {
            TemplateStyles styles = LoadTemplateStyles(serverTextControl, projectController);
            byte[] rtf = projectController.GetArticleContent(article.Id, article.Format);

            if (rtf != null && rtf.Length > 0 && article.Format == ArticleFormat.RTF)
            {
                serverTextControl.Load(rtf, TXTextControl.BinaryStreamType.RichTextFormat);
            }

            CloneTemplateStyles(serverTextControl, styles);
        }

        /// <summary>
        /// The stream type an article's binary content is read with, per article format: Image as
        /// WordprocessingML, Text as RTF, Word as MS Word, RichText and any other format as the
        /// internal Unicode format. HTML content is read as a string instead.
        /// </summary>
        public static BinaryStreamType GetBinaryStreamType(ArticleFormat format)
        {
            switch (format)
            {
                case ArticleFormat.Image:
                    return BinaryStreamType.WordprocessingML;
                case ArticleFormat.Text:
                    return BinaryStreamType.RichTextFormat;
                case ArticleFormat.Word:
                    return BinaryStreamType.MSWord;
            }
            // Every format not matched above, RichText and HTML included, falls through to the
            // internal Unicode format.
            return BinaryStreamType.InternalUnicodeFormat;
        }

        /// if the file path begins with "cifs://" then strip this, 
        /// also remove any forward slashes and replace with backslashes and 
        /// ensure the path begins with "\\"
        public static string ConvertCifsToFile(string cifsUrl)
        {
            //assume we haven't received plain files
            if (cifsUrl.StartsWith(Constants.CIFS_PROTOCOL))
            {
                //remove the CIFS protocol part
                string filepath = cifsUrl.Substring(Constants.CIFS_PROTOCOL.Length);
                //remove any beginning forward slashes
                while (filepath.StartsWith("/")) filepath = filepath.Substring(1);
                //replace any remaining forward slashes with backslashes
                if (!filepath.StartsWith("\\\\"))
                {
                    // Worked example: after the protocol and any leading forward slashes are
                    // stripped, "server/share/a.doc" becomes "\\server\share\a.doc". A remainder
                    // that already starts with two backslashes is returned as it is, even if it
                    // still contains forward slashes.
                    filepath = @"\\" + filepath.Replace('/', '\\');
                }
                return filepath;
            }
            else
            {
                // Input without the protocol prefix (the match is case-sensitive) comes back
                // unchanged. A null argument throws on the StartsWith call above.
                return cifsUrl;
            }
        }

        /// <summary>
        /// Does not attach the style to the paragraph. It copies eight character attributes from
        /// the named style onto the current selection and falls back to "[Normal]" when the name is
        /// unknown. If neither style exists, the selection is left unchanged.
        /// </summary>
        public static void ApplyParagraphStyleToSelection(TextControl textControl, string styleName)
        {
            // The guard avoids building the message, and reading the selection text, when debug
            // logging is off.
            if (log.IsDebugEnabled)
            {
                log.Debug(string.Format("ApplyParagraphStyleToSelection sel.Start: {0} sel.Length: {1} Text: >{2}<", 
                    textControl.Selection.Start,
                    textControl.Selection.Length,
                    textControl.Selection.Text));
            }

            var style = textControl.ParagraphStyles.GetItem(styleName);
            if (style == null)
            {
                style = textControl.ParagraphStyles.GetItem("[Normal]");
            }

            if (style != null)
            {
                textControl.Selection.Underline = style.Underline;
                textControl.Selection.Bold = style.Bold;
                textControl.Selection.FontName = style.FontName;
                textControl.Selection.FontSize = style.FontSize;
                textControl.Selection.ForeColor = style.ForeColor;
                textControl.Selection.Italic = style.Italic;
                textControl.Selection.Strikeout = style.Strikeout;
                textControl.Selection.TextBackColor = style.TextBackColor;
            }
        }



        /// <summary>
        /// Saves the template styles, which empties the control, then picks a stream type from the
        /// lowercased extension. An unknown or missing extension maps to All, so nothing is loaded
        /// and the empty control only receives the styles. PDF import settings are passed only for
        /// PDF files.
        /// </summary>
        public static void LoadFile(string filename, TextControl textControl, IProjectController projectController, PDFImportSettings pdfImportSettings = PDFImportSettings.GenerateTextFrames)
        {
            TemplateStyles styles = LoadTemplateStyles(textControl, projectController);
            string extension = System.IO.Path.GetExtension(filename).ToLower();
            StreamType streamType = GetStreamTypeByExtension(extension);

            if (streamType != StreamType.All)
            {
                LoadSettings loadSettings = new LoadSettings();
                if (streamType == StreamType.AdobePDF)
                {
                    loadSettings.PDFImportSettings = pdfImportSettings;
                }

                // Loading through the selection inserts the file into the document that
                // LoadTemplateStyles just cleared.
                textControl.Selection.Load(filename, streamType, loadSettings);
                // Puts the caret at the start of the document with nothing selected.
                textControl.Selection.Start = 0;
                textControl.Selection.Length = 0;
            }

            CloneTemplateStyles(textControl, styles);
        }

        /// <summary>
        /// ServerTextControl twin: saves the styles, loads by extension through the selection,
        /// resets the caret and reapplies the styles.
        /// </summary>
        public static void LoadFile(string filename, ServerTextControl serverTextControl, IProjectController projectController, PDFImportSettings pdfImportSettings = PDFImportSettings.GenerateTextFrames)
        {
            TemplateStyles styles = LoadTemplateStyles(serverTextControl, projectController);
            string extension = System.IO.Path.GetExtension(filename).ToLower();
            StreamType streamType = GetStreamTypeByExtension(extension);

            if (streamType != StreamType.All)
            {
                LoadSettings loadSettings = new LoadSettings();
                if (streamType == StreamType.AdobePDF)
                {
                    loadSettings.PDFImportSettings = pdfImportSettings;
                }

                serverTextControl.Selection.Load(filename, streamType, loadSettings);
                serverTextControl.Selection.Start = 0;
                serverTextControl.Selection.Length = 0;
            }

            CloneTemplateStyles(serverTextControl, styles);
        }


        /// <summary>
        /// Maps an extension, with or without its dot, to a stream type. Matching is exact and
        /// lowercase, so ".DOCX" gives All unless the caller lowercases it first, as LoadFile does.
        /// Null, empty and unknown extensions all return All, which callers treat as "no loadable
        /// type".
        /// </summary>
        public static StreamType GetStreamTypeByExtension(string extension)
        {
            StreamType returnType = StreamType.All;

            if (!string.IsNullOrEmpty(extension))
            {
                // Only one leading dot is removed, so "..rtf" becomes ".rtf" and maps to All.
                if (extension.StartsWith(".")) extension = extension.Substring(1);

                switch (extension)
                {
                    case "docx":
                        returnType = StreamType.WordprocessingML;
                        break;
                    case "doc":
                        returnType = StreamType.MSWord;
                        break;
                    case "html":
                    case "htm":
                        returnType = StreamType.HTMLFormat;
                        break;
                    case "rtf":
                        returnType = StreamType.RichTextFormat;
                        break;
                    case "txt":
                        returnType = StreamType.PlainText;
                        break;
                    case "xml":
                        returnType = StreamType.XMLFormat;
                        break;
                    case "pdf":
                        returnType = StreamType.AdobePDF;
                        break;
                }
            }

            return returnType;
        }

        /// <summary>
        /// Unlike LoadFile, this does not lowercase the extension, so "Report.PDF" maps to All
        /// rather than AdobePDF.
        /// </summary>
        public static StreamType GetStreamTypeForFilename(string filename)
        {
            string extension = System.IO.Path.GetExtension(filename);
            return GetStreamTypeByExtension(extension);
        }

        /// <summary>
        /// Gives a dot-less extension for a stream type, but it is not a full inverse of
        /// GetStreamTypeByExtension. XMLFormat, All and any other unlisted type fall back to
        /// "docx", so "xml" maps to XMLFormat and back to "docx". "htm" is never returned, only
        /// "html".
        /// </summary>
        public static string GetExtensionForStreamType(StreamType streamType)
        {
            string returnValue = "docx";

            switch (streamType)
            {
                case StreamType.HTMLFormat:
                    returnValue = "html";
                    break;
                case StreamType.RichTextFormat:
                    returnValue = "rtf";
                    break;
                case StreamType.PlainText:
                    returnValue = "txt";
                    break;
                case StreamType.MSWord:
                    returnValue = "doc";
                    break;
                case StreamType.AdobePDF:
                    returnValue = "pdf";
                    break;
                case StreamType.WordprocessingML:
                default:
                    returnValue = "docx";
                    break;
            }

            return returnValue;
        }
    }
}

using TXTextControl;

namespace Lormezo.TextControlUtilities
{
    //Encapsulate work for inserting hyperlinks into the text
    public static class HyperlinkTools
    {
        /// <summary>
        /// Shortcut for the common case: always inserts the spacer blank before adding the link.
        /// </summary>
        public static void InsertHyperlink(TextControl textControl, HypertextLink link)
        {
            InsertHyperlink(textControl, link, true);
        }

        public static void InsertHyperlink(TextControl textControl, HypertextLink link, bool appendSpace)
        {
            //bug fix?: insert a blank character to give the current
            //hyperlink a valid doubled input position
            //(when pasting a hyperlink inside another hyperlink or when pasting a hyperlink 
            //the beginning or ending position)
            if (appendSpace)
            {
                // Collapse the selection so the blank is inserted rather than replacing selected
                // text; stepping back one leaves the caret in front of that blank, so the link
                // goes in before it.
                textControl.Selection.Length = 0;
                textControl.Selection.Text = " ";
                textControl.Selection.Start -= 1;
            }
            // Set before Add so the link is created with a doubled input position and typing at
            // its edges can land outside the link.
            link.DoubledInputPosition = true;

            // Link.Start and link.Length are read after this call to select and format the
            // inserted link text.
            textControl.HypertextLinks.Add(link);

            // fix the formatting after insertion/click
            textControl.Selection.Start = link.Start - 1;
            textControl.Selection.Length = link.Length;
            // The link text is restyled with the "[Link]" style after insertion so it does not
            // keep the surrounding formatting.
            textControl.Selection.FormattingStyle = "[Link]";

            // leave insertion point after the link
            textControl.Selection.Start = link.Start + link.Length;
            // Collapse to a caret just after the link so the next keystroke does not overwrite the
            // link text.
            textControl.Selection.Length = 0;
            textControl.Focus();
        }

        /// <summary>
        /// Builds the HypertextLink from text and target, with the spacer blank enabled.
        /// </summary>
        public static void InsertHyperlink(TextControl textControl, string linkText, string link)
        {
            InsertHyperlink(textControl, linkText, link, true);
        }

        public static void InsertHyperlink(TextControl textControl, string linkText, string link, bool appendSpace)
        {
            // Any failure, whether building the link or inserting it, is swallowed, so callers get
            // no sign that nothing was inserted.
            try
            {
                var hyperlink = new HypertextLink(linkText, link);
                InsertHyperlink(textControl, hyperlink, appendSpace);
            }
            catch (System.Exception ex)
            {
            }
        }

        /// <summary>
        /// Creates a new DocumentTarget with the given name and a link to it. Unlike the hyperlink
        /// path, the spacer blank is always inserted here.
        /// </summary>
        public static void InsertDocumentLink(TextControl textControl, string linkText, string targetName)
        {
            DocumentTarget target = new DocumentTarget(targetName);
            DocumentLink link = new DocumentLink(linkText, target);

            // Same spacer-blank step as in InsertHyperlink: collapse the selection, type a blank,
            // then step back before it.
            textControl.Selection.Length = 0;
            textControl.Selection.Text = " ";
            textControl.Selection.Start -= 1;
            link.DoubledInputPosition = true;

            textControl.DocumentLinks.Add(link);

            // fix the formatting after insertion
            textControl.Selection.Start = link.Start - 1;
            textControl.Selection.Length = link.Length;
            textControl.Selection.FormattingStyle = "[Link]";

            // leave insertion point after the link
            textControl.Selection.Start = link.Start + link.Length;
            textControl.Selection.Length = 0;
            textControl.Focus();
        }
    }
}

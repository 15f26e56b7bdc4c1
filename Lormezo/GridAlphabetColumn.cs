/*
 * Sets the colour of the alphabet column's text and builds its group headings. DrawCell changes
 * only the fore colour, and only for term rows whose entry names a known colour, then leaves
 * drawing to the base column. GetGroupHeadingText groups rows under the upper-cased first letter
 * of the title, or under a blank heading.
 */
using System;
using System.Drawing;
using System.Drawing.Design;
using System.Text.RegularExpressions;
using Divelements.SandGrid;
using Divelements.SandGrid.Rendering;

namespace Lormezo
{
    /// <summary>
    /// Representiert eine Spalte, in der die Anfangsbuchstaben der Titel angezeigt werden.
    /// </summary>
    public class GridAlphabetColumn : GridColumn
    {
        public GridAlphabetColumn() : base()
        {
        }

        public GridAlphabetColumn(string text, int width)
            : base(text, width)
        {
        }

        public GridAlphabetColumn(string text)
            : base(text)
        {
        }

        /// <summary>
        /// Keeps the colour passed in unless the row is a TermGridRow whose entry's MarkColor is a
        /// known colour name; Color.FromName gives IsKnownColor false for unknown names.
        /// </summary>
        protected override void DrawCell(RenderingContext context, GridRow row, object value, Font cellFont, Image image, Rectangle bounds, bool selected, TextFormattingInformation textFormat, Color cellForeColor)
        {
            Color newColor = cellForeColor;
            if (row is TermGridRow)
            {
                TermGridRow lexRow = (TermGridRow)row;
                if (lexRow.TermEntry.MarkColor != null && Color.FromName(lexRow.TermEntry.MarkColor).IsKnownColor)
                {
                    newColor = Color.FromName(lexRow.TermEntry.MarkColor);
                }
            }

            base.DrawCell(context, row, value, cellFont, image, bounds, selected, textFormat, newColor);
        }

        /// <summary>
        /// Gibt den ersten Buchstaben des Titels zurück.
        /// </summary>
        /// <param name="row">Zeile</param>
        /// <returns>Ersten Buchstaben des Titels</returns>
        protected override string GetGroupHeadingText(GridRow row)
        {
            // Heading text always casts to TermGridRow, so this column groups only term rows.
            string title = ((TermGridRow)row).TermEntry.Title.ToUpper();
            string firstLetter = title.Substring(0, 1);
            // Folds umlauts into their base letter, so "Überblick" becomes "ÜBERBLICK", then "Ü",
            // then "U".
            if (firstLetter == "Ü")
                firstLetter = "U";
            else if (firstLetter == "Ä")
                firstLetter = "A";
            else if (firstLetter == "Ö")
                firstLetter = "O";

            // Only ASCII letters match, so a title such as "1984" or "École" is grouped under " ".
            Regex rx = new Regex("[a-zA-Z]");
            if (!rx.IsMatch(firstLetter))
                firstLetter = " ";
            return firstLetter;
        }
    }
}

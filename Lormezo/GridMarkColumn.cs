/*
 * Shows each row's mark as a coloured pin icon and turns mark codes 1 to 6 into colour names for
 * cell text and group headings. DrawCell picks the pin from the row's MarkColorCode, and any other
 * code gets a grey pin. FormatValue and GetGroupHeadingText both go through GetStringForMarkCode,
 * so a cell's text and its group heading use the same name. For headings the code is read from the
 * row's first cell in a GridMarkColumn, not from MarkColorCode.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Divelements.SandGrid;
using Divelements.SandGrid.Rendering;
using Divelements.SandGrid.Specialized;
using Lormezo.resources;

namespace Lormezo
{
    /// <summary>
    /// Spalte zur Darstellung der Markierungen.
    /// </summary>
    public class GridMarkColumn : GridColumn
    {
        public GridMarkColumn()
            : base()
        {
            // 16 pixels leaves room for one pin icon, which DrawCell centres across the cell.
            this.Width = 16;
        }

        protected override void DrawCell(RenderingContext context, GridRow row, object value, Font cellFont, Image image, Rectangle bounds, bool selected, TextFormattingInformation textFormat, Color cellForeColor)
        {
            // Assumes every row is a TermGridRow and takes the code from it, not from the value
            // argument.
            int markColor = ((TermGridRow)row).MarkColorCode;
            Image icon = Properties.Resources.pin_red;

            switch (markColor)
            {
                case 6:
                    icon = Properties.Resources.pin_red;
                    break;
                case 5:
                    icon = Properties.Resources.pin_blue;
                    break;
                case 4:
                    icon = Properties.Resources.pin_yellow;
                    break;
                case 3:
                    icon = Properties.Resources.pin_green;
                    break;
                case 2:
                    icon = Properties.Resources.pin_orange;
                    break;
                case 1:
                    icon = Properties.Resources.pin_purple;
                    break;
                default:
                    icon = Properties.Resources.pin_grey;
                    break;
            }

            // Integer division centres the icon. With Left 100, Width 16 and a 16-pixel icon, x is
            // 100 + 8 - 8 = 100. The icon sits at the top edge at its own size, not scaled to the
            // bounds.
            float x = bounds.Left + bounds.Width / 2 - icon.Width / 2;
            float y = bounds.Top;
            context.Graphics.DrawImage(icon, x, y, icon.Width, icon.Height);
        }

        /// <summary>
        /// Uses the same code-to-colour order as DrawCell, except that code 4 is named Gold while
        /// its pin is yellow.
        /// </summary>
        private string GetStringForMarkCode(int value)
        {
            switch (value)
            {
                case 6:
                    return Lormezo.resources.CommonStrings.Red;
                case 5:
                    return Lormezo.resources.CommonStrings.Blue;
                case 4:
                    return Lormezo.resources.CommonStrings.Gold;
                case 3:
                    return Lormezo.resources.CommonStrings.Green;
                case 2:
                    return Lormezo.resources.CommonStrings.Orange;
                case 1:
                    return Lormezo.resources.CommonStrings.Purple;
                default:
                    return Lormezo.resources.CommonStrings.Without;
            }
        }

        protected override object FormatValue(object originalValue, Type desiredType)
        {
            try
            {
                // Unboxing to int fails for null or any other boxed type, and the empty catch
                // makes the result Without.
                return GetStringForMarkCode((int)originalValue);
            }
            catch (Exception)
            {
            }
            return Lormezo.resources.CommonStrings.Without;
        }

        protected override string GetGroupHeadingText(GridRow row)
        {
            // Finds the first cell in the row whose column is a GridMarkColumn.
            int index = 0;
            bool isMarkColumn = false;
            foreach (GridCell iCell in row.Cells)
            {
                if (iCell.ParentColumn is GridMarkColumn)
                {
                    isMarkColumn = true;
                    break;
                }
                index++;
            }

            if (isMarkColumn)
            {
                // Assumes the mark cell is a GridIntegerCell; rows with no mark cell fall back to
                // the base heading text.
                GridIntegerCell cell = (GridIntegerCell)row.Cells[index];
                return GetStringForMarkCode(cell.Value);
            }
            else
                return base.GetGroupHeadingText(row);
        }
    }
}

/*
 * Lists the kinds of break an editor can insert: page, column and text breaks, plus section breaks
 * that start on a new page or on a new line.
 */
namespace Lormezo.ContentControl.Editors
{
    internal enum BreakKind
    {
        PageBreak,
        ColumnBreak,
        TextBreak,
        SectionAtNewPageBreak,
        SectionAtNewLineBreak
    }
}

/*
 * Declares the delegate for article events and an enumeration of article format names.
 */
namespace Lormezo.Core
{
    public delegate void ArticleEventHandler(object sender, ArticleEventArgs args);

    public enum ArticleFormat
    {
        HTML,
        WordprocessingML,
        MSWord,
        InternalUnicodeFormat,
        InternalFormat,
        Html, Image, RichText, Text, Word, RTF, Rtf, TextRTF, MARKDOWN, TX
    }
}

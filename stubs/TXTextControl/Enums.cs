// Stand-in for TX Text Control (TXTextControl): the enumerations its callers name.
using System;

namespace TXTextControl
{
	[Flags]
	public enum StreamType { All = 0, InternalFormat = 1, HTMLFormat = 4, RichTextFormat = 8, PlainText = 16, MSWord = 32, XMLFormat = 128, InternalUnicodeFormat = 512, AdobePDF = 1024, WordprocessingML = 2048 }

	public enum BinaryStreamType { RichTextFormat = 8, MSWord = 32, InternalUnicodeFormat = 512, WordprocessingML = 2048 }

	public enum StringStreamType { HTMLFormat = 4, PlainText = 16 }

	public enum PDFImportSettings { GenerateLines = 1, GenerateParagraphs = 2, GenerateTextFrames = 4 }

	public enum EditMode { Edit, ReadAndSelect, ReadOnly }

	public enum ViewMode { Normal, PageView, FloatingText, SimpleControl }

	public enum BorderStyle { None, FixedSingle }

	public enum HorizontalAlignment { Left, Right, Center, Justify }

	public enum FontUnderlineStyle { None, Single }

	public enum ListType { None, Bulleted, Numbered }

	public enum NumberFormat { ArabicNumbers }

	public enum ImageInsertionMode { DisplaceCompleteLines, MoveWithText }

	public enum ImageSaveMode { Auto, SaveAsData }

	public enum TableAddPosition { Before, After }

	public enum SectionBreakKind { BeginAtNewPage, BeginAtNewLine }

	public enum HeaderFooterType { Header = 1, Footer = 2 }

	public enum HeaderFooterActivationStyle { ActivateDblClk }

	[Flags]
	public enum FindOptions { None = 0, MatchCase = 1, NoMessageBox = 2, Reverse = 4 }
}

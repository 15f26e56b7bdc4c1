/*
 * Declares the contract an article editor control offers its host. It raises events for link
 * hovering, opening links and references, and entering edit mode. Its members cover clipboard and
 * undo, character and paragraph formatting, tables, lists, links to articles, files, folders and
 * references, printing, loading and saving content, and view toggles. Zoom members come from the
 * IZoomable base. The Can and Is getters let a host check state before calling the matching
 * command, such as CanPaste before Paste, but the interface itself enforces no order.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using lormeZo.Infrastructure;
using lormeZo.Infrastructure.Interfaces;
using Lormezo.Core;
using Lormezo.CommonControls;
using lormeZo.Outlook9.Interop;
using lormeZo.Service.Contracts.Data;

namespace Lormezo.ContentControl
{
    public interface IEditor : IZoomable
    {
        #region Events

        event EventHandler<HyperlinkEventArgs> HoverLink;
        event EventHandler<HyperlinkEventArgs> OpenLink;
        event EventHandler Edit;
        event EventHandler<ReferenceEventArgs> OpenReference;

        #endregion

        #region Properties

        string ArticleId { get; }
        /// <summary>
        /// Both readable and settable, so the host can set or clear this flag itself as well as
        /// read it.
        /// </summary>
        bool IsDirty { get; set; }

        bool EditMode { get; set; }
        
        bool CanUndo { get; }
        bool CanRedo { get; }
        bool CanCopy { get; }
        bool CanCut { get; }
        bool CanPaste { get; }
        bool CanDelete { get; }

        #endregion

        #region Methods

        void Cut();
        void Delete();
        void Copy();
        void Paste();
        void PasteAsText();
        void Undo();
        void Redo();
        void InsertFiles(string[] files);
        void Replace();
        void Find();

        // format functions
        ViewMode ViewMode { get; set; }
        void Print();
        void PrintPreview();
        void PrintPageSetup();
        /// <summary>
        /// This overload prints through a PrintDocument supplied by the caller, so the caller owns
        /// that document's settings and events.
        /// </summary>
        void Print(System.Drawing.Printing.PrintDocument printDocument);
        byte[] GetTextControlContent();
        bool Underline { get; set; }
        bool Bold { get; set; }
        bool Italic { get; set; }
        bool Normal { get; set; }
        bool Strikeout { get; set; }
        bool Superscript { get; set; }
        bool Subscript { get; set; }
        /// <summary>
        /// Four paragraph alignment flags, each with a getter and a setter; the interface does not
        /// tie them to one another.
        /// </summary>
        bool ParagraphLeft { get; set; }
        bool ParagraphJustify { get; set; }
        bool ParagraphRight { get; set; }
        bool ParagraphCenter { get; set; }
        bool TableGridLinesVisible { get; set; }

        // common insert functions
        void InsertImage(string filename);
        void InsertPageBreak();
        void InsertTextBreak();
        void InsertDocument();
        void InsertHyperlink();
        void InsertTarget();
        void InsertTable();
        void TableProperties();
        void TableInsertRowBelow();
        void TableInsertRowAbove();
        void TableDeleteRow();
        void TableInsertColumnRight();
        void TableInsertColumnLeft();
        void TableDeleteColumn();
        bool IsTableSelected { get; }
        void DeleteTable();
        void SelectTableCell();
        void SelectTableRow();
        void SelectTable();

        void Indent();
        void Outdent();
        bool CanIndent { get; }
        bool CanOutdent { get; }        
        void InsertArticleLink(string articleId, string text);
        /// <summary>
        /// targetName defaults to null, so callers may omit it; the shorter overload above takes
        /// neither appendSpace nor targetName.
        /// </summary>
        void InsertArticleLink(string articleId, string text, bool appendSpace, string targetName=null);
        void EditArticleLink(string articleId, string targetName = null);

        void InsertOutlookContact(ContactItem contact);
        void CreateEmptyArticle();

        string CurrentFormat { get; set; }
        string FontName { get; set; }
        int FontSize { get; set; }
        Color ForeColor { get; set; }
        Color TextBackColor { get; set; }
        void ShowForeColorDialog();
        void ShowBackColorDialog();
        List<string> AvailableFormats { get; }


        void FontDialog();
        void ParagraphFormatDialog();
        void TabDialog();
        void ListFormatDialog();    
        void ListFormatArabicNumbers();
        void ListFormatBullets();
        bool IsListFormatNumbered { get; }
        bool IsListFormatBullets { get; }
        string SelectedText { get; }
        int SelectionLength { get; set; }

        void SpellCheckDialog();

        /// <summary>
        /// Declared void, while Control.Focus returns bool, so a Control-derived implementer must
        /// implement this member explicitly.
        /// </summary>
        void Focus();

        void LoadArticle();
        void LoadArticle(Version version);
        void AddFileLink(string fileId);
        /// <summary>
        /// Overloads let a caller pass either a file id or the serialized File object.
        /// </summary>
        void AddFileLink(Lormezo.Core.Serialization.File file);
        void InsertReferenceLink(Reference reference);

        /// <summary>
        /// filename is optional and defaults to null.
        /// </summary>
        void SaveChanges(string filename=null);
        void LoadHtml(string content);
        void PasteHtml(string content);

        void RemoveLink();
        void EditLink();
        void ExecuteLink();
        void ScrollToTarget(string targetName);
        void ScrollToImage(int imageNumber);

        void ImageProperties();

        bool ShowControlChars { get; set; }
        bool ShowDocumentTargetMarkers { get; set; }
        bool ShowRuler { get; set; }
        bool ShowStatusBar { get; set; }

        string CurrentHyperlinkUrl { get; }

        /// <summary>
        /// CheckAsYouType, IsHyphenationEnabled and DictionaryLanguage have setters only, so
        /// callers cannot read them back and must track the current values themselves.
        /// </summary>
        bool CheckAsYouType { set; }
        bool IsHyphenationEnabled { set; }
        /// <summary>
        /// fontname defaults to null and appendSpace to true, so a bare InsertText(text) call uses
        /// both defaults.
        /// </summary>
        void InsertText(string text, string fontname = null, bool appendSpace = true);
        void RealignAttachmentLinks();
        void PageSetup();
        Bitmap GetFormatGalleryImage(string format);
        void InsertFolderLink();
        void ShowFormatTemplateDialog();
        void IncreaseFontSize();
        void DecreaseFontSize();


        void AddSectionAtNewPage();
        void AddSectionAtNewLine();
        void InsertColumnBreak();
        void SaveImageAs();
        void UpdateColorTable();
        string DictionaryLanguage { set; }
        void ShowProofingOptions();
        void ShowLanguageDialog();

        string SelectionCulture { get; }
        #endregion
    }
}
